/*
 * Wraps a PowerPoint COM page setup and exposes slide size, width, height, first slide number and
 * orientations as display strings. When no COM object is held, it reads stored values by property
 * name through GetProperty. A static table maps property names to Korean labels for
 * GetPropertyName. Two internal float properties return raw point sizes for shape insertion and
 * are kept out of JSON. Dispose or the finalizer releases the COM object once and clears
 * Reference.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;
using MelvoVik.OfficeInterop;
using MelvoVik.CheckModel;

namespace MelvoVik.PPT2007
{
    /// <summary>
    /// 페이지 설정 클래스
    /// </summary>
    public class PageSetup : Jsonable, IDisposable, MelvoVik.CheckModel.IPropertyProvider
    {
        /// <summary>
        /// Maps property names to Korean labels. The keys are public property names of this class,
        /// and GetPropertyName looks them up here.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>
        {
            { "SlideSize", "슬라이드 크기" },
            { "SlideWidth", "너비" },
            { "SlideHeight", "높이" },
            { "FirstSlideNumber", "슬라이드 시작 번호" },
            { "SlideOrientation", "슬라이드 방향" },
            { "NotesOrientation", "슬라이드 노트, 유인물, 개요 방향" }
        };

        /// <summary>
        /// 원본 페이지 설정 개체
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.PageSetup Reference = null;

        /// <summary>
        /// 기본 생성자
        /// </summary>
        public PageSetup()
        {
            
        }

        /// <summary>
        /// 페이지 설정으로 생성자
        /// </summary>
        internal PageSetup(Microsoft.Office.Interop.PowerPoint.PageSetup _page)
        {
            // Being internal, this constructor can only be called from code in the same assembly
            // to wrap a live page setup. Null is rejected, so Reference is set whenever this
            // constructor is used.
            if (_page == null) throw new ArgumentNullException("_page");
            Reference = _page;
        }
        /// <summary>
        /// 소멸자
        /// </summary>
        ~PageSetup()
        {
            // Releases the COM object if Dispose was never called.
            Disposing();
        }
        /// <summary>
        /// 현재 객체 소거
        /// <para>.NET Framework가 자동으로 COM 개체까지 해제해준다고 하나, 실제로는 해제해주지 않는다.</para>
        /// </summary>
        public void Dispose()
        {
            Disposing();
            // Nothing remains for the finalizer after Disposing, so finalization is skipped.
            GC.SuppressFinalize(this);
        }

        private void Disposing()
        {
            // Clearing Reference after the release makes later calls no-ops and sends the public
            // getters to GetProperty.
            if (Reference != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }

        /// <summary>
        /// 역직렬화 완료 시 발동
        /// </summary>
        public override void Deserialized()
        {
        }

        /// <summary>
        /// 속성 이름 가져오기
        /// </summary>
        public string GetPropertyName(string _property)
        {
            // SlideWidth gives 너비, and a name not in the table is returned unchanged. A null name
            // throws from Dictionary.ContainsKey.
            if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];
            else return _property;
        }

        #region Public Members

        /// <summary>
        /// 슬라이드 크기
        /// </summary>
        public string SlideSize
        {
            get
            {
                // Without a reference the stored string is returned. Otherwise the enum is
                // translated, with paper sizes labeled by their dimensions, and values not in the
                // switch fall back to the enum member name.
                if (Reference == null) return GetProperty("SlideSize") as string;
                switch (Reference.SlideSize)
                {
                    case PpSlideSizeType.ppSlideSizeOnScreen:
                        return "화면 슬라이드 쇼(4:3)";
                    case PpSlideSizeType.ppSlideSizeOnScreen16x9:
                        return "화면 슬라이드 쇼(16:9)";
                    case PpSlideSizeType.ppSlideSizeOnScreen16x10:
                        return "화면 슬라이드 쇼(16:10)";
                    case PpSlideSizeType.ppSlideSizeLetterPaper:
                        return "Letter 용지(8.5x11in)";
                    case PpSlideSizeType.ppSlideSizeLedgerPaper:
                        return "Ledger 용지(11x17in)";
                    case PpSlideSizeType.ppSlideSizeA3Paper:
                        return "A3 용지(297x420mm)";
                    case PpSlideSizeType.ppSlideSizeA4Paper:
                        return "A4 용지(210x297mm)";
                    case PpSlideSizeType.ppSlideSizeB4ISOPaper:
                        return "B4 (ISO) 용지(250x353mm)";
                    case PpSlideSizeType.ppSlideSizeB4JISPaper:
                        return "B4 (JIS) 용지(257x364mm)";
                    case PpSlideSizeType.ppSlideSizeB5ISOPaper:
                        return "B5 (ISO) 용지(176x250mm)";
                    case PpSlideSizeType.ppSlideSizeB5JISPaper:
                        return "B5 (JIS) 용지(182x257mm)";
                    case PpSlideSizeType.ppSlideSize35MM:
                        return "35mm 슬라이드";
                    case PpSlideSizeType.ppSlideSizeOverhead:
                        return "오버헤드";
                    case PpSlideSizeType.ppSlideSizeBanner:
                        return "배너";
                    case PpSlideSizeType.ppSlideSizeCustom:
                        return "사용자 지정";
                }
                //알려지지 않은 값이면
                return Reference.SlideSize.ToString();
            }
        }
        /// <summary>
        /// 슬라이드 너비
        /// </summary>
        public string SlideWidth
        {
            get
            {
                if (Reference == null) return GetProperty("SlideWidth") as string;
                // Slide width in points is converted by Common.ConvertPtToCm and suffixed with cm.
                return string.Format("{0} cm", Common.ConvertPtToCm(Reference.SlideWidth));
            }
        }
        /// <summary>
        /// 도형 삽입에 사용하는 슬라이드 너비
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        internal float SlideWidthForShape
        {
            get
            {
                // Raw width in points. It reads Reference without a null check, so it needs a live
                // page setup, and JsonIgnore keeps it out of serialized output.
                return Reference.SlideWidth;
            }
        }
        /// <summary>
        /// 슬라이드 높이
        /// </summary>
        public string SlideHeight
        {
            get
            {
                if (Reference == null) return GetProperty("SlideHeight") as string;
                // Same conversion as SlideWidth, applied to the height.
                return string.Format("{0} cm", Common.ConvertPtToCm(Reference.SlideHeight));
            }
        }
        /// <summary>
        /// 도형 삽입에 사용하는 슬라이드 높이
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        internal float SlideHeightForShape
        {
            get
            {
                // Raw height in points. Like the width, it needs a live Reference and is excluded
                // from JSON.
                return Reference.SlideHeight;
            }
        }
        /// <summary>
        /// 슬라이드 시작 번호
        /// </summary>
        public int FirstSlideNumber
        {
            get
            {
                // Without a reference, the stored value is read as an int through
                // GetPropertyAsInt, with 0 as its second argument.
                if (Reference == null) return GetPropertyAsInt("FirstSlideNumber", 0);
                return Reference.FirstSlideNumber;
            }
        }
        /// <summary>
        /// 슬라이드 방향
        /// </summary>
        public string SlideOrientation
        {
            get
            {
                if (Reference == null) return GetProperty("SlideOrientation") as string;
                // Horizontal maps to 가로 and vertical to 세로; any other value falls back to the enum
                // member name.
                switch (Reference.SlideOrientation)
                {
                    case Microsoft.Office.Core.MsoOrientation.msoOrientationHorizontal:
                        return "가로";
                    case Microsoft.Office.Core.MsoOrientation.msoOrientationVertical:
                        return "세로";
                }
                //알려지지 않은 값이면
                return Reference.SlideOrientation.ToString();
            }
        }
        /// <summary>
        /// 슬라이드 노트, 유인물, 개요 방향
        /// </summary>
        public string NotesOrientation
        {
            get
            {
                if (Reference == null) return GetProperty("NotesOrientation") as string;
                // Same mapping as SlideOrientation, applied to the orientation of notes, handouts
                // and outline.
                switch (Reference.NotesOrientation)
                {
                    case Microsoft.Office.Core.MsoOrientation.msoOrientationHorizontal:
                        return "가로";
                    case Microsoft.Office.Core.MsoOrientation.msoOrientationVertical:
                        return "세로";
                }
                //알려지지 않은 값이면
                return Reference.NotesOrientation.ToString();
            }
        }

        #endregion
    }
}
