/*
 * Holds one end point of a data bar condition as a name, a type label and a value. It is built
 * either from an Excel ConditionValue, whose type is turned into a label by GetConditionType, or
 * from serialized properties in Deserialized. Check compares it with another object for Equal or
 * NotEqual and returns a CheckList. A missing or wrongly typed target yields a single error, while
 * a valid target yields per-item entries for the type and the value.
 */
using System;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;

namespace MelvoVik.Excel2007
{
    public class DataBarCondition : Jsonable, CheckModel.ICheckElement
    {
        public DataBarCondition()
        {
        }

        /// <summary>
        /// Type becomes a readable label, and Value is read from the COM object once, here, so
        /// later changes in Excel are not reflected.
        /// </summary>
        internal DataBarCondition(string _name, ConditionValue _condition)
        {
            Name = _name;
            Type = GetConditionType(_condition);
            Value = _condition.Value;
        }

        public override void Deserialized()
        {
            // The as casts leave Name and Type null when a stored property is absent or not a
            // string, and Value keeps whatever object was stored.
            Name = GetProperty("Name") as string;
            Type = GetProperty("Type") as string;
            Value = GetProperty("Value");
        }

        public CheckModel.CheckList Check(CheckModel.CheckOperation _op, object _value)
        {
            CheckModel.CheckList rv = new CheckModel.CheckList(Name);

            DataBarCondition obj = _value as DataBarCondition;

            switch (_op)
            {
                case CheckModel.CheckOperation.Equal:
                    // A null target and a target of another class both end the check early with
                    // one error, so field comparison only runs when obj is non-null.
                    if (_value == null)
                        return rv.AddError(Name, "있음", "없음", "비교 대상이 없습니다.");
                    if (obj == null)
                        return rv.AddError(Name, GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

                    // A type mismatch is recorded as its own entry, and the value comparison is
                    // still added afterwards through BaseAction.Check.
                    if (Type != obj.Type)
                        rv.Add("종류", Type, obj.Type, "정답과 다릅니다.", false);

                    rv.Add(CheckModel.BaseAction.Check("값", CheckModel.CheckOperation.Equal, Value, obj.Value));
                    break;
                case CheckModel.CheckOperation.NotEqual:
                    if (_value == null)
                        return rv.AddError(Name, "있음", "없음", "비교 대상이 없습니다.");
                    if (obj == null)
                        return rv.AddError(Name, GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

                    // This branch mirrors Equal with the test inverted: an entry is added when the
                    // two types are the same.
                    if (Type == obj.Type)
                        rv.Add("종류", Type, obj.Type, "정답과 다르지 않습니다.", false);

                    rv.Add(CheckModel.BaseAction.Check("값", CheckModel.CheckOperation.NotEqual, Value, obj.Value));
                    break;
                default:
                    // Operations other than Equal and NotEqual are not supported and raise
                    // CheckErrorException.
                    throw new CheckModel.CheckErrorException(_op);
            }
            return rv;
        }

        public string Name { get; set; }
        public string Type { get; set; }
        public object Value { get; set; }

        private static string GetConditionType(ConditionValue _condition)
        {
            switch (_condition.Type)
            {
                case XlConditionValueTypes.xlConditionValueNone:
                    return "없음";
                case XlConditionValueTypes.xlConditionValueNumber:
                    return "숫자";
                case XlConditionValueTypes.xlConditionValueLowestValue:
                    return "최소값";
                case XlConditionValueTypes.xlConditionValueHighestValue:
                    return "최대값";
                case XlConditionValueTypes.xlConditionValuePercent:
                    return "백분율";
                case XlConditionValueTypes.xlConditionValueFormula:
                    return "수식";
                case XlConditionValueTypes.xlConditionValuePercentile:
                    return "백분위수";
                // AutomaticMin and AutomaticMax both map to the same label, so Check treats them
                // as the same type.
                case XlConditionValueTypes.xlConditionValueAutomaticMin:
                    return "자동";
                case XlConditionValueTypes.xlConditionValueAutomaticMax:
                    return "자동";
                default:
                    // Enum values not listed fall back to the enum's own name.
                    return _condition.Type.ToString();
            }
        }
    }
}
