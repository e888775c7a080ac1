/*
 * Grades a submitted object against an answer object using a list of ActionData rules. The public
 * Check overload that takes rules reads each named property by reflection from both objects. It
 * recurses into nested objects when a rule's operation is None, and otherwise hands the pair of
 * values to the private CheckList-returning Check. That method branches on the runtime types of
 * the answer and the submission and calls typed helper overloads that return true when the rule is
 * violated. It turns each violation into an exception, and its catch blocks turn those exceptions
 * into mismatch or error entries in a CheckList. INVALID_MESSAGE supplies the default failure
 * text, and CheckInvalidException reads it as well.
 */
using Newtonsoft.Json;
using MelvoVik.CheckModel.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MelvoVik.CheckModel
{
    /// <summary>
    /// 채점 규칙에 해당하는 기본 정적 클래스
    /// </summary>
    public static class BaseAction
    {
        /// <summary>
        /// Format string whose {0} slot receives the operation name; branches and typed helpers use
        /// it when they cannot apply an operation to the value types they were given.
        /// </summary>
        internal const string UNSUPPORTED_OPERATION = "해당 형식은 '{0}' 연산을 지원하지 않습니다.";

        /// <summary>
        /// 정답 원본과 답안 대상의 일치 여부를 확인합니다.
        /// </summary>
        /// <param name="_source">정답 원본</param>
        /// <param name="_target">답안 대상</param>
        /// <param name="_data">정답 규칙</param>
        /// <param name="_result">결과</param>
        /// <returns>일치 여부</returns>
        public static bool Check(string _name, object _source, object _target, ActionData[] _data, ref CheckList _result)
        {
            // Collects this level's outcomes under _name; it is assigned to _result only after the
            // loop, so the ref argument is left unchanged if an exception escapes.
            var result = new CheckList(_name);

            // 결과
            var ret = true;

            // 정답 원본의 형식
            var type = _source.GetType();

            // ret starts true and any failing rule clears it, so an empty _data array returns true
            // with an empty list; _source must be non-null because its runtime type drives the
            // property lookup.
            foreach (var data in _data)
            {
                // 필드 확인
                var prop = type.GetProperty(data.Property);
                // A rule naming a property that the answer's type lacks is skipped without any
                // entry; the same PropertyInfo is then read from _target, so the submission must
                // be of a type that has that property.
                if (prop == null)
                    continue;

                // 정답 원본에 해당되는 필드 값
                var source = prop.GetValue(_source, null);

                // 정답용 필드 값
                var answer = data.GetValueWithAnswer(source);

                // 답안 대상에 해당되는 필드 값
                var target = prop.GetValue(_target, null);

                // The display name comes from the answer object when it implements
                // IPropertyProvider, otherwise from the submission; when neither implements it,
                // the raw property name is used.
                IPropertyProvider provider = null;
                if (_source != null) provider = _source as IPropertyProvider;
                if (provider == null && _target != null) provider = _target as IPropertyProvider;
                var name = (provider == null) ? data.Property : provider.GetPropertyName(data.Property);

                try
                {
                    var operation = data.Operation;
                    // A null answer cannot be walked field by field, so None is treated as Equal;
                    // it then passes only when the submission is also null, or when an
                    // ICheckElement submission passes its inverted check.
                    if (source == null && data.Operation == CheckOperation.None)
                        operation = CheckOperation.Equal;

                    // None marks a nested object: instead of comparing values, the sub-rules in
                    // data.SubAction are applied to the two property values by recursion.
                    if (operation == CheckOperation.None)
                    {
                        // The answer has a value but the submission has none, so a fixed mismatch
                        // entry is recorded without recursing.
                        if (target == null)
                        {
                            result.Add(name, "있음", "없음", "정답과 다릅니다.", false);
                            ret = false;
                        }
                        else
                        {
                            // 제외에 대한 처리
                            var attr = prop.GetCustomAttributes(typeof(CheckIgnoreAttribute), true).FirstOrDefault() as CheckIgnoreAttribute;
                            if (attr != null)
                            {
                                // CanIgnore is evaluated against the whole answer object, not the
                                // property value; when it returns true, continue drops the
                                // property entirely, so it neither fails ret nor appears in the
                                // result.
                                if (attr.CanIgnore(_source))
                                    continue;
                            }

                            CheckList subList = null;
                            // The recursion receives the raw property values, not answer, and
                            // fills subList; the child list is attached even when it holds no
                            // entries.
                            var success = Check(name, source, target, data.SubAction.ToArray(), ref subList);

                            ret &= success;
                            result.AddChild(subList);
                        }
                    }
                    else
                    {
                        // 제외에 대한 처리
                        var attr = prop.GetCustomAttributes(typeof(CheckIgnoreAttribute), true).FirstOrDefault() as CheckIgnoreAttribute;
                        if (attr != null)
                        {
                            // Same exclusion rule as in the None branch, applied before any value
                            // comparison so that an excluded property cannot produce a mismatch or
                            // an error entry.
                            if (attr.CanIgnore(_source))
                                continue;
                        }

                        // The leaf comparison uses answer, the value returned by
                        // GetValueWithAnswer, rather than the raw property value; data.Message,
                        // when set, replaces the default failure text.
                        var check = Check(name, operation, prop, answer, target, data.Message);
                        // check is a CheckList, so this line depends on a conversion from
                        // CheckList to bool; once ret is false, && skips that conversion, but the
                        // list is still recorded below.
                        ret = ret && check;

                        // Lists without data are dropped; unnamed ones are merged into this level
                        // as plain items, and named ones are nested as child lists.
                        if (check.HasData)
                        {
                            if (string.IsNullOrEmpty(check.Name))
                                result.Add(check);
                            else
                                result.AddChild(check);
                        }
                    }
                }
                catch (ArgumentException e)
                {
                    // An ArgumentException raised while handling this rule is only written to the
                    // console; ret is left as it was, so the rule does not count as a failure.
                    Console.WriteLine(e.Message);
                }
            }

            _result = result;
            return ret;
        }

        /// <summary>
        /// No property is passed, so isInput is false and the default INVALID_MESSAGE text is used
        /// for failures.
        /// </summary>
        public static CheckList Check(string _name, CheckOperation operation, object _source, object _target)
        {
            return Check(_name, operation, null, _source, _target, null);
        }

        public static CheckList Check(string _name, CheckOperation operation, PropertyInfo _prop, object _source, object _target)
        {
            return Check(_name, operation, _prop, _source, _target, null);
        }

        /// <summary>
        /// Branches in a fixed order: null answer, array answer, null submission, then the
        /// submission's type. Each typed helper returns true on a violation, which becomes a
        /// CheckInvalidException. A passing comparison returns the empty result list.
        /// </summary>
        private static CheckList Check(string _name, CheckOperation operation, PropertyInfo _prop, object _source, object _target, string _message)
        {
            var result = new CheckList();

            // isInput records whether the property carries InputAttirbute and is passed to
            // result.Add with each mismatch.
            var isInput = _prop == null ? false : _prop.GetCustomAttributes(typeof(InputAttirbute), true).FirstOrDefault() is InputAttirbute;

            try
            {
                // A null answer supports only Equal and NotEqual; any other operation is reported
                // as an error entry.
                if (_source == null)
                {
                    switch (operation)
                    {
                        case CheckOperation.Equal:
                            if (_target == null)
                                return result;
                            // The element checks itself against a null answer, but its entries
                            // then hold the element in Source and null in Target, so each pair is
                            // swapped back to answer-then-submission order.
                            if (_target is ICheckElement)
                            {
                                var element = _target as ICheckElement;
                                var inverse = element.Check(operation, null);
                                if (inverse.HasResult)
                                {
                                    foreach (var item in inverse.Results)
                                    {
                                        var tmp = item.Source;
                                        item.Source = item.Target;
                                        item.Target = tmp;
                                    }
                                }
                                return inverse;
                            }
                            // A null answer with a non-null submission that is not an
                            // ICheckElement is a plain mismatch under Equal.
                            throw new CheckInvalidException(operation);
                        case CheckOperation.NotEqual:
                            // Under NotEqual, a null answer fails only when the submission is also
                            // null.
                            if (_target == null)
                                throw new CheckInvalidException(operation);
                            return result;
                        default:
                            throw new CheckErrorException(string.Format(UNSUPPORTED_OPERATION, operation.ToString()));
                    }
                }

                // 배열 객체인 경우 우선 처리
                if (_source is Array)
                {
                    // Target이 null이거나 기본 자료형, 날짜 또는 ICheckElement를 구현한 클래스인 경우
                    if (_target == null
                        || _target.IsInteger() || _target.IsReal() || _target is DateTime || _target is ICheckElement)
                    {
                        // An array answer compared with a single scalar can only test membership;
                        // equality between an array and a scalar is always false.
                        var source_array = _source as Array;

                        switch (operation)
                        {
                            case CheckOperation.Equal:
                                throw new CheckInvalidException(operation);
                            case CheckOperation.NotEqual:
                                return result;
                            case CheckOperation.In:
                                // Membership uses In, which requires the same runtime type. For
                                // example, answer object[]{1,2,3} with submission 2 passes, but a
                                // submission of 2L fails because long and int differ.
                                if (!source_array.In(_target))
                                    throw new CheckInvalidException(operation);
                                break;
                            case CheckOperation.OutOf:
                                if (!source_array.OutOf(_target))
                                    throw new CheckInvalidException(operation);
                                break;
                            default:
                                // 현재 연산은 지원하지 않음
                                throw new CheckErrorException(string.Format(UNSUPPORTED_OPERATION, operation.ToString()));
                        }

                        return result;
                    }

                    // Target에 대한 타입이 문자열인 경우
                    if (_target is string)
                    {
                        var target = _target as string;

                        // The string-versus-array helper takes the submission string first and the
                        // answer array as its argument.
                        if (target.Check(operation, _source as Array))
                            throw new CheckInvalidException(operation);

                        return result;
                    }

                    if (_target is Array)
                    {
                        var source = _source as Array;
                        var target = _target as Array;

                        // Array answer and array submission are compared element-wise or as sets,
                        // depending on the operation.
                        if (source.Check(operation, target))
                            throw new CheckInvalidException(operation);

                        return result;
                    }

                    // An array answer paired with any other submission type, such as bool, cannot
                    // be compared and becomes an error entry.
                    throw new CheckErrorException("비교를 지원하지 않는 형식입니다.");
                }

                if (_target == null)
                {
                    // A non-array ICheckElement answer judges a missing submission itself, using
                    // the same operation.
                    if (_source is ICheckElement)
                    {
                        var element = _source as ICheckElement;
                        return element.Check(operation, _target);
                    }
                    switch (operation)
                    {
                        case CheckOperation.Equal:
                            throw new CheckInvalidException(operation);
                        case CheckOperation.NotEqual:
                            return result;
                        default:
                            throw new CheckErrorException(string.Format(UNSUPPORTED_OPERATION, operation.ToString()));
                    }
                }

                // From here on, the submission's type picks the branch, and the answer must be of
                // a matching kind; otherwise InvalidCastException is thrown and handled by its
                // catch block below.
                if (_target is bool)
                {
                    if (_source is bool == false)
                        throw new InvalidCastException();
                    var source = (bool)_source;
                    var target = (bool)_target;

                    if (source.Check(operation, target))
                        throw new CheckInvalidException(operation);

                    return result;
                }
                
                // Both sides are widened to Int64, so an int answer and a long submission compare
                // by value. A ulong above Int64.MaxValue makes Convert.ToInt64 throw
                // OverflowException, and none of the catch blocks below handles it, so it
                // propagates.
                if (_target.IsInteger())
                {
                    if (_source.IsInteger() == false)
                        throw new InvalidCastException();
                    var source = Convert.ToInt64(_source);
                    var target = Convert.ToInt64(_target);

                    if (source.Check(operation, target))
                    {
                        throw new CheckInvalidException(operation);
                    }

                    return result;
                }
                // Integers are tested first, so an int answer of 3 against a double submission of
                // 3.0 fails the IsReal test and ends as an Equal mismatch through
                // InvalidCastException.
                if (_target.IsReal())
                {
                    if (_source.IsReal() == false)
                        throw new InvalidCastException();
                    var source = Convert.ToDouble(_source);
                    var target = Convert.ToDouble(_target);

                    if (source.Check(operation, target))
                    {
                        throw new CheckInvalidException(operation);
                    }

                    return result;
                }
                if (_target is string)
                {
                    // A non-string answer against a string submission is a type mismatch rather
                    // than a comparison.
                    var source = _source as string;
                    var target = _target as string;
                    if (source == null)
                        throw new InvalidCastException();

                    if (source.Check(operation, target))
                    {
                        throw new CheckInvalidException(operation);
                    }

                    return result;
                }
                if (_target is DateTime)
                {
                    if (_source is DateTime == false)
                        throw new InvalidCastException();

                    var source = (DateTime)_source;
                    var target = (DateTime)_target;

                    if (source.Check(operation, target))
                    {
                        throw new CheckInvalidException(operation);
                    }

                    return result;
                }

                if (_target is ICheckElement)
                {
                    ICheckElement _source_element = _source as ICheckElement;
                    ICheckElement _target_element = _target as ICheckElement;
                   
                    // Both sides must be the same concrete element type; the answer element then
                    // performs the comparison and returns its own CheckList.
                    if (_source_element == null || _source_element.GetType() != _target_element.GetType())
                        throw new InvalidCastException();
                    
                        return _source_element.Check(operation, _target_element);
                    
                }

                // 비교 하려는 형식이 출제자가 작성한 것과 다른 경우
                // targe에 대한 타입과 source에 대한 타입이 다른 경우 확인 불가
                // 예를 들어 숫자와 문자열을 비교하는 연산(Equal, NotEqual 등) 같은 경우는 예외가 발생
                if (_target is Array)
                {
                    // A scalar answer against an array submission: Include requires the answer to
                    // be one of the submitted elements, and Exclude forbids it, with the same
                    // type-strict matching as In.
                    var target = _target as Array;
                    switch (operation)
                    {
                        case CheckOperation.Equal:
                            throw new CheckInvalidException(operation);
                        case CheckOperation.NotEqual:
                            return result;
                        case CheckOperation.Include:
                            if (!target.In(_source))
                                throw new CheckInvalidException(operation);
                            break;
                        case CheckOperation.Exclude:
                            if (target.In(_source))
                                throw new CheckInvalidException(operation);
                            break;
                        default:
                            // 현재 연산은 지원하지 않음
                            throw new CheckErrorException(string.Format(UNSUPPORTED_OPERATION, operation.ToString()));
                    }

                    return result;
                }

                throw new CheckErrorException("비교를 지원하지 않는 형식입니다.");
            }
            catch (CheckInvalidException invalid)
            {
                // A rule-specific message replaces the exception text, which otherwise comes from
                // INVALID_MESSAGE.
                result.Add(_name, _source, _target, _message == null ? invalid.Message : _message, isInput);
            }
            catch (CheckErrorException error)
            {
                // Technical failures, such as unsupported operations or types, are recorded
                // separately from mismatches through AddError.
                result.AddError(_name, _source, _target, error.Message);
            }
            catch (InvalidCastException e)
            {
                // When the answer and submission types differ, Equal is a plain mismatch, NotEqual
                // passes because differing types are never equal, and any other operation becomes
                // an error entry.
                switch (operation)
                {
                    case CheckOperation.Equal:
                        result.Add(_name, _source, _target, _message == null ? INVALID_MESSAGE[operation] : _message, isInput);
                        break;
                    case CheckOperation.NotEqual:
                        return result;
                    default:
                        result.AddError(_name, _source, _target, "형식이 일치하지 않아 비교할 수 없습니다.");
                        break;
                }
            }

            return result;
        }


        #region Static Revision
        /// <summary>
        /// Failure text for each operation, read by the CheckInvalidException(CheckOperation)
        /// constructor and by the type-mismatch path above; None has no entry, so looking it up
        /// would throw KeyNotFoundException.
        /// </summary>
        internal static Dictionary<CheckOperation, string> INVALID_MESSAGE
            = new Dictionary<CheckOperation, string>()
            {
                { CheckOperation.Equal,                 "정답과 다릅니다." },
                { CheckOperation.NotEqual,              "정답과 다르지 않습니다." },
                { CheckOperation.Similar,               "정답과 다릅니다." },
                { CheckOperation.GreaterThan,           "정답보다 크지 않습니다." },
                { CheckOperation.GreaterEqual,          "정답보다 크거나 같지 않습니다." },
                { CheckOperation.LessThan,              "정답보다 작지 않습니다." },
                { CheckOperation.LessEqual,             "정답보다 작거나 같지 않습니다." },
                { CheckOperation.In,                    "정답에 해당하는 값 중에 하나가 아닙니다." },
                { CheckOperation.OutOf,                 "정답이 아닌 값 입니다." },
                { CheckOperation.InOr,                  "정답에 해당하는 값이 하나도 없습니다." },
                { CheckOperation.OutOfOr,               "정답이 아닌 값이 하나도 없습니다." },
                { CheckOperation.Include,               "정답에 해당하는 값들을 모두 포함해야 합니다." },
                { CheckOperation.IncludeOr,             "정답에 해당하는 값들을 하나라도 포함해야 합니다." },
                { CheckOperation.Exclude,               "정답에 해당하는 값들이 없어야 합니다." },
                { CheckOperation.ExcludeOr,             "정답에 해당하는 값들이 하나라도 없어야 합니다." },
                { CheckOperation.IgnoreCase_In,         "정답에 해당하는 값 중에 하나가 아닙니다." },
                { CheckOperation.IgnoreCase_OutOf,      "정답이 아닌 값 입니다." },
                { CheckOperation.IgnoreCase_Include,    "정답에 해당하는 값들을 모두 포함해야 합니다." },
                { CheckOperation.IgnoreCase_IncludeOr,  "정답에 해당하는 값들을 하나라도 포함해야 합니다." },
                { CheckOperation.IgnoreCase_Exclude,    "정답에 해당하는 값들이 없어야 합니다." },
                { CheckOperation.IgnoreCase_ExcludeOr,  "정답에 해당하는 값들이 하나라도 없어야 합니다." },
            };


        /// <summary>
        /// Checks the boxed runtime type, so only the eight listed integral types count; char, for
        /// example, is neither integer nor real here.
        /// </summary>
        public static bool IsInteger(this object _object)
        {
            return _object is sbyte
                || _object is byte
                || _object is short
                || _object is ushort
                || _object is int
                || _object is uint
                || _object is long
                || _object is ulong;
        }


        public static bool IsReal(this object _object)
        {
            return _object is float
                || _object is double
                || _object is decimal;
        }
        #endregion


        #region Check
        /// <summary>
        /// Each typed helper returns true when the rule is violated and false when it holds;
        /// callers throw on true.
        /// </summary>
        private static bool Check(this bool _source, CheckOperation _op, bool _value)
        {
            switch (_op)
            {
                case CheckOperation.Equal:
                    return _source != _value;
                case CheckOperation.NotEqual:
                    return _source == _value;
                default:
                    throw new CheckErrorException(string.Format(UNSUPPORTED_OPERATION, _op.ToString()));
            }
        }


        /// <summary>
        /// The answer is on the left and the submission on the right, and ordering operations
        /// describe the submission. With answer 10 and GreaterThan, submission 12 gives 10 &gt;=
        /// 12, which is false and passes, while 10 gives true and fails.
        /// </summary>
        private static bool Check(this long _source, CheckOperation _op, long _value)
        {
            switch (_op)
            {
                case CheckOperation.Equal:
                    return _source != _value;
                case CheckOperation.NotEqual:
                    return _source == _value;
                case CheckOperation.GreaterThan:
                    return _source >= _value;
                case CheckOperation.GreaterEqual:
                    return _source > _value;
                case CheckOperation.LessThan:
                    return _source <= _value;
                case CheckOperation.LessEqual:
                    return _source < _value;
                default:
                    throw new CheckErrorException(string.Format(UNSUPPORTED_OPERATION, _op.ToString()));
            }
        }


        /// <summary>
        /// Equality allows an absolute tolerance of 0.0001, so 0.1 + 0.2 against 0.3 counts as
        /// equal; ordering comparisons are exact, and NaN on either side fails all four of them.
        /// </summary>
        private static bool Check(this double _source, CheckOperation _op, double _value)
        {
            switch (_op)
            {
                case CheckOperation.Equal:
                    return Math.Abs(_source - _value) > 0.0001;
                case CheckOperation.NotEqual:
                    return Math.Abs(_source - _value) <= 0.0001;
                case CheckOperation.GreaterThan:
                    return !(_source < _value);
                case CheckOperation.GreaterEqual:
                    return !(_source <= _value);
                case CheckOperation.LessThan:
                    return !(_source > _value);
                case CheckOperation.LessEqual:
                    return !(_source >= _value);
                default:
                    throw new CheckErrorException(string.Format(UNSUPPORTED_OPERATION, _op.ToString()));
            }
        }


        /// <summary>
        /// Equal and NotEqual are case-sensitive ordinal comparisons. In and OutOf test whether the
        /// answer contains the submission, and Include and Exclude test the reverse. The IgnoreCase
        /// variants compare current-culture upper-case copies, so answer "Hello World" with
        /// submission "world" fails In but passes IgnoreCase_In. An empty submission is contained
        /// in any answer.
        /// </summary>
        private static bool Check(this string _source, CheckOperation _op, string _value)
        {
            string source = _source.ToUpper();
            string value = _value.ToUpper();

            switch (_op)
            {
                case CheckOperation.Equal:
                    return _source != _value;
                case CheckOperation.NotEqual:
                    return _source == _value;
                case CheckOperation.Similar:
                    return !_source.Equals(_value, StringComparison.CurrentCultureIgnoreCase);
                case CheckOperation.In:
                    return !_source.Contains(_value);
                case CheckOperation.OutOf:
                    return _source.Contains(_value);
                case CheckOperation.Include:
                    return !_value.Contains(_source);
                case CheckOperation.Exclude:
                    return _value.Contains(_source);
                case CheckOperation.IgnoreCase_Include:
                    return !value.Contains(source);
                case CheckOperation.IgnoreCase_Exclude:
                    return value.Contains(source);
                case CheckOperation.IgnoreCase_In:
                    return !source.Contains(value);
                case CheckOperation.IgnoreCase_OutOf:
                    return source.Contains(value);
                default:
                    throw new CheckErrorException(string.Format(UNSUPPORTED_OPERATION, _op.ToString()));
            }
        }


        /// <summary>
        /// Array elements that are not strings are skipped. With an empty array, Include and
        /// Exclude pass, while IncludeOr and ExcludeOr fail. Example: answer {"abc","def"} with
        /// submission "xxabcxx" fails Include because "def" is missing, and passes IncludeOr
        /// because "abc" is present.
        /// </summary>
        private static bool Check(this string _target, CheckOperation _op, Array _source)
        {
            string target = _target.ToUpper();

            switch (_op)
            {
                case CheckOperation.Equal:
                    return true;
                case CheckOperation.NotEqual:
                    return false;
                case CheckOperation.In:
                    // In and OutOf here need an exact, type-strict element match, while the
                    // IgnoreCase_In and IgnoreCase_OutOf cases below match whole strings ignoring
                    // case rather than substrings.
                    return !_source.In(_target);
                case CheckOperation.OutOf:
                    return !_source.OutOf(_target);
                case CheckOperation.Include:
                    foreach (var item in _source)
                    {
                        var element = item as string;
                        if (element == null)
                            continue;

                        if (!_target.Contains(element))
                            return true;
                    }
                    return false;
                case CheckOperation.IncludeOr:
                    foreach (var item in _source)
                    {
                        var element = item as string;
                        if (element == null)
                            continue;

                        if (_target.Contains(element))
                            return false;
                    }
                    return true;
                case CheckOperation.Exclude:
                    foreach (var item in _source)
                    {
                        var element = item as string;
                        if (element == null)
                            continue;

                        if (_target.Contains(element))
                            return true;
                    }
                    return false;
                case CheckOperation.ExcludeOr:
                    foreach (var item in _source)
                    {
                        var element = item as string;
                        if (element == null)
                            continue;

                        if (!_target.Contains(element))
                            return false;
                    }
                    return true;
                case CheckOperation.IgnoreCase_In:
                    foreach (var item in _source)
                    {
                        var element = item as string;
                        if (element == null)
                            continue;

                        if (element.Equals(_target, StringComparison.CurrentCultureIgnoreCase))
                            return false;
                    }
                    return true;
                case CheckOperation.IgnoreCase_OutOf:
                    foreach (var item in _source)
                    {
                        var element = item as string;
                        if (element == null)
                            continue;

                        if (element.Equals(_target, StringComparison.CurrentCultureIgnoreCase))
                            return true;
                    }
                    return false;
                case CheckOperation.IgnoreCase_Include:
                    foreach (var item in _source)
                    {
                        var element = item as string;
                        if (element == null)
                            continue;

                        if (!target.Contains(element.ToUpper()))
                            return true;
                    }
                    return false;
                case CheckOperation.IgnoreCase_IncludeOr:
                    foreach (var item in _source)
                    {
                        var element = item as string;
                        if (element == null)
                            continue;

                        if (target.Contains(element.ToUpper()))
                            return false;
                    }
                    return true;
                case CheckOperation.IgnoreCase_Exclude:
                    foreach (var item in _source)
                    {
                        var element = item as string;
                        if (element == null)
                            continue;

                        if (target.Contains(element.ToUpper()))
                            return true;
                    }
                    return false;
                case CheckOperation.IgnoreCase_ExcludeOr:
                    foreach (var item in _source)
                    {
                        var element = item as string;
                        if (element == null)
                            continue;

                        if (!target.Contains(element.ToUpper()))
                            return false;
                    }
                    return true;
                default:
                    // 현재 연산은 지원하지 않음
                    throw new CheckErrorException(string.Format(UNSUPPORTED_OPERATION, _op.ToString()));
            }
        }


        /// <summary>
        /// Same convention as the integer helper; DateTime comparison uses ticks only, so values
        /// with different Kind but equal ticks count as equal.
        /// </summary>
        private static bool Check(this DateTime _source, CheckOperation _op, DateTime _value)
        {
            switch (_op)
            {
                case CheckOperation.Equal:
                    return _source != _value;
                case CheckOperation.NotEqual:
                    return _source == _value;
                case CheckOperation.GreaterThan:
                    return !(_source < _value);
                case CheckOperation.GreaterEqual:
                    return !(_source <= _value);
                case CheckOperation.LessThan:
                    return !(_source > _value);
                case CheckOperation.LessEqual:
                    return !(_source >= _value);
                default:
                    throw new CheckErrorException(string.Format(UNSUPPORTED_OPERATION, _op.ToString()));
            }
        }


        /// <summary>
        /// _source is the answer array and _value is the submission array. The enumerators are used
        /// only by Equal and NotEqual, and the set-style cases use In instead.
        /// </summary>
        private static bool Check(this Array _source, CheckOperation _op, Array _value)
        {
            var source = _source.GetEnumerator();
            var value = _value.GetEnumerator();

            switch (_op)
            {
                // 만족되면 거짓
                case CheckOperation.Equal:
                    // Different lengths settle Equal as a failure before any element is read.
                    if (_source.Length != _value.Length)
                        return true;

                    while (source.MoveNext() && value.MoveNext())
                    {
                        var src = source.Current;
                        var val = value.Current;

                        if (src == null)
                        {
                            if (val != null)
                                return true;
                        }
                        else
                        {
                            // Elements are compared with Equals without a type check, so a boxed
                            // int 1 does not equal a boxed long 1.
                            if (!source.Current.Equals(value.Current))
                                return true;
                        }
                    }

                    return false;
                case CheckOperation.NotEqual:
                    if (_source.Length != _value.Length)
                        return false;

                    while (source.MoveNext() && value.MoveNext())
                    {
                        var src = source.Current;
                        var val = value.Current;

                        if (src == null)
                        {
                            if (val != null)
                                return false;
                        }
                        else
                        {
                            if (!source.Current.Equals(value.Current))
                                return false;
                        }
                    }

                    return true;
                // Similar ignores order but requires equal length and that each answer element
                // occurs in the submission. Duplicates are not counted, so {1,1,2} against {1,2,2}
                // passes.
                case CheckOperation.Similar:
                    if (_source.Length != _value.Length)
                        return true;

                    foreach (var item in _source)
                        if (!_value.In(item))
                            return true;

                    return false;
                // In requires every submitted element to occur in the answer, and InOr requires at
                // least one; with an empty submission, In passes and InOr fails.
                case CheckOperation.In:
                    foreach (var item in _value)
                        if (!_source.In(item))
                            return true;

                    return false;
                case CheckOperation.InOr:
                    foreach (var item in _value)
                        if (_source.In(item))
                            return false;

                    return true;
                // OutOf forbids every submitted element from the answer, while OutOfOr needs at
                // least one submitted element outside it.
                case CheckOperation.OutOf:
                    foreach (var item in _value)
                        if (_source.In(item))
                            return true;

                    return false;
                case CheckOperation.OutOfOr:
                    foreach (var item in _value)
                        if (!_source.In(item))
                            return false;

                    return true;
                // The Include group checks the answer's elements against the submission: all of
                // them, at least one, none, or at least one missing.
                case CheckOperation.Include:
                    foreach (var item in _source)
                        if (!_value.In(item))
                            return true;
                    return false;
                case CheckOperation.IncludeOr:
                    foreach (var item in _source)
                        if (_value.In(item))
                            return false;
                    return true;
                case CheckOperation.Exclude:
                    foreach (var item in _source)
                        if (_value.In(item))
                            return true;
                    return false;
                case CheckOperation.ExcludeOr:
                    foreach (var item in _source)
                        if (!_value.In(item))
                            return false;
                    return true;
                default:
                    // 현재 연산은 지원하지 않음
                    throw new CheckErrorException(string.Format(UNSUPPORTED_OPERATION, _op.ToString()));
            }
        }
        #endregion


        #region Array Extension
        /// <summary>
        /// An element matches only when both values are null, or when they have the same runtime
        /// type and Equals returns true.
        /// </summary>
        private static bool In(this Array _array, object _value)
        {
            foreach (var item in _array)
            {
                // 둘 다 null 이면 같다
                if (_value == null && item == null)
                    return true;

                // 어떤 값이 null 이면 형식이 같을 수 없음으로 다르다 처리
                if (_value == null || item == null)
                    continue;

                // 만약 타입이 서로 같지 않다면 다른 값으로 처리 한다.
                if (_value.GetType() != item.GetType())
                    continue;

                // Equals로 값을 비교
                if (_value.Equals(item))
                    return true;
            }

            return false;
        }


        /// <summary>
        /// The exact negation of In, so a null value is out of an array only when the array holds
        /// no null element.
        /// </summary>
        private static bool OutOf(this Array _array, object _value)
        {
            return !In(_array, _value);
        }
        #endregion


        #region Util
        /// <summary>
        /// Serializes the rule list to JSON with Newtonsoft's default settings.
        /// </summary>
        public static string Serialize(this List<ActionData> _list)
        {
            return JsonConvert.SerializeObject(_list);
        }
        #endregion
    }
}
