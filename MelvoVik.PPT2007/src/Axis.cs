/*
 * Wraps a chart axis and exposes its title, gridlines, tick labels and tick marks, with each
 * enumeration turned into a Korean display label. Each property has two sources: when Reference
 * holds a live object, values are read from it through dynamic calls wrapped in
 * Common.GetCOMProperty; when Reference is null, the value stored under the property's name is
 * returned through GetProperty. GetPropertyName gives the display name for a property key.
 * NumberFormat reads through TickLabels.
 */
using System;
using System.Collections.Generic;
using MelvoVik.OfficeInterop;
using Newtonsoft.Json;

namespace MelvoVik.PPT2007
{
    #region Axis
    public class Axis : ChartElement
    {
        /// <summary>
        /// Parameterless constructor, which leaves Reference unset so the getters go through
        /// GetProperty.
        /// </summary>
        public Axis() { }

        /// <summary>
        /// Wraps a live axis object, which makes every getter read from it instead of from stored
        /// values.
        /// </summary>
        internal Axis(object _axis) : base(_axis) { }

        public override void Deserialized() { }

        /// <summary>
        /// Keys found in PropertyNames get the local label. Any other key, for example
        /// "TickLabels", goes to the base class.
        /// </summary>
        public override string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];
            return base.GetPropertyName(_property);
        }

        private static readonly Dictionary<string, string> PropertyNames = new Dictionary<string, string>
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

        protected override string ElementName { get { return "축"; } }

        public AxisTitle Title
        {
            get
            {
                // Returns null when the axis reports no title, so callers never get a wrapper
                // around a missing title.
                return (Reference == null) ?
                    GetProperty("Title") as AxisTitle : Common.GetCOMProperty(() =>
                    {
                        dynamic axis = Reference as dynamic;
                        if (!axis.HasTitle) return null;
                        return new AxisTitle(axis.AxisTitle);
                    }, null);
            }
        }

        public GridLines MajorGridlines
        {
            get
            {
                return (Reference == null) ?
                    GetProperty("MajorGridlines") as GridLines : Common.GetCOMProperty(() =>
                    {
                        dynamic axis = Reference as dynamic;
                        if (!axis.HasMajorGridlines) return null;
                        GridLines gridlines = new GridLines(axis.MajorGridlines);
                        // A gridline whose line format type is "선 없음" (no line) is treated the
                        // same as absent, so it also yields null.
                        if (gridlines.LineFormat.Type == "선 없음") return null;
                        return gridlines;
                    }, null);
            }
        }

        public GridLines MinorGridlines
        {
            get
            {
                return (Reference == null) ?
                    GetProperty("MinorGridlines") as GridLines : Common.GetCOMProperty(() =>
                    {
                        dynamic axis = Reference as dynamic;
                        if (!axis.HasMinorGridlines) return null;
                        GridLines gridlines = new GridLines(axis.MinorGridlines);
                        if (gridlines.LineFormat.Type == "선 없음") return null;
                        return gridlines;
                    }, null);
            }
        }

        public TickLabels TickLabels
        {
            get
            {
                return (Reference == null) ?
                    GetProperty("TickLabels") as TickLabels : Common.GetCOMProperty(() =>
                    {
                        dynamic axis = Reference as dynamic;
                        // A tick label position of -4142 gives null. That also makes NumberFormat
                        // null.
                        if (axis.TickLabelPosition == -4142) return null;
                        return new TickLabels(axis.TickLabels);
                    }, null);
            }
        }

        /// <summary>
        /// Derived from TickLabels on every read, so it is left out of JSON. Its value comes back
        /// through TickLabels.
        /// </summary>
        [JsonIgnore]
        public string NumberFormat
        {
            get
            {
                TickLabels labels = this.TickLabels;
                if (labels == null) return null;
                return labels.NumberFormat;
            }
        }

        public string MajorTickMark
        {
            get
            {
                return (Reference == null) ?
                    GetProperty("MajorTickMark") as string : Common.GetCOMProperty(() =>
                    {
                        return GetTickMark((Reference as dynamic).MajorTickMark);
                    }, null);
            }
        }

        public string MinorTickMark
        {
            get
            {
                return (Reference == null) ?
                    GetProperty("MinorTickMark") as string : Common.GetCOMProperty(() =>
                    {
                        return GetTickMark((Reference as dynamic).MinorTickMark);
                    }, null);
            }
        }

        public string TickMarkPosition
        {
            get
            {
                return (Reference == null) ?
                    GetProperty("TickMarkPosition") as string : Common.GetCOMProperty(() =>
                    {
                        // This reads the tick label position, not a tick mark. For example, 4
                        // gives "축의 옆", and any value not listed gives "없음", the same as -4142.
                        switch ((int)(Reference as dynamic).TickLabelPosition)
                        {
                            case -4142: return "없음";
                            case -4134: return "낮은 쪽";
                            case -4127: return "높은 쪽";
                            case 4: return "축의 옆";
                            default: return "없음";
                        }
                    }, null);
            }
        }

        /// <summary>
        /// Maps a tick mark code to a label: 2 gives "안쪽", 3 gives "바깥쪽", 4 gives "교차", and -4142
        /// or any other value, for example 7, gives "없음".
        /// </summary>
        private static string GetTickMark(int _tickMark)
        {
            switch (_tickMark)
            {
                case -4142: return "없음";
                case 2: return "안쪽";
                case 3: return "바깥쪽";
                case 4: return "교차";
                default: return "없음";
            }
        }
    }
    #endregion
}
