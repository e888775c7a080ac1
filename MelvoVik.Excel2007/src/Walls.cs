/*
 * Wraps an Excel chart walls element as a ChartElement: the public constructor serves the
 * deserialization path, and the internal one hands a live interop Walls to the base class.
 */
using Newtonsoft.Json;
using Microsoft.Office.Interop.Excel;
using MelvoVik.OfficeInterop;

namespace MelvoVik.Excel2007
{
    public class Walls : ChartElement
    {
        public Walls()
            : base()
        {
        }

        internal Walls(Microsoft.Office.Interop.Excel.Walls _walls)
            : base(_walls)
        {
            object pic = _walls.PictureType;
            object th = _walls.Thickness;
        }

        public override void Deserialized()
        {
        }

        protected override string ElementName
        {
            get
            {
                // Korean display label returned as ElementName.
                return "옆면";
            }
        }

    }
}
