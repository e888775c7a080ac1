using System;
using System.Collections.Generic;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007
{
    /// <summary>
    /// Wraps a series' error bars. It adds a Korean cap-style label alongside the base properties.
    /// </summary>
    [Serializable]
    /// <seealso cref="http://msdn.microsoft.com/en-us/library/microsoft.office.interop.powerpoint.errorbars_members.aspx">ErrorBars Members (Microsoft.Office.Interop.PowerPoint)</seealso>
    public class ErrorBars : ChartElement
    {
        public ErrorBars() {}
        internal ErrorBars(object _errorBars) : base(_errorBars) {}
        /// <summary>
        /// Serialization 이후 호출 (Option)
        /// </summary>
        public override void Deserialized() {}

        /// <summary>
        /// Names missing from the table below are resolved by the base class.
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
            {"EndStyle", "끝 모양"},
        };
        #endregion

        /// <summary>
        /// This is the Korean name shown for this chart part.
        /// </summary>
        protected override string ElementName { get { return "오차 막대"; } }

        /// <summary>
        /// Gets the error bar cap style
        /// </summary>
        public string EndStyle
        {
            // Returns a Korean label rather than the raw enum, so callers compare display text.
            get 
            {
                // Without a live object the saved entry is returned. A value that is missing or
                // not a string gives null.
                return (Reference == null) ? GetProperty("EndStyle") as string : Common.GetCOMProperty(() =>
                {
                    // Code 2 means no cap and code 1 means a cap. Any other code, or a failed COM
                    // call, gives null.
                    switch ((int)Reference.EndStyle)
                    {
                        case 2: return "끝 모양 없음";
                        case 1: return "끝 모양";
                        default: return null;
                    }
                }, null);
            }
        }
    }
}
