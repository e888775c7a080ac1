/*
 * Models a conditional-format rule whose condition is a formula. It either wraps a live Excel
 * FormatCondition or, without one, serves values stored under each property's name through
 * GetProperty. CheckCondition adjusts the rule's formula for one target cell and evaluates it on
 * that cell's worksheet. It reduces an array result to its first element and then converts it to a
 * boolean.
 */
using System;
using System.Linq;
using MelvoVik.OfficeInterop;

using ExcelInterop = Microsoft.Office.Interop.Excel;

namespace MelvoVik.Excel2007
{
    public class ExpressionFormatCondition : FormatCondition
    {
        #region Constructor/Destructor
        public ExpressionFormatCondition()
        {
        }
        internal ExpressionFormatCondition(ExcelInterop.FormatCondition _obj)
            : base(_obj)
        {
        }
        #endregion

        #region Property
        public override string Formula
        {
            get
            {
                ExcelInterop.FormatCondition obj = Reference as ExcelInterop.FormatCondition;
                // When Reference is not a live Excel FormatCondition, the value comes from the
                // stored properties under the same name; every getter below uses this fallback.
                if (obj == null) return GetProperty("Formula") as string;
                return obj.Formula1;
            }
        }
        public override string NumberFormat
        {
            get
            {
                ExcelInterop.FormatCondition obj = Reference as ExcelInterop.FormatCondition;
                if (obj == null) return GetProperty("NumberFormat") as string;
                // The raw COM number format is passed through Excel.NumberFormat so the getter
                // returns a string.
                return Excel.NumberFormat(obj.NumberFormat);
            }
        }
        public override IFont Font
        {
            get
            {
                ExcelInterop.FormatCondition obj = Reference as ExcelInterop.FormatCondition;
                if (obj == null) return GetProperty("Font") as IFont;
                // Each read creates a new Font wrapper around the COM font; nothing is cached.
                return new Font(obj.Font);
            }
        }
        public override Borders Borders
        {
            get
            {
                ExcelInterop.FormatCondition obj = Reference as ExcelInterop.FormatCondition;
                if (obj == null) return GetProperty("Borders") as Borders;
                return new Borders(obj.Borders);
            }
        }
        public override Interior Interior
        {
            get
            {
                ExcelInterop.FormatCondition obj = Reference as ExcelInterop.FormatCondition;
                if (obj == null) return GetProperty("Interior") as Interior;
                return new Interior(obj.Interior);
            }
        }
        #endregion
        #region Method
        internal override bool CheckCondition(ExcelInterop.Range _target)
        {
            // Without a live rule there is no AppliesTo range to adjust the formula against, so
            // the check fails.
            if (Reference == null) return false;

            ExcelInterop.Range range = Reference.AppliesTo;
            // The stored formula, the rule's AppliesTo range and the target cell go to
            // Excel.ConvertFormula, and the returned text is what gets evaluated.
            string formula = Excel.ConvertFormula(Formula, range, _target);

            _target.Select();
            dynamic obj;

            obj = _target.Worksheet.Evaluate(formula);

            try
            {
                // Evaluate can return an array. For 1-D or 2-D arrays, the element at the lower
                // bounds is used, for example (1,1) for a 1-based 2-D array. Other ranks are left
                // as they are.
                System.Array arr = obj as System.Array;
                if (arr != null)
                {
                    switch (arr.Rank)
                    {
                        case 1: // One dimension
                            obj = arr.GetValue(arr.GetLowerBound(0));
                            break;
                        case 2: // Two dimension
                            obj = arr.GetValue(arr.GetLowerBound(0), arr.GetLowerBound(1));
                            break;
                    }
                }

                // Values Convert.ToBoolean cannot convert throw, and the catch below turns that
                // into false.
                return Convert.ToBoolean(obj);
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
