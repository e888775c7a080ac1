/*
 * Declares a disposable, read-only view of text frame settings: the text, font, paragraph and 3-D
 * formats, alignment, orientation, columns, sizing, wrapping, margins and the paragraph list. Most
 * layout values are strings, and Column and WordWrap are nullable, so an implementation can return
 * null for them.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Core;
using OfficeInterop = MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007
{
    public interface ITextFrame : IDisposable
    {
        string Text { get; }
        [MelvoVik.CheckModel.Attributes.CheckIgnore("Text", null)]
        OfficeInterop.IFont Font { get; }
        OfficeInterop.IParagraphFormat ParagraphFormat { get; }
        OfficeInterop.IThreeDFormat ThreeD { get; }

        string WordArtFormat { get; }
        string ShapePreset { get; }
        string HorizontalAlignment { get; }
        string VerticalAlignment { get; }
        string TextOrientation { get; }
        int? Column { get; }
        string ColumnSpacing { get; }
        string AutoSize { get; }
        bool? WordWrap { get; }

        string MarginLeft { get; }
        string MarginRight { get; }
        string MarginTop { get; }
        string MarginBottom { get; }

        List<Paragraph> GetParagraphs();
    }
}
