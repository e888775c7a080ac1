/*
 * Exposes a chart series axis's tick-mark spacing, tick-label spacing and reverse plot order as
 * read-only properties. When Reference holds an Excel interop Axis, each value is read live
 * through Common.GetCOMProperty with a lambda that casts Reference to that Axis. When Reference is
 * null, the value comes from stored properties through GetProperty instead. A static table gives
 * Korean display labels for these three property names, and other names fall back to the base
 * class.
 */
using System;
using System.Collections.Generic;
using MelvoVik.OfficeInterop;
using Microsoft.Office.Interop.Excel;

namespace MelvoVik.Excel2007
{
    public class SeriesAxis : Axis
    {
        public SeriesAxis() { }
        internal SeriesAxis(Microsoft.Office.Interop.Excel.Axis _axis)
            : base(_axis)
        {

        }

        public override void Deserialized()
        {

        }

        /// <summary>
        /// Keys must match the property names exactly, because GetPropertyName looks them up with
        /// ContainsKey; any name not listed goes to the base implementation.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>
        {
            { "TickMarkSpacing", "눈금 사이에 들어갈 간격"} ,
            {"TickLabelSpacing", "레이블 사이에 들어갈 간격"} ,
            {"ReversePlotOrder", "계열을 거꾸로"}            
        };

        public override string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];
            return base.GetPropertyName(_property);
        }

        protected override string ElementName
        {
            get { return "계열 축"; }
        }

        
        public string TickMarkSpacing
        {
            get
            {
                // A null Reference means no Excel object is attached, so the value comes from
                // stored properties and is null if the stored value is missing or is not a string.
                if(Reference==null) return GetProperty("TickMarkSpacing") as string;
                return (Common.GetCOMProperty(() =>
                {
                    var _reference = Reference as Microsoft.Office.Interop.Excel.Axis;
                    return _reference.TickMarkSpacing.ToString();
                })) as string;
            }
        }
        public string TickLabelSpacing
        {
            get
            {
                if(Reference==null) return GetProperty("TickLabelSpacing") as string;
                return (Common.GetCOMProperty(() =>
                {
                    var _reference = Reference as Microsoft.Office.Interop.Excel.Axis;
                    // When Excel chooses the label spacing automatically, the numeric spacing is
                    // not returned; a fixed Korean marker string is returned instead.
                    if (_reference.TickLabelSpacingIsAuto) return "자동";
                    return _reference.TickLabelSpacing.ToString();
                })) as string;
            }
        }
        public bool ReversePlotOrder
        {
            get
            {
                // Without an Excel object, the stored value is used, with false as the value when
                // it is missing.
                if(Reference==null) return GetPropertyAsBool("ReversePlotOrder", false);
                // Convert.ToBoolean turns the object returned by GetCOMProperty into a bool; false
                // is passed as its second argument.
                return Convert.ToBoolean(Common.GetCOMProperty(() =>
                {
                    var _reference = Reference as Microsoft.Office.Interop.Excel.Axis;
                    return _reference.ReversePlotOrder;
                }, false));
            }
        }
    }
}
