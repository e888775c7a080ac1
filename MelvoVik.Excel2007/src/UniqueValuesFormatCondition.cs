/*
 * Wraps an Excel unique-or-duplicate conditional-format rule, reporting its condition text and
 * formatting and testing whether a given cell meets it. Properties cast the inherited Reference to
 * the interop UniqueValues object and fall back to GetProperty by name when that cast fails.
 * CheckCondition counts how often the target's value appears in the rule's AppliesTo range using
 * COUNTIF formulas built by CountIfExpression, then has the worksheet evaluate the comparison.
 */
using Microsoft.Office.Interop.Excel;
using MelvoVik.OfficeInterop;
using System;

namespace MelvoVik.Excel2007
{
    /// <summary>
    ///     고유값 또는 중복값에 대한 조건부 서식 규칙.
    /// </summary>
    public class UniqueValuesFormatCondition : FormatCondition
    {
        #region constructor

        /// <summary>
        ///     초기화.
        /// </summary>
        public UniqueValuesFormatCondition()
	    {
	    }

        /// <summary>
        ///     초기화.
        /// </summary>
        /// <param name="_obj">대상 개체</param>
        internal UniqueValuesFormatCondition(Microsoft.Office.Interop.Excel.UniqueValues _obj) : 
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
            get
            {
                Microsoft.Office.Interop.Excel.UniqueValues _r = Reference as Microsoft.Office.Interop.Excel.UniqueValues;
                if (_r == null)
                    return GetProperty("Condition") as string;

                // Only xlUnique and xlDuplicate get labels; any other DupeUnique value returns the
                // unknown label.
                switch (_r.DupeUnique)
                {
                    case XlDupeUnique.xlUnique:
                        return "고유 값";

                    case XlDupeUnique.xlDuplicate:
                        return "중복 값";
                }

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
                Microsoft.Office.Interop.Excel.UniqueValues _r = Reference as Microsoft.Office.Interop.Excel.UniqueValues;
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
                Microsoft.Office.Interop.Excel.UniqueValues _r = Reference as Microsoft.Office.Interop.Excel.UniqueValues;
                if (_r == null)
                    return GetProperty("Font") as IFont;

                // A new Font wrapper is created on every read around the rule's live interop font.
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
                Microsoft.Office.Interop.Excel.UniqueValues _r = Reference as Microsoft.Office.Interop.Excel.UniqueValues;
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
                Microsoft.Office.Interop.Excel.UniqueValues _r = Reference as Microsoft.Office.Interop.Excel.UniqueValues;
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
            // Both this check and the cast below make a rule with no matching interop object
            // report no match.
            if (Reference == null)
                return false;

            Microsoft.Office.Interop.Excel.UniqueValues _r = Reference as Microsoft.Office.Interop.Excel.UniqueValues;
            if (_r == null)
                return false;

            // Occurrences are counted across the whole AppliesTo range, which is the set the rule
            // compares against.
            Microsoft.Office.Interop.Excel.Range _range = _r.AppliesTo;
            string _eval = null;

            // For target $B$3 in a rule on $B$2:$B$10, xlUnique yields "= (COUNTIF($B$2:$B$10,
            // $B$3)) = 1", true only when the value occurs exactly once; xlDuplicate uses "> 1"
            // instead.
            switch (_r.DupeUnique)
            {
                case XlDupeUnique.xlUnique:
                    _eval = string.Format("= {0} = 1",
                        CountIfExpression(_range, _target));
                    break;

                case XlDupeUnique.xlDuplicate:
                    _eval = string.Format("= {0} > 1",
                        CountIfExpression(_range, _target));
                    break;
            }

            // No formula was built for an unhandled DupeUnique value, so the cell does not match.
            if (_eval == null)
                return false;

            // Evaluation or conversion failures are swallowed and reported as false.
            try
            {
                bool _result = Convert.ToBoolean(_range.Worksheet.Evaluate(_eval));
                return _result;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        ///     범위의 각 영역에 대한 COUNTIF 합계 수식
        /// </summary>
        /// <param name="_range">검사 범위</param>
        /// <param name="_target">적용 대상 범위</param>
        /// <returns>수식 문자열</returns>
        private static string CountIfExpression(Microsoft.Office.Interop.Excel.Range _range, Microsoft.Office.Interop.Excel.Range _target)
        {
            // A multi-area range has an address like "$A$1:$A$5,$C$1:$C$5", so splitting on commas
            // gives one address per area.
            string[] _areas = _range.get_Address().Split(',');
            for (int i = 0; i < _areas.Length; i++)
                _areas[i] = string.Format("COUNTIF({0}, {1})", _areas[i], _target.get_Address());
            // The per-area counts are summed inside parentheses, so two areas give
            // "(COUNTIF($A$1:$A$5, $B$3) + COUNTIF($C$1:$C$5, $B$3))" and the caller can compare
            // the total as a single value.
            return "(" + string.Join(" + ", _areas) + ")";
        }

        #endregion "privates"
    }
}
