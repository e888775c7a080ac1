/*
 * Wraps an Excel chart legend so its position, size and layout flag can be read. Each getter reads
 * the live interop legend when Reference is set, and otherwise reads a stored value by property
 * name through the base class. PropertyNames and ElementName supply Korean display labels for the
 * legend and its properties. Names missing from the map are left to the base class.
 */
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;

namespace MelvoVik.Excel2007
{
    public class Legend : ChartElement
    {
        public Legend() { }
        /// <summary>
        /// Hands the interop legend to the ChartElement base. The public parameterless constructor
        /// above passes nothing.
        /// </summary>
        internal Legend(Microsoft.Office.Interop.Excel.Legend _legend)
            : base(_legend)
        {
        }

        /// <summary>
        /// Does nothing for a legend.
        /// </summary>
        public override void Deserialized()
        {
        }

        #region IXlElement 멤버

        /// <summary>
        /// Static, so all legends share one map. Keys match the property names below exactly. The
        /// default comparer is case-sensitive, so "left" finds no entry and is passed to the base
        /// lookup.
        /// </summary>
        private static Dictionary<string, string> PropertyNames =
            new Dictionary<string, string>()
                {
                    {"Left", "가로 좌표"},
                    {"Top", "세로 좌표"},
                    {"Width", "너비"},
                    {"Height", "높이"},
                    {"Position", "범례 위치"},
                    {"IncludeInLayout", "차트를 겹치지 않고 범례 표시"}
                };

        public override string GetPropertyName(string _property)
        {
            // For example, "Position" returns "범례 위치", while a name such as "Font" falls through
            // to base.GetPropertyName.
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];

            return base.GetPropertyName(_property);
        }

        #endregion

        #region IXlElement 멤버

        protected override string ElementName
        {
            get { return "범례"; }
        }

        #endregion

        #region Properties
        /// <summary>
        /// 가로 좌표
        /// </summary>
        public double? Left
        {
            get
            {
                // With no live object, the value comes from the stored properties. The `as
                // double?` conversion gives null unless the stored object is a boxed double; a
                // boxed int, for instance, also yields null.
                if (Reference == null)
                    return GetProperty("Left") as double?;
                else
                    return OfficeInterop.Common.GetCOMProperty(() =>
                    {
                        return Reference.Left;
                    }, null);
            }
        }
        /// <summary>
        /// 세로 좌표
        /// </summary>
        public double? Top
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Top") as double?;
                else
                    return OfficeInterop.Common.GetCOMProperty(() =>
                    {
                        return Reference.Top;
                    }, null);
            }
        }

        /// <summary>
        /// 너비
        /// </summary>
        public double? Width
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Width") as double?;
                else
                    return OfficeInterop.Common.GetCOMProperty(() =>
                    {
                        return Reference.Width;
                    }, null);
            }
        }

        /// <summary>
        /// 높이
        /// </summary>
        public double? Height
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Height") as double?;
                else
                    return OfficeInterop.Common.GetCOMProperty(() =>
                    {
                        return Reference.Height;
                    }, null);
            }
        }

        /// <summary>
        /// 범례 위치
        /// </summary>
        public string Position
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Position") as string;
                else
                    return OfficeInterop.Common.GetCOMProperty(() =>
                    {
                        // Reference is cast to the interop Legend type to reach Position. Left,
                        // Top, Width and Height are read from Reference directly.
                        Microsoft.Office.Interop.Excel.Legend e = Reference as Microsoft.Office.Interop.Excel.Legend;
                        XlLegendPosition p = e.Position;
                        // Five enum values get fixed Korean labels. Any other value falls to the
                        // default and becomes "임의의 위치".
                        switch (p)
                        {
                            case XlLegendPosition.xlLegendPositionTop:
                                return "위쪽";
                            case XlLegendPosition.xlLegendPositionBottom:
                                return "아래쪽";
                            case XlLegendPosition.xlLegendPositionLeft:
                                return "왼쪽";
                            case XlLegendPosition.xlLegendPositionRight:
                                return "오른쪽";
                            // Corner is reported as "오른쪽 위" (upper right), not as a separate
                            // corner label.
                            case XlLegendPosition.xlLegendPositionCorner:
                                return "오른쪽 위";
                            default:
                                return "임의의 위치";
                        }
                    }, null);
            }
        }

        /// <summary>
        /// 차트를 겹치지 않고 범례 표시
        /// </summary>
        public bool IncludeInLayout
        {
            get
            {
                // Both paths pass false as the extra argument: to GetPropertyAsBool when reading
                // the stored value, and to GetCOMProperty when reading the live legend.
                if (Reference == null)
                    return base.GetPropertyAsBool("IncludeInLayout", false);
                else
                    return OfficeInterop.Common.GetCOMProperty(() =>
                    {
                        Microsoft.Office.Interop.Excel.Legend e = Reference as Microsoft.Office.Interop.Excel.Legend;
                        return e.IncludeInLayout;
                    }, false);
            }
        }
        #endregion
    }
}
