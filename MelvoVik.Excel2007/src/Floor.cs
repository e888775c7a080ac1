/*
 * Wraps an Excel chart floor as a ChartElement: the public constructor serves the deserialization
 * path, and the internal one hands a live interop Floor to the base class.
 */
using Newtonsoft.Json;
using Microsoft.Office.Interop.Excel;
using MelvoVik.OfficeInterop;

namespace MelvoVik.Excel2007
{
    public class Floor : ChartElement
    {
        public Floor()
            : base()
        {
        }

        internal Floor(Microsoft.Office.Interop.Excel.Floor _floor)
            : base(_floor)
        {
            object pic = _floor.PictureType;
            object th = _floor.Thickness;
        }

        public override void Deserialized()
        {
        }

        protected override string ElementName
        {
            get
            {
                // Korean display label returned as ElementName.
                return "밑면";
            }
        }

    }
}
