/*
 * Wraps an Excel chart axis title so that its position and text can be read and labelled in
 * Korean. Left, Top and Position read the live interop object when Reference is set, and fall back
 * to stored values through GetProperty when Reference is null. Text and Font are read from
 * TextFrame instead and are kept out of JSON. GetPropertyName looks up the local label table first
 * and hands any other name to the base class.
 */
using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;
using MelvoVik.OfficeInterop;
using System.Collections.Generic;

namespace MelvoVik.Excel2007
{
    public class AxisTitle : ChartElement
    {
        public AxisTitle() {}

        internal AxisTitle(Microsoft.Office.Interop.Excel.AxisTitle _title)
            : base(_title)
        { }

        override public void Deserialized() {}

        override protected string ElementName
        {
            get { return "축 제목"; }
        }

        public double? Left
        {
            get
            {
                // Reference is cast to dynamic before the null test, so a null reference selects
                // the stored-value path instead of a COM call.
                if ((dynamic)Reference == null)
                    return GetProperty("Left") as double?;

                else
                    return OfficeInterop.Common.GetCOMProperty(() => ((dynamic)Reference).Left, null);
            }
        }

        public double? Top
        {
            get
            {
                if ((dynamic)Reference == null)
                    return GetProperty("Top") as double?;

                else
                    return OfficeInterop.Common.GetCOMProperty(() => ((dynamic)Reference).Top, null);
            }
        }

        public string Position
        {
            get
            {
                if ((dynamic)Reference == null)
                    return GetProperty("Position") as string;

                else
                    return OfficeInterop.Common.GetCOMProperty(() =>
                    {
                        var axisTitle = Reference as Microsoft.Office.Interop.Excel.AxisTitle;

                        // Any position other than automatic gives the free-position label. Only
                        // automatic positions are split further by IncludeInLayout, so an
                        // automatic title with IncludeInLayout false gets the centered-overlay
                        // label.
                        if (axisTitle.Position != XlChartElementPosition.xlChartElementPositionAutomatic)
                            return "임의의 위치";

                        else if(axisTitle.IncludeInLayout)
                            return "차트 위";
                        
                        else
                            return "제목을 가운데에 맞춰 표시";

                    }, null);
            }
        }

        public override string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];

            else
                return base.GetPropertyName(_property);
        }
        
        /// <summary>
        /// Both Text and Font return null when TextFrame is null, rather than throwing.
        /// </summary>
        [JsonIgnore]
        public string Text
        {
            get
            {
                if (TextFrame == null)
                    return null;

                else
                    return TextFrame.Text;
            }
        }

        [JsonIgnore]
        public OfficeInterop.IFont Font
        {
            get
            {
                if (TextFrame == null)
                    return null;

                else
                    return TextFrame.Font;
            }
        }

        /// <summary>
        /// Maps property keys to the Korean labels that GetPropertyName returns; a key that is not
        /// listed here, such as "Width", is resolved by the base class.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>
        {
            {"Left" ,"가로 좌표"}
            ,{"Top" ,"세로 좌표"}
            ,{"Position" ,"위치"}
            , {"Text", "제목"}
            , {"Font", "글꼴"}
        };
    }
}
