/*
 * Wraps an Excel chart display unit label as a chart element that adds only its Korean element
 * name to the base.
 */
namespace MelvoVik.Excel2007
{
    public class DisplayUnitLabel : ChartElement
    {
        public DisplayUnitLabel() { }
        internal DisplayUnitLabel(Microsoft.Office.Interop.Excel.DisplayUnitLabel _displayUnitLabel)
            : base(_displayUnitLabel)
        {
        }
        public override void Deserialized() { }


        protected override string ElementName
        {
            get { return "단위 표시 레이블"; }
        }
    }
}
