/*
 * Exposes the chart area's Left, Top, Width and Height, reading the live chart object when one is
 * wrapped and saved properties otherwise. It also supplies Korean labels for those four names so
 * that check results can name them.
 */
using System.Collections.Generic;
using MelvoVik.OfficeInterop;

namespace MelvoVik.Excel2007
{
    /// <summary>
    /// The chart area (Chart.ChartArea): its position and size beside the formats of ChartElement.
    /// </summary>
    public class ChartArea : ChartElement
    {
        public ChartArea() { }
        internal ChartArea(object _chartArea) : base(_chartArea) { }

        public override void Deserialized()
        {
        }

        /// <summary>
        /// Names in this class's table win; any other name falls back to ChartElement's lookup,
        /// which covers the format properties.
        /// </summary>
        public override string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            else
                return base.GetPropertyName(_property);
        }

        protected override string ElementName
        {
            // This label names the element in ChartElement.Check results.
            get { return "차트 영역"; }
        }

        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>
        {
            { "Left", "가로 좌표" },
            { "Top", "세로 좌표" },
            { "Width", "너비" },
            { "Height", "높이" },
        };

        public double? Left
        {
            get
            {
                // A missing stored value, or one that is not a boxed double, reads as null.
                if (Reference == null)
                    return GetProperty("Left") as double?;
                // A failed COM read yields the null default.
                return Common.GetCOMProperty(() => Reference.Left, null);
            }
        }

        public double? Top
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Top") as double?;
                return Common.GetCOMProperty(() => Reference.Top, null);
            }
        }

        public double? Width
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Width") as double?;
                return Common.GetCOMProperty(() => Reference.Width, null);
            }
        }

        public double? Height
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Height") as double?;
                return Common.GetCOMProperty(() => Reference.Height, null);
            }
        }
    }
}
