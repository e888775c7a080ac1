/*
 * Exposes the settings of a chart's value axis as display-ready text and flags. Each getter has
 * two sources: when no live interop object is attached (Reference is null), it returns a
 * previously stored value through GetProperty or GetPropertyAsBool; otherwise it reads the live
 * Excel axis inside Common.GetCOMProperty and turns the result into a Korean label or a number
 * string. GetPropertyName and the static PropertyNames table map each property's key to a Korean
 * caption, falling back to the base class for keys this class does not define.
 */
using Microsoft.Office.Interop.Excel;
using System.Collections.Generic;

using MelvoVik.OfficeInterop;

namespace MelvoVik.Excel2007
{
    /// <summary>
    /// Value-axis specialisation of Axis; it adds the scale, unit, crossing and display-unit
    /// properties of the vertical axis.
    /// </summary>
    public class ValueAxis : Axis
    {

        public ValueAxis()
        {
        }

        /// <summary>
        /// Wraps a live interop axis; the getters below read it back by casting Reference to the
        /// interop Axis type.
        /// </summary>
        internal ValueAxis(Microsoft.Office.Interop.Excel.Axis _axis) : base(_axis)
        {
        }

        /// <summary>
        /// Nothing is rebuilt after deserialization, because every getter falls back to stored
        /// values whenever Reference is null.
        /// </summary>
        public override void Deserialized()
        {
        }

        /// <summary>
        /// Two-step lookup: keys listed in PropertyNames get this class's caption, and any other
        /// key goes to the base implementation.
        /// </summary>
        public override string GetPropertyName(string _property)
        {
            // The dictionary uses the default comparer, so the match is case-sensitive:
            // "minimumScale" is not found and goes to the base class.
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            else
                return base.GetPropertyName(_property);
        }

        /// <summary>
        /// Fixed Korean name for this kind of chart element.
        /// </summary>
        protected override string ElementName
        {
            get
            {
                return "세로(값) 축";
            }
        }

        /// <summary>
        /// Returns the fixed "자동" label when Excel sets the minimum automatically, so an automatic
        /// scale never shows as a number.
        /// </summary>
        public string MinimumScale
        {
            get
            {
                // Stored mode: the value comes from GetProperty, and the "as string" cast yields
                // null if the stored object is not a string.
                if (Reference == null)
                    return GetProperty("MinimumScale") as string;

                return Common.GetCOMProperty(() =>
                {
                    Microsoft.Office.Interop.Excel.Axis _axis = Reference as Microsoft.Office.Interop.Excel.Axis;

                    // MinimumScaleIsAuto, MajorUnitIsAuto, MaximumScaleIsAuto, MinorUnitIsAuto, LogBaseIsAuto, CrossesAtIsAuto
                    if (_axis.MinimumScaleIsAuto)
                        return "자동";

                    // double.ToString uses the current culture, so a minimum of 0.5 can appear as
                    // "0.5" or "0,5".
                    return _axis.MinimumScale.ToString();
                }) as string;
            }
        }

        /// <summary>
        /// Works the same way as MinimumScale, but uses the maximum and its auto flag.
        /// </summary>
        public string MaximumScale
        {
            get
            {
                if (Reference == null)
                    return GetProperty("MaximumScale") as string;

                return Common.GetCOMProperty(() =>
                {
                    Microsoft.Office.Interop.Excel.Axis _axis = Reference as Microsoft.Office.Interop.Excel.Axis;

                    // MinimumScaleIsAuto, MajorUnitIsAuto, MaximumScaleIsAuto, MinorUnitIsAuto, LogBaseIsAuto, CrossesAtIsAuto
                    if (_axis.MaximumScaleIsAuto)
                        return "자동";

                    return _axis.MaximumScale.ToString();
                }) as string;
            }
        }

