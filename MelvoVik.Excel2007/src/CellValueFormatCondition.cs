/*
 * Wraps one Excel cell-value conditional format rule. Its operator, operands and formatting come
 * from the live COM object when one is attached, and from stored properties through GetProperty
 * when none is. Condition turns the operator and operands into a Korean description, using
 * GetFormula1 and GetFormula2 to strip each operand's leading equals sign. CheckCondition passes
 * the operands and the target cell through Excel.ConvertFormula, builds a comparison formula
 * around the target's address, and has the rule's worksheet evaluate it to decide whether the rule
 * applies to that cell.
 */
using System;
using System.Windows;

namespace MelvoVik.Excel2007
{
    public class CellValueFormatCondition : FormatCondition
    {
        public CellValueFormatCondition() {
        }

        /// <summary>
        /// Hands the live rule to the base class, whose Reference every getter below casts back to
        /// the interop FormatCondition.
        /// </summary>
        internal CellValueFormatCondition(Microsoft.Office.Interop.Excel.FormatCondition _obj)
            : base(_obj) {
        }

        /// <summary>
        /// Builds the description from the operator. For example, xlGreater with Formula1 "=10"
        /// gives "셀 값 &gt; 10". The two between operators use both operands, and any operator not
        /// listed gives the fixed unknown text.
        /// </summary>
        public override string Condition {
            get {
                Microsoft.Office.Interop.Excel.FormatCondition _obj = this.Reference as Microsoft.Office.Interop.Excel.FormatCondition;
                // Without a live interop rule, the stored Condition is returned, or null if the
                // stored value is not a string.
                if (_obj == null)
                    return GetProperty("Condition") as string;

                switch ((Microsoft.Office.Interop.Excel.XlFormatConditionOperator)_obj.Operator) {
                    case Microsoft.Office.Interop.Excel.XlFormatConditionOperator.xlBetween:
                        return GetFormula1() + "에서 " + GetFormula2() + " 사이의 셀 값";

                    case Microsoft.Office.Interop.Excel.XlFormatConditionOperator.xlNotBetween:
                        return GetFormula1() + "에서 " + GetFormula2() + " 사이에 없는 셀 값";

                    case Microsoft.Office.Interop.Excel.XlFormatConditionOperator.xlEqual:
                        return "셀 값 = " + GetFormula1();

                    case Microsoft.Office.Interop.Excel.XlFormatConditionOperator.xlNotEqual:
                        return "셀 값 <> " + GetFormula1();

                    case Microsoft.Office.Interop.Excel.XlFormatConditionOperator.xlGreater:
                        return "셀 값 > " + GetFormula1();

                    case Microsoft.Office.Interop.Excel.XlFormatConditionOperator.xlGreaterEqual:
                        return "셀 값 >= " + GetFormula1();

                    case Microsoft.Office.Interop.Excel.XlFormatConditionOperator.xlLess:
                        return "셀 값 < " + GetFormula1();

                    case Microsoft.Office.Interop.Excel.XlFormatConditionOperator.xlLessEqual:
                        return "셀 값 <= " + GetFormula1();
                }

                return "알 수 없음";
            }
        }

        public override string NumberFormat {
            get {
                Microsoft.Office.Interop.Excel.FormatCondition _obj = this.Reference as Microsoft.Office.Interop.Excel.FormatCondition;
                if (_obj == null)
                    return GetProperty("NumberFormat") as string;

                // Live reads pass the rule's NumberFormat through Excel.NumberFormat instead of
                // returning the raw COM value.
                return Excel.NumberFormat(_obj.NumberFormat);
            }
        }

        /// <summary>
        /// Font, Borders and Interior each build a new wrapper around the rule's COM sub-object on
        /// every read, so two reads give two separate instances.
        /// </summary>
        public override MelvoVik.OfficeInterop.IFont Font {
            get {
                Microsoft.Office.Interop.Excel.FormatCondition _obj = this.Reference as Microsoft.Office.Interop.Excel.FormatCondition;
                if (_obj == null)
                    return GetProperty("Font") as MelvoVik.OfficeInterop.IFont;

                return new Font(_obj.Font);
            }
        }

        public override Borders Borders {
            get {
                Microsoft.Office.Interop.Excel.FormatCondition _obj = this.Reference as Microsoft.Office.Interop.Excel.FormatCondition;
                if (_obj == null)
                    return GetProperty("Borders") as Borders;

                return new Borders(_obj.Borders);
            }
        }

        public override Interior Interior {
            get {
                Microsoft.Office.Interop.Excel.FormatCondition _obj = this.Reference as Microsoft.Office.Interop.Excel.FormatCondition;
                if (_obj == null)
                    return GetProperty("Interior") as Interior;

                return new Interior(_obj.Interior);
            }
        }

        /// <summary>
        /// Returns Formula1 without its leading '=' and surrounding spaces, so "= 10 " becomes
        /// "10"; text without a leading '=' is returned unchanged. It needs a live rule, and both
        /// callers check for one before calling.
        /// </summary>
        private string GetFormula1() {
            Microsoft.Office.Interop.Excel.FormatCondition _obj = this.Reference as Microsoft.Office.Interop.Excel.FormatCondition;
            string _value = _obj.Formula1;
            if (_value.StartsWith("="))
                return _value.Substring(1).Trim();
            return _value;
        }

