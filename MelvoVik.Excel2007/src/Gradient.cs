/*
 * Builds a comparable description of an Excel cell gradient fill and checks it against an expected
 * answer. Each interop constructor reads two colour stops and turns the gradient's geometry into a
 * style label, then releases the COM object it was given. Check compares both colours and the
 * label against another Gradient. Deserialized restores the same three values from stored
 * properties.
 */
using System;
using MelvoVik.CheckModel;

namespace MelvoVik.Excel2007
{
    public partial class Gradient : Jsonable, ICheckElement
    {
        public Gradient()
        {
        }

        /// <summary>
        /// Colour stops are read through 1-based indexes, so [1] and [2] are the first two stops.
        /// </summary>
        internal Gradient(Microsoft.Office.Interop.Excel.LinearGradient _linear)
        {
            if (_linear == null) { throw new ArgumentNullException("_linear"); }

            Color1 = GetColorName(_linear.ColorStops[1]);
            Color2 = GetColorName(_linear.ColorStops[2]);
            // A third stop is taken to mean a mirrored gradient. For example, Degree 0 with three
            // stops gets the two-way label, while Degree 0 with two stops gets the one-way label.
            bool IsTwoway = (_linear.ColorStops.Count == 3);
            // The cast drops any fraction, so 45.7 matches case 45. Any angle outside the eight
            // listed gets the unknown label.
            switch ((int)_linear.Degree)
            {
                case 0: Style = !IsTwoway ? "세로(→)" : "세로(↔)"; break;
                case 90: Style = !IsTwoway ? "가로(↓)" : "가로(↕)"; break;
                case 180: Style = !IsTwoway ? "세로(←)" : "세로(↔)"; break;
                case 270: Style = !IsTwoway ? "가로(↑)" : "가로(↕)"; break;
                case 45: Style = !IsTwoway ? "상향 대각선(↘)" : "상향 대각선(↖↘)"; break;
                case 225: Style = !IsTwoway ? "상향 대각선(↖)" : "상향 대각선(↖↘)"; break;
                case 135: Style = !IsTwoway ? "하향 대각선(↙)" : "하향 대각선(↙↗)"; break;
                case 315: Style = !IsTwoway ? "하향 대각선(↗)" : "하향 대각선(↙↗)"; break;
                default: Style = "알 수 없음"; break;
            }
            System.Runtime.InteropServices.Marshal.ReleaseComObject(_linear);
        }

        internal Gradient(Microsoft.Office.Interop.Excel.RectangularGradient _rect)
        {
            if (_rect == null) { throw new ArgumentNullException("_rect"); }

            Color1 = GetColorName(_rect.ColorStops[1]);
            Color2 = GetColorName(_rect.ColorStops[2]);
            // Excel reports each rectangle edge as a fraction. All four at 0 or all four at 1
            // picks a corner, all four at 0.5 means the centre, and any other mix gets the unknown
            // label. These are exact double comparisons.
            if (_rect.RectangleLeft == 0 && _rect.RectangleTop == 0 && _rect.RectangleRight == 0 && _rect.RectangleBottom == 0) { Style = "모서리에서(↘)"; }
            else if (_rect.RectangleLeft == 1 && _rect.RectangleTop == 0 && _rect.RectangleRight == 1 && _rect.RectangleBottom == 0) { Style = "모서리에서(↙)"; }
            else if (_rect.RectangleLeft == 0 && _rect.RectangleTop == 1 && _rect.RectangleRight == 0 && _rect.RectangleBottom == 1) { Style = "모서리에서(↗)"; }
            else if (_rect.RectangleLeft == 1 && _rect.RectangleTop == 1 && _rect.RectangleRight == 1 && _rect.RectangleBottom == 1) { Style = "모서리에서(↖)"; }
            else if (_rect.RectangleLeft == 0.5 && _rect.RectangleTop == 0.5 && _rect.RectangleRight == 0.5 && _rect.RectangleBottom == 0.5) { Style = "가운데에서"; }
            else { Style = "알 수 없음"; }
            System.Runtime.InteropServices.Marshal.ReleaseComObject(_rect);
        }

        /// <summary>
        /// Results are gathered into one list rather than stopping at the first mismatch.
        /// </summary>
        public CheckList Check(CheckOperation _op, object _value)
        {
            CheckList _ret = new CheckList("그라데이션");
            Gradient _answer = _value as Gradient;
            switch (_op)
            {
                case CheckOperation.Equal:
                    if (_value == null) { return _ret.AddError("그라데이션", "있음", "없음", "비교 대상이 없습니다."); }
                    if (_answer == null) { return _ret.AddError("그라데이션", this.GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다."); }
                    // Each colour check is delegated to Color.Check, and its item name is renamed
                    // so the two stops can be told apart.
                    _ret.Add(Color1.Check(CheckOperation.Equal, _answer.Color1).ReplaceName("색", "색 1"));
                    _ret.Add(Color2.Check(CheckOperation.Equal, _answer.Color2).ReplaceName("색", "색 2"));
                    // The labels are compared as plain strings.
                    if (this.Style != _answer.Style)
                        _ret.Add("음영 스타일", this.Style, _answer.Style, "정답과 다릅니다.", false);
                    break;
                default:
                    // Only Equal is supported; any other operation throws.
                    throw new CheckErrorException(_op);
            }
            return _ret;
        }

        public override void Deserialized()
        {
            // The `as` casts leave a field null when the stored value is missing or of another
            // type.
            Color1 = GetProperty("Color1") as OfficeInterop.Color;
            Color2 = GetProperty("Color2") as OfficeInterop.Color;
            this.Style = GetProperty("Style") as string;
        }

        public string Style { get; private set; }

        /// <summary>
        /// If reading the theme colour or converting it throws, the stop is recorded as a non-theme
        /// colour with the same RGB value.
        /// </summary>
        private OfficeInterop.Color GetColorName(Microsoft.Office.Interop.Excel.ColorStop _colorstop)
        {
            try
            {
                Microsoft.Office.Interop.Excel.XlThemeColor _theme = (Microsoft.Office.Interop.Excel.XlThemeColor)_colorstop.ThemeColor;
                return OfficeInterop.Color.CreateFrom((int)_colorstop.Color, Excel.ConvertThemeTo(_theme));
            }
            catch (Exception)
            {
                return OfficeInterop.Color.CreateFrom((int)_colorstop.Color, Microsoft.Office.Core.MsoThemeColorIndex.msoNotThemeColor);
            }
        }
    }
}
