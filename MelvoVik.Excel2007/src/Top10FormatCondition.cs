/*
 * Wraps an Excel Top10 conditional format and reports its rule text and styling. Each getter reads
 * the live COM object when Reference is an MSExcel.Top10 and otherwise falls back to GetProperty.
 * CheckCondition tests a target cell by building a RANK formula over the AppliesTo range and
 * evaluating it on that range's worksheet.
 */
using System;
using MSExcel = Microsoft.Office.Interop.Excel;
using MelvoVik.OfficeInterop;

namespace MelvoVik.Excel2007
{
    public class Top10FormatCondition : FormatCondition
    {
        public Top10FormatCondition()
            : base()
        {
        }
        internal Top10FormatCondition(MSExcel.Top10 _obj)
            : base(_obj)
        {
        }
        public override string Condition
        {
            get
            {
                MSExcel.Top10 obj = Reference as MSExcel.Top10;
                if (obj != null)
                    switch (obj.TopBottom)
                    {
                        case MSExcel.XlTopBottom.xlTop10Top:
                            // The label is the rank with a "%" suffix only when Percent is set, so
                            // Rank 10 with Percent gives "상위 10%".
                            return String.Format("상위 {0}{1}", obj.Rank, obj.Percent ? "%" : string.Empty);
                        case MSExcel.XlTopBottom.xlTop10Bottom:
                            return String.Format("하위 {0}{1}", obj.Rank, obj.Percent ? "%" : string.Empty);
                    }
                else
                    return GetProperty("Condition") as string;
                // Reached only when a live Top10 has a TopBottom value that neither case matches;
                // the caller then gets this fixed label.
                return "알 수 없음";
            }
        }
        public override string NumberFormat
        {
            get
            {
                MSExcel.Top10 obj = Reference as MSExcel.Top10;
                // The raw COM value goes through Excel.NumberFormat before the cast to string.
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
                MSExcel.Top10 obj = Reference as MSExcel.Top10;
                // Each access builds a new Font wrapper around the COM font, and Borders and
                // Interior below work the same way.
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
                MSExcel.Top10 obj = Reference as MSExcel.Top10;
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
                MSExcel.Top10 obj = Reference as MSExcel.Top10;
                if (obj != null)
                    return new Interior(obj.Interior);
                else
                    return GetProperty("Interior") as Interior;
            }
        }

        internal override bool CheckCondition(MSExcel.Range _target)
        {
            // Without a live Top10 there are no rank settings to test, so instances backed only by
            // stored properties never match.
            if (Reference == null)
                return false;
            MSExcel.Top10 obj = Reference as MSExcel.Top10;
            if (obj == null)
                return false;
            MSExcel.Range appliesTo = obj.AppliesTo;
            // Cell count of the applied range is the base for percent ranks.
            // For a 20-cell range at 10%, Ceiling(10 * 0.01 * 20) = 2, so RANK must be 2 or less.
            Int32 cellCount = appliesTo.Cells.Count;
            // Both addresses are taken in A1 style so they can be placed directly into the formula
            // text.
            String targetAddress = _target.get_Address(System.Type.Missing, System.Type.Missing, MSExcel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing);
            String appliesToAddress = appliesTo.get_Address(System.Type.Missing, System.Type.Missing, MSExcel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing);

            String formula = null;
            switch (obj.TopBottom)
            {
                // RANK with two arguments ranks descending, so 1 is the largest value. With Rank 3
                // and no percent, a cell matches when its rank is 1 to 3, and tied values share a
                // rank.
                case MSExcel.XlTopBottom.xlTop10Top:
                    if (!obj.Percent)
                        formula = String.Format("= RANK({0}, {1}) <= {2}", targetAddress, appliesToAddress, obj.Rank);
                    else
                        formula = String.Format("= RANK({0}, {1}) <= {2}", targetAddress, appliesToAddress, Math.Ceiling(obj.Rank * 0.01 * cellCount));
                    break;
                // The TRUE argument makes RANK ascending, so rank 1 is the smallest value and the
                // same bound picks the bottom cells.
                case MSExcel.XlTopBottom.xlTop10Bottom:
                    if (!obj.Percent)
                        formula = String.Format("= RANK({0}, {1}, TRUE) <= {2}", targetAddress, appliesToAddress, obj.Rank);
                    else
                        formula = String.Format("= RANK({0}, {1}, TRUE) <= {2}", targetAddress, appliesToAddress, Math.Ceiling(obj.Rank * 0.01 * cellCount));
                    break;
            }
            // The formula stays null when TopBottom matches neither case.
            if (formula == null)
                return false;
            try
            {
                // Any exception from evaluating the formula or converting its result to a bool
                // makes the cell count as not matching.
                return Convert.ToBoolean(appliesTo.Worksheet.Evaluate(formula));
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
