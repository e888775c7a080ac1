using System;

namespace MelvoVik.Excel2007
{
    /// <summary>
    /// A shape's or chart element's text box: TextFrame (over TextFrame2) or DefaultTextFrame
    /// (over the older TextFrame). Dispose instances when done.
    /// </summary>
    public interface ITextFrame : IDisposable
    {
        string Text { get; }
        OfficeInterop.IFont Font { get; }
        string ShapePreset { get; }
        OfficeInterop.IThreeDFormat ThreeD { get; }
        string HorizontalAlignment { get; }
        string VerticalAlignment { get; }
        string TextOrientation { get; }
        string ReadingOrder { get; }
        int? Column { get; }
        string ColumnSpacing { get; }
        bool? AutoSize { get; }
        string MarginLeft { get; }
        string MarginRight { get; }
        string MarginTop { get; }
        string MarginBottom { get; }
    }
}
