/*
 * Wraps a chart data table for display. Its four border and legend-key flags come from the live
 * COM object when one is attached, and from saved property values when it is not. Property keys
 * are turned into Korean labels, and keys without a label go to the base class.
 */
using System;
using System.Collections.Generic;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007
{
    [Serializable]
    /// <seealso cref="http://msdn.microsoft.com/en-us/library/microsoft.office.interop.powerpoint.datatable_members.aspx">DataTable Members (Microsoft.Office.Interop.PowerPoint)</seealso>
    public class DataTable : ChartElement
    {
        public DataTable() {}
        internal DataTable(object _dataTable) : base(_dataTable) {}
        /// <summary>
        /// Serialization 이후 호출 (Option)
        /// </summary>
        public override void Deserialized() {}

        /// <summary>
        /// The lookup is case-sensitive because the dictionary uses the default string comparer.
        /// For example, "ShowLegendKey" returns its Korean label, while "showlegendkey" falls
        /// through to base.GetPropertyName.
        /// </summary>
        public override string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];
            else return base.GetPropertyName(_property);
        }

        #region Property 변역 Data
        /// <summary>
        /// The table is static and shared by all instances. Keys must exactly match the property
        /// names passed to GetPropertyName.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            {"HasBorderHorizontal", "가로 테두리"},
            {"HasBorderVertical", "세로 테두리"},
            {"HasBorderOutline", "외곽선 테두리"},
            {"ShowLegendKey", "범례 표지 표시"},
        };
        #endregion
        protected override string ElementName { get { return "데이터 표"; } }
        /// <summary>
        /// 데이터 표에 가로 눈금선 표시 또는 숨기기
        /// </summary>
        public bool HasBorderHorizontal
        {
            // A null Reference means no live object is attached, so the saved entry is read with
            // false as its default. Otherwise the COM value is read, with false passed as the
            // fallback.
            get { return (Reference == null) ? GetPropertyAsBool("HasBorderHorizontal", false) : Common.GetCOMProperty(() => Reference.HasBorderHorizontal, false); }
        }

        /// <summary>
        /// 데이터 표에 세로 눈금선 표시 또는 숨기기
        /// </summary>
        public bool HasBorderVertical
        {
            get { return (Reference == null) ? GetPropertyAsBool("HasBorderVertical", false) : Common.GetCOMProperty(() => Reference.HasBorderVertical, false); }
        }

        /// <summary>
        /// 데이터 표 둘레에 외곽선 표시 또는 숨기기
        /// </summary>
        public bool HasBorderOutline
        {
            get { return (Reference == null) ? GetPropertyAsBool("HasBorderOutline", false) : Common.GetCOMProperty(() => Reference.HasBorderOutline, false); }
        }

        /// <summary>
        /// 범례 표지를 표시하거나 또는 숨김
        /// </summary>
        public bool ShowLegendKey
        {
            get { return (Reference == null) ? GetPropertyAsBool("ShowLegendKey", false) : Common.GetCOMProperty(() => Reference.ShowLegendKey, false); }
        }
    }
}
