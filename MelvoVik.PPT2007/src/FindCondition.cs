/*
 * Turns a pattern string such as "*ab||!cd&&x*" into a list of conditions and tests a value
 * against them. CreateFrom splits the string at "||" and "&&". Each piece records its wildcard
 * kind, whether it is negated, and the operator that joins it to the piece before. IsCorrect then
 * folds the conditions strictly left to right, passing each result on to the next Satisfy call.
 * There is no operator precedence.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace MelvoVik.PPT2007
{
    /// <summary>
    /// MelvoVik.PPT2007.Master 개체 탐색을 위한 조건입니다.
    /// </summary>
    class FindCondition
    {
        /// <summary>
        /// 조건 문법(||, &&),(![조건]),(*[조건]),([조건]*),(*[조건]*)
        /// </summary>
        public int Case { get; set; }

        /// <summary>
        /// OR (false), AND (true)
        /// </summary>
        public bool And { get; set; }

        /// <summary>
        /// ! 문자열이 포함되었는지를 체크합니다. (true)
        /// </summary>
        public bool Not { get; set; }

        /// <summary>
        /// *, *value, value*, *value* 조건 값
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 조건 생성자
        /// </summary>
        /// <param name="_value"></param>
        /// <param name="_not"></param>
        /// <param name="_and"></param>
        public FindCondition(string _value, bool _not, bool _and)
        {
            this.Value = _value;
            // Case is 1 for a leading "*", 2 for a trailing "*" and 3 for both. For example,
            // "*ab*" gives 1 + 2 = 3.
            this.Case = (this.Value.StartsWith("*") ? 1 : 0) + (this.Value.EndsWith("*") ? 2 : 0);

            switch (this.Case)
            {
                case 1: this.Value = this.Value.Substring(1); break;
                case 2: this.Value = this.Value.Substring(0, this.Value.Length - 1); break;
                // A lone "*" counts as both leading and trailing, so it becomes an empty value,
                // and an empty value is found in every string.
                case 3: this.Value = this.Value.Length >= 2 ? this.Value.Substring(1, this.Value.Length - 2) : string.Empty; break;
            }

            this.Not = _not;
            this.And = _and;
        }

        /// <summary>
        /// 지정된 값이 조건을 만족하는지를 반환합니다.
        /// </summary>
        /// <param name="_value">조건 체크 값</param>
        /// <param name="_prev">이전 조건 만족 상태</param>
        /// <returns>만족 여부</returns>
        public bool Satisfy(string _value, bool _prev)
        {
            bool result = false;
            switch (this.Case)
            {
                // A leading "*" means the value must end with the text. Every comparison ignores
                // case under the current culture.
                case 1: result = _value.EndsWith(this.Value, StringComparison.CurrentCultureIgnoreCase); break;
                case 2: result = _value.StartsWith(this.Value, StringComparison.CurrentCultureIgnoreCase); break;
                case 3: result = _value.IndexOf(this.Value, StringComparison.CurrentCultureIgnoreCase) >= 0; break;
                default: result = _value.Equals(this.Value, StringComparison.CurrentCultureIgnoreCase); break;
            }

            // Negation is applied before the result is joined with the previous one.
            result = this.Not ? !result : result;
            // The first condition always has And false and receives prev false, so it yields its
            // own result.
            result = this.And ? (_prev && result) : (_prev || result);

            return result;
        }

        /// <summary>
        /// 지정된 문자열로 부터 조건 컬렉션 정보를 구성합니다.
        /// </summary>
        /// <param name="_value">조건 문자열</param>
        /// <returns>조건 컬렉션</returns>
        public static FindCondition[] CreateFrom(string _value)
        {
            List<FindCondition> conditions = new List<FindCondition>();

            int startIdx = 0;
            int cursorIdx = 0;
            bool prevAnd = false;

            while (cursorIdx < _value.Length - 1)
            {
                string op = _value.Substring(cursorIdx, 2);
                if (op == "||" || op == "&&")
                {
                    int spanLen = cursorIdx - startIdx;
                    // An operator at the start, or right after another operator, is skipped and
                    // prevAnd keeps its earlier value.
                    if (spanLen <= 0) { startIdx = cursorIdx += 2; continue; }

                    string u = _value.Substring(startIdx, cursorIdx - startIdx).Trim();
                    // A lone "!" is kept as literal text, because negation needs at least one
                    // character after it.
                    if (u.StartsWith("!") && u.Length >= 2)
                        conditions.Add(new FindCondition(u.Substring(1), true, prevAnd));
                    else
                        conditions.Add(new FindCondition(u, false, prevAnd));

                    // The operator found after a piece becomes the join for the next piece.
                    prevAnd = (op == "&&");
                    startIdx = cursorIdx += 2;
                }
                else cursorIdx++;
            }

            // Text after the last operator becomes the final condition. A trailing operator adds
            // nothing.
            int remainLen = _value.Length - startIdx;
            if (remainLen > 0)
            {
                string u = _value.Substring(startIdx, remainLen).Trim();
                if (u.StartsWith("!") && u.Length >= 2)
                    conditions.Add(new FindCondition(u.Substring(1), true, prevAnd));
                else
                    conditions.Add(new FindCondition(u, false, prevAnd));
            }

            return conditions.ToArray();
        }

        public static bool IsCorrect(string _value, FindCondition[] _conditions)
        {
            // An empty condition array returns false. As an example, "a||b&&c" evaluates as ((a OR
            // b) AND c).
            bool result = false;
            bool prev = false;
            foreach (FindCondition condition in _conditions)
            {
                result = condition.Satisfy(_value, prev);
                prev = result;
            }
            return result;
        }
    }
}
