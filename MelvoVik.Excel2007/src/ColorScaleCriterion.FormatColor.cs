namespace MelvoVik.Excel2007
{
    public partial class ColorScaleCriterion
    {
        /// <summary>
        /// The threshold's colour, set by the constructor or Deserialized.
        /// </summary>
        public MelvoVik.OfficeInterop.Color FormatColor { get; set; }
    }
}
