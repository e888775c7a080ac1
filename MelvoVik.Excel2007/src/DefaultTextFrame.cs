/*
 * Reads the formatting of an Excel text frame: its text, font, alignments, reading order,
 * orientation, auto-size and margins. Each reader works in one of two modes. With a live
 * `XL.TextFrame` in `Reference`, it queries COM through `GetCOMProperty` and casts the result with
 * `as`, so a result of another type comes back as null. With no reference (parameterless
 * construction or after disposal), it returns the value stored under the same key via
 * `GetProperty`. `GetPropertyName` turns these keys into Korean labels for the check model.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using XL = Microsoft.Office.Interop.Excel;

namespace MelvoVik.Excel2007
{
    /// <summary>
    /// 텍스트, 차트 또는 워드아트 표현 서식 관련 정보를 나타낸다.
    /// http://msdn.microsoft.com/ko-kr/library/microsoft.office.interop.excel.textframe(v=office.12).aspx
    /// </summary>
    public class DefaultTextFrame
        : Jsonable, IDisposable, ITextFrame, MelvoVik.CheckModel.IPropertyProvider
    {
        public DefaultTextFrame()
        {
        }

        /// <summary>
        /// Rejects null, so a frame built here always starts in live mode; the wrapped COM object
        /// is then released by this instance's `Dispose` or finalizer.
        /// </summary>
        public DefaultTextFrame(XL.TextFrame _text)
        {
            if (_text == null) throw new ArgumentNullException("_text");
            this.Reference = _text;
        }

        /// <summary>
        /// Null selects the stored-value path in every getter; it is set back to null after
        /// release, so a disposed frame falls back to stored values instead of touching a released
        /// COM object.
        /// </summary>
        private XL.TextFrame Reference = null;

        //
        // IDisposable 멤버

        ~DefaultTextFrame() { this.Disposing(); }
        /// <summary>
        /// Releases the COM reference now and suppresses the finalizer, so `Disposing` is not run a
        /// second time from finalization.
        /// </summary>
        public void Dispose() { this.Disposing(); GC.SuppressFinalize(this); }

        /// <summary>
        /// Can be called more than once: the null check and the reset to null make any later call
        /// do nothing.
        /// </summary>
        private void Disposing()
        {
            if (this.Reference != null)
            {
                Marshal.ReleaseComObject(this.Reference);
                this.Reference = null;
            }
        }

        //
        // Jsonable 멤버

        public override void Deserialized() { }

        /// <summary>
        /// Maps a property key to its display label, e.g. "MarginTop" gives "위쪽 여백"; an unknown key
        /// such as "Foo" is returned unchanged rather than throwing.
        /// </summary>
        public string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];

            return _property;
        }
        /// <summary>
        /// Keys must match the property names used in the `GetProperty` calls below, or the label
        /// lookup falls through to the raw key.
        /// </summary>
        private static readonly Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            { "Text", "텍스트" },
            { "Font", "글꼴" },
            { "ShapePreset", "변환 효과" },
            { "ThreeD", "3차원" },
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

        public string Text
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("Text") as string;
                // `Characters()` without arguments spans the whole frame, so this reads the
                // complete text, not a substring.
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(() => this.Reference.Characters().Text) as string;
            }
        }

        public MelvoVik.OfficeInterop.IFont Font
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("Font") as MelvoVik.OfficeInterop.IFont;
                // Builds a new `Font` wrapper around the characters' font on every read, so two
                // reads give two distinct objects.
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(() => new Font(this.Reference.Characters().Font)) as MelvoVik.OfficeInterop.IFont;
            }
        }

        public string ShapePreset
        {
            get { return null; }
        }

        public MelvoVik.OfficeInterop.IThreeDFormat ThreeD
        {
            get { return null; }
        }

        public string HorizontalAlignment
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("HorizontalAlignment") as string;
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(() => Excel.GetHorizontalAlignment(this.Reference.HorizontalAlignment)) as string;
            }
        }

        public string VerticalAlignment
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("VerticalAlignment") as string;
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(() => Excel.GetVerticalAlignment(this.Reference.VerticalAlignment)) as string;
            }
        }

        public string TextOrientation
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("TextOrientation") as string;
                // Orientation goes through the private `GetOrientation` helper, which hands the
                // raw `Orientation` value to `OfficeInterop.TextFrame.GetOrientation` for
                // conversion.
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(() => this.GetOrientation()) as string;
            }
        }

        public string ReadingOrder
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("ReadingOrder") as string;
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(() => Excel.GetReadingOrder(this.Reference.ReadingOrder)) as string;
            }
        }

        public int? Column
        {
            get
            {
                // Stored mode uses the nullable-int reader, so a missing or non-numeric stored
                // value can yield null; live mode reports 1.
                if (this.Reference == null) return this.GetPropertyAsIntWithNull("Column");
                return 1;
            }
        }

        public string ColumnSpacing
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("ColumnSpacing") as string;
                return "0 cm";
            }
        }

        public bool? AutoSize
        {
            get
            {
                // `as bool?` leaves the result null when the COM call yields anything other than a
                // boolean.
                if (this.Reference == null) return this.GetProperty("AutoSize") as bool?;
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(() => this.Reference.AutoSize) as bool?;
            }
        }

        public string MarginLeft
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("MarginLeft") as string;
                // Margins arrive in points; each one is converted to centimetres and formatted as
                // "<value> cm", so stored and live values share the same string shape. The next
                // three margin properties follow the same pattern.
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(() => string.Format("{0} cm", MelvoVik.OfficeInterop.Common.ConvertPtToCm(this.Reference.MarginLeft))) as string;
            }
        }

        public string MarginRight
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("MarginRight") as string;
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(() => string.Format("{0} cm", MelvoVik.OfficeInterop.Common.ConvertPtToCm(this.Reference.MarginRight))) as string;
            }
        }

        public string MarginTop
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("MarginTop") as string;
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(() => string.Format("{0} cm", MelvoVik.OfficeInterop.Common.ConvertPtToCm(this.Reference.MarginTop))) as string;
            }
        }

        public string MarginBottom
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("MarginBottom") as string;
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(() => string.Format("{0} cm", MelvoVik.OfficeInterop.Common.ConvertPtToCm(this.Reference.MarginBottom))) as string;
            }
        }

        //
        // 내부 멤버

        private object GetOrientation()
        {
            // http://msdn.microsoft.com/en-us/library/microsoft.office.interop.excel.xlorientation(v=office.12).aspx
            return MelvoVik.OfficeInterop.TextFrame.GetOrientation(this.Reference.Orientation);
        }
    }
}
