/*
 * Represents high-low lines on a chart. It provides a Korean element name and a one-entry label
 * table for "LineFormat", and any key not in that table is passed on to the base class.
 */
using System;
using System.Collections.Generic;

namespace MelvoVik.PPT2007
{
    [Serializable]
    /// <seealso cref="http://msdn.microsoft.com/en-us/library/microsoft.office.interop.powerpoint.hilolines_members.aspx">HiLoLines Members (Microsoft.Office.Interop.PowerPoint)</seealso>
    public class HiLoLines : ChartElement
    {
        public HiLoLines() {}
        internal HiLoLines(object _hiLoLines) : base(_hiLoLines) {}
        /// <summary>
        /// Serialization 이후 호출 (Option)
        /// </summary>
        public override void Deserialized() {}

        /// <summary>
        /// Only the exact key "LineFormat" is translated here. Anything else, including a different
        /// casing, returns whatever the base implementation gives.
        /// </summary>
        public override string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];
            else return base.GetPropertyName(_property);
        }

        #region Property 변역 Data
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            {"LineFormat", "선"},
        };
        #endregion

        protected override string ElementName { get { return "최고/최저값 연결선"; } }
    }
}
