/*
 * Exposes a chart axis's tick-label settings, reading each value from stored properties when no
 * live object is referenced, and otherwise from the referenced object through a COM helper call.
 * Display names for properties come from a static lookup, and the base class handles unmapped
 * names.
 */
using System.Collections.Generic;
using System.Drawing;
using Newtonsoft.Json;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007
{
    public class TickLabels : ChartElement
    {

        public TickLabels() { }
        internal TickLabels(object _tickLabels) : base(_tickLabels) { }

        public override void Deserialized()
        {

        }

        

        static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            {"NumberFormat", "표시 형식" },
            {"Offset", "축과 레이블 간격" },
            {"Font", "글꼴" }
        };
        public override string GetPropertyName(string _property)
        {
            // Keys missing from the static map go to the base class instead of throwing.
            if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];
            else return base.GetPropertyName(_property);
        }

        protected override string ElementName
        {
            get
            {
                return "단위 레이블";
            }
        }

        public string NumberFormat
        { get
            {
                // Without a live reference the stored value is used, and "as string" yields null
                // if it is absent or not a string.
                if (Reference == null) return GetProperty("NumberFormat") as string;
                else
                    return OfficeInterop.Common.GetCOMProperty(
                        new OfficeInterop.Common.ReturnCodeBlock( ()=> PowerPoint.NumberFormat((Reference as dynamic).NumberFormat)),
                        null);
            }
        }
        public string Offset
        {
            get
            {
                // The live Offset is converted with ToString so both branches return a string.
                if (Reference == null) return GetProperty("Offset") as string;
                else
                    return OfficeInterop.Common.GetCOMProperty(
                        new OfficeInterop.Common.ReturnCodeBlock(() => (Reference as dynamic).Offset.ToString()),
                        null);
            }
        }

    }
}
