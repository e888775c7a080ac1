/*
 * Wraps a PowerPoint shape that holds a chart and exposes the chart's parts as wrapper objects. A
 * Chart built from a COM shape keeps that shape's chart in ChartRef and reads each value live
 * through it, mostly inside Common.GetCOMProperty. A Chart built with the parameterless
 * constructor has no ChartRef, so each getter instead asks the base class's GetProperty for the
 * value stored under the property's own name. FindShapes filters and orders the shapes embedded in
 * the chart by reflecting over Shape properties. Two static tables turn chart type codes and
 * property names into Korean display text.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Reflection;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007
{
	/// <summary>
	/// 파워포인트 2007용 차트 개체.
	/// </summary>
	/// <remarks>
	/// http://msdn.microsoft.com/en-us/library/documentformat.openxml.presentation.chart.aspx
	/// 를 참고로 구현합니다.
	/// </remarks>
	public class Chart : Shape
	{
		// 차트와 관련된 객체들을 구하기 위해 Shape의 기반 COM 객체가 아니라 차트 객체를 따로 들고 있는다.
		private dynamic ChartRef = null;

		/// <summary>
		/// 생성자.
		/// </summary>
		public Chart()
			: base()
		{ 
		}

		/// <summary>
		/// COM 개체로부터 생성합니다.
		/// </summary>
		/// <param name="_shape">COM 개체.</param>
		internal Chart(IShapeFinder _slide, Microsoft.Office.Interop.PowerPoint.Shape _shape)
			: base(_slide, _shape)
		{
			// Any HasChart value other than msoTrue is rejected, so ChartRef is never left null on
			// this path; only the parameterless constructor yields a Chart with no ChartRef.
			if (_shape.HasChart != MsoTriState.msoTrue) throw new System.ArgumentException("차트가 아닙니다.");
			// The chart object is read through dynamic late binding, and all later chart calls in
			// this class go through this reference rather than through the shape.
			ChartRef = ((dynamic)_shape).Chart;
		}

		/// <summary>
		/// Labels from PropertyNames take priority over the base class's labels, so "Name" maps to
		/// this class's label; names not in the table fall through to the base class. Lookup is
		/// case-sensitive.
		/// </summary>
		public override string GetPropertyName(string _property)
		{
			if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];
			return base.GetPropertyName(_property);
		}

		/// <summary>
		/// 차트 스타일.
		/// </summary>
		public string ChartStyle
		{
			get
			{
				if (null == ChartRef) return GetProperty("ChartStyle") as string;

				// The numeric style is embedded in a fixed text, so a chart with style 26 reads as
				// "스타일 26".
				return Common.GetCOMProperty(() => string.Format("스타일 {0}", ChartRef.ChartStyle), null);
			}
		}

		/// <summary>
		/// 차트 종류.
		/// </summary>
		public string ChartType
		{
			get
			{
				if (null == ChartRef) return GetProperty("ChartType") as string;

				// The numeric type code is turned into display text by GetChartType, so an
				// unlisted code comes back as its digits.
				return Common.GetCOMProperty(() => GetChartType(ChartRef.ChartType), null);
			}
		}

		/// <summary>
		/// 차트 영역.
		/// </summary>
		public ChartArea ChartArea
		{
			get
			{
				if (null == ChartRef) return GetProperty("ChartArea") as ChartArea;

				return Common.GetCOMProperty(() => new ChartArea(ChartRef.ChartArea), null);
			}
		}

		/// <summary>
		/// 범례.
		/// </summary>
		public Legend Legend
		{
			get
			{
				if (null == ChartRef) return GetProperty("Legend") as Legend;
				// A chart without a legend yields null before any wrapper is built.
				if (ChartRef.HasLegend == false) return null;

				// 전체 범례 가져와서 표시한다.
				return Common.GetCOMProperty(() => new Legend(ChartRef.Legend), null);
			}
		}

		/// <summary>
		/// 차트 제목.
		/// </summary>
		public ChartTitle ChartTitle
		{
			get
			{
				if (null == ChartRef) return GetProperty("ChartTitle") as ChartTitle;
				// A chart without a title yields null before any wrapper is built.
				if (ChartRef.HasTitle == false) return null;

				// 제목 가져와서 표시한다.
				return Common.GetCOMProperty(() => new ChartTitle(ChartRef.ChartTitle), null);
			}
		}

		/// <summary>
		/// 데이터 표.
		/// </summary>
		public DataTable DataTable
		{
			get
			{
				if (null == ChartRef) return GetProperty("DataTable") as DataTable;
				// A chart without a data table yields null before any wrapper is built.
				if (ChartRef.HasDataTable == false) return null;

				return Common.GetCOMProperty(() => new DataTable(ChartRef.DataTable), null);
			}
		}

		/// <summary>
		/// 값(y)을 이루는 기본축.
		/// </summary>
		public ValueAxis ValueAxisPrimary
		{
			get
			{
				if (null == ChartRef) return GetProperty("ValueAxisPrimary") as ValueAxis;

				// The enum values are cast to int because Axes is called through dynamic; this
				// getter asks for the value axis in the primary group.
				return Common.GetCOMProperty(
					()=>new ValueAxis(ChartRef.Axes((int)XlAxisType.xlValue, (int)XlAxisGroup.xlPrimary)), null);
			}
		}

		/// <summary>
		/// 값(y)을 이루는 보조축.
		/// </summary>
		public ValueAxis ValueAxisSecondary
		{
			get
			{
				if (null == ChartRef) return GetProperty("ValueAxisSecondary") as ValueAxis;

				// Same call as the primary value axis, but with the secondary axis group.
				return Common.GetCOMProperty(
					()=>new ValueAxis(ChartRef.Axes((int)XlAxisType.xlValue, (int)XlAxisGroup.xlSecondary)), null);
			}
		}

		/// <summary>
		/// 항목(x)을 이루는 기본축.
		/// </summary>
		public CategoryAxis CategoryAxisPrimary
		{
			get
			{
				if (null == ChartRef) return GetProperty("CategoryAxisPrimary") as CategoryAxis;

				// Category axis in the primary group; the secondary variant below differs only in
				// the group argument.
				return Common.GetCOMProperty(
					()=>new CategoryAxis(ChartRef.Axes((int)XlAxisType.xlCategory, (int)XlAxisGroup.xlPrimary)), null);
			}
		}

		/// <summary>
		/// 항목(x)을 이루는 보조축.
		/// </summary>
		public CategoryAxis CategoryAxisSecondary
		{
			get
			{
				if (null == ChartRef) return GetProperty("CategoryAxisSecondary") as CategoryAxis;

				return Common.GetCOMProperty(
					()=>new CategoryAxis(ChartRef.Axes((int)XlAxisType.xlCategory, (int)XlAxisGroup.xlSecondary)), null);
			}
		}

		/// <summary>
		/// 계열(z)을 이루는 축.
		/// </summary>
		public SeriesAxis SeriesAxis
		{
			get
			{
				if (null == ChartRef) return GetProperty("SeriesAxis") as SeriesAxis;

				// The series axis is always requested from the primary group.
				return Common.GetCOMProperty(
					()=>new SeriesAxis(ChartRef.Axes((int)XlAxisType.xlSeriesAxis, (int)XlAxisGroup.xlPrimary)), null);
			}
		}

		/// <summary>
		/// 그림 영역.
		/// </summary>
		public PlotArea PlotArea
		{
			get
			{
				if (null == ChartRef) return GetProperty("PlotArea") as PlotArea;

				return Common.GetCOMProperty(
					()=>new PlotArea(ChartRef.PlotArea), null);
			}
		}

		/// <summary>
		/// 밑면.
		/// </summary>
		public Floor Floor
		{
			get
			{
				if (null == ChartRef) return GetProperty("Floor") as Floor;

				return Common.GetCOMProperty(
					()=>new Floor(ChartRef.Floor), null);
			}
		}

		/// <summary>
		/// 옆면.
		/// </summary>
		public Walls SideWall
		{
			get
			{
				if (null == ChartRef) return GetProperty("SideWall") as Walls;

				return Common.GetCOMProperty(
					()=>new Walls(ChartRef.SideWall), null);
			}
		}

		/// <summary>
		/// 뒷면.
		/// </summary>
		public Walls BackWall
		{
			get
			{
				if (null == ChartRef) return GetProperty("BackWall") as Walls;

				return Common.GetCOMProperty(
					()=>new Walls(ChartRef.BackWall), null);
			}
		}

		/// <summary>
		/// 계열들(Series).
		/// </summary>
		public IEnumerable<Series> Series
		{
			get
			{
				// Without a live chart the series come from stored values, and a stored Array
				// whose elements are not Series makes the foreach cast throw.
				if (null == ChartRef)
				{
					var sers = new List<Series>();

					// The stored value is an Array of Series; when it is missing the list is empty.
					foreach (Series ser in GetProperty("Series") as Array ?? new Series[0])
						sers.Add(ser);

					return sers;
				}

				// Unlike the other getters, the second argument here is an empty list rather than
				// null.
				return Common.GetCOMProperty(
					()=>
					{
						List<Series> sers = new List<Series>();

						// Each series in the chart's series collection gets its own new wrapper,
						// so every read of Series builds a fresh list.
						foreach (dynamic ser in ChartRef.SeriesCollection())
							sers.Add(new Series(ser));

						return sers;
					},
					new List<Series>()
				);
			}
		}

		/// <summary>
		/// 이름으로 계열을 구합니다.
		/// </summary>
		/// <param name="_name">계열 이름.</param>
		/// <returns>계열.</returns>
		public Series GetSeries(string _name)
		{
			// Without a live chart no lookup is possible and null is returned, even if stored
			// series exist.
			if (null == ChartRef) return null;
			foreach (dynamic ser in ChartRef.SeriesCollection())
			{
				// The first series whose name equals _name wins; later series with the same name
				// are never returned, and no match gives null.
				if (ser.Name == _name)
					return new Series(ser);
			}
			return null;
		}

		/// <summary>
		/// 차트에 합쳐진 개체들.
		/// </summary>
		public IEnumerable<Shape> Shapes
		{
			get
			{
				// Because this is an iterator, the ChartRef check and the COM reads run only when
				// enumeration starts, and each enumeration creates new Shape wrappers tied to this
				// chart's Slide.
				if (null == ChartRef) yield break;

				foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in ChartRef.Shapes)
					yield return new Shape(Slide, shape);
			}
		}

		/// <summary>
		/// 해당하는 Method(true/false 리턴)를 가진 모든 개체를 구합니다.
		/// 해당하는 개체가 없으면 빈 List를 리턴합니다.
		/// </summary>
		/// <param name="_method">적용하고 싶은 Method.</param>
		/// <returns>찾은 개체들의 List.</returns>
		public List<Shape> FindShapes(string _method, string _value, string _orderBy)
		{
			// The early exit tests the base Reference, not ChartRef.
			if (null == Reference) return null;

			var shapes = new List<Shape>();

			// Filtering needs both _method and _value; if either is null, every embedded shape is
			// kept.
			if (null != _method && null != _value)
			{
				// 리플렉션으로 객체 호출하기.
				Type thisType = typeof(Shape);
				// The property is looked up on Shape, not on the runtime type, so it must be a
				// public instance property of Shape; the name match is case-sensitive, and an
				// unknown name gives an empty list.
				PropertyInfo thisPropertyInfo = thisType.GetProperty(_method);
				if (null == thisPropertyInfo) return shapes;

				FindCondition[] conditions = FindCondition.CreateFrom(_value);

				foreach (Shape sh in Shapes)
				{
					object obj = thisPropertyInfo.GetValue(sh, null);

					// Invariant culture keeps number text stable, so a value of 12.5 becomes
					// "12.5" whatever the current culture is.
					string item = obj == null ? null : Convert.ToString(obj, System.Globalization.CultureInfo.InvariantCulture);
					// Values are compared as text. Shapes whose property value is null are skipped
					// and never match, whatever the conditions are.
					if (null == item) continue;

					if (FindCondition.IsCorrect(item, conditions)) shapes.Add(sh);
				}
			}
			else
			{
				shapes.AddRange(Shapes);
			}

			// 정렬
			if (null != _orderBy)
			{
				// The key is upper-cased so "x" and "X" both sort by Left; any other value leaves
				// the shapes in the order they were found.
				switch (_orderBy.ToUpper())
				{
					case "X":
						// List.Sort is not stable, so shapes with equal Left may swap places.
						shapes.Sort(
							(_lhs, _rhs) =>
							{
								if (_lhs.Left < _rhs.Left) return -1;
								if (_lhs.Left > _rhs.Left) return 1;
								return 0;
							});
						break;
					case "Y":
						shapes.Sort(
							(_lhs, _rhs) =>
							{
								if (_lhs.Top < _rhs.Top) return -1;
								if (_lhs.Top > _rhs.Top) return 1;
								return 0;
							});
						break;
					case "Z":
						// Ascending ZOrderPosition puts the shape at the back of the stacking
						// order first.
						shapes.Sort(
							(_lhs, _rhs) =>
							{
								if (_lhs.ZOrderPosition < _rhs.ZOrderPosition) return -1;
								if (_lhs.ZOrderPosition > _rhs.ZOrderPosition) return 1;
								return 0;
							});
						break;
				}
			}

			return shapes;
		}

		#region Dictionaries
		/// <summary>
		/// COM 객체의 속성과 인덱스 간의 연결자.
		/// </summary>
		private static Dictionary<int, string> ChartTypes = new Dictionary<int, string>()
		{
			{ -4169, "표식만 있는 분산형" },
			{ -4151, "방사형" },
			{ -4120, "도넛형" },
			{ -4102, "3차원 원형" },
			{ -4101, "3차원 꺾은선형" },
			{ -4100, "3차원 세로 막대형" },
			{ -4098, "3차원 영역형" },
			{ 1, "영역형" },
			{ 4, "꺾은선형" },
			{ 5, "원형" },
			{ 15, "거품형" },
			{ 51, "묶은 세로 막대형" },
			{ 52, "누적 세로 막대형" },
			{ 53, "100% 기준 누적 세로 막대형" },
			{ 54, "3차원 묶은 세로 막대형" },
			{ 55, "3차원 누적 세로 막대형" },
			{ 56, "3차원 100% 기준 누적 세로 막대형" },
			{ 57, "묶은 가로 막대형" },
			{ 58, "누적 가로 막대형" },
			{ 59, "100% 기준 가로 세로 막대형" },
			{ 60, "3차원 묶은 가로 막대형" },
			{ 61, "3차원 누적 가로 막대형" },
			{ 62, "3차원 100% 기준 누적 가로 막대형" },
			{ 63, "누적 꺾은선형" },
			{ 64, "100% 기준 누적 꺾은선형" },
			{ 65, "표식이 있는 꺾은선형" },
			{ 66, "표식이 있는 누적 꺾은선형" },
			{ 67, "표식이 있는 100% 기준 누적 꺾은선형" },
			{ 68, "원형 대 원형" },
			{ 69, "쪼개진 원형" },
			{ 70, "3차원 쪼개진 원형" },
			{ 71, "원형 대 가로 막대형" },
			{ 72, "곡선 및 표식이 있는 분산형" },
			{ 73, "곡석이 있는 분산형" },
			{ 74, "직선 및 표식이 있는 분산형" },
			{ 75, "직선이 있는 분산형" },
			{ 76, "누적 영역형" },
			{ 77, "100% 기준 누적 영역형" },
			{ 78, "3차원 누적 영역형" },
			{ 79, "3차원 100% 기준 누적 영역형" },
			{ 80, "쪼개진 도넛형" },
			{ 81, "표식이 있는 방사형" },
			{ 82, "채워진 방사형" },
			{ 83, "3차원 표면형" },
			{ 84, "3차원 표면형(골격형)" },
			{ 85, "표면형(조감도)" },
			{ 86, "표면형(골격형 조감도)" },
			{ 87, "3차원 효과의 거품형" },
			{ 88, "고가-저가-종가" },
			{ 89, "시가-고가-저가-종가" },
			{ 90, "거래량-고가-저가-종가" },
			{ 91, "거래량-시가-고가-저가-종가" },
			{ 92, "묶은 원통형" },
			{ 93, "누적 원통형" },
			{ 94, "100% 기준 누적 원통형" },
			{ 95, "묶은 원통형(가로)" },
			{ 96, "누적 원통형(가로)" },
			{ 97, "100% 기준 누적 원통형(가로)" },
			{ 98, "3차원 원통형" },
			{ 99, "묶은 원뿔형" },
			{ 100, "누적 원뿔형" },
			{ 101, "100% 기준 누적 원뿔형" },
			{ 102, "묶은 원뿔형(가로)" },
			{ 103, "누적 원뿔형(가로)" },
			{ 104, "100% 기준 누적 원뿔형(가로)" },
			{ 105, "3차원 원뿔형" },
			{ 106, "묶은 피라미드형" },
			{ 107, "누적 피라미드형" },
			{ 108, "100% 기준 누적 피라미드형" },
			{ 109, "묶은 피라미드형(가로)" },
			{ 110, "누적 피라미드형(가로)" },
			{ 111, "100% 기준 누적 피라미드형(가로)" },
			{ 112, "3차원 피라미드형" },
		};

		/// <summary>
		/// Excel 속성 이름에 따른 이름 변환 리스트.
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

		/// <summary>
		/// Maps a chart type code to its display name; for example 51 gives "묶은 세로 막대형", and 200,
		/// which is not in the table, gives "200".
		/// </summary>
		internal static string GetChartType(int _type)
		{
			if (ChartTypes.ContainsKey(_type)) return ChartTypes[_type];
			// This one code is turned into null instead of its digits.
			if (_type == -4111) return null;
			return _type.ToString();
		}
	}
}
