/*
 * Exposes an Excel chart's tick labels (number format, label offset from the axis and font) as
 * read-only properties. Number format and offset are read live through Common.GetCOMProperty when
 * Reference holds an interop TickLabels object, and from stored properties through GetProperty
 * when Reference is null. Font is excluded from JSON and is taken from the TextFrame. A static
 * table gives Korean display names for these properties, and other names fall back to the base
 * class.
 */
using System.Collections.Generic;
using MelvoVik.OfficeInterop;
using Microsoft.Office.Interop.Excel;

namespace MelvoVik.Excel2007
{
    public class TickLabels : ChartElement
    {
        public TickLabels() { }
        internal TickLabels(Microsoft.Office.Interop.Excel.TickLabels _tickLabels)
            : base(_tickLabels)
        {

        }

        public override void Deserialized()
        {

        }

        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string> {
            {"NumberFormat","표시 형식"} ,
            {"Offset", "축과 레이블 간격"},
            {"Font", "글꼴"}            
        };

        /// <summary>
        /// JsonIgnore keeps Font out of serialized JSON because it is read from TextFrame rather
        /// than stored.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public OfficeInterop.IFont Font
        {
            get
            {
                var _tf = this.TextFrame;
                // Returns null rather than dereferencing a missing text frame.
                if (_tf == null) return null;
                return _tf.Font;
            }
        }

        public override string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];
            return base.GetPropertyName(_property);
        }

        protected override string ElementName
        {
            get { return "단위 레이블"; }
        }
        
        public string NumberFormat
        {
            get
            {
                if(Reference==null) return GetProperty("NumberFormat") as string;
                return (Common.GetCOMProperty(() =>
                {
                    var _reference = Reference as Microsoft.Office.Interop.Excel.TickLabels;
                    // The raw interop number format is passed through Excel.NumberFormat before it
                    // is returned.
                    return Excel.NumberFormat(_reference.NumberFormat);
                })) as string;
            }
        }
        
        public string Offset
        {
            get
            {
                if(Reference==null) return GetProperty("Offset") as string;
                return (Common.GetCOMProperty(() =>
                {
                    var _reference = Reference as Microsoft.Office.Interop.Excel.TickLabels;
                    // The interop Offset is turned into a string with ToString, so the live value
                    // has the same type as the stored string.
                    return _reference.Offset.ToString();
                })) as string;
            }
        }
    }
}
