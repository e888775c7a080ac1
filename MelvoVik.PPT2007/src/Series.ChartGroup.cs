/*
 * Exposes chart-group layout settings as strings, read from a stored property by name when
 * Reference is null, otherwise from the live COM parent through Common.GetCOMProperty.
 */
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007
{
    public partial class Series : ChartElement
    {
        public string Overlap
        {
            get
            {
                // A stored value that is not a string yields null because of the as cast.
                if (Reference == null) { return GetProperty("Overlap") as string; }
                // Appends a percent sign, so an overlap of 50 becomes "50%".
                return Common.GetCOMProperty(() => string.Format("{0}%", Reference.Parent.Overlap));
            }
        }

        public string GapWidth
        {
            get
            {
                if (Reference == null) { return GetProperty("GapWidth") as string; }
                return Common.GetCOMProperty(() => string.Format("{0}%", Reference.Parent.GapWidth));
            }
        }

        public string GapDepth
        {
            get
            {
                if (Reference == null) { return GetProperty("GapDepth") as string; }
                // Gap depth is read two levels up, from the parent's parent.
                return Common.GetCOMProperty(() => string.Format("{0}%", Reference.Parent.Parent.GapDepth));
            }
        }

        public string FirstSlice
        {
            get
            {
                if (Reference == null) { return GetProperty("FirstSlice") as string; }
                // No percent sign is added here; the angle is returned as plain text.
                return Common.GetCOMProperty(() => Reference.Parent.FirstSliceAngle.ToString());
            }
        }
    }
}
