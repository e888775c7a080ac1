/*
 * Wraps a chart's up/down bars object as a ChartElement and supplies its display labels: a mapped
 * label for LineFormat and a fixed element name, with other property names resolved by the base
 * class.
 */
namespace MelvoVik.PPT2007
{
    using System.Collections.Generic;

    public class UpDownBars : ChartElement
    {
        public UpDownBars() { }

        internal UpDownBars(dynamic _upBars)
            : base((object)_upBars)
        {
            string name = Reference.Name;
        }

        public override void Deserialized()
        {
         
        }
        /// <summary>
        /// Keys match case-sensitively, and only LineFormat is mapped.
        /// </summary>
        static Dictionary<string, string> PropertyNames = new Dictionary<string, string>() { { "LineFormat", "선" } };

        public override string GetPropertyName(string _property)
        {
            // Any other property name falls through to the base class lookup.
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            return base.GetPropertyName(_property);
        }

        protected override string ElementName
        {
            get { return "양선/음선"; }
        }
    }
}
