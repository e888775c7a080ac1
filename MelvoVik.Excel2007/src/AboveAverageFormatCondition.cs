/*
 * Wraps an Excel conditional-format rule that compares cells with the average of a range,
 * reporting its condition text and formatting and testing whether a given cell meets it. Each
 * property casts the inherited Reference to the interop AboveAverage object; if the cast fails it
 * falls back to the base class's GetProperty lookup by name. CheckCondition turns the rule back
 * into a worksheet formula and lets Excel evaluate it.
 */
using Microsoft.Office.Interop.Excel;
using MelvoVik.OfficeInterop;
using System;

namespace MelvoVik.Excel2007
{
    /// <summary>
    ///     평균 이상 또는 평균 이하의 조건부 서식 규칙.
    /// </summary>
    public class AboveAverageFormatCondition : FormatCondition
    {
        #region constructor

        /// <summary>
        ///     초기화.
        /// </summary>
        public AboveAverageFormatCondition()
	    {
	    }

        /// <summary>
        ///     초기화.
        /// </summary>
        /// <param name="_obj">대상 개체</param>
        internal AboveAverageFormatCondition(Microsoft.Office.Interop.Excel.AboveAverage _obj) : 
                base(_obj)
        {

        }

        #endregion "constructor"

        #region "IFormatCondition properties"

        /// <summary>
        ///     조건 문자열.
        /// </summary>
        public override string Condition
        {
            // Maps each of the six AboveBelow values to a fixed label; the standard-deviation
            // labels embed NumStdDev, so NumStdDev 2 with xlAboveStdDev gives "> 2 표준 편차 평균".
            get
            {
                Microsoft.Office.Interop.Excel.AboveAverage _r = Reference as Microsoft.Office.Interop.Excel.AboveAverage;
                // A null here means Reference is not an AboveAverage object, so the value is read
                // by name through GetProperty instead.
                if (_r == null)
                    return GetProperty("Condition") as string;

                switch (_r.AboveBelow)
                {
                    case XlAboveBelow.xlAboveAverage:
                        return "평균 초과";

                    case XlAboveBelow.xlBelowAverage:
                        return "평균 미만";

                    case XlAboveBelow.xlEqualAboveAverage:
                        return "평균 이상";

                    case XlAboveBelow.xlEqualBelowAverage:
                        return "평균 이하";

                    case XlAboveBelow.xlAboveStdDev:
                        return string.Format("> {0} 표준 편차 평균", _r.NumStdDev);

                    case XlAboveBelow.xlBelowStdDev:
                        return string.Format("< {0} 표준 편차 평균", _r.NumStdDev);
                }

                // Reached only when AboveBelow is none of the six handled values.
                return "알 수 없음";
            }
        }

        /// <summary>
        ///     표시 형식.
        /// </summary>
        public override string NumberFormat
        {
            get
            {
                Microsoft.Office.Interop.Excel.AboveAverage _r = Reference as Microsoft.Office.Interop.Excel.AboveAverage;
                if (_r == null)
                    return GetProperty("NumberFormat") as string;

                return Excel.NumberFormat(_r.NumberFormat);
            }
        }

        /// <summary>
        ///     글꼴.
        /// </summary>
        public override IFont Font
        {
            get
            {
                Microsoft.Office.Interop.Excel.AboveAverage _r = Reference as Microsoft.Office.Interop.Excel.AboveAverage;
                if (_r == null)
                    return GetProperty("Font") as IFont;

                // Each read builds a new Font wrapper around the rule's live interop font.
                return new Font(_r.Font);
            }
        }

        /// <summary>
        ///     경계선.
        /// </summary>
        public override Borders Borders
        {
            get
            {
                Microsoft.Office.Interop.Excel.AboveAverage _r = Reference as Microsoft.Office.Interop.Excel.AboveAverage;
                if (_r == null)
                    return GetProperty("Borders") as Borders;

                return new Borders(_r.Borders);
            }
        }

        /// <summary>
        ///     배경.
        /// </summary>
        public override Interior Interior
        {
            get
            {
                Microsoft.Office.Interop.Excel.AboveAverage _r = Reference as Microsoft.Office.Interop.Excel.AboveAverage;
                if (_r == null)
                    return GetProperty("Interior") as Interior;

                return new Interior(_r.Interior);
            }
        }

        #endregion "IFormatCondition properties"

        #region privates

        /// <summary>
        ///     대상 범위가 규칙의 조건을 만족하는지 검사
        /// </summary>
        /// <param name="_target">적용 대상 범위</param>
        /// <returns>통과 여부</returns>
        internal override bool CheckCondition(Microsoft.Office.Interop.Excel.Range _target)
        {
            // Without a wrapped rule there is nothing to test, so the cell is treated as not
            // matching.
            if (Reference == null)
                return false;

            Microsoft.Office.Interop.Excel.AboveAverage _r = Reference as Microsoft.Office.Interop.Excel.AboveAverage;
            if (_r == null)
                return false;

            // The average is taken over the rule's whole AppliesTo range, not over the target
            // alone.
            Microsoft.Office.Interop.Excel.Range _range = _r.AppliesTo;

            string _eval = null;

            // For target $B$3 in a rule on $B$2:$B$10, xlAboveAverage produces "= $B$3 >
            // AVERAGE($B$2:$B$10)".
            switch (_r.AboveBelow)
            {
                case XlAboveBelow.xlAboveAverage:
                    _eval = string.Format("= {0} > AVERAGE({1})",
                        _target.get_Address(),
                        _range.get_Address());
                    break;

                case XlAboveBelow.xlBelowAverage:
                    _eval = string.Format("= {0} < AVERAGE({1})",
                        _target.get_Address(),
                        _range.get_Address());
                    break;

                case XlAboveBelow.xlEqualAboveAverage:
                    _eval = string.Format("= {0} >= AVERAGE({1})",
                        _target.get_Address(),
                        _range.get_Address());
                    break;

                case XlAboveBelow.xlEqualBelowAverage:
                    _eval = string.Format("= {0} <= AVERAGE({1})",
                        _target.get_Address(),
                        _range.get_Address());
                    break;

                case XlAboveBelow.xlAboveStdDev:
                    // Placeholder {1} appears twice so that AVERAGE and STDEV cover the same
                    // range; with NumStdDev 2 this gives "= $B$3 > (AVERAGE($B$2:$B$10) + 2 *
                    // STDEV($B$2:$B$10))".
                    _eval = string.Format("= {0} > (AVERAGE({1}) + {2} * STDEV({1}))",
                        _target.get_Address(),
                        _range.get_Address(),
						_r.NumStdDev);
                    break;

                case XlAboveBelow.xlBelowStdDev:
                    _eval = string.Format("= {0} < (AVERAGE({1}) - {2} * STDEV({1}))",
                        _target.get_Address(),
                        _range.get_Address(),
						_r.NumStdDev);
                    break;
            }

            // An unhandled AboveBelow value leaves no formula, which counts as no match.
            if (_eval == null)
                return false;

            // Any exception from Evaluate or from the boolean conversion is reported as false
            // rather than propagated.
            try
            {
                // The formula is evaluated on the worksheet that owns the AppliesTo range, so its
                // addresses resolve there.
                bool _result = Convert.ToBoolean(_range.Worksheet.Evaluate(_eval));
                return _result;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion "privates"
    }
}
