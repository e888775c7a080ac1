/*
 * Reads an Excel conditional format whose rule tests for blank, non-blank, error or error-free
 * cells. It reads from a live FormatCondition COM object when Reference is one, and otherwise from
 * saved properties. Font, Borders and Interior build a fresh wrapper around the live sub-object on
 * every read. CheckCondition decides whether the rule holds for one target cell by restating
 * Formula1 for that cell and letting the worksheet evaluate it.
 */
using System;
using MSExcel = Microsoft.Office.Interop.Excel;
using MelvoVik.OfficeInterop;

namespace MelvoVik.Excel2007
{
    public class BlankErrorFormatCondition : FormatCondition
    {
        public BlankErrorFormatCondition()
            : base()
        {
        }
        internal BlankErrorFormatCondition(MSExcel.FormatCondition _obj)
            : base(_obj)
        {
        }
        public override string Condition
        {
            get
            {
                // The four supported live rule types map to the base class's type constants. A
                // live rule of any other type falls out of the switch to the fixed unknown label
                // below, which the saved path never reaches.
                MSExcel.FormatCondition obj = Reference as MSExcel.FormatCondition;
                if (obj != null)
                    switch ((MSExcel.XlFormatConditionType)obj.Type)
                    {
                        case MSExcel.XlFormatConditionType.xlBlanksCondition:
                            return TYPE_BLANK;
                        case MSExcel.XlFormatConditionType.xlNoBlanksCondition:
                            return TYPE_NO_BLANK;
                        case MSExcel.XlFormatConditionType.xlErrorsCondition:
                            return TYPE_ERROR;
                        case MSExcel.XlFormatConditionType.xlNoErrorsCondition:
                            return TYPE_NO_ERROR;
                    }
                else
                    return GetProperty("Condition") as string;
                return "알 수 없음";
            }
        }
        public override string NumberFormat
        {
            get
            {
                MSExcel.FormatCondition obj = Reference as MSExcel.FormatCondition;
                if (obj != null)
                    return (String)Excel.NumberFormat(obj.NumberFormat);
                else
                    return GetProperty("NumberFormat") as string;
            }
        }
        public override IFont Font
        {
            get
            {
                MSExcel.FormatCondition obj = Reference as MSExcel.FormatCondition;
                if (obj != null)
                    return new Font(obj.Font);
                else
                    return GetProperty("Font") as IFont;
            }
        }
        public override Borders Borders
        {
            get
            {
                MSExcel.FormatCondition obj = Reference as MSExcel.FormatCondition;
                if (obj != null)
                    return new Borders(obj.Borders);
                else
                    return GetProperty("Borders") as Borders;
            }
        }
        public override Interior Interior
        {
            get
            {
                MSExcel.FormatCondition obj = Reference as MSExcel.FormatCondition;
                if (obj != null)
                    return new Interior(obj.Interior);
                else
                    return GetProperty("Interior") as Interior;
            }
        }

        internal override bool CheckCondition(MSExcel.Range _target)
        {
            // Saved-data instances have no live rule to evaluate, so they never match.
            if (Reference == null)
                return false;
            MSExcel.FormatCondition obj = Reference as MSExcel.FormatCondition;
            if (obj == null)
                return false;
            try
            {
                // Formula1 is stated relative to the AppliesTo range, so ConvertFormula receives
                // both ranges to restate it for _target before the target's worksheet evaluates
                // it.
                String formula = Excel.ConvertFormula(obj.Formula1, obj.AppliesTo, _target);
                return Convert.ToBoolean(_target.Worksheet.Evaluate(formula));
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
