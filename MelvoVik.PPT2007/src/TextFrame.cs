/*
 * Exposes the text settings of a PowerPoint text frame as read-only properties, either read live
 * from a wrapped TextFrame2 COM object or, when no COM object is held, from stored values looked
 * up by property name. Each live getter runs its COM read through Common.GetCOMProperty and turns
 * enums into strings, points into "cm" strings and tri-states into nullable booleans. Dispose or
 * the finalizer releases the COM object, after which the getters switch to the stored values.
 * PropertyNames maps property names to display names for GetPropertyName.
 */
using System;
using System.Collections.Generic;
using MelvoVik.OfficeInterop;
using MelvoVik.CheckModel.Attributes;
using Microsoft.Office.Interop.PowerPoint;
using MelvoVik.CheckModel;
using Newtonsoft.Json;

namespace MelvoVik.PPT2007
{
    public partial class TextFrame : Jsonable, IDisposable, ITextFrame, IPropertyProvider
    {
        /// <summary>
        /// The live COM text frame. It is null after the parameterless constructor or after
        /// Disposing, and that null is what sends every getter down its stored-value path.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.TextFrame2 Reference = null;

        public TextFrame()
        {
            
        }
        
        /// <summary>
        /// Only _text is required. The preset shape from _effect is copied once into stored values,
        /// because ShapePreset never reads the COM object.
        /// </summary>
        public TextFrame(Microsoft.Office.Interop.PowerPoint.TextFrame2 _text, Microsoft.Office.Interop.PowerPoint.TextEffectFormat _effect = null)
        {
            Reference = null;

            if (_text == null)
                throw new ArgumentNullException("_text");

            Reference = _text;

            if(_effect != null)
            {
                this.SetProperty("ShapePreset", Common.GetCOMProperty(() => OfficeInterop.TextFrame.GetShape(_effect.PresetShape)));                
            }
        }

        /// <summary>
        /// Runs when Dispose was not called, so the COM object is still released.
        /// </summary>
        ~TextFrame()
        {
            Disposing();
        }

