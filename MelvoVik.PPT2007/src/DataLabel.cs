/*
 * Wraps a chart data label for display: whether the series name, category name, value, percentage,
 * bubble size and legend key are shown, plus its position, separator and number format. Each
 * getter reads the live COM object in Reference through Common.GetCOMProperty when Reference is
 * set, and otherwise reads a stored value from the base class under the same property key.
 * Position and separator values are turned into Korean display captions. GetPropertyName maps
 * property keys to Korean captions through a shared static table and defers to the base class for
 * any other key.
 */
using Microsoft.Office.Core;
using System.Collections.Generic;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007
{
    public class DataLabel : ChartElement
    {
        public DataLabel()
        {

        }

        internal DataLabel(object _label)
            : base(_label)
        {

        }

        public override void Deserialized()
        {
        }

        /// <summary>
        /// Keys found in PropertyNames get their caption from that table. Any other key goes to the
        /// base class, including ShowBubbleSize, which has no entry.
        /// </summary>
        public override string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];

            return base.GetPropertyName(_property);
        }

        protected override string ElementName
        {
            // Korean caption for this element kind, handed to the base class through the
            // ElementName override.
            get { return "데이터 레이블"; }
        }

        public bool ShowSeriesName
        {
            get
            {
                // With no live COM object the flag comes from the stored property under the same
                // key, with false passed as the fallback value; the other Show getters follow this
                // same pattern.
                if (this.Reference == null) return base.GetPropertyAsBool("ShowSeriesName", false);

                return Common.GetCOMProperty(() => this.Reference.ShowSeriesName, false);
            }
        }

        public bool ShowCategoryName
        {
            get
            {
                if (this.Reference == null) return base.GetPropertyAsBool("ShowCategoryName", false);

                return Common.GetCOMProperty(() => this.Reference.ShowCategoryName, false);
            }
        }

        public bool ShowValue
        {
            get
            {
                if (this.Reference == null) return base.GetPropertyAsBool("ShowValue", false);

                return Common.GetCOMProperty(() => this.Reference.ShowValue, false);
            }
        }

        public bool ShowPercentage
        {
            get
            {
                if (this.Reference == null) return base.GetPropertyAsBool("ShowPercentage", false);

                return Common.GetCOMProperty(() => this.Reference.ShowPercentage, false);
            }
        }

        public bool ShowBubbleSize
        {
            get
            {
                if (this.Reference == null) return base.GetPropertyAsBool("ShowBubbleSize", false);

                return Common.GetCOMProperty(() => this.Reference.ShowBubbleSize, false);
            }
        }

        public string Position
        {
            get
            {
                if (this.Reference == null) return GetProperty("Position") as string;

                return Common.GetCOMProperty(() =>
                {
                    // The COM value is cast to int before it is converted to XlDataLabelPosition.
                    // Each listed position maps to a Korean caption, and any value not listed
                    // falls to the default branch and yields null.
                    switch ((XlDataLabelPosition)(int)this.Reference.Position)
                    {
                        case XlDataLabelPosition.xlLabelPositionCenter:
                            return "가운데";
                        case XlDataLabelPosition.xlLabelPositionLeft:
                            return "왼쪽";
                        case XlDataLabelPosition.xlLabelPositionRight:
                            return "오른쪽";
                        case XlDataLabelPosition.xlLabelPositionAbove:
                            return "위쪽";
                        case XlDataLabelPosition.xlLabelPositionBelow:
                            return "아래쪽";
                        case XlDataLabelPosition.xlLabelPositionInsideBase:
                            return "축에 가깝게";
                        case XlDataLabelPosition.xlLabelPositionInsideEnd:
                            return "안쪽 끝에";
                        case XlDataLabelPosition.xlLabelPositionOutsideEnd:
                            return "바깥쪽 끝에";
                        case XlDataLabelPosition.xlLabelPositionBestFit:
                            return "자동 맞춤";
                        case XlDataLabelPosition.xlLabelPositionCustom:
                            return "임의의 위치";
                        default:
                            return null;
                    }
                }, false);
            }
        }

        public bool ShowLegendKey
        {
            get
            {
                if (this.Reference == null) return base.GetPropertyAsBool("ShowLegendKey", false);

                return Common.GetCOMProperty(() => this.Reference.ShowLegendKey, false);
            }
        }

        public string Seperator
        {
            get
            {
                // The stored fallback is read under the key spelled "Seperator", the same spelling
                // used in PropertyNames, so the two must stay identical for the lookup and the
                // caption to line up.
                if (this.Reference == null) return GetProperty("Seperator") as string;

                return Common.GetCOMProperty(() =>
                {
                    // An unset separator (null) is shown the same as ", ", so both give the comma
                    // caption. Other known separators get a caption with the symbol in front. Any
                    // other string, for example " | ", is returned unchanged by the default
                    // branch.
                    string value = this.Reference.Separator as string;
                    switch (value)
                    {
                        case null:
                        case ", ":
                            return ", (쉼표)";
                        case "; ":
                            return "; (세미콜론)";
                        case ". ":
                            return ". (마침표)";
                        case "\n":
                            return " (줄 바꿈)";
                        case " ":
                            return "  (공백)";
                        default:
                            return value;
                    }
                }, false);
            }
        }

        public string NumberFormat
        {
            get
            {
                // Unlike the bool getters, a missing stored value here comes back as null, because
                // the result of GetProperty is cast with as string.
                if (this.Reference == null) return GetProperty("NumberFormat") as string;

                return Common.GetCOMProperty(() => PowerPoint.NumberFormat(this.Reference.NumberFormat), false);
            }
        }

        /// <summary>
        /// Shared by all instances. Its keys must match the names passed to GetProperty and
        /// GetPropertyAsBool, so that GetPropertyName returns the caption for the same property the
        /// getters read.
        /// </summary>
        static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            { "ShowSeriesName", "계열 이름" },
            { "ShowCategoryName", "항목 이름" },
            { "ShowValue", "값" },
            { "ShowPercentage", "백분율" },
            { "Position", "레이블 위치" },
            { "ShowLegendKey", "레이블에 범례 표지 포함" },
            { "Seperator", "구분 기호" },
            { "NumberFormat", "표시 형식" }
        };
    }
}
