/*
 * Wraps a chart title and reads each value from a live COM reference when one is attached, or
 * otherwise from stored properties through GetProperty. GetPropertyName maps property keys to
 * display labels and falls back to the base class for unknown keys. Position folds the COM
 * position and layout flag into one of three labels.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using MelvoVik.OfficeInterop;


namespace MelvoVik.PPT2007
{
    public class ChartTitle : ChartElement
    {
        /// <summary>
        /// Keys match the names passed to GetProperty; any key not listed is resolved by the base
        /// class.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>
            {
                { "Left","가로 좌표"},
                { "Top","세로 좌표"},
                { "Position","위치"},
                { "Text","제목"},
                {"Font","글꼴" }

            };
        public ChartTitle() { }

        internal ChartTitle(object _title)
            : base(_title)
        { }

        public override void Deserialized()
        { }

        public override string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];

            return base.GetPropertyName(_property);
        }

        protected override string ElementName
        {
            get
            {
                return "차트 제목";
            }
        }

        public double? Left
        {
            get
            {
                // Without a Reference the stored value is used, and the as cast turns a missing or
                // non-double value into null.
                if (this.Reference == null)
                    return GetProperty("Left") as double?;
                return Common.GetCOMProperty(() => this.Reference.Left);
            }
        }

        public double? Top
        {
            get
            {
                if (this.Reference == null)
                    return GetProperty("Top") as double?;

                return Common.GetCOMProperty(() => this.Reference.Top);
            }
        }

        public string Position {
            get {
                if (this.Reference == null)
                    return GetProperty("Position") as string;

                return Common.GetCOMProperty(() =>
                {
                    // Any Position other than -4105 gives the free-position label; only at -4105
                    // does IncludeInLayout choose between the other two labels.
                    if (this.Reference.Position != -4105)
                        return "임의의 위치";
                    else if (this.Reference.IncludeInLayout)
                        return "차트 위";
                    else
                        return "제목을 가운데에 맞춰 표시";
                });
            }
        }

        [CheckModel.Attributes.InputAttirbute]
        public string Text {
            get {
                // Text depends only on TextFrame, not on Reference, and is null when no TextFrame
                // exists.
                if (this.TextFrame == null)
                    return null;

                return this.TextFrame.Text;
            }
        }


    }
}
