namespace MelvoVik.PPT2007
{
    public partial class ChartElement
    {
        // A chart element's Format holds Office fill, line and shadow objects, so they are wrapped
        // by the shared Office wrappers, like its glow and soft edge.
        private object CreateFillFormat()
        {
            return new MelvoVik.OfficeInterop.FillFormat(Reference.Format.Fill);
        }

        private object CreateLineFormat()
        {
            return new MelvoVik.OfficeInterop.LineFormat(Reference.Format.Line);
        }

        private object CreateShadowFormat()
        {
            return new MelvoVik.OfficeInterop.ShadowFormat(Reference.Format.Shadow);
        }
    }
}
