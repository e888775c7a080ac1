/*
 * Wraps an Excel interop series-lines chart element in the ChartElement base, supplying its own
 * element name and a one-entry property-name lookup that defers to the base lookup otherwise.
 */
using System.Collections.Generic;

namespace MelvoVik.Excel2007
{
    public class SeriesLines : ChartElement
    {
        #region Fields
        /// <summary>
        /// Static, so all instances share this map from property key to display label.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>() 
        { 
            { "LineFormat", "선" }
        };
        #endregion

        #region Constructor
        public SeriesLines()
        {
        }

        internal SeriesLines( Microsoft.Office.Interop.Excel.SeriesLines _dropLines ) : base(_dropLines)
        {
        }
        #endregion

        #region Methods : De-Serialized
        public override void Deserialized()
        {
        }
        #endregion

        #region Methods : Property
        public override string GetPropertyName( string _property )
        {
            // The dictionary uses the default case-sensitive comparer, so only the exact key
            // "LineFormat" is answered here.
            if ( PropertyNames.ContainsKey( _property ) ) return PropertyNames[ _property ];
            return base.GetPropertyName( _property );
        }
        #endregion

        #region Properties
        protected override string ElementName { get { return "계열선"; } }
        #endregion
    }
}
