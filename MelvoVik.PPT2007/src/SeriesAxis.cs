/*
 * Exposes the series axis of a chart, reading each value from the live object in Reference when
 * one is attached, or from stored properties when Reference is null. GetPropertyName gives the
 * three axis properties their own display names and leaves other keys to the base class.
 */
using System.Collections.Generic;
using System.Dynamic;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007
{
    public class SeriesAxis : Axis
    {
        public SeriesAxis() { }

        internal SeriesAxis(object _axis) : base(_axis) { }

        /// <summary>
        /// Keys must match the names passed to GetProperty below; any key missing here falls
        /// through to base.GetPropertyName.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string> { { "TickMarkSpacing", "눈금 사이에 들어갈 간격" }, { "TickLabelSpacing", "레이블 사이에 들어갈 간격" }, { "ReversePlotOrder", "계열을 거꾸로" } };

        public override void Deserialized()
        {
            return;
        }

        public override string  GetPropertyName(string _property)
        {
 	        if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];
            else return base.GetPropertyName(_property);
        }

        protected override string ElementName
        {
	        get 
	        {
                return "계열 축";
	        }
        }

        public string TickMarkSpacing
        {
            get
            {
                if (Reference == null)
                {
                    return GetProperty("TickMarkSpacing") as string;
                }
                else
                {
                    // ToString makes the live value a string, the same type as the stored-property
                    // branch returns.
                    return Common.GetCOMProperty(new Common.ReturnCodeBlock(() => { return this.Reference.TickMarkSpacing.ToString(); }), null);
                }
            }
        }

        public string TickLabelSpacing
        {
            get
            {
                if (Reference == null)
                {
                    return GetProperty("TickLabelSpacing") as string;
                }
                else
                {
                    // With automatic spacing the fixed label literal is returned instead of a
                    // number, so the result may not parse as an integer.
                    return Common.GetCOMProperty(new Common.ReturnCodeBlock(() => { return this.Reference.TickLabelSpacingIsAuto ? "자동" : this.Reference.TickLabelSpacing.ToString(); }), null);
                }
            }
        }

        public bool ReversePlotOrder
        {
            get
            {
                if (Reference == null)
                {
                    // False is passed as the default here, matching the fallback given to
                    // GetCOMProperty in the live branch.
                    return GetPropertyAsBool("ReversePlotOrder", false);
                }
                else
                {
                    return Common.GetCOMProperty(new Common.ReturnCodeBlock(() => { return this.Reference.ReversePlotOrder; }), false);
                }
            }
        }
    }
}
