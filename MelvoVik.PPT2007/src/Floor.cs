/*
 * Represents a chart floor with a Korean element name. Unlike the other elements here, it carries
 * no Serializable attribute and no label table, so property names come from the base class.
 */
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007
{
    /// <seealso cref="http://msdn.microsoft.com/en-us/library/microsoft.office.interop.powerpoint.floor_members.aspx">Floor Members (Microsoft.Office.Interop.PowerPoint)</seealso>
    public class Floor : ChartElement
    {
        public Floor() {}
        internal Floor(object _floor) : base(_floor)
        {
            object type = Reference.PictureType;
            object result = Reference.Thickness;
        }

        /// <summary>
        /// Serialization 이후 호출 (Option)
        /// </summary>
        public override void Deserialized() {}
        protected override string ElementName { get { return "밑면"; } }
    }
}
