/*
 * Describes and tests an Excel conditional-format rule keyed to a relative date period, such as
 * today or last week. Every property first tries to treat Reference as a live interop
 * FormatCondition. When it is not one, the property falls back to a value stored by name and read
 * with GetProperty. Otherwise the value is read from the COM object and wrapped in the library's
 * own types. Condition turns DateOperator into a fixed Korean label without an operand, and
 * CheckCondition evaluates Formula1 against a target range.
 */
using System;

namespace MelvoVik.Excel2007
{
    public class TimePeriodFormatCondition : FormatCondition 
    {
        public TimePeriodFormatCondition()
            : base()
        { }
        internal TimePeriodFormatCondition(Microsoft.Office.Interop.Excel.FormatCondition _obj)
            : base(_obj)
        { }
        public override string Condition
        {
            get
            {
                var _result = Reference as Microsoft.Office.Interop.Excel.FormatCondition;
                if (_result == null)
                    return GetProperty("Condition") as string;
                // Ten XlTimePeriods values map one-to-one to fixed labels. Any other DateOperator
                // value returns the same fallback string used by the text condition.
                switch (_result.DateOperator)
                {
                    case Microsoft.Office.Interop.Excel.XlTimePeriods.xlYesterday:
                        return "어제";
                    case Microsoft.Office.Interop.Excel.XlTimePeriods.xlToday:
                        return "오늘";
                    case Microsoft.Office.Interop.Excel.XlTimePeriods.xlTomorrow:
                        return "내일";
                    case Microsoft.Office.Interop.Excel.XlTimePeriods.xlLast7Days:
                        return "지난 7일";
                    case Microsoft.Office.Interop.Excel.XlTimePeriods.xlLastWeek:
                        return "지난 주";
                    case Microsoft.Office.Interop.Excel.XlTimePeriods.xlThisWeek:
                        return "이번 주";
                    case Microsoft.Office.Interop.Excel.XlTimePeriods.xlNextWeek:
                        return "다음 주";
                    case Microsoft.Office.Interop.Excel.XlTimePeriods.xlLastMonth:
                        return "지난 달";
                    case Microsoft.Office.Interop.Excel.XlTimePeriods.xlThisMonth:
                        return "이번 달";
                    case Microsoft.Office.Interop.Excel.XlTimePeriods.xlNextMonth:
                        return "다음 달";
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
                // The interop NumberFormat is passed through Excel.NumberFormat rather than
                // returned directly. This is unlike the GetProperty path above, which returns the
                // stored object only when it is already a string.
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
                // A fresh Borders wrapper is created over the COM Borders collection on each read.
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
            // Both guards return false, so a condition that was built with the parameterless
            // constructor or that holds some other object never matches any range.
            if (Reference == null)
                return false;
            if (!(Reference is Microsoft.Office.Interop.Excel.FormatCondition))
                return false;
            try
            {
                // Formula1 is adjusted from the AppliesTo range to the target before evaluation,
                // so its relative references point at the target cell. A failure anywhere here,
                // including a result that cannot be converted to a boolean, is reported as false.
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
