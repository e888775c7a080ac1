/*
 * Describes an Excel cell fill as Korean kind and style labels plus Color and Gradient objects,
 * and grades one fill against another. An instance either wraps a live Excel Interior COM object
 * that is read on every property access, or, when Reference is null, answers each property through
 * GetProperty by name. Type settles the fill kind first, and Check uses that kind to choose which
 * of Color, PatternColor, Pattern and Gradient to compare. Dispose releases the COM object and
 * clears Reference, after which the properties take the GetProperty path.
 */
using System;
using ExcelInterop = Microsoft.Office.Interop.Excel;
using Microsoft.Office;
using Microsoft.Office.Core;
using Microsoft.Office.Interop;

using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;

namespace MelvoVik.Excel2007
{
    public class Interior : Jsonable, IDisposable, ICheckElement
    {
        /// <summary>
        /// Live COM fill; null means stored-property mode, whether from the parameterless
        /// constructor or after Dispose.
        /// </summary>
        private ExcelInterop.Interior Reference = null;
        public Interior() { }
        #region 생성자,소멸자

        internal Interior(ExcelInterop.Interior _interior)
        {
            // Rejecting null keeps a wrapped instance from silently falling into stored-property
            // mode.
            if (_interior == null) throw new ArgumentNullException("_interior");
            Reference = _interior;
        }
        ~Interior() { this.Disposing(); }
        /// <summary>
        /// SuppressFinalize skips the finalizer because the COM release has already happened here.
        /// </summary>
        public void Dispose() { Disposing(); System.GC.SuppressFinalize(this); }
        private void Disposing()
        {
            // Reference is set to null right after the release, so a second Dispose or the
            // finalizer finds nothing left to release.
            if (Reference != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference); Reference = null;
            }
        }
        #endregion

        public override void Deserialized() { }

