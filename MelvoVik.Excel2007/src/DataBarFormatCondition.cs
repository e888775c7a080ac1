/*
 * Exposes the settings of a data bar conditional format. Each getter reads the live Excel Databar
 * when Reference is one, and otherwise returns the value restored from serialized properties.
 * BarColor turns the COM color into a Color, MinBar and MaxBar wrap the end points as
 * DataBarCondition objects, and CheckCondition only reports whether a Databar is attached.
 */
using System;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;

namespace MelvoVik.Excel2007
{
    public class DataBarFormatCondition : FormatCondition
    {
        public DataBarFormatCondition()
        { }

        internal DataBarFormatCondition(Databar _obj)
            : base(_obj)
        {
        }

        #region FormatCondition 멤버

        /// <summary>
        /// The bar-only flag is the inverse of ShowValue, and the stored fallback defaults to
        /// false.
        /// </summary>
        public override bool ShowBarOnly {
            get
            {
                Databar obj = Reference as Databar;
                if (obj == null)
                    return GetPropertyAsBool("ShowBarOnly", false);
                else
                    return !obj.ShowValue;
            }
        }

        public override OfficeInterop.Color BarColor
        {
            get
            {
                Databar obj = Reference as Databar;
                if (obj == null)
                    return GetProperty("BarColor") as OfficeInterop.Color;
                else
                {
                    dynamic color = obj.BarColor;
                    // A DBNull ColorIndex is reported as the automatic color before any enum cast
                    // is tried.
                    if (color.ColorIndex.GetType() == typeof(DBNull))
                        return OfficeInterop.Color.Auto;

                    switch ((XlColorIndex)color.ColorIndex)
                    {
                        case XlColorIndex.xlColorIndexNone:
                            return OfficeInterop.Color.None;
                        case XlColorIndex.xlColorIndexAutomatic:
                            return OfficeInterop.Color.Auto;
                        default:
                            // Other indexes read ThemeColor; if that read or cast throws, the same
                            // RGB value is returned marked as not a theme color.
                            try
                            {
                                XlThemeColor theme = (XlThemeColor)color.ThemeColor;
                                return OfficeInterop.Color.CreateFrom((int)color.Color, Excel.ConvertThemeTo(theme));
                            }
                            catch (System.Exception)
                            {
                                return OfficeInterop.Color.CreateFrom((int)color.Color, MsoThemeColorIndex.msoNotThemeColor);
                            }
                    }
                }
            }
        }

        public override DataBarCondition MinBar
        {
            get
            {
                Databar obj = Reference as Databar;
                if (obj == null)
                    return GetProperty("MinBar") as DataBarCondition;
                else
                    return new DataBarCondition("가장 짧은 막대", obj.MinPoint);
            }
        }

        public override DataBarCondition MaxBar
        {
            get
            {
                Databar obj = Reference as Databar;
                if (obj == null)
                    return GetProperty("MaxBar") as DataBarCondition;
                else
                    return new DataBarCondition("가장 긴 막대", obj.MaxPoint);
            }
        }

        #endregion

        internal override bool CheckCondition(Microsoft.Office.Interop.Excel.Range _target)
        {
            // _target is not examined: the result is true exactly when Reference is a Databar.
            if (Reference == null)
                return false;

            Databar obj = Reference as Databar;
            if (obj == null)
                return false;

            return true;
        }
    }
}
