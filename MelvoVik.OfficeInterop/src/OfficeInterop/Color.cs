/*
 * Represents a colour as an RGB integer, an optional theme name and a display name, so colours
 * read from Office can be checked against colours restored from saved answers. Live colours come
 * from an Office ColorFormat or from CreateFrom, and both go through Set to derive the names from
 * the lookup tables. Saved colours get their three fields in Deserialized. Check turns equality of
 * all three fields into CheckList entries, and the shared Auto and None instances mark automatic
 * and absent colours.
 */
using System;
using System.Collections.Generic;
using MelvoVik.CheckModel;
using Office = Microsoft.Office.Core;

namespace MelvoVik.OfficeInterop
{
    /// <summary>색 (RGB 값, 테마 색 이름, 표시 이름)</summary>
    public class Color : Jsonable, ICheckElement
    {
        /// <summary>자동 색</summary>
        public static readonly Color Auto = new Color(-1, "자동", null);
        /// <summary>색 없음</summary>
        public static readonly Color None = new Color(-1, "없음", null);

        /// <summary>RGB 값 (빨강 + 초록 * 256 + 파랑 * 65536)</summary>
        public int RGB { get; private set; }
        /// <summary>표시 이름</summary>
        public string Name { get; private set; }
        /// <summary>테마 색 이름, 테마 색이 아니면 null</summary>
        public string Theme { get; private set; }
        //================================================================================
        /// <summary>(추)저장된 값으로 채울 인스턴스</summary>
        public Color() { }
        /// <summary>(추)Office 색 서식의 값</summary>
        public Color(Office.ColorFormat _format)
        {
            // As in the graders' ColorFromColorFormat, a format that cannot tell its theme colour
            // is read as a plain RGB colour.
            var theme = Office.MsoThemeColorIndex.msoNotThemeColor;
            // Only NotImplementedException is swallowed; any other failure reading the theme, or
            // reading RGB below, propagates to the caller.
            try { theme = _format.ObjectThemeColor; }
            catch (NotImplementedException) { }
            Set(_format.RGB, theme);
        }
        /// <summary>
        /// Only Auto and None use this constructor. Both have RGB -1 and no theme, so Equals tells
        /// them apart solely by Name.
        /// </summary>
        private Color(int _rgb, string _name, string _theme)
        {
            RGB = _rgb;
            Name = _name;
            Theme = _theme;
        }
        private void Set(int _rgb, Office.MsoThemeColorIndex _theme)
        {
            RGB = _rgb;
            // An index missing from ThemeNames, such as msoNotThemeColor, leaves Theme null, and
            // the name is then the plain colour name.
            Theme = ThemeNames.ContainsKey(_theme) ? ThemeNames[_theme] : null;
            // With a theme the name becomes "colour, theme": RGB 0x3366FF with
            // msoThemeColorAccent1 gives "RGB(255, 102, 51), 강조 1".
            Name = (Theme == null) ? DefaultColorName(_rgb) : ThemeColorName(_rgb, _theme);
        }
        //================================================================================
        /// <summary>(추)RGB 값과 테마 색으로 색 만들기</summary>
        public static Color CreateFrom(int _rgb, Office.MsoThemeColorIndex _theme)
        {
            // Starting from the parameterless instance lets Set alone fill all three fields.
            var color = new Color();
            color.Set(_rgb, _theme);
            return color;
        }
        /// <summary>(추)표준 색 이름, 그 밖의 색은 RGB(빨강, 초록, 파랑)</summary>
        public static string DefaultColorName(int _rgb)
        {
            if (StandardNames.ContainsKey(_rgb)) return StandardNames[_rgb];
            // The low byte is red, then green, then blue, so 0x0080FF gives "RGB(255, 128, 0)".
            return string.Format("RGB({0}, {1}, {2})", _rgb & 0xFF, (_rgb >> 8) & 0xFF, (_rgb >> 16) & 0xFF);
        }
        /// <summary>(추)테마 색 이름: "색 이름, 테마 이름"</summary>
        public static string ThemeColorName(int _rgb, Office.MsoThemeColorIndex _theme)
        {
            // This guards direct callers that pass a non-theme index, because Set reaches here
            // only with a known theme.
            if (!ThemeNames.ContainsKey(_theme)) return DefaultColorName(_rgb);
            return string.Format("{0}, {1}", DefaultColorName(_rgb), ThemeNames[_theme]);
        }
        //================================================================================
        public override void Deserialized()
        {
            // A missing RGB becomes 0, and a missing or non-string Name or Theme becomes null.
            RGB = GetPropertyAsInt("RGB", 0);
            Name = GetProperty("Name") as string;
            Theme = GetProperty("Theme") as string;
        }
        public CheckList Check(CheckOperation _op, object _value)
        {
            CheckList r = new CheckList();

            var other = _value as Color;
            switch (_op)
            {
                case CheckOperation.Equal:
                    // A missing value and a value of another type are reported separately, the
                    // latter as an error rather than a mismatch.
                    if (_value == null)
                        return r.Add("색", Name, "없음", "비교 대상이 없습니다.");
                    else if (other == null)
                        return r.AddError("색", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");
                    // A mismatch entry is added only when RGB, Name or Theme differ, as Equals
                    // decides.
                    if (!Equals(other)) r.Add("색", Name, other.Name, "정답과 다릅니다.");
                    break;
                case CheckOperation.NotEqual:
                    // A null or non-Color value never equals this colour, so it adds no entry, and
                    // other.Name is read only when other is non-null.
                    if (Equals(other)) r.Add("색", Name, other.Name, "정답과 다르지 않습니다.");
                    break;
                default:
                    throw new CheckErrorException(_op);
            }

            return r;
        }
        public override bool Equals(object obj)
        {
            var other = obj as Color;
            // All three fields must agree, so the same RGB with a different theme or name is
            // unequal; Auto and None are an example.
            return other != null && RGB == other.RGB && Name == other.Name && Theme == other.Theme;
        }
        public override int GetHashCode()
        {
            // Equal colours always share RGB, so hashing by RGB alone is consistent with Equals.
            return RGB;
        }
        //================================================================================
        /// <summary>테마 색 이름</summary>
        private static Dictionary<Office.MsoThemeColorIndex, string> ThemeNames = new Dictionary<Office.MsoThemeColorIndex, string>()
        {
            { Office.MsoThemeColorIndex.msoThemeColorDark1, "텍스트 1" },
            { Office.MsoThemeColorIndex.msoThemeColorText1, "텍스트 1" },
            { Office.MsoThemeColorIndex.msoThemeColorLight1, "배경 1" },
            { Office.MsoThemeColorIndex.msoThemeColorBackground1, "배경 1" },
            { Office.MsoThemeColorIndex.msoThemeColorDark2, "텍스트 2" },
            { Office.MsoThemeColorIndex.msoThemeColorText2, "텍스트 2" },
            { Office.MsoThemeColorIndex.msoThemeColorLight2, "배경 2" },
            { Office.MsoThemeColorIndex.msoThemeColorBackground2, "배경 2" },
            { Office.MsoThemeColorIndex.msoThemeColorAccent1, "강조 1" },
            { Office.MsoThemeColorIndex.msoThemeColorAccent2, "강조 2" },
            { Office.MsoThemeColorIndex.msoThemeColorAccent3, "강조 3" },
            { Office.MsoThemeColorIndex.msoThemeColorAccent4, "강조 4" },
            { Office.MsoThemeColorIndex.msoThemeColorAccent5, "강조 5" },
            { Office.MsoThemeColorIndex.msoThemeColorAccent6, "강조 6" },
            { Office.MsoThemeColorIndex.msoThemeColorHyperlink, "하이퍼링크" },
            { Office.MsoThemeColorIndex.msoThemeColorFollowedHyperlink, "열어 본 하이퍼링크" },
        };
        /// <summary>표준 색 이름 (키: RGB 값)</summary>
        private static Dictionary<int, string> StandardNames = new Dictionary<int, string>()
        {
            { 0x000000, "검정" },
            { 0xFFFFFF, "흰색" },
            { 0x0000C0, "진한 빨강" },
            { 0x0000FF, "빨강" },
            { 0x00C0FF, "주황" },
            { 0x00FFFF, "노랑" },
            { 0x50D092, "연한 녹색" },
            { 0x50B000, "녹색" },
            { 0xF0B000, "연한 파랑" },
            { 0xC07000, "파랑" },
            { 0x602000, "진한 파랑" },
            { 0xA03070, "자주" },
        };
    }
}
