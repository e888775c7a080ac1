/*
 * Describes one chart data point as a serializable element that reads its values either from a
 * live Graph COM object or from properties stored in a deserialized copy. Each getter checks
 * Reference: when it is null the value comes from GetProperty, and otherwise it is read from the
 * COM object through Common.GetCOMProperty and turned into display text. Serialize always adds the
 * series, category and value keys, and Deserialized copies those three back into the
 * auto-properties after loading.
 */
using MelvoVik.OfficeInterop;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;


using MelvoVik;
using MelvoVik.PPT2007;
using Microsoft.Office.Core;
using Graph = Microsoft.Office.Interop.Graph;

namespace MelvoVik.PPT2007
{
    public class DataPoint : ChartElement
    {
        /// <summary>
        /// These keys are written on every Serialize call, whatever the caller asks for, so
        /// Deserialized can always restore the point's identity.
        /// </summary>
        private static string[] RequiredProperties = new[] { "SeriesName", "CategoryName", "Value" };

        /// <summary>
        /// Maps property keys to Korean display names; keys not listed here fall through to the
        /// base class lookup.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new()
        {
            {"SeriesName","계열 이름"},
            {"CategoryName","항목 이름"},
            {"Value","값"},
            {"Explosion","쪼개진 원형" },
            {"IsExplosion","분리"},
            {"DataLabel","데이터 레이블"},
            {"MarkerStyle","표식 종류"},
            {"MarkerSize","표식 크기"},
            {"MarkerColor","표식 색상"}
        };

        public DataPoint() : base() { }
        /// <summary>
        /// Builds a point bound to a live COM point object; the parameterless constructor leaves
        /// Reference unset, so its getters read stored properties instead.
        /// </summary>
        internal DataPoint(string _series, string _category, string _value, object _point) : base(_point)
        {
            SeriesName = _series;
            CategoryName = _category;
            Value = _value;
        }

        public override string Serialize(params string[] _properties)
        {
            // Caller keys come first and Distinct keeps first occurrences, so
            // Serialize("Value","MarkerSize") sends Value, MarkerSize, SeriesName, CategoryName
            // with no duplicate Value.
            return base.Serialize(_properties.Concat(RequiredProperties).Distinct().ToArray());
        }

        public override void Deserialized()
        {
            // After loading, the three identity values live only in the property store until they
            // are copied here; the as-casts give null for a missing key or a non-string value.
            SeriesName = GetProperty("SeriesName") as string;
            CategoryName = GetProperty("CategoryName") as string;
            Value = GetProperty("Value") as string;
        }

        protected override string ElementName => "데이터 요소";

        public override string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];
            else return base.GetPropertyName(_property);
        }

        public string SeriesName { get; internal set; }
        public string CategoryName { get; internal set; }
        public string Value { get; internal set; }

        /// <summary>
        /// The COM value is formatted as a percentage, so an Explosion of 25 reads as "25%",
        /// matching the text a stored value is expected to hold.
        /// </summary>
        public string Explosion
        {
            get
            {
                if (Reference is null) return GetProperty("Explosion") as string;
                else return (Common.GetCOMProperty(() => string.Format("{0}%", Reference.Explosion), false));
            }
        }

        [JsonIgnore]
        public bool IsExplosion => Explosion != "0%";

        public DataLabel DataLabel
        {
            get
            {
                if (Reference is null) return GetProperty("DataLabel") as DataLabel;
                return Common.GetCOMProperty(() =>
                {
                    var refer = Reference; 
                    // With no data label on the point, null is returned rather than a DataLabel
                    // wrapper.
                    if (!refer.HasDataLabel) return null;
                    return new DataLabel(refer.DataLabel); 
                }, false);
            }
        }

        public string MarkerStyle
        {
            get
            {
                if (Reference is null) return GetProperty("MarkerStyle") as string;
                return Common.GetCOMProperty(() =>
                {
                    var refer = Reference;
                    // The COM marker style is compared as an int against each enum value; a style
                    // with no case here yields null.
                    switch ((int)(refer.MarkerStyle))
                    {
                        case (int)(Graph.XlMarkerStyle.xlMarkerStyleAutomatic):
                            return "자동";
                        
                        case (int)(Graph.XlMarkerStyle.xlMarkerStyleNone):
                            return "없음";
                        
                        case (int)(Graph.XlMarkerStyle.xlMarkerStyleSquare):
                            return "■";
                        
                        case (int)(Graph.XlMarkerStyle.xlMarkerStyleDiamond):
                            return "◆";
                        
                        case (int)(Graph.XlMarkerStyle.xlMarkerStyleTriangle):
                            return "▲";
                        
                        case (int)(Graph.XlMarkerStyle.xlMarkerStyleX):
                            return "×";
                        
                        case (int)(Graph.XlMarkerStyle.xlMarkerStyleStar):
                            return "＊";
                        
                        case (int)(Graph.XlMarkerStyle.xlMarkerStyleDot):
                            return "­-";
                        
                        case (int)(Graph.XlMarkerStyle.xlMarkerStyleDash):
                            return "―";
                        
                        case (int)(Graph.XlMarkerStyle.xlMarkerStyleCircle):
                            return "●";
                        
                        case (int)(Graph.XlMarkerStyle.xlMarkerStylePlus):
                            return "＋";
                        
                        case (int)(Graph.XlMarkerStyle.xlMarkerStylePicture):
                            return "그림 파일";
                        
                        default:
                            return null;
                    }
                }, null);


            }
        }

        public string MarkerSize
        {
            get
            {
                if (Reference is null) return GetProperty("MarkerSize") as string;
                return Common.GetCOMProperty(() => 
                {
                    var refer = Reference;

                    // Only explicit marker shapes report a size; automatic, none or unknown styles
                    // give null, so a size is never shown for a point that has no drawn marker.
                    switch ((int)refer.MarkerStyle)
                    {
                        case (int)(Graph.XlMarkerStyle.xlMarkerStyleSquare):
                        case (int)(Graph.XlMarkerStyle.xlMarkerStyleDiamond):
                        case (int)(Graph.XlMarkerStyle.xlMarkerStyleTriangle):
                        case (int)(Graph.XlMarkerStyle.xlMarkerStyleX):
                        case (int)(Graph.XlMarkerStyle.xlMarkerStyleStar):
                        case (int)(Graph.XlMarkerStyle.xlMarkerStyleDot):
                        case (int)(Graph.XlMarkerStyle.xlMarkerStyleDash):
                        case (int)(Graph.XlMarkerStyle.xlMarkerStyleCircle):
                        case (int)(Graph.XlMarkerStyle.xlMarkerStylePlus):
                        case (int)(Graph.XlMarkerStyle.xlMarkerStylePicture):
                            return refer.MarkerSize.ToString();

                        default:
                            return null;
                    }                  
                    
                }, null);  
            }
        }

        public string MarkerColor
        {
            get
            {
                if (Reference is null) return GetProperty("MarkerColor") as string;

                return Common.GetCOMProperty(() => {

                    var refer = Reference;
                    // The automatic color index is reported as a display word instead of a color
                    // name.
                    if ((int)refer.MarkerForegroundColorIndex == (int)Graph.XlColorIndex.xlColorIndexAutomatic) return "자동";
                    // Any index other than automatic or none returns null here, so only the none
                    // index reaches the color-name lookup below.
                    if ((int)refer.MarkerForegroundColorIndex != (int)Graph.XlColorIndex.xlColorIndexNone) return null;

                    return Color.DefaultColorName(refer.MarkerForegroundColor);
                
                }, null);



            }
        }

        
    }
}
