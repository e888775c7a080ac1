/*
 * Holds one criterion of an icon-set conditional format (type, operator and value) and compares it
 * with another criterion for grading. An instance is filled either from a live `XL.IconCriterion`,
 * translating its enums into Korean labels or symbols, or from stored properties in
 * `Deserialized`. `Check` compares this instance, taken as the answer, against a submitted
 * criterion and returns a `CheckList` named after `Name`.
 */
using System;
using XL = Microsoft.Office.Interop.Excel;

using CheckList = MelvoVik.CheckModel.CheckList;

namespace MelvoVik.Excel2007
{
    /// <summary>
    /// 아이콘 집합 조건부 서식의 기준 하나를 나타낸다.
    /// http://msdn.microsoft.com/ko-kr/library/microsoft.office.interop.excel.iconset.aspx
    /// </summary>
    public class IconSetCriterion : Jsonable, MelvoVik.CheckModel.ICheckElement
    {
        public IconSetCriterion()
            : base()
        {
        }

        /// <summary>
        /// Reads everything once at construction, so later changes to the Excel criterion are not
        /// seen by this instance.
        /// </summary>
        internal IconSetCriterion(string _name, XL.IconCriterion _ref)
        {
            this.Name = _name;
            this.Type = GetCriterionType(_ref);
            this.Operator = GetCriterionOperator(_ref);
            this.Value = _ref.Value;
        }

        /// <summary>
        /// Restores the four properties from the stored keys; they are the same names the public
        /// properties use, so serialization round-trips by name.
        /// </summary>
        public override void Deserialized()
        {
            this.Name = this.GetProperty("Name") as string;
            this.Type = this.GetProperty("Type") as string;
            this.Operator = this.GetProperty("Operator") as string;
            this.Value = this.GetProperty("Value");
        }

        //
        // ICheckElement 멤버

        public CheckList Check(MelvoVik.CheckModel.CheckOperation _op, object _value)
        {
            CheckList list = new CheckList(this.Name);
            // A null `value` here can mean either a missing argument or one of another type; the
            // two checks below tell these apart by testing `_value` first.
            IconSetCriterion value = _value as IconSetCriterion;
            switch (_op)
            {
                case MelvoVik.CheckModel.CheckOperation.Equal:
                    if (_value == null)
                        return list.AddError(this.Name, "있음", "없음", "비교 대상이 없습니다.");

                    // Returns the error list at once with both type names, so no field comparisons
                    // run for mismatched types.
                    if (value == null)
                        return list.AddError(this.Name, this.GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

                    // `Type` is compared here as a plain string, while operator and value are
                    // handed to `BaseAction.Check`, which builds their entries.
                    if (this.Type != value.Type) list.Add("종류", this.Type, value.Type, "정답과 다릅니다.", false);
                    list.Add(MelvoVik.CheckModel.BaseAction.Check("연산자", MelvoVik.CheckModel.CheckOperation.Equal, this.Operator, value.Operator));
                    list.Add(MelvoVik.CheckModel.BaseAction.Check("값", MelvoVik.CheckModel.CheckOperation.Equal, this.Value, value.Value));
                    break;

                case MelvoVik.CheckModel.CheckOperation.NotEqual:
                    if (_value == null)
                        return list.AddError(this.Name, "있음", "없음", "비교 대상이 없습니다.");

                    if (value == null)
                        return list.AddError(this.Name, this.GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

                    // In NotEqual mode, an equal Type is the error; the message says the value is
                    // not different from the answer.
                    if (this.Type == value.Type) list.Add("종류", this.Type, value.Type, "정답과 다르지 않습니다.", false);
                    list.Add(MelvoVik.CheckModel.BaseAction.Check("연산자", MelvoVik.CheckModel.CheckOperation.NotEqual, this.Operator, value.Operator));
                    list.Add(MelvoVik.CheckModel.BaseAction.Check("값", MelvoVik.CheckModel.CheckOperation.NotEqual, this.Value, value.Value));
                    break;

                default:
                    // Only Equal and NotEqual are supported; any other operation throws instead
                    // of returning an empty list.
                    throw new MelvoVik.CheckModel.CheckErrorException(_op);
            }

            return list;
        }

        public string Name { get; set; }

        //
        // Properties 멤버

        public string Operator { get; set; }

        public string Type { get; set; }

        public object Value { get; set; }

        /// <summary>
        /// Maps the condition value type to a Korean label, e.g. `xlConditionValuePercent` gives
        /// "백분율"; any other type falls back to its enum name.
        /// </summary>
        private static string GetCriterionType(XL.IconCriterion _criterion)
        {
            // http://msdn.microsoft.com/en-us/library/microsoft.office.interop.excel.xlconditionvaluetypes(v=office.12).aspx
            switch (_criterion.Type)
            {
                case XL.XlConditionValueTypes.xlConditionValueLowestValue: return "최소값";
                case XL.XlConditionValueTypes.xlConditionValueHighestValue: return "최대값";
                case XL.XlConditionValueTypes.xlConditionValueNumber: return "숫자";
                case XL.XlConditionValueTypes.xlConditionValuePercent: return "백분율";
                case XL.XlConditionValueTypes.xlConditionValueFormula: return "수식";
                case XL.XlConditionValueTypes.xlConditionValuePercentile: return "백분위수";
                case XL.XlConditionValueTypes.xlConditionValueNone: return "없음";
                default: return _criterion.Type.ToString();
            }
        }

        /// <summary>
        /// The operator is cast to the enum before the switch; only greater and greater-or-equal
        /// become symbols.
        /// </summary>
        private static string GetCriterionOperator(XL.IconCriterion _criterion)
        {
            // http://msdn.microsoft.com/en-us/library/microsoft.office.interop.excel.xlformatconditionoperator(v=office.12).aspx
            switch ((XL.XlFormatConditionOperator)_criterion.Operator)
            {
                case XL.XlFormatConditionOperator.xlGreater: return ">";
                case XL.XlFormatConditionOperator.xlGreaterEqual: return ">=";
                // Any other operator becomes the `ToString` text of its raw value.
                default: return _criterion.Operator.ToString();
            }
        }
    }
}
