/*
 * Wraps four kinds of Excel chart elements (error bars, drop lines, high-low lines and up/down
 * bars) as ChartElement subclasses. Each class can be built empty through its public constructor,
 * or around a live interop object that is handed to the base class. Each keeps its own static
 * table from property names to display labels, which GetPropertyName checks before falling back to
 * the base. ElementName gives each element's display label, and only ErrorBars adds a property of
 * its own, EndStyle.
 */
using System;
using System.Collections.Generic;
using _Excel = Microsoft.Office.Interop.Excel;

namespace MelvoVik.Excel2007
{
    public partial class ErrorBars : ChartElement
    {
        public ErrorBars() : base() { }
        internal ErrorBars(_Excel.ErrorBars _errorBars) : base(_errorBars) { }
        override public void Deserialized()
        {
        }
        /// <summary>
        /// Declared with new, this hides the base class's table. Because it is static and private,
        /// only this class's GetPropertyName reads it; keys are property names and values are
        /// display labels.
        /// </summary>
        static private new Dictionary<string, string> PropertyNames = new Dictionary<string, string>
		{
			{"LineFormat", "선"},
			{"EndStyle", "끝 모양"},
		};
        override public string GetPropertyName(string _property)
        {
            // Looks in the local table first and lets the base resolve any other name, so
            // "EndStyle" is labelled here while an unlisted name goes to ChartElement.
            return PropertyNames.ContainsKey(_property) ? PropertyNames[_property] : base.GetPropertyName(_property);
        }

        override protected string ElementName
        {
            get { return "오차 막대"; }
        }

        /// <summary>
        /// Reports the cap style as a display string: from stored data (the "EndStyle" property)
        /// when there is no live chart object, otherwise read from the live Excel error bars.
        /// </summary>
        public string EndStyle
        {
            get
            {
                // With no live object, the value comes from stored properties; the as cast yields
                // null if the stored value is not a string.
                if (Reference == null)
                    return GetProperty("EndStyle") as string;
                else
                    return OfficeInterop.Common.GetCOMProperty(delegate
                    {
                        _Excel.ErrorBars element = Reference as _Excel.ErrorBars;
                        // Only xlNoCap and xlCap are mapped; any other value reaches the final
                        // return null.
                        switch (element.EndStyle)
                        {
                            case _Excel.XlEndStyleCap.xlNoCap:
                                return "끝 모양 없음";
                            case _Excel.XlEndStyleCap.xlCap:
                                return "끝 모양";
                        }
                        return null;
                    });
            }
        }
    }

    public partial class DropLines : ChartElement
    {
        public DropLines() : base() { }
        internal DropLines(_Excel.DropLines _dropLines) : base(_dropLines) { }
        override public void Deserialized()
        {
        }
        static private new Dictionary<string, string> PropertyNames = new Dictionary<string, string>
		{
			{"LineFormat", "선"},
		};
        override public string GetPropertyName(string _property)
        {
            return PropertyNames.ContainsKey(_property) ? PropertyNames[_property] : base.GetPropertyName(_property);
        }
        override protected string ElementName
        {
            get { return "하강선"; }
        }
    }

    public partial class HiLoLines : ChartElement
    {
        public HiLoLines() : base() { }
        internal HiLoLines(_Excel.HiLoLines _hiLoLines) : base(_hiLoLines) { }
        override public void Deserialized()
        {
        }
        static private new Dictionary<string, string> PropertyNames = new Dictionary<string, string>
		{
			{"LineFormat", "선"},
		};
        override public string GetPropertyName(string _property)
        {
            return PropertyNames.ContainsKey(_property) ? PropertyNames[_property] : base.GetPropertyName(_property);
        }
        override protected string ElementName
        {
            get { return "최고/최저값 연결선"; }
        }
    }
    public partial class UpDownBars : ChartElement
    {
        public UpDownBars() : base() { }
        /// <summary>
        /// There are two internal constructors, one for UpBars and one for DownBars, so a single
        /// class stands for both kinds of bar.
        /// </summary>
        internal UpDownBars(_Excel.UpBars _upBars) : base(_upBars)
        {
            string name = _upBars.Name;
        }
        internal UpDownBars(_Excel.DownBars _downBars) : base(_downBars)
        {
            string name = _downBars.Name;
        }
        override public void Deserialized()
        {
        }
        static private new Dictionary<string, string> PropertyNames = new Dictionary<string, string>
		{
			{"LineFormat", "선"},
		};
        override public string GetPropertyName(string _property)
        {
            return PropertyNames.ContainsKey(_property) ? PropertyNames[_property] : base.GetPropertyName(_property);
        }

        override protected string ElementName
        {
            get { return "양선/음선"; }
        }
    }
}