        /// <summary>
        /// Grades _value against this fill for CheckOperation.Equal; any other operation throws
        /// CheckErrorException.
        /// </summary>
        public CheckList Check(CheckOperation _op, object _value)
        {
            CheckList cr = new CheckList("채우기 서식");

            Interior value = _value as Interior;
            switch (_op)
            {
                case CheckOperation.Equal:
                    {
                        // A null _value and a non-Interior _value give different errors, and
                        // either one ends the check with a single entry.
                        if (_value == null) return cr.AddError("채우기 서식", "있음", "없음", "비교 대상이 없습니다.");
                        if (value == null)
                            return cr.AddError("채우기 서식", this.GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

                        // When kinds differ, Check returns with just this kind entry; for example,
                        // a solid fill checked against a pattern fill reports no color
                        // differences.
                        if (Type != value.Type) return cr.Add("종류", Type, value.Type, "값이 정답과 다릅니다.", false);
                        // The kinds "자동" and "색 없음" have no case here, so two such fills of the
                        // same kind give a list with no further entries.
                        switch (Type)
                        {
                            case "단색":
                                // ReplaceName changes the entry name "색" to "배경색" so the result
                                // names the background color.
                                cr.Add(Color.Check(CheckOperation.Equal, value.Color).ReplaceName("색", "배경색"));
                                break;

                            case "무늬":
                                cr.Add(Color.Check(CheckOperation.Equal, value.Color).ReplaceName("색", "배경색"));
                                cr.Add(PatternColor.Check(CheckOperation.Equal, value.PatternColor).ReplaceName("색","무늬 색"));
                                // Styles are compared as the label strings returned by Pattern,
                                // not as raw XlPattern values.
                                if (Pattern != value.Pattern)
                                    cr.Add("무늬 스타일", Pattern, value.Pattern, "정답과 다릅니다.", false);
                                break;

                            case "그라데이션":
                                cr.Add(Gradient.Check(CheckOperation.Equal, value.Gradient));
                                break;
                        }
                    }
                    break;
                default:
                    // Every operation other than Equal reaches this throw.
                    throw new CheckErrorException(_op);
            }
            return cr;
        }

        /// <summary>
        /// 셀의 종류를 얻습니다.
        /// (자동, 색 없음, 단색, 무늬, 그라데이션)
        /// </summary>
        public string Type
        {
            get
            {
                // Stored mode returns the value stored under "Type"; a value that is not a string
                // gives null.
                if (Reference == null) return GetProperty("Type") as string;

                // Gradient is tested first because the two gradient XlPattern values are not
                // automatic, none or solid, and would otherwise fall to the default "무늬".
                if (this.IsGradient) return "그라데이션";
                try
                {
                    switch ((ExcelInterop.XlPattern)Reference.Pattern)
                    {
                        case ExcelInterop.XlPattern.xlPatternAutomatic: return "자동";
                        case ExcelInterop.XlPattern.xlPatternNone: return "색 없음";
                        case ExcelInterop.XlPattern.xlPatternSolid: return "단색";
                        default: return "무늬";
                    }
                }
                catch (Exception)
                {
                    // If reading or casting Pattern throws, the kind is inferred from Color:
                    // Color.Auto maps to "색 없음", any other color to "단색".
                    if (Color.Equals(Color.Auto)) return "색 없음";
                    return "단색";
                }
            }
        }

        /// <summary>
        /// 셀의 무늬 종류를 얻습니다.
        /// </summary>
        public string Pattern
        {
            get
            {
                if (Reference == null) return GetProperty("Pattern") as string;

                // A style is reported only when Type is "무늬"; every other kind, gradients
                // included, gives null.
                if (this.Type == "무늬")
                {
                    switch ((ExcelInterop.XlPattern)Reference.Pattern)
                    {
                        case ExcelInterop.XlPattern.xlPatternAutomatic: return "자동";
                        case ExcelInterop.XlPattern.xlPatternNone: return "없음";
                        case ExcelInterop.XlPattern.xlPatternSolid: return "단색";
                        case ExcelInterop.XlPattern.xlPatternGray75: return "75% 회색";
                        case ExcelInterop.XlPattern.xlPatternGray50: return "50% 회색";
                        case ExcelInterop.XlPattern.xlPatternGray25: return "25% 회색";
                        case ExcelInterop.XlPattern.xlPatternGray16: return "12.5% 회색";
                        case ExcelInterop.XlPattern.xlPatternGray8: return "6.25% 회색";
                        case ExcelInterop.XlPattern.xlPatternHorizontal: return "가로 줄";
                        case ExcelInterop.XlPattern.xlPatternVertical: return "세로 줄";
                        case ExcelInterop.XlPattern.xlPatternDown: return "역대각선 줄";
                        case ExcelInterop.XlPattern.xlPatternUp: return "대각선 줄";
                        case ExcelInterop.XlPattern.xlPatternChecker: return "대각선 교차 무늬";
                        case ExcelInterop.XlPattern.xlPatternSemiGray75: return "굵은 실선 대각선 교차 무늬";
                        case ExcelInterop.XlPattern.xlPatternLightHorizontal: return "가는 실선 가로 줄";
                        case ExcelInterop.XlPattern.xlPatternLightVertical: return "가는 실선 세로 줄";
                        case ExcelInterop.XlPattern.xlPatternLightDown: return "가는 실선 역대각선 줄";
                        case ExcelInterop.XlPattern.xlPatternLightUp: return "가는 실선 대각선 줄";
                        case ExcelInterop.XlPattern.xlPatternGrid: return "가는 실선 가로 교차 무늬";
                        case ExcelInterop.XlPattern.xlPatternCrissCross: return "가는 실선 대각선 교차 무늬";
                        case ExcelInterop.XlPattern.xlPatternLinearGradient: return "선형 그라디언트";
                        case ExcelInterop.XlPattern.xlPatternRectangularGradient: return "사각형 그라디언트";
                        // Any pattern value not listed above is labelled "없음".
                        default: return "없음";
                    }
                }
                else return null;
            }
        }

        /// <summary>
        /// 선형 그라디언트, 사각형 그라디언트 채우기를 사용할 여부를 얻습니다.
        /// </summary>
        public bool IsGradient
        {
            get
            {
                if (Reference == null)
                {
                    // The bool? comparison turns a missing or non-bool stored value into false.
                    return GetProperty("IsGradient") as bool? == true;
                }
                try
                {
                    // Pattern is read twice here, and any exception during either read or cast
                    // counts as not a gradient.
                    return (ExcelInterop.XlPattern)Reference.Pattern == ExcelInterop.XlPattern.xlPatternLinearGradient
                        || (ExcelInterop.XlPattern)Reference.Pattern == ExcelInterop.XlPattern.xlPatternRectangularGradient;
                }
                catch (Exception) { return false; }
            }
        }

        /// <summary>
        /// 설정된 모든 그라디언트를 나타내는 개체를 반환합니다.
        /// </summary>
        public Gradient Gradient
        {
            get
            {
                if (Reference == null) return GetProperty("Gradient") as Gradient; 
                try
                {
                    // Both gradient patterns wrap the same Reference.Gradient in a new Gradient;
                    // any other pattern, or a failed read, gives null.
                    switch ((ExcelInterop.XlPattern)Reference.Pattern)
                    {
                        case ExcelInterop.XlPattern.xlPatternLinearGradient:
                            return new Gradient(Reference.Gradient);
                        case ExcelInterop.XlPattern.xlPatternRectangularGradient:
                            return new Gradient(Reference.Gradient);
                        default: return null;
                    }
                }
                catch (Exception) { return null; }
            }
        }

        /// <summary>
        /// 셀의 배경색을 얻습니다.
        /// </summary>
        public Color Color
        {
            get
            {
                if (Reference == null) return GetProperty("Color") as Color;
                // A DBNull ColorIndex is mapped to Color.Auto before the cast, because casting
                // DBNull to the enum would throw.
                if (Reference.ColorIndex.GetType() == typeof(DBNull)) return Color.Auto;

                // The none and automatic indices map to the Color sentinels before any RGB value
                // is read.
                switch ((ExcelInterop.XlColorIndex)Reference.ColorIndex)
                {
                    case ExcelInterop.XlColorIndex.xlColorIndexNone:
                        return Color.None;
                    case ExcelInterop.XlColorIndex.xlColorIndexAutomatic:
                        return Color.Auto;
                }

                try
                {
                    // The theme color is converted with Excel.ConvertThemeTo; if the read, cast or
                    // conversion throws, the catch builds the color from the RGB value marked
                    // msoNotThemeColor.
                    ExcelInterop.XlThemeColor tColor = (ExcelInterop.XlThemeColor)Reference.ThemeColor;
                    return Color.CreateFrom((int)Reference.Color, Excel.ConvertThemeTo(tColor));
                }
                catch (Exception)
                {
                    return Color.CreateFrom((int)Reference.Color, MsoThemeColorIndex.msoNotThemeColor);
                }
            }
        }

        /// <summary>
        /// 셀의 무늬 색을 얻습니다.
        /// </summary>
        public Color PatternColor
        {
            get
            {
                if (Reference == null) return GetProperty("PatternColor") as Color;
                // PatternColor mirrors Color using the pattern properties: a DBNull index gives
                // Auto, the none and automatic indices give sentinels, and a theme color is tried
                // before falling back to plain RGB.
                if (Reference.PatternColorIndex.GetType() == typeof(DBNull)) return Color.Auto;


                switch ((ExcelInterop.XlColorIndex)Reference.PatternColorIndex)
                {
                    case ExcelInterop.XlColorIndex.xlColorIndexNone:
                        return Color.None;
                    case ExcelInterop.XlColorIndex.xlColorIndexAutomatic:
                        return Color.Auto;
                }

                try
                {
                    ExcelInterop.XlThemeColor tColor = (ExcelInterop.XlThemeColor)Reference.PatternThemeColor;
                    return Color.CreateFrom((int)Reference.PatternColor, Excel.ConvertThemeTo(tColor));
                }
                catch (Exception)
                {
                    return Color.CreateFrom((int)Reference.PatternColor, MsoThemeColorIndex.msoNotThemeColor);
                }
            }
        }
    }
}