        /// <summary>
        /// Major tick spacing, shown as the auto label when MajorUnitIsAuto is true; otherwise the
        /// number is given as text.
        /// </summary>
        public string MajorUnit
        {
            get
            {
                if (Reference == null)
                    return GetProperty("MajorUnit") as string;

                return Common.GetCOMProperty(() =>
                {
                    Microsoft.Office.Interop.Excel.Axis _axis = Reference as Microsoft.Office.Interop.Excel.Axis;

                    // MinimumScaleIsAuto, MajorUnitIsAuto, MaximumScaleIsAuto, MinorUnitIsAuto, LogBaseIsAuto, CrossesAtIsAuto
                    if (_axis.MajorUnitIsAuto)
                        return "자동";

                    return _axis.MajorUnit.ToString();
                }) as string;
            }
        }

        /// <summary>
        /// Minor tick spacing, following the same auto-or-number rule as MajorUnit.
        /// </summary>
        public string MinorUnit
        {
            get
            {
                if (Reference == null)
                    return GetProperty("MinorUnit") as string;

                return Common.GetCOMProperty(() =>
                {
                    Microsoft.Office.Interop.Excel.Axis _axis = Reference as Microsoft.Office.Interop.Excel.Axis;

                    // MinimumScaleIsAuto, MajorUnitIsAuto, MaximumScaleIsAuto, MinorUnitIsAuto, LogBaseIsAuto, CrossesAtIsAuto
                    if (_axis.MinorUnitIsAuto)
                        return "자동";

                    return _axis.MinorUnit.ToString();
                }) as string;
            }
        }

        /// <summary>
        /// In stored mode a missing value reads as false.
        /// </summary>
        public bool ReversePlotOrder
        {
            get
            {
                if (Reference == null)
                    return GetPropertyAsBool("ReversePlotOrder", false);

                // The (bool) unboxing requires GetCOMProperty to return a boxed bool; a null
                // result would throw here rather than fall back.
                return (bool)Common.GetCOMProperty(() =>
                {
                    Microsoft.Office.Interop.Excel.Axis _axis = Reference as Microsoft.Office.Interop.Excel.Axis;
                    return _axis.ReversePlotOrder;
                }, false);
            }
        }

        /// <summary>
        /// LogBase has no auto flag to check, so the base is always returned as a number string,
        /// for example "10".
        /// </summary>
        public string LogBase
        {
            get
            {
                if (Reference == null)
                    return GetProperty("LogBase") as string;

                return Common.GetCOMProperty(() =>
                {
                    Microsoft.Office.Interop.Excel.Axis _axis = Reference as Microsoft.Office.Interop.Excel.Axis;

                    // MinimumScaleIsAuto, MajorUnitIsAuto, MaximumScaleIsAuto, MinorUnitIsAuto, LogBaseIsAuto, CrossesAtIsAuto
                    // LogBase는 차트의 축 서식 지정 (3D 차트 포함) 대화 상자에서 축 편집 탭(묶음형 차트, 분산형 차트, 주식형 차트) 또는 스케일 탭(거품형 차트)에 해당
                    /* 엑셀의 경우 
                     * 자동 설정된 스케일 값을 원하는 값으로 바꾸세요. 로그 눈금 간격 값을 입력합니다. 로그 눈금 간격 값을 사용할 수 없는 경우 이 확인란이 선택되지 않으며 확인란을 선택할 수 없습니다. 이전 로그 눈금 값으로 돌아가려면 확인란을 선택합니다.
                    */
                    return _axis.LogBase.ToString();
                }) as string;
            }
        }

        // 차트의 축 서식 지정 (3D 차트 포함) 대화 상자에서 축을 숫자로 표시하는 경우에만 표시 단위를 설정할 수 있습니다.
        public string DisplayUnit
        {
            get
            {
                if (Reference == null)
                    return GetProperty("DisplayUnit") as string;

                return Common.GetCOMProperty(() =>
                {
                    Microsoft.Office.Interop.Excel.Axis _axis = Reference as Microsoft.Office.Interop.Excel.Axis;
                    // Maps each display unit to a fixed string. The mix is deliberate: some units
                    // get Korean words and others get digit strings, such as "10000" for ten
                    // thousand.
                    switch (_axis.DisplayUnit)
                    {
                        case XlDisplayUnit.xlHundreds:
                            return "백";

                        case XlDisplayUnit.xlThousands:
                            return "천";

                        case XlDisplayUnit.xlTenThousands:
                            return "10000";

                        case XlDisplayUnit.xlHundredThousands:
                            return "100000";

                        case XlDisplayUnit.xlMillions:
                            return "백만";

                        case XlDisplayUnit.xlTenMillions:
                            return "10000000";

                        case XlDisplayUnit.xlHundredMillions:
                            return "100000000";

                        case XlDisplayUnit.xlThousandMillions:
                            return "10억";

                        case XlDisplayUnit.xlMillionMillions:
                            return "조";

                        // Any unit not listed above, such as xlDisplayUnitNone or
                        // xlDisplayUnitCustom, gets the same fixed "없음" label.
                        default:
                            return "없음";
                    }

                }) as string;
            }
        }

