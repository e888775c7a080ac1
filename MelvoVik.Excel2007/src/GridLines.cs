/*
 * Wraps an Excel chart gridlines object as a ChartElement with a Korean element name. It supplies
 * its own one-entry label table, in which "LineFormat" maps to the Korean word for line.
 * GetPropertyName checks that table first and passes every other property name to the base class.
 */
using Microsoft.Office.Interop.Excel;
using MelvoVik.OfficeInterop;
using System.Collections.Generic;

namespace MelvoVik.Excel2007
{
    public class GridLines : ChartElement
    {
        public GridLines() { }

        internal GridLines(Microsoft.Office.Interop.Excel.Gridlines _gridlines)
            : base(_gridlines)
        {
        }

        /// <summary>
        /// No state needs rebuilding after deserialization, so the override is empty.
        /// </summary>
        public override void Deserialized()
        {
        }

        public override string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];

            else
                return base.GetPropertyName(_property);
        }        

        protected override string ElementName
        {
            get { return "눈금선"; }
        }

        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>
        {
            { "LineFormat", "선"}
        };
    }
}
