/*
 * Wraps an Excel chart axis so that its parts can be read either from a live COM axis or from
 * previously stored values. Each getter checks Reference: when it is null, the value comes from
 * GetProperty under the same name; otherwise Excel is queried through Common.GetCOMProperty, with
 * null passed as the default result. The title, gridlines and tick labels are wrapped only when
 * Excel reports that they exist, and null is returned otherwise. Tick marks and the label position
 * are turned into Korean display strings, and GetPropertyName maps property names to Korean
 * labels.
 */
using Microsoft.Office.Interop.Excel;
using System.Collections.Generic;

using _Excel = Microsoft.Office.Interop.Excel;

namespace MelvoVik.Excel2007
{
    using MelvoVik.OfficeInterop;

    using Newtonsoft.Json;

    public class Axis : ChartElement
    {
        public Axis() { }
        /// <summary>
        /// The parameterless constructor builds an axis with no Excel object behind it; this one
        /// passes the Excel axis to the base.
        /// </summary>
        internal Axis(_Excel.Axis _axis) : base(_axis) { }
        public override void Deserialized() { }
        protected override string ElementName { get { return "축"; } }
        public AxisTitle Title
        {
            get 
            {
                // A null Reference means there is no live axis, so the stored value is returned
                // without calling Excel.
                if (Reference == null) return GetProperty("Title") as AxisTitle;
                return Common.GetCOMProperty(() =>
                {
                    _Excel.Axis axis = Reference as _Excel.Axis;
                    // HasTitle is checked first so that an axis without a title gives null instead
                    // of reading AxisTitle.
                    if (!axis.HasTitle) return null;
                    return new AxisTitle(axis.AxisTitle);
                }, null) as AxisTitle;
            }
        }
        public GridLines MajorGridlines
        {
            get
            {
                if (Reference == null) return GetProperty("MajorGridlines") as GridLines;
                return Common.GetCOMProperty(() =>
                {
                    _Excel.Axis axis = Reference as _Excel.Axis;
                    // A missing major gridline gives null here, matching how the title is handled.
                    if (!axis.HasMajorGridlines) return null;
                    return new GridLines(axis.MajorGridlines);
                }, null) as GridLines;
            }
        }
        public GridLines MinorGridlines
        {
            get
            {
                if (Reference == null) return GetProperty("MinorGridlines") as GridLines;
                return Common.GetCOMProperty(() =>
                {
                    _Excel.Axis axis = Reference as _Excel.Axis;
                    if (!axis.HasMinorGridlines) return null;
                    return new GridLines(axis.MinorGridlines);
                }, null) as GridLines;
            }
        }
        public TickLabels TickLabels
        {
            get
            {
                if (Reference == null) return GetProperty("TickLabels") as TickLabels;
                return Common.GetCOMProperty(() =>
                {
                    _Excel.Axis axis = Reference as _Excel.Axis;
                    // Tick labels are treated as absent when their position is none, so
                    // NumberFormat and Font below also become null in that case.
                    if (axis.TickLabelPosition == XlTickLabelPosition.xlTickLabelPositionNone) return null;
                    return new TickLabels(axis.TickLabels);
                }, null) as TickLabels;
            }
        }

        /// <summary>
        /// This value is derived from TickLabels on every read, so it is excluded from JSON and is
        /// null whenever TickLabels is null.
        /// </summary>
        [JsonIgnore]
        public string NumberFormat
        {
            get 
            {
                TickLabels labels = TickLabels;
                return labels == null ? null : labels.NumberFormat; 
            }
        }
        /// <summary>
        /// Like NumberFormat, the font is read through TickLabels and is null when the labels are
        /// absent.
        /// </summary>
        [JsonIgnore]
        public IFont Font
        {
            get 
            {
                TickLabels labels = TickLabels;
                return labels == null ? null : labels.Font;
            }
        }
        public string MajorTickMark
        {
            get
            {
                if (Reference == null) return GetProperty("MajorTickMark") as string;
                return Common.GetCOMProperty(() =>
                {
                    _Excel.Axis axis = Reference as _Excel.Axis;
                    // The enum is converted to its Korean label by GetTickMark.
                    return GetTickMark(axis.MajorTickMark);
                }, null) as string;
            }
        }
        public string MinorTickMark
        {
            get
            {
                if (Reference == null) return GetProperty("MinorTickMark") as string;
                return Common.GetCOMProperty(() =>
                {
                    _Excel.Axis axis = Reference as _Excel.Axis;
                    return GetTickMark(axis.MinorTickMark);
                }, null) as string;
            }
        }
        public string TickMarkPosition
        {
            get
            {
                if (Reference == null) return GetProperty("TickMarkPosition") as string;
                return Common.GetCOMProperty(() =>
                {
                    _Excel.Axis axis = Reference as _Excel.Axis;
                    // The value comes from TickLabelPosition; for example, xlTickLabelPositionLow
                    // gives the low-side label, and any value not listed, including none, falls to
                    // the default.
                    switch (axis.TickLabelPosition)
                    {
                        case XlTickLabelPosition.xlTickLabelPositionHigh:
                            return "높은 쪽";
                        case XlTickLabelPosition.xlTickLabelPositionLow:
                            return "낮은 쪽";
                        case XlTickLabelPosition.xlTickLabelPositionNextToAxis:
                            return "축의 옆";
                        default:
                            return "없음";
                    }
                }, null) as string;
            }
        }
        
        /// <summary>
        /// Inside, outside and cross each have their own label; every other value shares the
        /// default label.
        /// </summary>
        private static string GetTickMark(_Excel.XlTickMark _tickMark)
        {
            switch (_tickMark)
            {
                case XlTickMark.xlTickMarkInside: return "안쪽";
                case XlTickMark.xlTickMarkOutside: return "바깥쪽";
                case XlTickMark.xlTickMarkCross: return "교차";
                default: return "없음";
            }
        }

        /// <summary>
        /// Maps property names to the Korean labels that GetPropertyName returns.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            { "Title", "축 제목" },
            { "MajorGridlines", "주 눈금선" },
            { "MinorGridlines", "보조 눈금선" },
            { "NumberFormat", "표시 형식" },
            { "SoftEdge", "부드러운 가장자리" },
            { "Font", "글꼴" },
            { "MajorTickMark", "주 눈금" },
            { "MinorTickMark", "보조 눈금" },
            { "TickMarkPosition", "축 레이블" }
        };

        /// <summary>
        /// For example, "MajorTickMark" returns its Korean label from the table, while any name not
        /// in the table is passed to the base implementation.
        /// </summary>
        public override string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];
            else return base.GetPropertyName(_property);
        }
    }
}
