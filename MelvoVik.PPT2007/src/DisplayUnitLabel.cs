/*
 * Represents a chart display unit label. It adds only a Korean element name and an empty
 * post-deserialization hook, and relies on the base class for everything else.
 */
using System;

namespace MelvoVik.PPT2007
{
    [Serializable]
    /// <seealso cref="http://msdn.microsoft.com/en-us/library/microsoft.office.interop.powerpoint.displayunitlabel_members.aspx">DisplayUnitLabel Members (Microsoft.Office.Interop.PowerPoint)</seealso>
    public class DisplayUnitLabel : ChartElement
    {
        public DisplayUnitLabel() {}
        internal DisplayUnitLabel(object _displayUnitLabel) : base(_displayUnitLabel) {}
        /// <summary>
        /// Serialization 이후 호출 (Option)
        /// </summary>
        public override void Deserialized() {}

        protected override string ElementName { get { return "단위 표시 레이블"; } }
    }
}
