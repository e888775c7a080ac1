/*
 * Wraps a chart series and reads each property either live through a COM series object or, when no
 * live reference is held, from stored property values. Every getter branches on Reference being
 * null, and live reads go through GetCOMProperty. DataPoints pairs Name, Values and XValues with
 * each COM point by position. Serialize adds RequiredProperties to whatever list the caller asks
 * for.
 */
namespace MelvoVik.PPT2007
{
    using System;
    using MelvoVik.CheckModel;
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json;

    using MelvoVik.OfficeInterop;

    public partial class Series : ChartElement
    {
        public Series() { }

        internal Series(object _series) : base(_series) { }

        public override string Serialize(params string[] _properties)
        {
            // Distinct keeps a property named both by the caller and in RequiredProperties from
            // being passed twice.
            return base.Serialize(
                _properties.Concat(RequiredProperties).Distinct().ToArray());
        }

        public override void Deserialized() { }

        public override string GetPropertyName(string _property)
        {
            // Names missing from PropertyNames fall back to the base lookup.
            return PropertyNames.ContainsKey(_property) ? PropertyNames[_property] : base.GetPropertyName(_property);
        }

        protected override string ElementName => "계열";

        public string Name => Reference == null ? GetProperty("Name") as string : OfficeInterop.Common.GetCOMProperty(
            () => Reference.Name);

        public string ChartType => Reference == null ? GetProperty("ChartType") as string : OfficeInterop.Common.GetCOMProperty(
            () => Chart.GetChartType(Reference.ChartType));

        /// <summary>
        /// Convert.ToString turns each category into text using the current culture.
        /// </summary>
        public string[] XValues => Reference == null ? (GetProperty("XValues") as Array)?.Cast<string>().ToArray() : OfficeInterop.Common.GetCOMProperty(
            () => (Reference.XValues as Array).Cast<object>().Select(
                o => Convert.ToString(o)).ToArray());
        
        public string[] Values => Reference == null ? (GetProperty("Values") as Array)?.Cast<string>().ToArray() : OfficeInterop.Common.GetCOMProperty(
            () => (Reference.Values as Array).Cast<object>().Select(
                o => BaseAction.IsReal(o) ? Math.Round(Convert.ToDouble(o), 4).ToString() : Convert.ToString(o)).ToArray());

        public DataPoint[] DataPoints => Reference == null ? (GetProperty("DataPoints") as Array)?.Cast<DataPoint>().ToArray() :  OfficeInterop.Common.GetCOMProperty(() =>
         {
             var dps = new List<DataPoint>();
             int index = 0;

             // These are read once before the loop. The loop indexes them by point position, so
             // they must be at least as long as the point sequence.
             var sName = Name;
             var sValues = Values;
             var sXValues = XValues;
             foreach (var oPoint in Reference.Points())
             {
                 dps.Add(new DataPoint(sName, sXValues[index], sValues[index], oPoint));
                 index++;
             }

             return dps.ToArray();
         }, new DataPoint[0]);

        /// <summary>
        /// Group 1 maps to the primary axis label and 2 to the secondary one. Any other number
        /// yields null.
        /// </summary>
        public string AxisGroup => Reference == null ? GetProperty("AxisGroup") as string : OfficeInterop.Common.GetCOMProperty(
            () => (int)Reference.AxisGroup switch
            {
                1 => "기본 축",
                2 => "보조 축",
                _ => null
            });

    }
}
