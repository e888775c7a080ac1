using System;
using System.Linq;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007
{
    /// <summary>
    /// PowerPoint 2007 차트 시리즈 포맷 서식을 함수로 사용하기 쉽게 재작성한 class입니다.
    /// </summary>
    public partial class Series : ChartElement
    {
        /// <summary>
        /// Gets the percentage an extracted pie wedge will exceed the pie shape's radius.
        /// </summary>
        public string Explosion
        {
            get
            {
                // With no live chart object, the stored value is returned, or null if it is absent
                // or not a string.
                if (Reference == null) return GetProperty("Explosion") as string;

                return OfficeInterop.Common.GetCOMProperty(() =>
                    string.Format("{0}%", Reference.Explosion), null);
            }
        }

        /// <summary>
        /// Gets the size of the second plot area as a percentage of the main plot area.
        /// </summary>
        public string SecondPlotSize
        {
            get
            {
                if (Reference == null) return GetProperty("SecondPlotSize") as string;

                return OfficeInterop.Common.GetCOMProperty(() =>
                        string.Format("{0}%", Reference.Parent.SecondPlotSize)
                    , null);
            }
        }

        /// <summary>
        /// Gets a value that indicates how the second plot is split from the main pie plot.
        /// </summary>
        public string Split
        {
            get
            {
                if (Reference == null) return GetProperty("Split") as string;

                return OfficeInterop.Common.GetCOMProperty(() =>
                    {
                        // SplitType is cast to int because the chart is reached through dynamic
                        // COM; only values 1 to 4 get text, and any other value yields null.
                        switch ((int)Reference.Parent.SplitType)
                        {
                            case 1:
                                // By-position split counts data points, so the value is shown as a
                                // whole number, e.g. 3.0 becomes 3.
                                return string.Format("위치로 계열 분할, 값: {0}", Convert.ToInt32(Reference.Parent.SplitValue));
                            case 2:
                                // By-value split keeps two decimals, e.g. 12.3456 becomes 12.35.
                                return string.Format("값으로 계열 분할, 값: {0}", Math.Round(Reference.Parent.SplitValue, 2));
                            case 3:
                                return string.Format("백분율 값으로 계열 분할, 값: {0}%", Reference.Parent.SplitValue);
                            case 4:
                                return "사용자 지정";
                            default:
                                return null;
                        }
                    }, null);
            }
        }
    }
}
