/*
 * Builds wrappers for the chart element's fill, line and shadow formats, reading Reference.Format
 * again on every call.
 */
namespace MelvoVik.PPT2007
{
    public partial class ChartElement
    {
        private object CreateFillFormat()
        {
            return new FillFormat(Reference.Format.Fill);
        }

        private object CreateLineFormat()
        {
            return new LineFormat(Reference.Format.Line);
        }

        private object CreateShadowFormat()
        {
            return new ShadowFormat(Reference.Format.Shadow);
        }
    }
}
