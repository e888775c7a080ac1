/*
 * Wraps an Excel chart trendline as a chart element whose properties come out as ready-to-show
 * Korean text or nullable flags. Every getter takes one of two paths: with no COM Reference it
 * returns the value stored under the property's name through GetProperty, and otherwise it runs a
 * delegate through Common.GetCOMProperty that casts Reference to the interop Trendline and reads
 * it directly. The trendline's Type decides which properties apply, and a property that does not
 * apply to the current type yields null. GetPropertyName and the static PropertyNames table give
 * each property key a Korean label, falling back to the base class for keys not listed here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoVik.OfficeInterop;

namespace MelvoVik.Excel2007
{
    /// <summary>
    /// Both kinds of instance use the same getters; the only thing that picks the data source is
    /// whether Reference is null when a getter runs.
    /// </summary>
    public class TrendLine : ChartElement
    {
        #region Constructor
        /// <summary>
        /// Passes no COM object to the base, unlike the internal constructor below.
        /// </summary>
        public TrendLine()
            : base()
        {
        }
        #endregion

        #region Internal Constructor
        /// <summary>
        /// The getters cast Reference back with as to Microsoft.Office.Interop.Excel.Trendline, so
        /// the object given here is expected to be that interop type.
        /// </summary>
        internal TrendLine(Microsoft.Office.Interop.Excel.Trendline _trendline)
            : base(_trendline)
        {
        }
        #endregion

        #region Deserialized
        /// <summary>
        /// 직렬화 된 내용이 복원되었을 때 호출된다.
        /// </summary>
        public override void Deserialized()
        {
        }
        #endregion
        #region 속성 이름을 문자열로 반환
        /// <summary>
        /// 속성 이름을 문자열로 반환
        /// </summary>
        /// <param name="_property">속성 이름</param>
        /// <returns></returns>
        public override string GetPropertyName(string _property)
        {
            // Labels defined in this class win over the base class; any other key goes to
            // base.GetPropertyName, and a null key makes ContainsKey throw ArgumentNullException.
            if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];
            else return base.GetPropertyName(_property);
        }
        #endregion
        #region ElementName
        /// <summary>
        /// The element's display label, meaning trendline.
        /// </summary>
        protected override string ElementName
        {
            get
            {
                return "추세선";
            }
        }
        #endregion
        #region Type
        public string Type
        {
            get
            {
                // With no COM object, the stored value is read back with an as cast, so a missing
                // or non-string value under "Type" yields null.
                if (Reference == null) return GetProperty("Type") as string;
                return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                {
                    Microsoft.Office.Interop.Excel.Trendline _trendline = Reference as Microsoft.Office.Interop.Excel.Trendline;
                    // Maps the enum to a Korean description instead of returning the enum, so
                    // callers get display text that cannot be compared against XlTrendlineType.
                    switch (_trendline.Type)
                    {
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlLogarithmic:
                            return "로그";
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlLinear:
                            return "선형";
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlPolynomial:
                            // Polynomial text carries the order, e.g. Order 3 gives "3 차수 다항식".
                            return string.Format("{0} 차수 다항식", _trendline.Order);
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlPower:
                            return "거듭제곱";
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlMovingAvg:
                            // Moving-average text carries the period, e.g. Period 2 gives "2 구간 이동
                            // 평균".
                            return string.Format("{0} 구간 이동 평균", _trendline.Period);
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlExponential:
                            return "지수";
                    }
                    // Any trendline type not matched above yields null.
                    return null;
                }));
            }
        } 
        #endregion
        #region Name
        public string Name
        {
            get
            {
                // Name is read for every trendline type, with no type switch, unlike the
                // properties below.
                if (Reference == null) return GetProperty("Name") as string;
                return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                {
                    Microsoft.Office.Interop.Excel.Trendline _trendline = Reference as Microsoft.Office.Interop.Excel.Trendline;
                    return _trendline.Name;
                }));
            }
        }
        #endregion
        #region Forward
        /// <summary>
        /// 앞으로 예측
        /// </summary>
        public string Forward
        {
            get
            {
                if (Reference == null) return GetProperty("Forward") as string;
                return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                {
                    Microsoft.Office.Interop.Excel.Trendline _trendline = Reference as Microsoft.Office.Interop.Excel.Trendline;
                    // Moving-average trendlines match no case and fall through to null, so a
                    // forward forecast is reported only for the five regression types.
                    switch (_trendline.Type)
                    {
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlLogarithmic:
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlPower:
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlPolynomial:
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlLinear:
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlExponential:
                            // F1 keeps one decimal place, e.g. Forward2 of 2 gives "2.0 구간".
                            return string.Format("{0:F1} 구간", _trendline.Forward2);
                    }
                    return null;
                }));
            }
        }
        #endregion
        #region Backward
        /// <summary>
        /// 뒤로 예측
        /// </summary>
        public string Backward
        {
            get
            {
                if (Reference == null) return GetProperty("Backward") as string;
                return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                {
                    Microsoft.Office.Interop.Excel.Trendline _trendline = Reference as Microsoft.Office.Interop.Excel.Trendline;
                    // Same type filter as Forward, so a moving average again yields null.
                    switch (_trendline.Type)
                    {
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlLogarithmic:
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlPower:
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlPolynomial:
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlLinear:
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlExponential:
                            // Backward2 of 0.5 gives "0.5 구간".
                            return string.Format("{0:F1} 구간", _trendline.Backward2);
                    }
                    return null;
                }));
            }
        }
        #endregion
        #region Intercept
        /// <summary>
        /// 절편
        /// </summary>
        /// <remarks>Logarithmic, Power, Moving Average는 해당하지 않음</remarks>
        public string Intercept
        {
            get
            {
                if (Reference == null) return GetProperty("Intercept") as string;
                return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                {
                    Microsoft.Office.Interop.Excel.Trendline _trendline = Reference as Microsoft.Office.Interop.Excel.Trendline;
                    // Only polynomial, linear and exponential report an intercept; logarithmic,
                    // power and moving average return null, as the remarks say.
                    switch (_trendline.Type)
                    {
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlPolynomial:
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlLinear:
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlExponential:
                            // InterceptIsAuto is checked first, so the numeric Intercept is
                            // formatted only when that flag is false, e.g. 2.34 becomes "2.3";
                            // otherwise the text "자동" (automatic) is returned.
                            return _trendline.InterceptIsAuto ? "자동" : string.Format("{0:F1}", _trendline.Intercept);
                    }
                    return null;
                }));
            }
        }
        #endregion
        #region DisplayEquation
        /// <summary>
        /// 수식을 차트에 표시할지 여부
        /// </summary>
        public bool? DisplayEquation
        {
            get
            {
                // The as bool? cast gives null both when nothing is stored and when the stored
                // value is not a bool.
                if (Reference == null) return GetProperty("DisplayEquation") as bool?;
                return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                {
                    Microsoft.Office.Interop.Excel.Trendline _trendline = Reference as Microsoft.Office.Interop.Excel.Trendline;
                    // A null result means the flag does not apply, as for a moving average, which
                    // callers must tell apart from false.
                    switch (_trendline.Type)
                    {
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlLogarithmic:
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlPower:
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlPolynomial:
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlLinear:
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlExponential:
                            return _trendline.DisplayEquation;
                    }
                    return null;
                }));
            }
        }
        #endregion
        #region DisplayRSquared
        /// <summary>
        /// R-제곱 값을 차트에 표시할지 여부
        /// </summary>
        public bool? DisplayRSquared
        {
            get
            {
                if (Reference == null) return GetProperty("DisplayRSquared") as bool?;
                return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                {
                    Microsoft.Office.Interop.Excel.Trendline _trendline = Reference as Microsoft.Office.Interop.Excel.Trendline;
                    // Uses the same five-type filter as DisplayEquation, so a moving average
                    // yields null rather than false.
                    switch (_trendline.Type)
                    {
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlLogarithmic:
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlPower:
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlPolynomial:
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlLinear:
                        case Microsoft.Office.Interop.Excel.XlTrendlineType.xlExponential:
                            return _trendline.DisplayRSquared;
                    }
                    return null;
                }));
            }
        }
        #endregion

        #region PropertyNames
        /// <summary>
        /// Static table shared by every instance; its keys match the names the getters pass to
        /// GetProperty, plus LineFormat, which has no getter in this class.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            { "LineFormat", "선" },
            { "Type", "추세/회귀 유형" },
            { "Name", "추세선 이름" },
            { "Forward", "앞으로 예측 구간" },
            { "Backward", "뒤로 예측 구간" },
            { "Intercept", "절편" },
            { "DisplayEquation", "수식을 차트에 표시" },
            { "DisplayRSquared", "R-제곱 값을 차트에 표시" },
        }; 
        #endregion

    }
}
