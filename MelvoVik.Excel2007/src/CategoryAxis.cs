/*
 * Wraps a chart's horizontal (category) axis and reports its settings as Korean display text or
 * booleans. Each property getter has two paths. When Reference is null, it reads a previously
 * stored value through GetProperty or GetPropertyAsBool. Otherwise it casts Reference to the Excel
 * Axis and reads the live COM object inside Common.GetCOMProperty, passing a default of null or
 * false. GetPropertyName turns these property names into Korean labels.
 */
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using _Excel = Microsoft.Office.Interop.Excel;
using MelvoVik.OfficeInterop;

namespace MelvoVik.Excel2007
{
    /// <summary>
    /// 가로(항목) 축 개체
    /// </summary>
    public class CategoryAxis : Axis
    {
        #region 정적 변수 및 상수
        /// <summary>
        /// Keys must match the names passed to GetProperty in the getters below; GetPropertyName
        /// consults this table before falling back to the base class.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            {"TickMarkSpacing", "눈금 사이에 들어갈 간격"},
            {"TickLabelSpacing", "레이블 사이에 들어갈 간격"},
            {"MultiLevel", "다단계 항목 레이블"},
            {"ReversePlotOrder", "항목을 거꾸로"},
            {"TickLabelOffset", "축과의 레이블 간격"},
            {"CategoryType", "축 종류"},
            {"AxisCross", "세로 축 교차"},
            {"CategoryPosition", "축 위치"}
        };
        #endregion
        #region 생성자
        /// <summary>
        /// Creates an axis without an Excel axis object, the case where getters read stored values
        /// instead of querying Excel.
        /// </summary>
        public CategoryAxis()
            : base()
        {
        }
        /// <summary>
        /// Wraps a live Excel axis; getters then query it through COM.
        /// </summary>
        internal CategoryAxis(_Excel.Axis _axis)
            : base(_axis)
        {
        }
        #endregion
        #region 재정의
        /// <summary>
        /// The override adds nothing to the deserialization step.
        /// </summary>
        public override void Deserialized()
        {
        }

        /// <summary>
        /// The eight category-axis names resolve here; any other name, including those handled by
        /// the base Axis, goes to base.GetPropertyName.
        /// </summary>
        public override string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];

            return base.GetPropertyName(_property);
        }
        protected override string ElementName
        {
            get { return "가로(항목) 축"; }
        }

        #endregion
        #region 속성

        /// <summary>
        /// In the stored path, the `as string` cast yields null if the saved value is not a string.
        /// In the live path, the numeric spacing is converted to text.
        /// </summary>
        public string TickMarkSpacing
        {
            get
            {
                if (base.Reference == null)
                    return GetProperty("TickMarkSpacing") as string;

                return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                {
                    var data = base.Reference as _Excel.Axis;
                    return data.TickMarkSpacing.ToString();
                }), null);
            }
        }

        public string TickLabelSpacing
        {
            get
            {
                if (base.Reference == null)
                    return GetProperty("TickLabelSpacing") as string;

                return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                {
                    var data = base.Reference as _Excel.Axis;
                    // When Excel spaces labels automatically, the fixed automatic label is
                    // returned instead of the number, so callers get either that label or a number
                    // as text.
                    if (data.TickLabelSpacingIsAuto)
                        return "자동";
                    else
                        return data.TickLabelSpacing.ToString();
                }), null);
            }
        }

        public bool MultiLevel
        {
            get
            {
                if (base.Reference == null)
                    return GetPropertyAsBool("MultiLevel", false);

                return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                {
                    var data = base.Reference as _Excel.Axis;
                    // A missing TickLabels object is treated as not multi-level rather than
                    // dereferenced.
                    if (data.TickLabels == null)
                        return false;
                    else
                        return data.TickLabels.MultiLevel;
                }), false);
            }
        }
        
        public bool ReversePlotOrder
        {
            get
            {
                if (base.Reference == null)
                    return GetPropertyAsBool("ReversePlotOrder", false);

                return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                {
                    var data = base.Reference as _Excel.Axis;
                    return data.ReversePlotOrder;
                }), false);
            }
        }

        public string TickLabelOffset
        {
            get
            {
                if (base.Reference == null)
                    return GetProperty("TickLabelOffset") as string;

                // Unlike the other live paths, this one does not call COM directly; it goes
                // through this object's own TickLabels wrapper and returns that wrapper's Offset.
                TickLabels labels = this.TickLabels;

                // Casting to object forces a reference comparison, bypassing any == operator that
                // TickLabels may define.
                if ((object)labels == null)
                    return null;

                return labels.Offset;
            }
        }

        public string CategoryType
        {
            get
            {
                if (base.Reference == null)
                    return GetProperty("CategoryType") as string;

                return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                {
                    var data = base.Reference as _Excel.Axis;

                    // Only the three known category types get labels; any other enum value returns
                    // null.
                    switch (data.CategoryType)
                    {
                        case XlCategoryType.xlAutomaticScale:
                            return "데이터를 기준으로 자동 선택";
                        case XlCategoryType.xlCategoryScale:
                            return "텍스트 축";
                        case XlCategoryType.xlTimeScale:
                            return "날짜 축";
                        default:
                            return null;
                    }
                }), null);
            }
        }

        public string AxisCross
        {
            get
            {
                if (base.Reference == null)
                    return GetProperty("AxisCross") as string;

                return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                {
                    var data = base.Reference as _Excel.Axis;

                    switch (data.Crosses)
                    {
                        case XlAxisCrosses.xlAxisCrossesAutomatic:
                            return "자동";
                        case XlAxisCrosses.xlAxisCrossesCustom:
                            // For a custom crossing point, the CrossesAt value is embedded in the
                            // text, so CrossesAt 3 produces the label followed by 3.
                            return string.Format("항목 번호: {0}", data.CrossesAt);
                        case XlAxisCrosses.xlAxisCrossesMaximum:
                            return "최대 항목";
                        case XlAxisCrosses.xlAxisCrossesMinimum:
                            return "최소 항목";
                        // Any unlisted Crosses value gets a fixed fallback label rather than null.
                        default:
                            return "없음";
                    }
                }), null);
            }
        }

        public string CategoryPosition
        {
            get
            {
                if (base.Reference == null)
                    return GetProperty("CategoryPosition") as string;

                return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                {
                    var data = base.Reference as _Excel.Axis;
                    // AxisBetweenCategories true gives the between-tick-marks label; false gives
                    // the on-tick-marks label.
                    return data.AxisBetweenCategories ? "눈금 사이" : "눈금";
                }), null);
            }
        }
        #endregion
    }
}
