/*
 * Border holds one Excel border edge as plain values: a name, a color and a line-style text. It is
 * filled either from a live interop border through the internal constructor or from stored JSON
 * through Deserialized. Check treats this instance as the expected side. It checks the color
 * through Color.Check and the line style only when this side has one. ToString gives "없음" or
 * "color, style".
 */
using System;

using Microsoft.Office.Interop.Excel;
using MelvoVik.CheckModel;

namespace MelvoVik.Excel2007
{
    /// <summary>
    /// 셀 테두리 정보를 표시하는 클래스입니다.
    /// </summary>
    public class Border : Jsonable, ICheckElement
    {
        /// <summary>
        /// 테두리 이름입니다.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// 테두리 색입니다.
        /// </summary>
        public OfficeInterop.Color Color
        {
            get;
            set;
        }

        /// <summary>
        /// 테두리 선 형식입니다.
        /// </summary>
        public string LineStyle
        {
            get;
            set;
        }

        /// <summary>
        /// 새 <see cref="Border"/> 형식은 인스턴스의 새로운 인스턴스를 만듧니다.
        /// </summary>
        public Border()
        {
            // The default is a placeholder meaning no border; a null LineStyle makes Check skip
            // the style comparison.
            Name = "없음";
            Color = OfficeInterop.Color.None;
            LineStyle = null;
        }

        /// <summary>
        /// 정해진 조건대로 비교합니다.
        /// </summary>
        /// <param name="_op">충족시켜야 하는 조건입니다.</param>
        /// <param name="_value">비교할 대상입니다.</param>
        /// <returns>체크 결과입니다.</returns>
        public CheckList Check(CheckOperation _op, object _value)
        {
            CheckList retval = new CheckList(Name + " 테두리");

            Border _border = _value as Border;
            switch (_op)
            {
                case CheckOperation.Equal:
                    // _border is null both when _value is null and when it is another type, so the
                    // null test must come first to tell the two errors apart.
                    if (_value == null)
                        return retval.AddError(Name + " 테두리", "있음", "없음", "비교 대상이 없습니다.");

                    if (_border == null)
                        return retval.AddError(Name + " 테두리", this.GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

                    // The color result is relabeled per edge, e.g. Name "왼쪽" turns the "색" entry
                    // into "왼쪽색".
                    retval.Add(Color.Check(_op, _border.Color).ReplaceName("색", Name + "색"));
                    // Only a non-null expected style is compared, so a style that could not be
                    // read (null) never produces a mismatch.
                    if (LineStyle != null && LineStyle != _border.LineStyle)
                        retval.Add(Name + " 선 스타일", LineStyle, _border.LineStyle, "정답과 다릅니다.", false);

                    break;

                default:
                    // Any operation other than Equal is rejected.
                    throw new CheckErrorException(_op);
            }

            return retval;
        }

        public override void Deserialized()
        {
            // Each value is cast with as, so a stored value of another type becomes null.
            Name = GetProperty("Name") as string;
            Color = GetProperty("Color") as OfficeInterop.Color;
            LineStyle = GetProperty("LineStyle") as string;
        }

        /// <summary>
        /// 비어 있는 상태 개체를 참조합니다.
        /// </summary>
        public static Border Empty = new Border();

        /// <summary>
        /// 새 <see cref="Border"/> 형식은 인스턴스의 새로운 인스턴스를 만듧니다.
        /// </summary>
        /// <param name="_Name">테두리 이름입니다.</param>
        /// <param name="_Border">이 테두리를 만들 참조 개체입니다.</param>
        internal Border(string _Name, Microsoft.Office.Interop.Excel.Border _Border)
        {
            // The check runs before any COM property is read.
            if (_Border == null)
                throw new ArgumentNullException("_border");

            Name = _Name;
            Color = GetColorFromBorder(_Border);
            LineStyle = GetLineStyleFromBorder(_Border);
        }

        private static OfficeInterop.Color GetColorFromBorder(Microsoft.Office.Interop.Excel.Border _reference)
        {
            // None and Automatic color indexes map to fixed colors without reading the RGB Color
            // value.
            XlColorIndex index = (XlColorIndex)_reference.ColorIndex;
            if (index == XlColorIndex.xlColorIndexNone)
                return OfficeInterop.Color.None;

            if (index == XlColorIndex.xlColorIndexAutomatic)
                return OfficeInterop.Color.Auto;

            try
            {
                // If reading or converting ThemeColor throws, the catch keeps the RGB Color value
                // and marks it as not a theme color.
                XlThemeColor theme_color = (XlThemeColor)_reference.ThemeColor;
                return OfficeInterop.Color.CreateFrom((int)_reference.Color, Excel.ConvertThemeTo(theme_color));
            }
            catch (Exception)
            {
                return OfficeInterop.Color.CreateFrom((int)_reference.Color, Microsoft.Office.Core.MsoThemeColorIndex.msoNotThemeColor);
            }
        }

        private static string GetLineStyleFromBorder(Microsoft.Office.Interop.Excel.Border _reference)
        {
            try
            {
                // The weight gives a prefix, and xlThin adds none, e.g. thin continuous gives "실선"
                // and medium dash gives "굵은 파선".
                string retval = string.Empty;

                XlBorderWeight weight = (XlBorderWeight)_reference.Weight;
                switch (weight)
                {
                    case XlBorderWeight.xlThick:
                        retval = "아주 굵은 ";
                        break;

                    case XlBorderWeight.xlMedium:
                        retval = "굵은 ";
                        break;

                    case XlBorderWeight.xlHairline:
                        retval = "가는 ";
                        break;
                }

                // xlDouble ignores the weight prefix, and any unmapped style, including no line,
                // ends in "없음".
                XlLineStyle line = (XlLineStyle)_reference.LineStyle;
                switch (line)
                {
                    case XlLineStyle.xlContinuous:
                        return retval + "실선";
                    case XlLineStyle.xlDash:
                        return retval + "파선";
                    case XlLineStyle.xlDashDot:
                        return retval + "일점 쇄선";
                    case XlLineStyle.xlDashDotDot:
                        return retval + "이점 쇄선";
                    case XlLineStyle.xlDot:
                        return retval + "점선";
                    case XlLineStyle.xlDouble:
                        return "이중 실선";
                    case XlLineStyle.xlSlantDashDot:
                        return retval + "기울어진 일점 쇄선";
                }

                return "없음";
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                // A COM failure while reading weight or style yields null, which Check then treats
                // as "do not compare".
                return null;
            }
        }

        /// <summary>
        /// 이 테두리를 나타내는 문자열을 가져옵니다.
        /// </summary>
        /// <returns>테두리 색과 선 형식입니다.</returns>
        public override string ToString()
        {
            // Either an absent color or an absent style makes the whole border read as "없음".
            if (Color.Name == "없음" || LineStyle == "없음")
                return "없음";

            return string.Format("{0}, {1}", Color.Name, LineStyle);
        }
    }
}
