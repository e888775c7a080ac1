/*
 * Wraps a chart's walls as a ChartElement labelled 옆면. One constructor takes no arguments and the
 * other takes the live object.
 */
using Color = MelvoVik.OfficeInterop.Color;
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007
{
    public class Walls : ChartElement
    {
        public Walls() : base()
        { }
        internal Walls(object _walls)
            : base(_walls)
        {
            // These reads run only after the base constructor has taken _walls, and dynamic
            // resolves them at run time.
            dynamic _picturetype = Reference.PictureType;
            dynamic _thickness = Reference.Thickness;
        }
        public override void Deserialized()
        {
        }
        protected override string ElementName { get { return @"옆면"; } }
    }
}