        public void Dispose()
        {
            Disposing();
            // Disposing has already released the COM object, so finalization would only repeat a
            // no-op.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Checking for null and then clearing the field makes repeated calls from Dispose and the
        /// finalizer harmless.
        /// </summary>
        private void Disposing()
        {
            if (Reference != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }

        /// <summary>
        /// Nothing is rebuilt after deserialization, so Reference stays null and every getter
        /// returns stored values.
        /// </summary>
        public override void Deserialized()
        {
        }

        /// <summary>
        /// 속성에 짧은 이름을 돌려줍니다.
        /// </summary>
        /// <param name="_property">변경할 속성 이름.</param>
        /// <returns>변경된 속성 이름.</returns>
        public string GetPropertyName(string _property)
        {
            // Names not in the map come back unchanged, so "Font" becomes "글꼴" but "Foo" stays
            // "Foo".
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];

            return _property;
        }
        
        [InputAttirbute]
        public string Text { get { return Reference == null ? GetProperty("Text") as string : Common.GetCOMProperty(() => Reference.TextRange.Text) as string; } }
        [CheckIgnore("Text", null)]
        public OfficeInterop.IFont Font { get { return Reference == null ? GetProperty("Font") as OfficeInterop.IFont : Common.GetCOMProperty(CreateFont) as OfficeInterop.IFont; } }

        /// <summary>
        /// This is always read from stored values, which are filled only when the constructor
        /// received an effect.
        /// </summary>
        public string ShapePreset { get { return GetProperty("ShapePreset") as string; } }
        public OfficeInterop.IParagraphFormat ParagraphFormat { get { return Reference == null ? GetProperty("ParagraphFormat") as OfficeInterop.IParagraphFormat : Common.GetCOMProperty(CreateParagraphFormat) as OfficeInterop.IParagraphFormat; } }
        /// <summary>
        /// Each access wraps Reference.ThreeD in a new ThreeDFormat.
        /// </summary>
        public OfficeInterop.IThreeDFormat ThreeD { get { return Reference == null ? GetProperty("ThreeD") as OfficeInterop.IThreeDFormat : Common.GetCOMProperty(() => new ThreeDFormat(Reference.ThreeD)) as OfficeInterop.IThreeDFormat; } }

        /// <summary>
        /// The COM enums from here through AutoSize are turned into strings by OfficeInterop
        /// helpers, so stored and live values share a string form.
        /// </summary>
        public string WordArtFormat { get { return Reference == null ? GetProperty("WordArtFormat") as string : Common.GetCOMProperty(() => MelvoVik.OfficeInterop.TextFrame.GetWordArtStyle(Reference.WordArtFormat)) as string; } }

        public string HorizontalAlignment { get { return Reference == null ? GetProperty("HorizontalAlignment") as string : Common.GetCOMProperty(() => MelvoVik.OfficeInterop.ParagraphFormat.GetAlignment(Reference.TextRange.ParagraphFormat.Alignment)) as string; } }
        public string VerticalAlignment { get { return Reference == null ? GetProperty("VerticalAlignment") as string : Common.GetCOMProperty(() => MelvoVik.OfficeInterop.TextFrame.GetVerticalAnchor(Reference.VerticalAnchor)) as string; } }
        public string TextOrientation { get { return Reference == null ? GetProperty("TextOrientation") as string : Common.GetCOMProperty(() => MelvoVik.OfficeInterop.TextFrame.GetOrientation(Reference.Orientation)) as string; } }
        
        /// <summary>
        /// The COM number is boxed to object so that `as int?` can unbox it; the stored path reads
        /// an integer that may be null.
        /// </summary>
        public int? Column { get { return Reference == null ? GetPropertyAsIntWithNull("Column") : Common.GetCOMProperty(() => (object)Reference.Column.Number) as int?; } }
        /// <summary>
        /// The spacing is held in points and is converted to centimetres and given a " cm" suffix,
        /// the same format the margins use.
        /// </summary>
        public string ColumnSpacing { get { return Reference == null ? GetProperty("ColumnSpacing") as string : Common.GetCOMProperty(() => string.Format("{0} cm", Common.ConvertPtToCm(Reference.Column.Spacing))) as string; } }
        public string AutoSize { get { return Reference == null ? GetProperty("AutoSize") as string : Common.GetCOMProperty(() => MelvoVik.OfficeInterop.TextFrame.GetAutoSize(Reference.AutoSize)) as string; } }
        /// <summary>
        /// msoTriStateMixed maps to null, msoTrue to true and any other value to false. HasText
        /// follows the same rule.
        /// </summary>
        public bool? WordWrap { get { return Reference == null ? GetProperty("WordWrap") as bool? : Common.GetCOMProperty(() => { if (Reference.WordWrap == Microsoft.Office.Core.MsoTriState.msoTriStateMixed) return null; return Reference.WordWrap == Microsoft.Office.Core.MsoTriState.msoTrue; }) as bool?; } }
        public bool? HasText { get { return Reference == null ? GetProperty("HasText") as bool? : Common.GetCOMProperty(() => { if (Reference.HasText == Microsoft.Office.Core.MsoTriState.msoTriStateMixed) return null; return Reference.HasText == Microsoft.Office.Core.MsoTriState.msoTrue; }) as bool?; } }

        /// <summary>
        /// Each margin is converted from points to a "&lt;n&gt; cm" string.
        /// </summary>
        public string MarginLeft { get { return Reference == null ? GetProperty("MarginLeft") as string : Common.GetCOMProperty(() => string.Format("{0} cm", Common.ConvertPtToCm(Reference.MarginLeft))) as string; } }
        public string MarginRight { get { return Reference == null ? GetProperty("MarginRight") as string : Common.GetCOMProperty(() => string.Format("{0} cm", Common.ConvertPtToCm(Reference.MarginRight))) as string; } }
        public string MarginTop { get { return Reference == null ? GetProperty("MarginTop") as string : Common.GetCOMProperty(() => string.Format("{0} cm", Common.ConvertPtToCm(Reference.MarginTop))) as string; } }
        public string MarginBottom { get { return Reference == null ? GetProperty("MarginBottom") as string : Common.GetCOMProperty(() => string.Format("{0} cm", Common.ConvertPtToCm(Reference.MarginBottom))) as string; } }




        /// <summary>
        /// Needs a live Reference, because unlike the properties it has no stored-value fallback.
        /// </summary>
        public List<Paragraph> GetParagraphs()
        {
            List<Paragraph> r = new List<Paragraph>();

            // Paragraphs[-1, -1] covers every paragraph to get the count. The index is one-based,
            // so i runs from 1 to Count inclusive.
            for (int i = 1; i <= Reference.TextRange.Paragraphs[-1, -1].Count; i++)
            {
                // Paragraphs[i, 1] takes exactly one paragraph starting at paragraph i.
                r.Add(new Paragraph(Reference.TextRange.Paragraphs[i, 1]));
            }

            return r;
        }

        /// <summary>
        /// 속성의 키값은 실제 대상의 속성명과 동일해야 합니다.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            { "Text", "텍스트" },
            { "Font", "글꼴" },
            { "ShapePreset", "변환 효과" },
            { "ThreeD", "3차원" },
            { "ParagraphFormat", "단락 서식" },
            { "HorizontalAlignment", "가로 맞춤" },
            { "VerticalAlignment", "세로 맞춤" },
            { "TextOrientation", "텍스트 방향" },
            { "ReadingOrder", "읽는 방향" },
            { "Column", "열 개수" },
            { "ColumnSpacing", "열 간격" },
            { "AutoSize", "자동 맞춤" },
            { "MarginLeft", "왼쪽 여백" },
            { "MarginRight", "오른쪽 여백" },
            { "MarginTop", "위쪽 여백" },
            { "MarginBottom", "아래쪽 여백" }
        };
    }
}
