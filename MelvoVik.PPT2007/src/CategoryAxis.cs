/*
 * Exposes a chart's category (horizontal) axis settings as Korean display strings and flags. Each
 * getter has two sources: with no Reference it reads the stored value by property name through
 * GetProperty or GetPropertyAsBool, and otherwise it queries Reference inside GetCOMProperty and
 * formats the result. GetPropertyName turns those same property names into Korean display names
 * from a static table, deferring to the base class for names it lacks.
 */
using System.Collections.Generic;
using MelvoVik.OfficeInterop;
using static MelvoVik.OfficeInterop.Common;

namespace MelvoVik.PPT2007
{
    public class CategoryAxis : Axis
    {
        /// <summary>
        /// Shared by all instances; its keys are the same strings the getters pass to GetProperty,
        /// so renaming a property means updating both.
        /// </summary>
        static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            {"TickMarkSpacing", "눈금 사이에 들어갈 간격" },
            {"TickLabelSpacing", "레이블 사이에 들어갈 간격" },
            {"MultiLevel", "다단계 항목 레이블" },
            {"ReversePlotOrder", "항목을 거꾸로" },
            {"TickLabelOffset", "축과의 레이블 간격" },
            {"CategoryType", "축 종류" },
            {"AxisCross", "세로 축 교차" },
            {"CategoryPosition", "축 위치" }
        };
        public CategoryAxis() : base() { }
        /// <summary>
        /// Wraps an existing axis object by handing it to the base constructor.
        /// </summary>
        internal CategoryAxis(object _axis) : base(_axis) { }

        /// <summary>
        /// Empty override: this axis adds no work after deserialization.
        /// </summary>
        public override void Deserialized() { }
        public override string GetPropertyName(string _property)
        {
            // Unknown names fall through to the base table; for example "MultiLevel" yields "다단계
            // 항목 레이블".
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            else
                return base.GetPropertyName(_property);
        }



        protected override string ElementName
        {
            get
            {
                return "가로(항목) 축";
            }
        }

        public string TickMarkSpacing
        {
            get
            {
                if (Reference == null)
                    return GetProperty("TickMarkSpacing") as string;
                return GetCOMProperty(() => { return Reference.TickMarkSpacing.ToString(); }, null);
            }
        }

        public string TickLabelSpacing
        {
            get
            {
                if (Reference == null)
                    return GetProperty("TickLabelSpacing") as string;
                // When spacing is automatic, the label "자동" replaces the number.
                return GetCOMProperty(() => { return Reference.TickLabelSpacingIsAuto ? "자동" : Reference.TickLabelSpacing.ToString(); }, null);
            }
        }

        public bool MultiLevel
        {
            get
            {
                if (Reference == null)
                    return GetPropertyAsBool("MultiLevel", false);
                // A null TickLabels yields false rather than reading through it.
                return GetCOMProperty(() => { return (Reference.TickLabels == null ? false : Reference.TickLabels.MultiLevel); }, false);
            }
        }

        public bool ReversePlotOrder
        {
            get
            {
                if (Reference == null)
                    return GetPropertyAsBool("ReversePlotOrder", false);
                return GetCOMProperty(() => { return Reference.ReversePlotOrder; }, false);
            }
        }

        public string TickLabelOffset
        {
            get
            {
                if (Reference == null)
                    return GetProperty("TickLabelOffset") as string;
                // Unlike the other getters, this reads Offset through the TickLabels member
                // without GetCOMProperty, and the null-conditional returns null when TickLabels is
                // null.
                return this.TickLabels?.Offset;
            }
        }

        public string CategoryType
        {
            get
            {
                if (Reference == null)
                    return GetProperty("CategoryType") as string;
                return GetCOMProperty(() =>
                {
                    // The enum is cast to int so it can be matched against raw numeric values; any
                    // unlisted value gives null.
                    switch ((int)Reference.CategoryType)
                    {
                        case -4105:
                            return "데이터를 기준으로 자동 선택";
                        case 2:
                            return "텍스트 축";
                        case 3:
                            return "날짜 축";
                        default:
                            return null;
                    }
                }, null);
            }
        }

        public string AxisCross
        {
            get
            {
                if (Reference == null)
                    return GetProperty("AxisCross") as string;
                return GetCOMProperty(() =>
                {
                    switch ((int)Reference.Crosses)
                    {
                        case -4105:
                            return "자동";
                        case -4114:
                            // Only this case reads CrossesAt; for example a CrossesAt of 3 gives
                            // "항목 번호: 3". Unlisted values give "없음" here, not null as in
                            // CategoryType.
                            return string.Format("항목 번호: {0}", Reference.CrossesAt);
                        case 4:
                            return "최소 항목";
                        case 2:
                            return "최대 항목";
                        default:
                            return "없음";
                    }
                }, null);
            }
        }

        public string CategoryPosition
        {
            get
            {
                if (Reference == null)
                    return GetProperty("CategoryPosition") as string;
                // True gives "눈금 사이" (between tick marks), false gives "눈금".
                return GetCOMProperty(() => { return Reference.AxisBetweenCategories ? "눈금 사이" : "눈금"; }, null);
            }
        }
    }

}