        /// <summary>
        /// Strips the second operand the same way. Any exception while reading Formula2 yields null
        /// instead. CheckCondition takes null to mean no second operand, and Condition's
        /// concatenation renders it as empty text.
        /// </summary>
        private string GetFormula2() {
            Microsoft.Office.Interop.Excel.FormatCondition _obj = this.Reference as Microsoft.Office.Interop.Excel.FormatCondition;
            try {
                string _value = _obj.Formula2;
                if (_value.StartsWith("="))
                    return _value.Substring(1).Trim();
                return _value;
            } catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// Decides whether the rule holds for _target by evaluating a formula in the rule's
        /// worksheet. It returns false when there is no live rule, when the operator is not one of
        /// the eight handled, or when evaluation or the bool conversion throws.
        /// </summary>
        internal override bool CheckCondition(Microsoft.Office.Interop.Excel.Range _target) {
            if (this.Reference == null)
                return false;

            Microsoft.Office.Interop.Excel.FormatCondition _obj = this.Reference as Microsoft.Office.Interop.Excel.FormatCondition;
            if (_obj == null)
                return false;

            // ConvertFormula receives each operand together with the AppliesTo range and the
            // target, and its result is inserted into the comparison formula as is.
            Microsoft.Office.Interop.Excel.Range _range = _obj.AppliesTo;

            string _val1 = Excel.ConvertFormula(GetFormula1(), _range, _target);
            // A null second operand skips conversion, so single-operand operators leave _val2
            // null.
            string _val2 = (GetFormula2() == null) ? null : Excel.ConvertFormula(GetFormula2(), _range, _target);
            string _cond = null;

            switch ((Microsoft.Office.Interop.Excel.XlFormatConditionOperator)_obj.Operator) {
                case Microsoft.Office.Interop.Excel.XlFormatConditionOperator.xlBetween:
                    // Orders the bounds numerically so the lower one comes first. Operands 10 and
                    // 5 are swapped, and for target A1 the formula becomes "= AND($A$1 >= 5, $A$1
                    // <= 10)".
                    if (Convert.ToDouble(_val1) > Convert.ToDouble(_val2)) {
                        string _temp = _val1;
                        _val1 = _val2;
                        _val2 = _temp;
                    }
                    // The target address comes from get_Address in A1 style with the default
                    // absolute form, such as $A$1, and fills {0} on both sides of the AND.
                    _cond = string.Format("= AND({0} >= {1}, {0} <= {2})", _target.get_Address(System.Type.Missing, System.Type.Missing, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing), _val1, _val2);
                    break;

                case Microsoft.Office.Interop.Excel.XlFormatConditionOperator.xlNotBetween:
                    // Applies the same ordering for not-between, so bounds 10 and 5 give "=
                    // OR($A$1 < 5, $A$1 > 10)".
                    if (Convert.ToDouble(_val1) > Convert.ToDouble(_val2)) {
                        string _temp = _val1;
                        _val1 = _val2;
                        _val2 = _temp;
                    }
                    _cond = string.Format("= OR({0} < {1}, {0} > {2})", _target.get_Address(System.Type.Missing, System.Type.Missing, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing), _val1, _val2);
                    break;

                case Microsoft.Office.Interop.Excel.XlFormatConditionOperator.xlEqual:
                    _cond = string.Format("= {0} = {1}", _target.get_Address(System.Type.Missing, System.Type.Missing, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing), _val1);
                    break;

                case Microsoft.Office.Interop.Excel.XlFormatConditionOperator.xlNotEqual:
                    _cond = string.Format("= {0} <> {1}", _target.get_Address(System.Type.Missing, System.Type.Missing, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing), _val1);
                    break;

                case Microsoft.Office.Interop.Excel.XlFormatConditionOperator.xlGreater:
                    _cond = string.Format("= {0} > {1}", _target.get_Address(System.Type.Missing, System.Type.Missing, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing), _val1);
                    break;

                case Microsoft.Office.Interop.Excel.XlFormatConditionOperator.xlGreaterEqual:
                    _cond = string.Format("= {0} >= {1}", _target.get_Address(System.Type.Missing, System.Type.Missing, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing), _val1);
                    break;

                case Microsoft.Office.Interop.Excel.XlFormatConditionOperator.xlLess:
                    _cond = string.Format("= {0} < {1}", _target.get_Address(System.Type.Missing, System.Type.Missing, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing), _val1);
                    break;

                case Microsoft.Office.Interop.Excel.XlFormatConditionOperator.xlLessEqual:
                    _cond = string.Format("= {0} <= {1}", _target.get_Address(System.Type.Missing, System.Type.Missing, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing), _val1);
                    break;
            }

            // An operator outside the switch leaves _cond null, so the rule is reported as not
            // applying.
            if (_cond == null)
                return false;

            try {
                // Evaluate runs the formula in the worksheet of the rule's own range. Any
                // exception from evaluation or from Convert.ToBoolean becomes false.
                bool _result = Convert.ToBoolean(_range.Worksheet.Evaluate(_cond));
                return _result;
            } catch (Exception) {
                return false;
            }
        }
    }
}
