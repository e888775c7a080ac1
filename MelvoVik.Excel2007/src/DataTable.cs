/*
 * Exposes an Excel chart data table's border and legend-key settings as read-only flags, in two
 * modes: with no live Excel object behind it, each getter reads a stored value through
 * GetPropertyAsBool, and with one, it reads the COM DataTable through Common.GetCOMProperty. The
 * four property names also map to display labels that take precedence over the base class's
 * labels.
 */
using System.Collections.Generic;
using MelvoVik.OfficeInterop;

namespace MelvoVik.Excel2007
{
    public class DataTable : ChartElement
    {
        /// <summary>
        /// Leaves Reference unset, so every getter reads stored values.
        /// </summary>
        public DataTable()
            : base()
        {
        }

        /// <summary>
        /// Wraps a live Excel data table, so the getters query it instead of stored values.
        /// </summary>
        internal DataTable(Microsoft.Office.Interop.Excel.DataTable _dataTable)
            : base(_dataTable)
        {
        }

        public override void Deserialized()
        {
        }

        /// <summary>
        /// Keys must match the exact strings the getters pass to GetPropertyAsBool, since
        /// GetPropertyName looks them up by the same names.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>
        {
            {"HasBorderHorizontal", "가로 테두리"},
            {"HasBorderVertical", "세로 테두리"},
            {"HasBorderOutline", "외곽선 테두리"},
            {"ShowLegendKey", "범례 표지 표시"}
        };

        public override string GetPropertyName(string _property)
        {
            // For example, "ShowLegendKey" returns its label from this table, while any other name
            // falls through to the base class.
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            else
                return base.GetPropertyName(_property);
        }

        protected override string ElementName
        {
            get
            {
                return "데이터 표";
            }
        }

        public bool HasBorderHorizontal
        {
            get
            {
                // A null Reference means a detached element, whose stored value defaults to false.
                if (this.Reference == null)
                    return GetPropertyAsBool("HasBorderHorizontal", false);
                else
                    return (bool)(Common.GetCOMProperty(() =>
                    {
                        // The lambda casts Reference back to the Excel type, and its boxed result
                        // is unboxed to bool; false is passed to GetCOMProperty alongside it.
                        Microsoft.Office.Interop.Excel.DataTable _reference = this.Reference as Microsoft.Office.Interop.Excel.DataTable;
                        return _reference.HasBorderHorizontal;
                    }, false));
            }
        }

        public bool HasBorderVertical
        {
            get
            {
                // Same two-mode read as HasBorderHorizontal, for the vertical border.
                if (this.Reference == null)
                    return GetPropertyAsBool("HasBorderVertical", false);
                else
                    return (bool)(Common.GetCOMProperty(() =>
                    {
                        Microsoft.Office.Interop.Excel.DataTable _reference = this.Reference as Microsoft.Office.Interop.Excel.DataTable;
                        return _reference.HasBorderVertical;
                    }, false));
            }
        }

        public bool HasBorderOutline
        {
            get
            {
                if (this.Reference == null)
                    return GetPropertyAsBool("HasBorderOutline", false);
                else
                    return (bool)(Common.GetCOMProperty(() =>
                    {
                        Microsoft.Office.Interop.Excel.DataTable _reference = this.Reference as Microsoft.Office.Interop.Excel.DataTable;
                        return _reference.HasBorderOutline;
                    }, false));
            }
        }

        public bool ShowLegendKey
        {
            get
            {
                // Same two-mode read, for the legend keys shown beside table rows.
                if (this.Reference == null)
                    return GetPropertyAsBool("ShowLegendKey", false);
                else
                    return (bool)(Common.GetCOMProperty(() =>
                    {
                        Microsoft.Office.Interop.Excel.DataTable _reference = this.Reference as Microsoft.Office.Interop.Excel.DataTable;
                        return _reference.ShowLegendKey;
                    }, false));
            }
        }
    }
}
