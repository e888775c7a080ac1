/*
 * Takes a snapshot of one text paragraph's text, font and paragraph format into the property bag,
 * from either a PowerPoint TextRange or an Office TextRange2, using the same keys in both cases.
 * The font and format wrappers are opened only for the copy and are disposed right after, so the
 * getters then read the bag and need no live Office object. GetPropertyName gives each key a
 * Korean label. IndentLevel is the value ParaBlock.CreateBlocksFrom uses to group paragraphs.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using Microsoft.Office.Core;
using System.Collections.Generic;
using MelvoVik.CheckModel;
using MelvoVik.CheckModel.Attributes;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007
{
    public class Paragraph : Jsonable, ICheckElement, IPropertyProvider
    {
        public Paragraph()
        {
        }

        /// <summary>
        /// A null range is rejected before any COM access.
        /// </summary>
        internal Paragraph(TextRange _range)
        {
            if (_range == null)
                throw new ArgumentNullException("_range");

            // Removing \x0B joins the text on either side with no separator, so "ab\x0Bcd" is
            // stored as "abcd".
            SetProperty("Text", Common.GetCOMProperty(delegate()
            {
                return _range.Text?.Replace("\x0B", string.Empty); //주 : Text가 한글인 경우에는 상관없는데, 영어인 경우 셀 줄바꿈(Alt + Entetr) 시 \r이 아닌 \x0B로 들어옴. \x0D가 온전한 줄바꿈(The new line character) : https://msdn.microsoft.com/en-us/library/office/ff732577.aspx
            }));

            using (IFont font = new Font(_range.Font))
            {
                 FontName fontName = font.Name; 
                // Only the first entry of the font's name list is kept. A missing or empty list
                // stores null, and FontName then reads as null.
                if (fontName != null && fontName.Names.Count > 0)
                {
                    SetProperty("FontName", fontName.Names[0]);
                }
                else
                {
                    SetProperty("FontName", null);
                }

                // Only the first size is kept, and a null size list stores null.
                SetProperty("FontSize", font.Size?[0]);
                SetProperty("FontStyle", font.FontStyle);
                SetProperty("FontColor", font.Color);
            }

            using (IParagraphFormat paraFormat = new ParagraphFormat(_range.ParagraphFormat))
            {
                SetProperty("IndentLevel", paraFormat.IndentLevel);
                // The bullet is stored as its string form so that the Bullet getter can read it
                // back as a string.
                SetProperty("Bullet", paraFormat.Bullet.ToString());
                SetProperty("Alignment", paraFormat.Alignment);
                SetProperty("LineSpace", paraFormat.SpaceWithin);
            }
        }

        /// <summary>
        /// The same snapshot taken from a TextFrame2 paragraph, whose font and paragraph format are
        /// the Office ones, read through the shared Office wrappers.
        /// </summary>
        internal Paragraph(TextRange2 _range)
        {
            if (_range == null)
                throw new ArgumentNullException("_range");

            SetProperty("Text", Common.GetCOMProperty(() => _range.Text?.Replace("\x0B", string.Empty)));

            using (IFont font = new OfficeInterop.Font(_range.Font))
            {
                FontName fontName = font.Name;
                // Applies the same first-name rule as the TextRange constructor, written as one
                // conditional.
                SetProperty("FontName", fontName != null && fontName.Names.Count > 0 ? fontName.Names[0] : null);
                SetProperty("FontSize", font.Size?[0]);
                SetProperty("FontStyle", font.FontStyle);
                SetProperty("FontColor", font.Color);
            }

            using (IParagraphFormat paraFormat = new OfficeInterop.ParagraphFormat(_range.ParagraphFormat))
            {
                SetProperty("IndentLevel", paraFormat.IndentLevel);
                SetProperty("Bullet", paraFormat.Bullet.ToString());
                SetProperty("Alignment", paraFormat.Alignment);
                SetProperty("LineSpace", paraFormat.SpaceWithin);
            }
        }

        public override void Deserialized()
        {
        }

        public CheckList Check(CheckOperation _op, object _value)
        {
            CheckList lst = new CheckList("문단");

            Paragraph compareTo = _value as Paragraph;

            return lst;
        }

        #region implementation : IPropertyProvider
        /// <summary>
        /// Falls back to the key itself when no label is known.
        /// </summary>
        public string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            return _property;
        }

        private static Dictionary<string, string> PropertyNames =
            new Dictionary<string, string>
            {
                {"Text", "텍스트"},
                {"FontName", "글꼴"},
                {"FontSize", "글꼴 크기"},
                {"FontStyle", "글꼴 스타일"},
                {"FontColor", "글꼴 색"},
                {"IndentLevel", "글머리 기호 수준"},
                {"Bullet", "글머리표"},
                {"Alignment", "맞춤"},
                {"LineSpace", "줄 간격"}
            };
        #endregion

        #region shape properties
        [InputAttirbute]
        public string Text
        {
            get
            {
                // The constructors have already removed \x0B from this text, and ParaBlock.Text
                // later turns each \r into \r\n.
                return GetProperty("Text") as string;
            }
        }
        public string FontName
        {
            get
            {
                return GetProperty("FontName") as string;
            }
        }
        public double? FontSize
        {
            get
            {
                return GetProperty("FontSize") as double?;
            }
        }
        public string FontStyle
        {
            get
            {
                return GetProperty("FontStyle") as string;
            }
        }
        /// <summary>
        /// Returns whatever the font wrapper supplied as a Color. A stored value of another type
        /// reads as null.
        /// </summary>
        public Color FontColor
        {
            get
            {
                return GetProperty("FontColor") as Color;
            }
        }
        public int IndentLevel
        {
            get
            {
                // A paragraph with no stored level reads as level 1. ParaBlock.CreateBlocksFrom
                // treats a higher number as deeper nesting and adds that paragraph to the open
                // block.
                return GetPropertyAsInt("IndentLevel", 1);
            }
        }
        public string Bullet
        {
            get
            {
                return GetProperty("Bullet") as string;
            }
        }
        public string Alignment
        {
            get
            {
                return GetProperty("Alignment") as string;
            }
        }
        public string LineSpace
        {
            get
            {
                return GetProperty("LineSpace") as string;
            }
        }
        #endregion
    }
}