        /// <summary>
        /// Read separately from DisplayUnitLabel, which uses it as a guard before building a label
        /// wrapper.
        /// </summary>
        public bool HasDisplayUnitLabel
        {
            get
            {
                if (Reference == null)
                    return GetPropertyAsBool("HasDisplayUnitLabel", false);

                return (bool)Common.GetCOMProperty(() =>
                {
                    Microsoft.Office.Interop.Excel.Axis _axis = Reference as Microsoft.Office.Interop.Excel.Axis;
                    return _axis.HasDisplayUnitLabel;
                }, false);
            }
        }

        /// <summary>
        /// Returns null when the axis shows no unit label, so callers must check for null before
        /// using the result.
        /// </summary>
        public DisplayUnitLabel DisplayUnitLabel
        {
            get
            {
                // In stored mode the stored object is returned as is, and the HasDisplayUnitLabel
                // guard below is never reached.
                if (Reference == null)
                    return GetProperty("DisplayUnitLabel") as DisplayUnitLabel;

                // HasDisplayUnitLabel
                if (!HasDisplayUnitLabel)
                    return null;

                // A new DisplayUnitLabel wrapper is created on every read, so two reads do not
                // return the same instance.
                return Common.GetCOMProperty(() =>
                {
                    Microsoft.Office.Interop.Excel.Axis _axis = Reference as Microsoft.Office.Interop.Excel.Axis;
                    return new DisplayUnitLabel(_axis.DisplayUnitLabel);
                }) as DisplayUnitLabel;
            }
        }

        /// <summary>
        /// Describes where the horizontal axis crosses this one, as a Korean phrase.
        /// </summary>
        public string AxisCross
        {
            get
            {
                if (Reference == null)
                    return GetProperty("AxisCross") as string;

                return Common.GetCOMProperty(() =>
                {
                    Microsoft.Office.Interop.Excel.Axis _axis = Reference as Microsoft.Office.Interop.Excel.Axis;

                    switch (_axis.Crosses)
                    {
                        case XlAxisCrosses.xlAxisCrossesCustom:
                            // Only the custom case includes a value: with CrossesAt 50 the result
                            // is the Korean prefix followed by "50", formatted with the current
                            // culture.
                            return string.Format("축 값: {0}", _axis.CrossesAt);

                        case XlAxisCrosses.xlAxisCrossesAutomatic:
                            return "자동";

                        case XlAxisCrosses.xlAxisCrossesMaximum:
                            return "축의 최대값";

                        case XlAxisCrosses.xlAxisCrossesMinimum:
                            return "축의 최소값";

                        // Reached for any Crosses value not handled by the four cases above.
                        default:
                            return "없음";
                    }
                }) as string;
            }
        }

        /// <summary>
        /// Keys must match the names passed to GetProperty and GetPropertyAsBool in the getters
        /// above; each value is the Korean caption that GetPropertyName returns for that key.
        /// </summary>
        static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            { "MinimumScale", "최소값" },
            { "MaximumScale", "최대값" },
            { "MajorUnit", "주 단위" },
            { "MinorUnit", "보조 단위" },
            { "ReversePlotOrder", "값을 거꾸로" },
            { "LogBase", "로그 눈금 간격" },
            { "DisplayUnit", "표시 단위" },
            { "HasDisplayUnitLabel", "차트에 단위 레이블 표시" },
            { "DisplayUnitLabel", "단위 레이블" },
            { "AxisCross", "가로 축 교차" }
        };
    }
}
