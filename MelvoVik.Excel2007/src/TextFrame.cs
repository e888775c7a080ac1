/*
 * Wraps an Excel TextFrame2 COM object and exposes its text, font, 3-D format, alignment,
 * orientation, reading order, columns, auto-size and margins as read-only properties. While
 * Reference is set, each getter except ShapePreset reads the live value through
 * OfficeInterop.Common.GetCOMProperty. When Reference is null, each getter returns the stored
 * value from GetProperty instead. ShapePreset is only ever read from that store; the constructor
 * fills it from the optional TextEffectFormat's preset shape. Margins and column spacing are
 * converted from points to centimetres and formatted as "{value} cm". AutoSize is true for either
 * shape-to-fit-text or text-to-fit-shape. GetPropertyName maps property names to the Korean labels
 * in PropertyNames.
 */
using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MelvoVik.Excel2007
{
    // 텍스트 정보
    public class TextFrame : Jsonable, IDisposable, ITextFrame, MelvoVik.CheckModel.IPropertyProvider
    {
        #region : Field :

        // 원본
        private Microsoft.Office.Interop.Excel.TextFrame2 Reference = null;

        /// <summary> 속성 이름 </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            { nameof(Text), "텍스트" },
            { nameof(Font), "글꼴" },
            { nameof(ShapePreset), "변환 효과" },
            { nameof(ThreeD), "3차원" },
            { nameof(HorizontalAlignment), "가로 맞춤" },
            { nameof(VerticalAlignment), "세로 맞춤" },
            { nameof(TextOrientation), "텍스트 방향" },
            { nameof(ReadingOrder), "읽는 방향" },
            { nameof(Column), "열 개수" },
            { nameof(ColumnSpacing), "열 간격" },
            { nameof(AutoSize), "자동 맞춤" },
            { nameof(MarginLeft), "왼쪽 여백" },
            { nameof(MarginRight), "오른쪽 여백" },
            { nameof(MarginTop), "위쪽 여백" },
            { nameof(MarginBottom), "아래쪽 여백" }
        };
        #endregion


        #region : Ctor and Dtor :

        // 기본 생성자
        public TextFrame()
        {
        }

        // 복제용 생성자
        public TextFrame(Microsoft.Office.Interop.Excel.TextFrame2 _text, Microsoft.Office.Interop.Excel.TextEffectFormat _effect = null)
        {
            // 초기화
            Reference = null;

            // 파라미터 확인
            if (_text == null) throw new ArgumentNullException(nameof(_text));


            // 원본 설정
            Reference = _text;

            // 효과 설정
            if (_effect != null) SetProperty(nameof(ShapePreset), OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.TextFrame.GetShape(_effect.PresetShape)));
        }

        /// <summary>
        /// Runs Disposing from the finalizer, so the COM reference is still released when Dispose
        /// was never called.
        /// </summary>
        ~TextFrame()
        {
            // 종료 처리
            Disposing();
        }
        /// <summary>
        /// Releases the COM object. Afterwards Reference is null, so every property getter switches
        /// from live COM reads to the values held by GetProperty.
        /// </summary>
        public void Dispose()
        {
            // 종료 처리
            Disposing();
            // The finalizer has nothing left to do once Disposing has run, so it is skipped.
            // Calling Dispose again is harmless because Disposing checks for null first.
            GC.SuppressFinalize(this);
        }

        // 종료 처리
        private void Disposing()
        {
            // 원본 반환
            if (Reference != null)
            {
                // Decrements the runtime callable wrapper's reference count so Excel can free the
                // underlying TextFrame2.
                Marshal.ReleaseComObject(Reference);
                // Clearing the field means a later Dispose or the finalizer skips the release. It
                // is also the switch the getters test to choose between COM and stored values.
                Reference = null;
            }
        }
        #endregion


        #region : Interface :

        // 역직렬화 후 작업을 진행한다.
        public override void Deserialized()
        {
        }

        // 사용자 정의 이름을 반환한다.
        public string GetPropertyName(string _property)
        {
            // Looks up the display label for a property name, for example nameof(Font) gives "글꼴".
            // The lookup is case-sensitive, so "font" has no entry. A null _property makes
            // ContainsKey throw ArgumentNullException.
            if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];
            // Names with no entry, such as "Foo", are returned unchanged rather than rejected.
            return _property;
        }
        #endregion

        #region : Property :

        // 텍스트
        public string Text { get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(() => Reference.TextRange.Text) : GetProperty(nameof(Text)) as string; } }

        // 폰트 정보
        public OfficeInterop.IFont Font { get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(() => new OfficeInterop.Font(Reference.TextRange.Font)) : GetProperty(nameof(Font)) as OfficeInterop.IFont; } }

        // 변환 효과
        public string ShapePreset { get { return GetProperty(nameof(ShapePreset)) as string; } }

        // 3차원
        public OfficeInterop.IThreeDFormat ThreeD { get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(() => new ThreeDFormat(Reference.ThreeD)) : GetProperty(nameof(ThreeD)) as OfficeInterop.IThreeDFormat; } }

        // 가로 맞춤
        public string HorizontalAlignment { get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.ParagraphFormat.GetAlignment(Reference.TextRange.ParagraphFormat.Alignment)) : GetProperty(nameof(HorizontalAlignment)) as string; } }

        // 세로 맞춤
        public string VerticalAlignment { get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.TextFrame.GetVerticalAnchor(Reference.VerticalAnchor)) : GetProperty(nameof(VerticalAlignment)) as string; } }

        // 텍스트 방향
        public string TextOrientation { get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.TextFrame.GetOrientation(Reference.Orientation)) : GetProperty(nameof(TextOrientation)) as string; } }

        // 읽는 방향
        public string ReadingOrder { get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.ParagraphFormat.GetTextDirection(Reference.TextRange.ParagraphFormat.TextDirection)) : GetProperty(nameof(ReadingOrder)) as string; } }

        // 열 개수
        public int? Column { get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(() => Reference.Column.Number as object) : GetPropertyAsIntWithNull(nameof(Column)); } }

        // 열 간격
        public string ColumnSpacing { get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(() => string.Format("{0} cm", OfficeInterop.Common.ConvertPtToCm(Convert.ToDouble(Reference.Column.Spacing)))) : GetProperty(nameof(ColumnSpacing)) as string; } }

        // 자동 맞춤
        public bool? AutoSize { get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(() => Reference.AutoSize == Microsoft.Office.Core.MsoAutoSize.msoAutoSizeShapeToFitText || Reference.AutoSize == Microsoft.Office.Core.MsoAutoSize.msoAutoSizeTextToFitShape) : GetProperty(nameof(AutoSize)) as bool?; } }

        // 왼쪽 여백
        public string MarginLeft { get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(() => string.Format("{0} cm", OfficeInterop.Common.ConvertPtToCm(Convert.ToDouble(Reference.MarginLeft)))) : GetProperty(nameof(MarginLeft)) as string; } }

        // 오른쪽 여백
        public string MarginRight { get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(() => string.Format("{0} cm", OfficeInterop.Common.ConvertPtToCm(Convert.ToDouble(Reference.MarginRight)))) : GetProperty(nameof(MarginRight)) as string; } }

        // 위쪽 여백
        public string MarginTop { get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(() => string.Format("{0} cm", OfficeInterop.Common.ConvertPtToCm(Convert.ToDouble(Reference.MarginTop)))) : GetProperty(nameof(MarginTop)) as string; } }

        // 아래쪽 여백
        public string MarginBottom { get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(() => string.Format("{0} cm", OfficeInterop.Common.ConvertPtToCm(Convert.ToDouble(Reference.MarginBottom)))) : GetProperty(nameof(MarginBottom)) as string; } }
        #endregion
    }
}
