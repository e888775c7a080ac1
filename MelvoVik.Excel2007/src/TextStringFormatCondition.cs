/*
 * Describes and tests an Excel conditional-format rule that matches cell text. Each property tries
 * to cast Reference to the interop FormatCondition. If that fails, it reads a stored value by name
 * through GetProperty. Otherwise it takes the value from the live COM object, either wrapping it
 * in the library's Font, Borders or Interior types or passing NumberFormat through
 * Excel.NumberFormat. CheckCondition decides whether the rule holds for a given range by
 * evaluating Formula1 on that range's worksheet.
 */
using System;

namespace MelvoVik.Excel2007
{
    public class TextStringFormatCondition : FormatCondition 
    {
        public TextStringFormatCondition()
            : base()
        { }
        internal TextStringFormatCondition(Microsoft.Office.Interop.Excel.FormatCondition _obj)
            : base(_obj)
        { }
        public override string Condition
        {
            get
            {
                // If Reference is not a live interop FormatCondition, the value comes from
                // GetProperty instead, and a stored value of the wrong type becomes null because
                // of the as cast.
                var _result = Reference as Microsoft.Office.Interop.Excel.FormatCondition;
                if (_result == null)
                    return GetProperty("Condition") as string;
                // Only the four operators below get a description, with the rule's Text quoted
                // inside it; for example, xlBeginsWith with Text abc yields a string that starts
                // with 'abc'. Any other operator falls through to the fixed fallback string.
                switch (_result.TextOperator)
                {
                    case Microsoft.Office.Interop.Excel.XlContainsOperator.xlContains:
                        return string.Format("'{0}'을(를) 포함하는 셀 값", _result.Text);
                    case Microsoft.Office.Interop.Excel.XlContainsOperator.xlDoesNotContain:
                        return string.Format("'{0}'을(를) 포함하지 않는 셀 값", _result.Text);
                    case Microsoft.Office.Interop.Excel.XlContainsOperator.xlBeginsWith:
                        return string.Format("'{0}'으(로) 시작하는 셀 값", _result.Text);
                    case Microsoft.Office.Interop.Excel.XlContainsOperator.xlEndsWith:
                        return string.Format("'{0}'으(로) 끝나는 셀 값", _result.Text);
                }
                return "알 수 없음";
            }
        }
        public override string NumberFormat
        {
            get
            {
                var _result = Reference as Microsoft.Office.Interop.Excel.FormatCondition;
                if (_result == null)
                    return GetProperty("NumberFormat") as string;
                return Excel.NumberFormat(_result.NumberFormat);
            }
        }
        public override MelvoVik.OfficeInterop.IFont Font
        {
            get
            {
                var _result = Reference as Microsoft.Office.Interop.Excel.FormatCondition;
                if (_result == null)
                    return GetProperty("Font") as MelvoVik.OfficeInterop.IFont;
                // A new wrapper is built on every read, so two reads return different objects over
                // the same COM font.
                return new Font(_result.Font);
            }
        }
        public override Borders Borders
        {
            get
            {
                var _result = Reference as Microsoft.Office.Interop.Excel.FormatCondition;
                if (_result == null)
                    return GetProperty("Borders") as Borders;
                return new Borders(_result.Borders);
            }
        }
        public override Interior Interior
        {
            get
            {
                var _result = Reference as Microsoft.Office.Interop.Excel.FormatCondition;
                if (_result == null)
                    return GetProperty("Interior") as Interior;
                return new Interior(_result.Interior);
            }
        }
        internal override bool CheckCondition(Microsoft.Office.Interop.Excel.Range _target)
        {
            if (Reference == null)
                return false;
            if (!(Reference is Microsoft.Office.Interop.Excel.FormatCondition))
                return false;
            try
            {
                // Formula1 is rewritten from the rule's AppliesTo range to the target, then
                // evaluated by the target's worksheet. An exception from conversion, evaluation or
                // Convert.ToBoolean yields false instead of propagating.
                var _e1 = Excel.ConvertFormula(((Microsoft.Office.Interop.Excel.FormatCondition)Reference).Formula1, ((Microsoft.Office.Interop.Excel.FormatCondition)Reference).AppliesTo, _target);
                return System.Convert.ToBoolean(_target.Worksheet.Evaluate(_e1));
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}
