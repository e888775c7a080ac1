/*
 * Represents one point of an Excel chart series as a chart element whose values come either from a
 * live Excel COM Point or from previously stored properties. The internal constructor binds the
 * element to a COM point and fixes the series, category and value strings. The parameterless
 * constructor together with Deserialized rebuilds those three strings from stored properties
 * instead. Every other getter branches on Reference: with no COM object it returns the stored
 * property, otherwise it reads the Point through Common.GetCOMProperty and turns Excel enums into
 * display strings. GetPropertyName supplies display labels for these property keys.
 */
using System.Collections.Generic;

using MelvoVik.OfficeInterop;

namespace MelvoVik.Excel2007
{
    /// <summary>
    /// 차트 그룹을 구성하는 요소
    /// </summary>
    public class DataPoint : ChartElement
    {
        /// <summary>
        /// Used when no COM object exists; Reference stays null, so every getter falls back to
        /// GetProperty.
        /// </summary>
        public DataPoint()
            : base()
        {
        }

        /// <summary>
        /// Series, category and value are passed in as already-formatted strings rather than read
        /// back from the Point, so they stay fixed even while the other getters query Excel live.
        /// </summary>
        internal DataPoint(string _series, string _category, string _value, Microsoft.Office.Interop.Excel.Point _point)
            : base(_point)
        {
            SeriesName = _series;
            CategoryName = _category;
            Value = _value;
        }

        /// <summary>
        /// Copies the three stored properties back into the auto-properties, because those have no
        /// Reference branch of their own; a missing key or a non-string value leaves the property
        /// null through the as cast.
        /// </summary>
        public override void Deserialized()
        {
            SeriesName = GetProperty("SeriesName") as string;
            CategoryName = GetProperty("CategoryName") as string;
            Value = GetProperty("Value") as string;
        }

        /// <summary>
        /// Maps property keys to display labels; keys not listed here are resolved by the base
        /// class.
        /// </summary>
        static Dictionary<string, string> PropertyNames = new Dictionary<string, string>
        {
              {"SeriesName", "계열 이름"}
            , {"CategoryName", "항목 이름"}
            , {"Value", "값"}
            , {"Explosion", "쪼개진 원형"}
            , {"IsExplosion", "분리"}
            , {"DataLabel", "데이터 레이블"}
            , {"MarkerStyle", "표식 종류"}
            , {"MarkerSize", "표식 크기"}
            , {"MarkerColor", "표식 색상"}
        };

        /// <summary>
        /// For example "MarkerSize" is found in the table and gets its label, while any other key
        /// such as one defined by ChartElement falls through to base.GetPropertyName.
        /// </summary>
        public override string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];
            else return base.GetPropertyName(_property);
        }

        protected override string ElementName { get { return "데이터 요소"; } }
        public string SeriesName { get; internal set; }
        public string CategoryName { get; internal set; }
        public string Value { get; internal set; }
        public string Explosion
        {
            get
            {
                // Without a COM reference the stored string is returned as is; with one, the live
                // Explosion number is formatted with a percent sign, so an explosion of 25 yields
                // "25%".
                return (Reference == null) ? GetProperty("Explosion") as string :
                                              Common.GetCOMProperty(() =>
                                              {
                                                  var _point = Reference as Microsoft.Office.Interop.Excel.Point;
                                                  return string.Format("{0}%", _point.Explosion);
                                              }, false);
            }
        }
        /// <summary>
        /// Derived from Explosion, so it is left out of JSON output and recomputed on read; because
        /// only the exact string "0%" counts as not exploded, a null Explosion also yields true.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool IsExplosion { get { return Explosion != "0%"; } }
        public DataLabel DataLabel
        {
            get
            {
                // With a live point, a point that has no data label gives null rather than an
                // empty DataLabel, so callers must check for null in both branches.
                return (Reference == null) ? GetProperty("DataLabel") as DataLabel :
                                             Common.GetCOMProperty(() =>
                                             {
                                                 var _point = Reference as Microsoft.Office.Interop.Excel.Point;
                                                 if (!_point.HasDataLabel) return null;
                                                 return new DataLabel(_point.DataLabel);
                                             }, false);
            }
        }
        public string MarkerStyle
        {
            get
            {
                // With a live point, each Excel marker style is mapped to a display symbol or
                // word, for example xlMarkerStyleCircle becomes "●".
                return (Reference == null) ? GetProperty("MarkerStyle") as string :
                                             Common.GetCOMProperty(() =>
                                             {
                                                 var _point = Reference as Microsoft.Office.Interop.Excel.Point;
                                                 var _markerStyle = _point.MarkerStyle;
                                                 switch (_markerStyle)
                                                 {
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStyleNone: return "없음";
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStyleSquare: return "■";
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStyleDiamond: return "◆";
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStyleTriangle: return "▲";
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStyleX: return "×";
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStyleStar: return "＊";
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStyleDot: return "\u00AD-";
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStyleDash: return "―";
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStyleCircle: return "●";
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStylePlus: return "＋";
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStylePicture: return "그림 파일";
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStyleAutomatic: return "자동";
                                                 }
                                                 // Reached only for a style value that none of the
                                                 // cases above match.
                                                 return null;
                                             }, null);
            }
        }
        public string MarkerSize
        {
            get
            {
                // A size string is produced only for styles that draw a visible marker;
                // xlMarkerStyleNone and xlMarkerStyleAutomatic fall through to null.
                return (Reference == null) ? GetProperty("MarkerSize") as string :
                                             Common.GetCOMProperty(() =>
                                             {
                                                 var _point = Reference as Microsoft.Office.Interop.Excel.Point;
                                                 var _markerStyle = _point.MarkerStyle;
                                                 switch (_markerStyle)
                                                 {
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStyleSquare:
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStyleDiamond:
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStyleTriangle:
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStyleX:
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStyleStar:
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStyleDot:
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStyleDash:
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStyleCircle:
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStylePlus:
                                                     case Microsoft.Office.Interop.Excel.XlMarkerStyle.xlMarkerStylePicture:
                                                         // For example a square marker of size 7 yields "7".
                                                         return _point.MarkerSize.ToString();
                                                 }
                                                 return null;
                                             }, null);
            }
        }
        public string MarkerColor
        {
            get
            {
                // The branch is chosen by the foreground color index rather than by the color
                // itself.
                return (Reference == null) ? GetProperty("MarkerColor") as string :
                                             Common.GetCOMProperty(() =>
                                             {
                                                 var _point = Reference as Microsoft.Office.Interop.Excel.Point;
                                                 var _color = _point.MarkerForegroundColorIndex;
                                                 switch (_color)
                                                 {
                                                     // With no palette index set, the RGB value in
                                                     // MarkerForegroundColor is turned into a name by
                                                     // Color.DefaultColorName.
                                                     case Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexNone: return MelvoVik.OfficeInterop.Color.DefaultColorName(_point.MarkerForegroundColor);
                                                     case Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic: return "자동";
                                                 }
                                                 // Any specific palette index, that is neither none
                                                 // nor automatic, gives null rather than a color
                                                 // name.
                                                 return null;
                                             }, null);
            }
        }

    }


}
