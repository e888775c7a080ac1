namespace MelvoVik.Excel2007
{
    public partial class Gradient
    {
        /// <summary>
        /// The first and second colour stops, set by the constructors or Deserialized.
        /// </summary>
        public OfficeInterop.Color Color1 { get; private set; }
        public OfficeInterop.Color Color2 { get; private set; }
    }
}
