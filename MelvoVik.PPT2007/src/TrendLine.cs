/*
 * Exposes a chart trendline's settings as display strings and nullable flags, labelled in Korean.
 * Each getter has two sources. When Reference is null it returns the value stored under the
 * property's name through GetProperty. Otherwise it reads the live object inside a lambda passed
 * to Common.GetCOMProperty, and the lambda first switches on the trendline type. Settings that do
 * not apply to the current type come back as null. PropertyNames turns property names into the
 * Korean labels returned by GetPropertyName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoVik.OfficeInterop;
using Microsoft.Office.Interop.PowerPoint;

namespace MelvoVik.PPT2007
{
    public class TrendLine : ChartElement
    {
        public TrendLine()
            : base()
        {
        }

        /// <summary>
        /// Passes the wrapped trendline object to the base class, where the getters below reach it
        /// as Reference.
        /// </summary>
        internal TrendLine(object _trendline)
            : base(_trendline)
        {
        }

        /// <summary>
        /// Nothing is rebuilt after deserialization, because every getter reads its stored value by
        /// name on demand through GetProperty.
        /// </summary>
        public override void Deserialized()
        {
        }

        /// <summary>
        /// Returns the Korean label from PropertyNames when there is one. Any other name, including
        /// ones handled by the base class, is resolved by the base implementation.
        /// </summary>
        public override string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            else
                return base.GetPropertyName(_property);
        }

        /// <summary>
        /// 인스턴스에 사용된 한글명
        /// </summary>
        protected override string ElementName
        {
            get
            {
                return "추세선";
            }
        }

        /// <summary>
        /// Describes the trend or regression kind. Polynomial and moving-average types also embed
        /// their numeric parameter in the text.
        /// </summary>
        public string Type
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Type") as string;
                else
                    return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                    {
                        // The raw Type value is cast to XlTrendlineType so that each case can be
                        // matched by name.
                        switch ((XlTrendlineType)Reference.Type)
                        {
                            case XlTrendlineType.xlLinear:
                                return "선형";
                            case XlTrendlineType.xlLogarithmic:
                                return "로그";
                            case XlTrendlineType.xlPolynomial:
                                // The polynomial order is inserted into the text; an Order of 3
                                // gives "3 차수 다항식".
                                return string.Format("{0} 차수 다항식", Reference.Order);
                            case XlTrendlineType.xlPower:
                                return "거듭제곱";
                            case XlTrendlineType.xlExponential:
                                return "지수";
                            case XlTrendlineType.xlMovingAvg:
                                // The averaging period is inserted into the text; a Period of 2
                                // gives "2 구간 이동 평균".
                                return string.Format("{0} 구간 이동 평균", Reference.Period);

                            // Any type value not listed above produces null rather than a label.
                            default:
                                return null;
                        }
                    }));
            }
        }

        /// <summary>
        /// Unlike the other getters, the live-object path applies no type check and returns the
        /// object's Name directly.
        /// </summary>
        public string Name
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Name") as string;
                else
                    return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                    {
                        var v = Reference;
                        return v.Name;
                    }));
            }
        }

        /// <summary>
        /// Forward is null for moving averages and any unlisted type, because only the five fitted
        /// curve types are matched.
        /// </summary>
        public string Forward
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Forward") as string;
                else
                    return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                    {
                        switch ((XlTrendlineType)Reference.Type)
                        {
                            case XlTrendlineType.xlLinear:
                            case XlTrendlineType.xlExponential:
                            case XlTrendlineType.xlLogarithmic:
                            case XlTrendlineType.xlPolynomial:
                            case XlTrendlineType.xlPower:
                                // Forward2 is formatted with one decimal place; a value of 2 gives
                                // "2.0 구간".
                                return string.Format("{0:F1} 구간", Reference.Forward2);

                            default:
                                return null;
                        }
                    }));
            }
        }

        /// <summary>
        /// Follows the same rule as Forward but reads Backward2, so a value of 0.5 gives "0.5 구간".
        /// </summary>
        public string Backward
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Backward") as string;
                else
                    return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                    {
                        switch ((XlTrendlineType)Reference.Type)
                        {
                            case XlTrendlineType.xlLinear:
                            case XlTrendlineType.xlExponential:
                            case XlTrendlineType.xlLogarithmic:
                            case XlTrendlineType.xlPolynomial:
                            case XlTrendlineType.xlPower:
                                return string.Format("{0:F1} 구간", Reference.Backward2);

                            default:
                                return null;
                        }
                    }));
            }
        }

        /// <summary>
        /// An intercept is reported only for linear, polynomial and exponential types. Logarithmic,
        /// power and moving-average types return null.
        /// </summary>
        public string Intercept
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Intercept") as string;
                else
                    return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                    {
                        switch ((XlTrendlineType)Reference.Type)
                        {
                            case XlTrendlineType.xlLinear:
                            case XlTrendlineType.xlPolynomial:
                            case XlTrendlineType.xlExponential:
                                // When InterceptIsAuto is set the result is "자동" and the numeric
                                // value is ignored. Otherwise Intercept is formatted to one
                                // decimal place, so 0 gives "0.0".
                                return Reference.InterceptIsAuto ? "자동" : (string.Format("{0:F1}", Reference.Intercept));

                            default:
                                return null;
                        }
                    }));
            }
        }

        /// <summary>
        /// A null result means either that no value was stored under this name or that the live
        /// trendline is of a type not listed, such as a moving average.
        /// </summary>
        public bool? DisplayEquation
        {
            get
            {
                // The "as bool?" cast yields null when the stored value is missing or is not a
                // boolean.
                if (Reference == null)
                    return GetProperty("DisplayEquation") as bool?;
                else
                    return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                    {
                        switch ((XlTrendlineType)Reference.Type)
                        {
                            case XlTrendlineType.xlLinear:
                            case XlTrendlineType.xlExponential:
                            case XlTrendlineType.xlLogarithmic:
                            case XlTrendlineType.xlPolynomial:
                            case XlTrendlineType.xlPower:
                                return Reference.DisplayEquation;

                            default:
                                return null;
                        }
                    }));
            }
        }

        /// <summary>
        /// Matches the same five types as DisplayEquation and reads DisplayRSquared from the live
        /// object instead.
        /// </summary>
        public bool? DisplayRSquared
        {
            get
            {
                if (Reference == null)
                    return GetProperty("DisplayRSquared") as bool?;
                else
                    return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                    {
                        switch ((XlTrendlineType)Reference.Type)
                        {
                            case XlTrendlineType.xlLinear:
                            case XlTrendlineType.xlExponential:
                            case XlTrendlineType.xlLogarithmic:
                            case XlTrendlineType.xlPolynomial:
                            case XlTrendlineType.xlPower:
                                return Reference.DisplayRSquared;

                            default:
                                return null;
                        }
                    }));
            }
        }

        /// <summary>
        /// Property-name-to-label map used by GetPropertyName. It is static, so every TrendLine
        /// instance shares it. "LineFormat" has no getter in this class but still gets a label
        /// here.
        /// </summary>
        static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            {"LineFormat", "선"},
            {"Type", "추세/회귀 유형"},
            {"Name", "추세선 이름"},
            {"Forward", "앞으로 예측 구간"},
            {"Backward", "뒤로 예측 구간"},
            {"Intercept", "절편"},
            {"DisplayEquation", "수식을 차트에 표시"},
            {"DisplayRSquared", "R-제곱 값을 차트에 표시"}
        };
    }
}
