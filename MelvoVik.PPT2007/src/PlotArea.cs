/*
 * Exposes a chart plot area's position and size (Left, Top, Width and Height) as nullable doubles,
 * read either from a live COM object or from previously stored property values when no Reference
 * is held. GetPropertyName supplies Korean display names for these four members and defers to the
 * base class for any other name.
 */
using System;
using System.Collections.Generic;
using MelvoVik.OfficeInterop;
using Newtonsoft.Json;
using MelvoVik.CheckModel;

namespace MelvoVik.PPT2007
{
    /// <summary>
    /// C# Microsoft.Office.Interop.Excel : 그림 영역 entity
    /// </summary>	
    public class PlotArea : ChartElement
    {
        public PlotArea() { }
        internal PlotArea(Object _plotArea) : base(_plotArea) { }

        public override void Deserialized()
        { }

        /// <summary>
        /// Looks the name up in the local PropertyNames table first, so "Width" yields "너비", while
        /// an unlisted name such as "Fill" goes to base.GetPropertyName.
        /// </summary>
        public override string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            else
                return base.GetPropertyName(_property);
        }

        #region 속성

        protected override string ElementName { get { return "그림 영역"; } }

        /// <summary>
        /// Each size and position getter uses stored values when Reference is null; the as cast
        /// yields null unless the stored object is a boxed double.
        /// </summary>
        public double? Left
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Left") as double?;
                else
                    return Common.GetCOMProperty(() => { return Reference.Left; }, null);
            }
        }

        public double? Top
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Top") as double?;
                else
                    return Common.GetCOMProperty(() => { return Reference.Top; }, null);
            }
        }

        public double? Width
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Width") as double?;
                else
                    return Common.GetCOMProperty(() => { return Reference.Width; }, null);
            }
        }

        public double? Height
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Height") as double?;
                else
                    return Common.GetCOMProperty(() => { return Reference.Height; }, null);
            }
        }
        #endregion

        /// <summary>
        /// Keys match the strings passed to GetProperty, so each new property needs an entry here
        /// to get its own display name.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            { "Left", "가로 좌표" },
            { "Top", "세로 좌표" },
            { "Width", "너비" },
            { "Height", "높이" }
        };
    }
}
