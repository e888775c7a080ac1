/*
 * Reads a chart area's position, size and rounded-corner flag either from a live chart object or,
 * when Reference is null, from stored property values. Each getter makes that same choice, reading
 * stored values through GetProperty or GetPropertyAsBool and live ones through
 * Common.GetCOMProperty. GetPropertyName gives localized names for this class's own keys and
 * defers other keys to the base class.
 */
using System.Collections.Generic;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007
{
    public class ChartArea : ChartElement
    {
        public ChartArea() { }
        /// <summary>
        /// Hands the live chart-area object to the base class; the parameterless constructor passes
        /// nothing.
        /// </summary>
        internal ChartArea(object _chartArea) : base(_chartArea) { }

        public override void Deserialized()
        {

        }

        public override string GetPropertyName(string _property)
        {
            // Only the five keys in PropertyNames are resolved here; any other key, such as
            // "Name", goes to the base lookup.
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            else
                return base.GetPropertyName(_property);
        }

        protected override string ElementName
        {
            get { return "차트 영역"; }
        }

        /// <summary>
        /// One static table shared by all instances; its keys match the names passed to GetProperty
        /// in the getters below.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>
        {
          { "Left", "가로 좌표" },
          { "Top", "세로 좌표" },
          { "Width", "너비" },
          { "Height", "높이" },
          { "RoundedCorners", "둥근 모서리" },
        };

        public double? Left
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Left") as double?;

                else
                    return Common.GetCOMProperty(() => Reference.Left);
            }
        }

        public double? Top
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Top") as double?;

                else
                    return Common.GetCOMProperty(() => Reference.Top);
            }
        }

        /// <summary>
        /// With no live chart the width is read from the saved value.
        /// </summary>
        public double? Width
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Width") as double?;

                else
                    return Common.GetCOMProperty(() => Reference.Width);
            }
        }

        /// <summary>
        /// With no live chart the height is read from the saved value.
        /// </summary>
        public double? Height
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Height") as double?;

                else
                    return Common.GetCOMProperty(() => Reference.Height);
            }
        }

        public bool RoundedCorners
        {
            get
            {
                if (Reference == null)
                    return GetPropertyAsBool("RoundedCorners", false);

                else
                    return Common.GetCOMProperty(() => Reference.RoundedCorners, false);
            }
        }
    }
}
