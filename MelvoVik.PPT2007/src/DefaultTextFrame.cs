/*
 * Wraps a PowerPoint text frame COM object and exposes its text, font, paragraph format,
 * alignment, orientation, auto-size, wrapping and margins as strings or nullable values for a
 * checking model. Every data getter has two paths: with a live Reference it reads PowerPoint
 * through OfficeInterop.Common.GetCOMProperty, and without one it falls back to GetProperty on the
 * Jsonable base, keyed by the property's own name. Dispose and the finalizer share Disposing,
 * which releases the COM object once and nulls Reference, so after disposal those getters switch
 * to the stored-value path. GetPropertyName turns property names into display labels through a
 * static table.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Ppt = Microsoft.Office.Interop.PowerPoint;

namespace MelvoVik.PPT2007
{
    public class DefaultTextFrame : Jsonable, IDisposable, ITextFrame, MelvoVik.CheckModel.IPropertyProvider
    {
        /// <summary>
        /// The live COM text frame; when null, getters answer from values stored on the Jsonable
        /// base instead of from PowerPoint.
        /// </summary>
        private Ppt.TextFrame Reference = null;

        /// <summary>
        /// Leaves Reference null, so every getter that has a fallback reads through GetProperty.
        /// </summary>
        public DefaultTextFrame()
        {
        }
        /// <summary>
        /// A null frame is rejected here, so a live instance always has a Reference until it is
        /// disposed.
        /// </summary>
        public DefaultTextFrame(Ppt.TextFrame _text)
        {
            if (_text == null)
                throw new ArgumentNullException("_text");

            Reference = _text;
        }
        /// <summary>
        /// Releases the COM object if Dispose was never called.
        /// </summary>
        ~DefaultTextFrame()
        {
            Disposing();
        }

        public void Dispose()
        {
            Disposing();

            // The finalizer is suppressed because Disposing has already released the reference and
            // would have nothing left to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The null check and the reset make repeated calls harmless, so Dispose followed by the
        /// finalizer never releases the same object twice.
        /// </summary>
        private void Disposing()
        {
            if (Reference != null)
            {
                Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }

        /// <summary>
        /// Nothing to rebuild after deserialization, because the getters read stored values on
        /// demand whenever Reference is null.
        /// </summary>
        public override void Deserialized()
        {
        }

        /// <summary>
        /// Keys are the property names used by this class; names without an entry, such as WordWrap
        /// or HasText, pass through GetPropertyName unchanged.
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
            { "MarginBottom", "아래쪽 여백" },
        };

        /// <summary>
        /// 원하는 속성명으로 변환하여 반환합니다.
        /// </summary>
        public string GetPropertyName(string _property)
        {
            // For example, "MarginTop" returns its mapped label, while "WordWrap" has no key and
            // comes back as "WordWrap".
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            return _property;
        }

        /// <summary>
        /// 텍스트
        /// </summary>
        [MelvoVik.CheckModel.Attributes.InputAttirbute]
        public string Text
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Text") as string;

                // The COM read runs inside GetCOMProperty, and the text of the whole TextRange is
                // returned as is.
                return OfficeInterop.Common.GetCOMProperty(
                    () =>
                    {
                        return Reference.TextRange.Text;
                    });
            }
        }

        /// <summary>
        /// 글꼴
        /// </summary>
        [MelvoVik.CheckModel.Attributes.CheckIgnore("Text", null)]
        public OfficeInterop.IFont Font
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Font") as MelvoVik.OfficeInterop.IFont;

                return OfficeInterop.Common.GetCOMProperty(
                    () =>
                    {
                        // The Characters(-1, -1) count tests whether the range holds any
                        // characters; if it does, the font comes from Characters(1, -1), and an
                        // empty range falls back to the whole TextRange font.
                        if (Reference.TextRange.Characters(-1, -1).Count > 0)
                            return new Font(Reference.TextRange.Characters(1, -1).Font);

                        return new Font(Reference.TextRange.Font);
                    });
            }
        }
        public OfficeInterop.IParagraphFormat ParagraphFormat
        {
            get
            {
                if (Reference == null)
                    return GetProperty("ParagraphFormat") as MelvoVik.OfficeInterop.IParagraphFormat;

                return OfficeInterop.Common.GetCOMProperty(
                    () =>
                    {
                        // Each read creates a new ParagraphFormat wrapper around the range's
                        // current format object.
                        return new ParagraphFormat(Reference.TextRange.ParagraphFormat);
                    });
            }
        }
        /// <summary>
        /// Always returns null, with no stored-value fallback, even though the name table has a
        /// label for it.
        /// </summary>
        public OfficeInterop.IThreeDFormat ThreeD
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Always null, with no stored-value fallback.
        /// </summary>
        public string WordArtFormat
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Always returns null, with no stored-value fallback, although ShapePreset has a display
        /// label.
        /// </summary>
        public string ShapePreset
        {
            get
            {
                return null;
            }
        }
        public string HorizontalAlignment
        {
            get
            {
                if (Reference == null)
                    return GetProperty("HorizontalAlignment") as string;

                return OfficeInterop.Common.GetCOMProperty(
                    () =>
                    {
                        // Horizontal alignment is read from the paragraph format of the whole
                        // TextRange and turned into a string by ParagraphFormat.GetAlignment.
                        return MelvoVik.PPT2007.ParagraphFormat.GetAlignment(Reference.TextRange.ParagraphFormat.Alignment);
                    });
            }
        }
        public string VerticalAlignment
        {
            get
            {
                if (Reference == null)
                    return GetProperty("VerticalAlignment") as string;

                return OfficeInterop.Common.GetCOMProperty(
                    () =>
                    {
                        // The vertical anchor of the frame is converted to text by the shared
                        // OfficeInterop.TextFrame helper.
                        return OfficeInterop.TextFrame.GetVerticalAnchor(Reference.VerticalAnchor);
                    });
            }
        }
        public string TextOrientation
        {
            get
            {
                if (Reference == null)
                    return GetProperty("TextOrientation") as string;

                return OfficeInterop.Common.GetCOMProperty(
                    () =>
                    {
                        // Orientation is converted to text by the same shared helper class used
                        // for the vertical anchor.
                        return OfficeInterop.TextFrame.GetOrientation(Reference.Orientation);
                    });
            }
        }
        /// <summary>
        /// Always null, with no stored-value fallback; Column and ColumnSpacing both still have
        /// display labels.
        /// </summary>
        public int? Column
        {
            get
            {
                return null;
            }
        }
        public string ColumnSpacing
        {
            get
            {
                return null;
            }
        }
        public string AutoSize
        {
            get
            {
                if (Reference == null)
                    return GetProperty("AutoSize") as string;

                return OfficeInterop.Common.GetCOMProperty(
                    () =>
                    {
                        // Only two auto-size settings have labels; any other value, such as
                        // ppAutoSizeMixed, falls through to null.
                        switch (Reference.AutoSize)
                        {
                            case Ppt.PpAutoSize.ppAutoSizeNone:
                                return "자동 맞춤 안 함";
                            case Ppt.PpAutoSize.ppAutoSizeShapeToFitText:
                                return "도형을 텍스트 크기에 맞춤";
                        }
                        return null;
                    });
            }
        }
        public bool? WordWrap
        {
            get
            {
                if (Reference == null)
                    return GetProperty("WordWrap") as bool?;

                return OfficeInterop.Common.GetCOMProperty(
                    () =>
                    {
                        // Tri-state mapping: mixed becomes null, msoTrue becomes true, and every
                        // other value becomes false.
                        if (Reference.WordWrap == Microsoft.Office.Core.MsoTriState.msoTriStateMixed)
                            return null;
                        return Reference.WordWrap == Microsoft.Office.Core.MsoTriState.msoTrue;
                    });
            }
        }
        public bool? HasText
        {
            get
            {
                if (Reference == null)
                    return GetProperty("HasText") as bool?;

                return OfficeInterop.Common.GetCOMProperty(
                    () =>
                    {
                        // Same mapping as WordWrap: mixed gives null, msoTrue gives true, anything
                        // else false.
                        if (Reference.HasText == Microsoft.Office.Core.MsoTriState.msoTriStateMixed)
                            return null;
                        return Reference.HasText == Microsoft.Office.Core.MsoTriState.msoTrue;
                    });
            }
        }
        public string MarginLeft
        {
            get
            {
                if (Reference == null)
                    return GetProperty("MarginLeft") as string;

                return OfficeInterop.Common.GetCOMProperty(
                    () =>
                    {
                        // The margin is stored in points; ConvertPtToCm converts it and
                        // string.Format appends the unit, so the result reads like "{value} cm",
                        // formatted with the current culture.
                        return string.Format("{0} cm", OfficeInterop.Common.ConvertPtToCm(Reference.MarginLeft));
                    });
            }
        }
        public string MarginRight
        {
            get
            {
                if (Reference == null)
                    return GetProperty("MarginRight") as string;

                return OfficeInterop.Common.GetCOMProperty(
                    () =>
                    {
                        return string.Format("{0} cm", OfficeInterop.Common.ConvertPtToCm(Reference.MarginRight));
                    });
            }
        }
        public string MarginTop
        {
            get
            {
                if (Reference == null)
                    return GetProperty("MarginTop") as string;

                return OfficeInterop.Common.GetCOMProperty(
                    () =>
                    {
                        return string.Format("{0} cm", OfficeInterop.Common.ConvertPtToCm(Reference.MarginTop));
                    });
            }
        }
        public string MarginBottom
        {
            get
            {
                if (Reference == null)
                    return GetProperty("MarginBottom") as string;

                return OfficeInterop.Common.GetCOMProperty(
                    () =>
                    {
                        return string.Format("{0} cm", OfficeInterop.Common.ConvertPtToCm(Reference.MarginBottom));
                    });
            }
        }

        /// <summary>
        /// Needs a live Reference, since it reads PowerPoint directly with no stored-value path.
        /// </summary>
        public List<Paragraph> GetParagraphs()
        {
            List<Paragraph> ps = new List<Paragraph>();
            // PowerPoint paragraph indices are 1-based and the loop bound is inclusive, so with 3
            // paragraphs i runs 1, 2, 3 and Paragraphs(i, 1) takes one paragraph at each index.
            for (int i = 1; i <= Reference.TextRange.Paragraphs(-1, -1).Count; i++)
                ps.Add(new Paragraph(Reference.TextRange.Paragraphs(i, 1)));

            return ps;
        }
    }
}
