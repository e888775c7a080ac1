/*
 * Wraps an Excel chart plot area as a ChartElement that exposes its position and size. Each
 * geometry getter reads the live interop object when Reference is set, and otherwise reads the
 * value held by GetProperty. GetPropertyName maps those four property names to Korean labels
 * before deferring to the base class.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Microsoft.Office.Interop.Excel;
using MelvoVik.OfficeInterop;

namespace MelvoVik.Excel2007
{
    public class PlotArea : ChartElement
    {
        public PlotArea()
            : base()
        {}

        internal PlotArea(Microsoft.Office.Interop.Excel.PlotArea _plotArea)
            : base(_plotArea)
			{
			}

        public override void Deserialized()
        {
        }

        /// <summary>
        /// Static lookup shared by all instances, whose keys must match the geometry property names
        /// exactly, case included.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            { "Left", "가로 좌표" },
            { "Top", "세로 좌표" },
                { "Width", "너비" },
            { "Height", "높이" }
        };

        public override string GetPropertyName(string _property)
        {
            // Only the four geometry names are answered here, and any other name falls through to
            // the base mapping.
            if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];

            return base.GetPropertyName(_property);
        }

        protected override string ElementName
        {
            get
            {
                return "그림 영역";
            }
        }


        public double? Left
        {
            get
            {
                // Without a live reference the stored value is returned, and the as-cast yields
                // null when that value is missing or not a double.
                if (Reference == null) return this.GetProperty("Left") as double?;

                return (double?)Common.GetCOMProperty(() => Reference.Left, null);
            }
        }

        public double? Top
        {
            get
            {
                if (Reference == null) return this.GetProperty("Top") as double?;

                return (double?)Common.GetCOMProperty(() => Reference.Top, null);
            }
        }


        public double? Width
        {
            get
            {
                if (Reference == null) return this.GetProperty("Width") as double?;

                return (double?)Common.GetCOMProperty(() => Reference.Width, null);
            }
        }


        public double? Height
        {
            get
            {
                if (Reference == null) return this.GetProperty("Height") as double?;

                return (double?)Common.GetCOMProperty(() => Reference.Height, null);
            }
        }
    }
}
