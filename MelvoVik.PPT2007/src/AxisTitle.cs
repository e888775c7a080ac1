/*
 * Exposes an axis title's coordinates, placement and text, reading each value from the live
 * Reference when one exists and from stored properties otherwise. Property keys are mapped to
 * display labels through a static table.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace MelvoVik.PPT2007
{
    public class AxisTitle : ChartElement
    {
        public AxisTitle() { }
        internal AxisTitle(object _title) : base(_title) { }

        public override void Deserialized() { }

        /// <summary>
        /// Keys are the public property names; any key not listed falls through to
        /// base.GetPropertyName.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string> {
            {"Left", "가로 좌표" },
            {"Top", "세로 좌표" },
            {"Position", "위치" },
            {"Text", "제목" },
            {"Font", "글꼴" }
        };

        public override string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            return base.GetPropertyName(_property);
        }

        protected override string ElementName
        {
            get { return "축 제목"; }
        }

        public double? Left
        {
            get
            {
                // With no Reference, the stored value must be a boxed double, or the as-cast
                // yields null.
                return (Reference == null) ? (GetProperty("Left") as double?) : ((double?)OfficeInterop.Common.GetCOMProperty(() => Reference.Left, null));
            }
        }

        public double? Top
        {
            get
            {
                return (Reference == null) ? (GetProperty("Top") as double?) : ((double?)OfficeInterop.Common.GetCOMProperty(() => Reference.Top, null));
            }
        }

        public string Position
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Position") as string;
                return OfficeInterop.Common.GetCOMProperty(() =>
                {
                    // Any Position other than -4105 yields the first label; for -4105,
                    // IncludeInLayout chooses between the other two.
                    if (Reference.Position != -4105)
                        return "임의의 위치";
                    else
                    {
                        if (Reference.IncludeInLayout)
                            return "차트 위";
                        return "제목을 가운데에 맞춰 표시";
                    }
                }, null);
            }
        }

        /// <summary>
        /// Text is derived from TextFrame, so it is not written to JSON; it is null whenever
        /// TextFrame is null.
        /// </summary>
        [JsonIgnore]
        public string Text
        {
            get
            {
                if (TextFrame == null)
                    return null;
                return TextFrame.Text;
            }
        }
    }
}
