/*
 * Wraps an Excel interop chart so its parts can be read as wrapper objects with Korean display
 * labels, or, when no COM object is held, answers the same properties from GetProperty. Each
 * getter tests Reference: if it is null, it returns the GetProperty value cast to the expected
 * type; otherwise it reads the live chart inside OfficeInterop.Common.GetCOMProperty, passing null
 * (or an empty list for Series) as the second argument. Dispose and the finalizer share one
 * release routine that frees the COM object once and clears Reference, so later reads switch to
 * the GetProperty path. The search methods activate the chart before they walk its series or
 * shapes, and two static tables turn chart types and property names into labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using _Excel = Microsoft.Office.Interop.Excel;

namespace MelvoVik.Excel2007
{
    /// <summary>
    /// An instance either holds a live COM chart in Reference, or was built with the public
    /// constructor and has none.
    /// </summary>
    public class Chart : Jsonable, IDisposable, MelvoVik.CheckModel.IPropertyProvider
    {
        /// <summary>
        /// The live chart, or null for instances from the parameterless constructor and after
        /// disposal; every getter and method checks it first to pick its path.
        /// </summary>
        private _Excel.Chart Reference = null;

        /// <summary>
        /// Leaves Reference null, so every getter reads through GetProperty and the methods in the
        /// 기능 region return at once.
        /// </summary>
        public Chart() { }

        /// <summary>
        /// Rejects null, so a chart built through this constructor always starts with a live COM
        /// object.
        /// </summary>
        internal Chart(_Excel.Chart _chart)
        {
            if (_chart == null)
            {
                throw new ArgumentNullException("_chart");
            }

            this.Reference = _chart;
        }

        /// <summary>
        /// Runs the release when Dispose was never called.
        /// </summary>
        ~Chart() { this.Disposing(); }

        public void Dispose()
        {
            this.Disposing();

            // After an explicit Dispose the finalizer is not needed; Disposing would do nothing
            // anyway, because Reference is already null.
            GC.SuppressFinalize(this);
        }

        private void Disposing()
        {
            // This guard makes the release run at most once, even if Dispose is called twice or
            // the finalizer also runs.
            if (this.Reference != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.Reference);

                // Clearing Reference also sends every later getter to the GetProperty path.
                this.Reference = null;
            }
        }

        /// <summary>
        /// Nothing needs rebuilding after deserialization, because the getters read through
        /// GetProperty on demand.
        /// </summary>
        public override void Deserialized() { }

        #region 속성
        /// <summary>
        /// 속성명 가져오기
        /// </summary>
        /// <param name="_property">속성명</param>
        /// <returns></returns>
        public string GetPropertyName(string _property)
        {
            // Names that are not in the table come back unchanged: "Floor" gives "밑면", but
            // "Series" has no entry and gives "Series".
            if (PropertyNames.ContainsKey(_property))
            {
                return PropertyNames[_property];
            }
            else
            {
                return _property;
            }
        }

        /// <summary>
        /// 이름
        /// </summary>
        public string Name
        {
            // The stored path uses "as string", so a missing value or a value of another type
            // yields null rather than throwing.
            get { return this.Reference == null ? this.GetProperty("Name") as string : OfficeInterop.Common.GetCOMProperty(() => this.Reference.Name, null); }
        }

        /// <summary>
        /// 차트 스타일
        /// </summary>
        public string ChartStyle
        {
            // The live path turns the numeric style into a label; a ChartStyle of 201 gives "스타일
            // 201".
            get { return this.Reference == null ? this.GetProperty("ChartStyle") as string : OfficeInterop.Common.GetCOMProperty(() => string.Format("스타일 {0}", this.Reference.ChartStyle), null); }
        }

        /// <summary>
        /// 차트 종류
        /// </summary>
        public string ChartType
        {
            // The live XlChartType value is translated through GetChartType into a Korean label,
            // or its enum name if the table has no entry.
            get { return this.Reference == null ? this.GetProperty("ChartType") as string : OfficeInterop.Common.GetCOMProperty(() => GetChartType(this.Reference.ChartType), null); }
        }

        /// <summary>
        /// 차트 영역
        /// </summary>
        public ChartArea ChartArea
        {
            // Each read wraps the COM ChartArea in a new ChartArea object, so two reads return two
            // separate wrappers.
            get { return this.Reference == null ? this.GetProperty("ChartArea") as ChartArea : OfficeInterop.Common.GetCOMProperty(() => new ChartArea(this.Reference.ChartArea), null); }
        }

        /// <summary>
        /// 범례
        /// </summary>
        public Legend Legend
        {
            // HasLegend is read directly, outside GetCOMProperty; if it is false, the getter
            // returns null before Legend is touched.
            get { return this.Reference == null ? this.GetProperty("Legend") as Legend : this.Reference.HasLegend == false ? null : OfficeInterop.Common.GetCOMProperty(() => new Legend(this.Reference.Legend), null); }
        }

        /// <summary>
        /// 차트 제목
        /// </summary>
        public ChartTitle ChartTitle
        {
            // Same pattern as Legend: when HasTitle is false, the result is null and ChartTitle is
            // never read.
            get { return this.Reference == null ? this.GetProperty("ChartTitle") as ChartTitle : this.Reference.HasTitle == false ? null : OfficeInterop.Common.GetCOMProperty(() => new ChartTitle(this.Reference.ChartTitle), null); }
        }

        /// <summary>
        /// 데이터 표
        /// </summary>
        public DataTable DataTable
        {
            // Same pattern again: when HasDataTable is false, the result is null without touching
            // DataTable.
            get { return this.Reference == null ? this.GetProperty("DataTable") as DataTable : this.Reference.HasDataTable == false ? null : OfficeInterop.Common.GetCOMProperty(() => new DataTable(this.Reference.DataTable), null); }
        }

        /// <summary>
        /// 값(세로) 기본축
        /// </summary>
        public ValueAxis ValueAxisPrimary
        {
            // All five axis getters use the same Axes call and differ only in axis type and group;
            // this one takes the primary value axis.
            get { return this.Reference == null ? this.GetProperty("ValueAxisPrimary") as ValueAxis : OfficeInterop.Common.GetCOMProperty(() => new ValueAxis(this.Reference.Axes(_Excel.XlAxisType.xlValue, _Excel.XlAxisGroup.xlPrimary)), null); }
        }

        /// <summary>
        /// 값(세로) 보조축
        /// </summary>
        public ValueAxis ValueAxisSecondary
        {
            // Secondary value axis; it goes through the same GetCOMProperty call, with null as the
            // second argument.
            get { return this.Reference == null ? this.GetProperty("ValueAxisSecondary") as ValueAxis : OfficeInterop.Common.GetCOMProperty(() => new ValueAxis(this.Reference.Axes(_Excel.XlAxisType.xlValue, _Excel.XlAxisGroup.xlSecondary)), null); }
        }

        /// <summary>
        /// 항목(가로) 기본축
        /// </summary>
        public CategoryAxis CategoryAxisPrimary
        {
            // Primary category axis.
            get { return this.Reference == null ? this.GetProperty("CategoryAxisPrimary") as CategoryAxis : OfficeInterop.Common.GetCOMProperty(() => new CategoryAxis(this.Reference.Axes(_Excel.XlAxisType.xlCategory, _Excel.XlAxisGroup.xlPrimary)), null); }
        }

        /// <summary>
        /// 항목(가로) 보조축
        /// </summary>
        public CategoryAxis CategoryAxisSecondary
        {
            // Secondary category axis.
            get { return this.Reference == null ? this.GetProperty("CategoryAxisSecondary") as CategoryAxis : OfficeInterop.Common.GetCOMProperty(() => new CategoryAxis(this.Reference.Axes(_Excel.XlAxisType.xlCategory, _Excel.XlAxisGroup.xlSecondary)), null); }
        }

        /// <summary>
        /// 계열 축
        /// </summary>
        public SeriesAxis SeriesAxis
        {
            // The series axis is always requested from the primary group.
            get { return this.Reference == null ? this.GetProperty("SeriesAxis") as SeriesAxis : OfficeInterop.Common.GetCOMProperty(() => new SeriesAxis(this.Reference.Axes(_Excel.XlAxisType.xlSeriesAxis, _Excel.XlAxisGroup.xlPrimary)), null); }
        }

        /// <summary>
        /// 그림 영역
        /// </summary>
        public PlotArea PlotArea
        {
            // Each read returns a fresh PlotArea wrapper around the COM plot area.
            get { return this.Reference == null ? this.GetProperty("PlotArea") as PlotArea : OfficeInterop.Common.GetCOMProperty(() => new PlotArea(this.Reference.PlotArea), null); }
        }

        /// <summary>
        /// 밑면
        /// </summary>
        public Floor Floor
        {
            // Floor, SideWall and BackWall wrap the chart's 3-D surfaces in the same way as the
            // other parts.
            get { return this.Reference == null ? this.GetProperty("Floor") as Floor : OfficeInterop.Common.GetCOMProperty(() => new Floor(this.Reference.Floor), null); }
        }

        /// <summary>
        /// 옆면
        /// </summary>
        public Walls SideWall
        {
            // SideWall and BackWall share the Walls wrapper type and differ only in the COM member
            // they read.
            get { return this.Reference == null ? this.GetProperty("SideWall") as Walls : OfficeInterop.Common.GetCOMProperty(() => new Walls(this.Reference.SideWall), null); }
        }

        /// <summary>
        /// 뒷면
        /// </summary>
        public Walls BackWall
        {
            // Back wall, read like SideWall.
            get { return this.Reference == null ? this.GetProperty("BackWall") as Walls : OfficeInterop.Common.GetCOMProperty(() => new Walls(this.Reference.BackWall), null); }
        }

        /// <summary>
        /// 계열
        /// </summary>
        public IEnumerable<Series> Series
        {
            get
            {
                // With no live chart, the stored "Series" value is an Array of Series. If it is
                // missing, the list is empty.
                return this.Reference == null
                    ? (this.GetProperty("Series") as Array ?? new Series[0]).Cast<Series>().ToList()
                    : OfficeInterop.Common.GetCOMProperty(() =>
                    {
                        // The live path builds the whole list eagerly inside the lambda; the
                        // fallback passed below is an empty list, not null.
                        List<Series> s = new List<Series>();

                        // Passing Type.Missing asks SeriesCollection for the whole collection
                        // rather than a single indexed series.
                        foreach (_Excel.Series _Series in this.Reference.SeriesCollection(Type.Missing))
                        {
                            s.Add(new Series(_Series));
                        }

                        return s;
                    }, new List<Series>());
            }
        }
        #endregion

        #region 기능
        /// <summary>
        /// Does nothing without a live chart, and any exception from Activate is swallowed, so the
        /// search methods below go on even if activation fails.
        /// </summary>
        public void Activate()
        {
            if (this.Reference == null)
            {
                return;
            }

            try
            {
                this.Reference.Activate();
            }
            catch (Exception) { }
        }
        
        /// <summary>
        /// Returns the first series whose name equals _name, either in full or up to its first line
        /// break, or null if nothing matches or there is no live chart.
        /// </summary>
        public Series GetSeries(string _name)
        {
            if (this.Reference == null)
            {
                return null;
            }

            this.Activate();

            foreach (_Excel.Series _Series in this.Reference.SeriesCollection(Type.Missing))
            {
                // The second test lets a multi-line series name match by its first line: a series
                // named "Sales\nQ1" matches "Sales" as well as the full "Sales\nQ1".
                if (_Series.Name == _name || _Series.Name.Split('\n')[0] == _name)
                {
                    return new Series(_Series);
                }
            }

            return null;
        }

        /// <summary>
        /// Because this is an iterator, nothing runs, including the Reference check and Activate,
        /// until the caller starts enumerating; each item wraps one COM shape.
        /// </summary>
        public IEnumerable<Shape> GetShapes()
        {
            if (this.Reference == null)
            {
                yield break;
            }

            this.Activate();

            foreach (_Excel.Shape _Shape in this.Reference.Shapes)
            {
                yield return new Shape(_Shape);
            }
        }

        /// <summary>
        /// Finds the first shape whose Shape wrapper property named _method holds a string exactly
        /// equal to _value.
        /// </summary>
        public Shape FindShape(string _method, string _value)
        {
            if (this.Reference == null)
            {
                return null;
            }

            this.Activate();

            System.Type type = typeof(Shape);
            // Type.GetProperty with one argument searches only public properties and matches the
            // name case-sensitively, so "name" does not find "Name".
            System.Reflection.PropertyInfo property = type.GetProperty(_method);

            if (property == null)
            {
                // An unknown property name returns null before any shape is looked at.
                return null;
            }

            foreach (_Excel.Shape _Shape in this.Reference.Shapes)
            {
                // A wrapper is built for every shape checked, because the reflected property is
                // read from the Shape wrapper and not from the COM shape.
                Shape shape = new Shape(_Shape);

                var shapeProperty = property.GetValue(shape, null);
                // A null value or a value that is not a string fails the "is string" test, so that
                // shape is skipped rather than compared.
                if (!(shapeProperty is string)) { continue; }

                var shapeValue = (string)shapeProperty;

                // Uses ordinal, case-sensitive string equality, so "Box" does not match "box".
                if (shapeValue == _value)
                {
                    return shape;
                }
            }

            return null;
        }
        #endregion

        #region Static
        /// <summary>
        /// Maps each listed XlChartType to its Korean label; GetChartType handles every type that
        /// is not in this table.
        /// </summary>
        private static Dictionary<_Excel.XlChartType, string> ChartTypes = new Dictionary<_Excel.XlChartType, string>()
            {
                { _Excel.XlChartType.xl3DArea, "3차원 영역형" },
                { _Excel.XlChartType.xl3DAreaStacked, "3차원 누적 영역형" },
                { _Excel.XlChartType.xl3DAreaStacked100, "3차원 100% 기준 누적 영역형" },
                { _Excel.XlChartType.xlArea, "영역형" },
                { _Excel.XlChartType.xlAreaStacked, "누적 영역형" },
                { _Excel.XlChartType.xlAreaStacked100, "100% 기준 누적 영역형" },
                { _Excel.XlChartType.xlBubble, "거품형" },
                { _Excel.XlChartType.xlBubble3DEffect, "3차원 효과의 거품형" },
                { _Excel.XlChartType.xl3DColumn, "3차원 세로 막대형" },
                { _Excel.XlChartType.xl3DColumnClustered, "3차원 묶은 세로 막대형" },
                { _Excel.XlChartType.xl3DColumnStacked, "3차원 누적 세로 막대형" },
                { _Excel.XlChartType.xl3DColumnStacked100, "3차원 100% 기준 누적 세로 막대형" },
                { _Excel.XlChartType.xlColumnClustered, "묶은 세로 막대형" },
                { _Excel.XlChartType.xlColumnStacked, "누적 세로 막대형" },
                { _Excel.XlChartType.xlColumnStacked100, "100% 기준 누적 세로 막대형" },
                { _Excel.XlChartType.xlCylinderCol, "3차원 원통형" },
                { _Excel.XlChartType.xlCylinderColClustered, "묶은 원통형" },
                { _Excel.XlChartType.xlCylinderColStacked, "누적 원통형" },
                { _Excel.XlChartType.xlCylinderColStacked100, "100% 기준 누적 원통형" },
                { _Excel.XlChartType.xlConeCol, "3차원 원뿔형" },
                { _Excel.XlChartType.xlConeColClustered, "묶은 원뿔형" },
                { _Excel.XlChartType.xlConeColStacked, "누적 원뿔형" },
                { _Excel.XlChartType.xlConeColStacked100, "100% 기준 누적 원뿔형" },
                { _Excel.XlChartType.xlPyramidCol, "3차원 피라미드형" },
                { _Excel.XlChartType.xlPyramidColClustered, "묶은 피라미드형" },
                { _Excel.XlChartType.xlPyramidColStacked, "누적 피라미드형" },
                { _Excel.XlChartType.xlPyramidColStacked100, "100% 기준 누적 피라미드형" },
                { _Excel.XlChartType.xlDoughnut, "도넛형" },
                { _Excel.XlChartType.xlDoughnutExploded, "쪼개진 도넛형" },
                { _Excel.XlChartType.xlLine, "꺾은선형" },
                { _Excel.XlChartType.xlLineMarkers, "표식이 있는 꺾은선형" },
                { _Excel.XlChartType.xlLineMarkersStacked, "표식이 있는 누적 꺾은선형" },
                { _Excel.XlChartType.xlLineMarkersStacked100, "표식이 있는 100% 기준 누적 꺾은선형" },
                { _Excel.XlChartType.xlLineStacked, "누적 꺾은선형" },
                { _Excel.XlChartType.xlLineStacked100, "100% 기준 누적 꺾은선형" },
                { _Excel.XlChartType.xl3DLine, "3차원 꺾은선형" },
                { _Excel.XlChartType.xlPie, "원형" },
                { _Excel.XlChartType.xlPieExploded, "쪼개진 원형" },
                { _Excel.XlChartType.xlPieOfPie, "원형 대 원형" },
                { _Excel.XlChartType.xl3DPie, "3차원 원형" },
                { _Excel.XlChartType.xl3DPieExploded, "3차원 쪼개진 원형" },
                { _Excel.XlChartType.xlBarOfPie, "원형 대 가로 막대형" },
                { _Excel.XlChartType.xl3DBarClustered, "3차원 묶은 가로 막대형" },
                { _Excel.XlChartType.xl3DBarStacked, "3차원 누적 가로 막대형" },
                { _Excel.XlChartType.xl3DBarStacked100, "3차원 100% 기준 누적 가로 막대형" },
                { _Excel.XlChartType.xlBarClustered, "묶은 가로 막대형" },
                { _Excel.XlChartType.xlBarStacked, "누적 가로 막대형" },
                { _Excel.XlChartType.xlBarStacked100, "100% 기준 가로 세로 막대형" },
                { _Excel.XlChartType.xlCylinderBarClustered, "묶은 원통형(가로)" },
                { _Excel.XlChartType.xlCylinderBarStacked, "누적 원통형(가로)" },
                { _Excel.XlChartType.xlCylinderBarStacked100, "100% 기준 누적 원통형(가로)" },
                { _Excel.XlChartType.xlConeBarClustered, "묶은 원뿔형(가로)" },
                { _Excel.XlChartType.xlConeBarStacked, "누적 원뿔형(가로)" },
                { _Excel.XlChartType.xlConeBarStacked100, "100% 기준 누적 원뿔형(가로)" },
                { _Excel.XlChartType.xlPyramidBarClustered, "묶은 피라미드형(가로)" },
                { _Excel.XlChartType.xlPyramidBarStacked, "누적 피라미드형(가로)" },
                { _Excel.XlChartType.xlPyramidBarStacked100, "100% 기준 누적 피라미드형(가로)" },
                { _Excel.XlChartType.xlRadar, "방사형" },
                { _Excel.XlChartType.xlRadarFilled, "채워진 방사형" },
                { _Excel.XlChartType.xlRadarMarkers, "표식이 있는 방사형" },
                { _Excel.XlChartType.xlStockHLC, "고가-저가-종가" },
                { _Excel.XlChartType.xlStockOHLC, "시가-고가-저가-종가" },
                { _Excel.XlChartType.xlStockVHLC, "거래량-고가-저가-종가" },
                { _Excel.XlChartType.xlStockVOHLC, "거래량-시가-고가-저가-종가" },
                { _Excel.XlChartType.xlSurface, "3차원 표면형" },
                { _Excel.XlChartType.xlSurfaceTopView, "표면형(조감도)" },
                { _Excel.XlChartType.xlSurfaceTopViewWireframe, "표면형(골격형 조감도)" },
                { _Excel.XlChartType.xlSurfaceWireframe, "3차원 표면형(골격형)" },
                { _Excel.XlChartType.xlXYScatter, "표식만 있는 분산형" },
                { _Excel.XlChartType.xlXYScatterLines, "직선 및 표식이 있는 분산형" },
                { _Excel.XlChartType.xlXYScatterLinesNoMarkers, "직선이 있는 분산형" },
                { _Excel.XlChartType.xlXYScatterSmooth, "곡선 및 표식이 있는 분산형" },
                { _Excel.XlChartType.xlXYScatterSmoothNoMarkers, "곡석이 있는 분산형" },
            };

        /// <summary>
        /// XlChartType 변환
        /// </summary>
        /// <param name="_type">차트 종류</param>
        /// <returns></returns>
        internal static string GetChartType(_Excel.XlChartType _type)
        {
            // Three outcomes: xlPie gives "원형" from the table, xlCombination gives the fixed text
            // below, and any other value gives its enum name, or its number if it is not a defined
            // member.
            if (ChartTypes.ContainsKey(_type))
            {
                return ChartTypes[_type];
            }
            else if (_type == _Excel.XlChartType.xlCombination)
            {
                return "복합적인 차트 종류";
            }
            else
            {
                return _type.ToString();
            }
        }

        /// <summary>
        /// The keys are the same strings the getters pass to GetProperty; "Series" is not a key, so
        /// GetPropertyName returns it unchanged.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            { "Name", "이름" },
            { "ChartStyle", "차트 스타일" },
            { "ChartType", "차트 종류" },
            { "ChartArea", "차트 영역" },
            { "Legend", "범례" },
            { "ChartTitle", "차트 제목" },
            { "DataTable", "데이터 표" },
            { "ValueAxisPrimary", "값(세로) 기본축" },
            { "ValueAxisSecondary", "값(세로) 보조축" },
            { "CategoryAxisPrimary", "항목(가로) 기본축" },
            { "CategoryAxisSecondary", "항목(가로) 보조축" },
            { "SeriesAxis", "계열 축" },
            { "PlotArea", "그림 영역" },
            { "Floor", "밑면" },
            { "SideWall", "옆면" },
            { "BackWall", "뒷면" },
        };
        #endregion
    }
}
