using System;

namespace MelvoVik.Excel2007
{
    // Markers that Series puts on its properties: the saved name, the Korean label and the Excel
    // member that each property stands for. Nothing reads them.

    [AttributeUsage(AttributeTargets.Property)]
    public class SerializedAttribute : Attribute
    {
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class DescriptionAttribute : Attribute
    {
        public DescriptionAttribute(string _description) { Description = _description; }
        public string Description { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ValueAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class XlValueAttribute : Attribute
    {
        public XlValueAttribute(string _name) { Name = _name; }
        public string Name { get; private set; }
    }
}
