/*
 * Wraps an Excel chart title so its layout, text and font can be read either from a live Excel
 * object or from stored values. Each value property reads through Common.GetCOMProperty when
 * Reference is set, and otherwise falls back to GetProperty, as for an instance built with the
 * parameterless constructor. GetPropertyName turns property keys into display labels from a static
 * table and defers to the base class for any other key. Text and Font are left out of JSON and
 * come from TextFrame.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using MelvoVik.OfficeInterop;

namespace MelvoVik.Excel2007 {
    public class ChartTitle : ChartElement {

        public ChartTitle() {
        }

        internal ChartTitle( Microsoft.Office.Interop.Excel.ChartTitle _title ) : base( _title ) {
        }

        public override void Deserialized() {
        }
        /// <summary>
        /// Keys in the local table win, so "Left" gets this class's label, while any other key gets
        /// the base class's label.
        /// </summary>
        public override string GetPropertyName( string _property ) {
            if( PropertyNames.ContainsKey( _property ) )
                return PropertyNames[_property];
            else
                return base.GetPropertyName( _property );
        }

        protected override string ElementName {
            get { return "차트 제목"; }
        }

        public double? Left {
            get {
                // Without a live object the stored value is used; a stored value that is not a
                // double comes back as null because of the as cast.
                if( Reference == null )
                    return GetProperty( "Left" ) as double?;
                return (double?)Common.GetCOMProperty( () => {
                    return ( Reference as Microsoft.Office.Interop.Excel.ChartTitle ).Left;
                } );
            }
        }

        public double? Top {
            get {
                if( Reference == null )
                    return GetProperty( "Top" ) as double?;
                return (double?)Common.GetCOMProperty( () => {
                    return ( Reference as Microsoft.Office.Interop.Excel.ChartTitle ).Top;
                } );
            }
        }

        public string Position {
            get {
                if( Reference == null )
                    return GetProperty( "Position" ) as string;
                return (string)Common.GetCOMProperty( () => {
                    Microsoft.Office.Interop.Excel.ChartTitle title = Reference as Microsoft.Office.Interop.Excel.ChartTitle;
                    // Any non-automatic position gives the first label whatever IncludeInLayout
                    // is, and only an automatic position is split by IncludeInLayout.
                    if( title.Position != Microsoft.Office.Interop.Excel.XlChartElementPosition.xlChartElementPositionAutomatic )
                        return "임의의 위치";
                    else if( title.IncludeInLayout == true )
                        return "차트 위";
                    else
                        return "제목을 가운데에 맞춰 표시";
                } );
            }
        }

        [JsonIgnore]
        public string Text {
            get {
                ITextFrame frame = TextFrame;
                // Returns null when there is no text frame, so Text and Font are null rather than
                // throwing.
                if( frame == null )
                    return null;
                return TextFrame.Text;
            }
        }

        [JsonIgnore]
        public IFont Font {
            get {
                ITextFrame frame = TextFrame;
                if( frame == null )
                    return null;
                return TextFrame.Font;
            }
        }

        /// <summary>
        /// Shared by all instances, and its keys match the names passed to GetProperty.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>() {
            {"Left", "가로 좌표"},
            {"Top", "세로 좌표"},
            {"Position", "위치"},
            {"Text", "제목"},
            {"Font", "글꼴"}
        };

    }

}
