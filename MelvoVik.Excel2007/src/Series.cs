/*
 * Reads the settings of one chart series and returns them as display strings, either from a live
 * Excel COM series or from values stored earlier. Every property getter has the same two paths.
 * When Reference is null, it returns the stored value through GetProperty under the property's own
 * name. Otherwise it casts Reference to the interop Series and reads it inside
 * Common.GetCOMProperty, passing a fallback value. Many settings belong to the series' parent
 * ChartGroup, or to the Chart above it, reached through Parent. PropertyNames supplies the labels
 * returned by GetPropertyName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace MelvoVik.Excel2007
{
	/// <summary>
	/// Each exposed property has a Serialized name and a GetProperty key that both match its own
	/// name and its key in PropertyNames, so a rename must change all three together.
	/// </summary>
	public class Series : ChartElement
	{
		/// <summary>
		/// Leaves Reference unset, so every getter takes the stored-value path through GetProperty.
		/// </summary>
		public Series()
		{
		}

		/// <summary>
		/// Hands the COM series to the base. The getters later cast Reference back to the interop
		/// Series type, so it is expected to hold one.
		/// </summary>
		internal Series(Microsoft.Office.Interop.Excel.Series _series)
			: base(_series)
		{
		}

		/// <summary>
		/// Nothing is rebuilt after loading, because each stored value is fetched on demand by its
		/// getter.
		/// </summary>
		public override void Deserialized()
		{
		}
		/// <summary>
		/// Checks the local table first, so keys such as "Overlap" get this class's label. Names
		/// not in the table are passed to the base lookup.
		/// </summary>
		public override string GetPropertyName(string _property)
		{
			if (PropertyNames.ContainsKey(_property))
				return PropertyNames[_property];

			return base.GetPropertyName(_property);
		}

		[XmlIgnore]
		[JsonProperty]
		protected override string ElementName
		{
			get
			{
				// XmlIgnore keeps this label out of XML output, while JsonProperty includes it in
				// JSON even though the member is protected.
				return "계열";
			}
		}

		[XmlAttribute]
		[Serialized(Name = "Name"), Description("축 제목"), Value, XlValue("Name")]
		public string Name
		{
			get
			{
				if (Reference == null)
					return GetProperty("Name") as string;

				// Null is passed as the fallback here. DataPoints and TrendLines pass empty arrays
				// in the same position instead.
				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;

						return s.Name;
					}, null) as string;
			}
		}

		[XmlAttribute]
		[Serialized(Name = "ChartType"), Description("차트 종류"), Value, XlValue("ChartType")]
		public string ChartType
		{
			get
			{
				if (Reference == null)
					return GetProperty("ChartType") as string;

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;

						// Chart.GetChartType turns the interop chart-type enum into the string
						// stored in this property.
						return Chart.GetChartType(s.ChartType);
					}, null) as string;
			}
		}

		[XmlArray, Serialized(Name = "XValues"), Description("항목"), Value, XlValue("XValues")]
		public string[] XValues
		{
			get
			{
				if (Reference == null)
				{
					var array = GetProperty("XValues") as Array;

					// Each stored element is cast to string, so a non-string element throws
					// InvalidCastException rather than being converted.
					return array == null ? null : array.Cast<string>().ToArray();
				}

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;
						// If XValues does not come back as an Array, arr is null and arr.Length
						// throws inside the lambda, which leaves the outcome to GetCOMProperty.
						var arr = s.XValues as Array;

						var result = new string[arr.Length];
						int i = 0;
						// foreach walks every element in storage order, so a two-dimensional COM
						// array is flattened into one list. Convert.ToString turns a null element
						// into an empty string.
						foreach (var obj in arr)
						{
							result[i++] = Convert.ToString(obj);
						}

						return result;
					}, null) as string[];
			}
		}

		[XmlArray, Serialized(Name = "Values"), Description("값"), Value, XlValue("Values")]
		public string[] Values
		{
			get
			{
				if (Reference == null)
				{
					var array = GetProperty("Values") as Array;

					return array == null ? null : array.Cast<string>().ToArray();
				}

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;
						var arr = s.Values as Array;

						var result = new string[arr.Length];
						int i = 0;
						foreach (var obj in arr)
						{
							// Values that BaseAction.IsReal accepts are rounded to four decimals
							// before formatting, e.g. 3.14159265 becomes 3.1416 in the current
							// culture's format. All other values are converted as they are.
							if (BaseAction.IsReal(obj))
								result[i++] = Math.Round(Convert.ToDouble(obj), 4).ToString();
							else
								result[i++] = Convert.ToString(obj);
						}

						return result;
					}, null) as string[];
			}
		}

		[XmlArray, XmlArrayItem("DataPoint"), Serialized(Name = "DataPoints"), Description("데이터"), Value, XlValue("Points")]
		public DataPoint[] DataPoints
		{
			get
			{
				if (Reference == null)
				{
					var array = GetProperty("DataPoints") as Array;

					return array == null ? null : array.Cast<DataPoint>().ToArray();
				}

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;
						var list = new List<DataPoint>();
						var index = 0;
						// Name, Values and XValues are each read once before the loop, and each is
						// its own COM read with its own fallback.
						var name = this.Name;
						var vs = Values;
						var xs = XValues;
						// The running index pairs each point with the same position in xs and vs,
						// so the three are assumed to have equal length. A shorter array, or a
						// null one from a failed read, throws inside the lambda; the fallback here
						// is an empty array.
						foreach(Microsoft.Office.Interop.Excel.Point p in s.Points(Type.Missing))
						{
							list.Add(new DataPoint(name, xs[index], vs[index], p));

							index++;
						}

						return list.ToArray();
					}, new DataPoint[0]) as DataPoint[];
			}
		}

		[XmlAttribute]
		[Serialized(Name = "AxisGroup"), Description("계열 축"), Value, XlValue("AxisGroup")]
		public string AxisGroup
		{
			get
			{
				if (Reference == null)
					return GetProperty("AxisGroup") as string;

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;

						// Only the primary and secondary groups have labels; any other value gives
						// null.
						switch (s.AxisGroup)
						{
							case XlAxisGroup.xlPrimary:
								return "기본 축";
							case XlAxisGroup.xlSecondary:
								return "보조 축";
						}

						return null;
					}, null) as string;
			}
		}

		[XmlAttribute]
		[Serialized(Name = "Overlap"), Description("계열 겹치기"), Value, XlValue("Overlap")]
		public string Overlap
		{
			get
			{
				if (Reference == null)
					return GetProperty("Overlap") as string;

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;
						// The setting is read from the parent chart group rather than the series.
						// If the parent is not a ChartGroup, c is null and the next access throws
						// inside the lambda.
						var c = s.Parent as ChartGroup;

						// The raw group value gets a percent sign, e.g. an overlap of -20 gives
						// "-20%".
						return string.Format("{0}%", c.Overlap);
					}, null) as string;
			}
		}

		[XmlAttribute]
		[Serialized(Name = "GapWidth"), Description("간격 너비"), Value, XlValue("GapWidth")]
		public string GapWidth
		{
			get
			{
				if (Reference == null)
					return GetProperty("GapWidth") as string;

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;
						var c = s.Parent as ChartGroup;

						return string.Format("{0}%", c.GapWidth);
					}, null) as string;
			}
		}

		[XmlAttribute]
		[Serialized(Name = "GapDepth"), Description("간격 깊이"), Value, XlValue("GapDepth")]
		public string GapDepth
		{
			get
			{
				if (Reference == null)
					return GetProperty("GapDepth") as string;

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;
						var c = s.Parent as ChartGroup;
						// Gap depth belongs to the Chart two levels up, so this getter climbs from
						// the series to its group and then to the group's parent.
						var ch = c.Parent as Microsoft.Office.Interop.Excel.Chart;

						return string.Format("{0}%", ch.GapDepth);
					}, null) as string;
			}
		}

		[XmlAttribute]
		[Serialized(Name = "FirstSlice"), Description("첫째 조각의 각"), Value, XlValue("FirstSlice")]
		public string FirstSlice
		{
			get
			{
				if (Reference == null)
					return GetProperty("FirstSlice") as string;

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;
						var c = s.Parent as ChartGroup;

						// The angle is returned as a plain number, without the percent sign the
						// neighbouring getters add.
						return c.FirstSliceAngle.ToString();
					}, null) as string;
			}
		}

		[XmlAttribute]
		[Serialized(Name = "Explosion"), Description("쪼개진 원형"), Value, XlValue("Explosion")]
		public string Explosion
		{
			get
			{
				if (Reference == null)
					return GetProperty("Explosion") as string;

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;

						// Explosion is read from the series itself, not from its chart group.
						return string.Format("{0}%", s.Explosion);
					}, null) as string;
			}
		}

		[XmlAttribute]
		[Serialized(Name = "SecondPlotSize"), Description("둘째 영역 크기"), Value, XlValue("SecondPlotSize")]
		public string SecondPlotSize
		{
			get
			{
				if (Reference == null)
					return GetProperty("SecondPlotSize") as string;

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;
						var c = s.Parent as ChartGroup;

						return string.Format("{0}%", c.SecondPlotSize);
					}, null) as string;
			}
		}

		[XmlAttribute]
		[Serialized(Name = "Split"), Description("계열 분할"), Value, XlValue("Split")]
		public string Split
		{
			get
			{
				if (Reference == null)
					return GetProperty("Split") as string;

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;
						var c = s.Parent as ChartGroup;

						// The split value is formatted by split type. By position it is an
						// integer. By value it is rounded to two decimals, e.g. 12.3456 gives
						// 12.35. By percent it is used as is with "%". A custom split has a fixed
						// label without a value, and an unlisted type gives null.
						switch (c.SplitType)
						{
							case XlChartSplitType.xlSplitByPosition:
								return string.Format("위치로 계열 분할, 값: {0}", Convert.ToInt32(c.SplitValue));
							case XlChartSplitType.xlSplitByValue:
								return string.Format("값으로 계열 분할, 값: {0}", Math.Round(Convert.ToDouble(c.SplitValue), 2));
							case XlChartSplitType.xlSplitByPercentValue:
								return string.Format("백분율 값으로 계열 분할, 값: {0}%", c.SplitValue);
							case XlChartSplitType.xlSplitByCustomSplit:
								return "사용자 지정";
						}

						return null;
					}, null) as string;
			}
		}

		[XmlAttribute]
		[Serialized(Name = "DoughnutHoleSize"), Description("도넛 구멍 크기"), Value, XlValue("DoughnutHoleSize")]
		public string DoughnutHoleSize
		{
			get
			{
				if (Reference == null)
					return GetProperty("DoughnutHoleSize") as string;

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;
						var c = s.Parent as ChartGroup;

						return string.Format("{0}%", c.DoughnutHoleSize);
					}, null) as string;
			}
		}

		[XmlAttribute]
		[Serialized(Name = "BubbleSize"), Description("거품 크기"), Value, XlValue("BubbleSize")]
		public string BubbleSize
		{
			get
			{
				if (Reference == null)
					return GetProperty("BubbleSize") as string;

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;
						var c = s.Parent as ChartGroup;

						// The text is built from three group settings. For example, area sizing, a
						// scale of 100 and negative bubbles shown give "거품 면적(크기 배율: 100), 음수 값 거품
						// 표시". The suffix is empty when negative bubbles are hidden.
						return string.Format("{0}(크기 배율: {1}){2}",
							c.SizeRepresents == XlSizeRepresents.xlSizeIsArea ? "거품 면적" : "거품 지름",
							c.BubbleScale,
							c.ShowNegativeBubbles ? ", 음수 값 거품 표시" : string.Empty);
					}, null) as string;
			}
		}

		[XmlAttribute]
		[Serialized(Name = "MarkerStyle"), Description("표식 종류"), Value, XlValue("MarkerStyle")]
		public string MarkerStyle
		{
			get
			{
				if (Reference == null)
					return GetProperty("MarkerStyle") as string;

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;

						// Each listed marker style maps to a symbol or label, and any style not
						// listed gives null.
						switch (s.MarkerStyle)
						{
							case XlMarkerStyle.xlMarkerStyleNone:
								return "없음";
							case XlMarkerStyle.xlMarkerStyleAutomatic:
								return "자동";
							case XlMarkerStyle.xlMarkerStyleSquare:
								return "■";
							case XlMarkerStyle.xlMarkerStyleDiamond:
								return "◆";
							case XlMarkerStyle.xlMarkerStyleTriangle:
								return "▲";
							case XlMarkerStyle.xlMarkerStyleX:
								return "×";
							case XlMarkerStyle.xlMarkerStyleStar:
								return "＊";
							case XlMarkerStyle.xlMarkerStyleDot:
								return "\u00AD-";
							case XlMarkerStyle.xlMarkerStyleDash:
								return "―";
							case XlMarkerStyle.xlMarkerStyleCircle:
								return "●";
							case XlMarkerStyle.xlMarkerStylePlus:
								return "＋";
							case XlMarkerStyle.xlMarkerStylePicture:
								return "그림 파일";
						}

						return null;
					}, null) as string;
			}
		}

		[XmlAttribute]
		[Serialized(Name = "MarkerSize"), Description("표식 크기"), Value, XlValue("MarkerSize")]
		public string MarkerSize
		{
			get
			{
				if (Reference == null)
					return GetProperty("MarkerSize") as string;

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;

						// A size is reported only for the concrete marker styles listed. None,
						// Automatic and any unlisted style give null, so no size is shown without
						// a visible marker shape.
						switch (s.MarkerStyle)
						{
							case XlMarkerStyle.xlMarkerStyleSquare:
							case XlMarkerStyle.xlMarkerStyleDiamond:
							case XlMarkerStyle.xlMarkerStyleTriangle:
							case XlMarkerStyle.xlMarkerStyleX:
							case XlMarkerStyle.xlMarkerStyleStar:
							case XlMarkerStyle.xlMarkerStyleDot:
							case XlMarkerStyle.xlMarkerStyleDash:
							case XlMarkerStyle.xlMarkerStyleCircle:
							case XlMarkerStyle.xlMarkerStylePlus:
							case XlMarkerStyle.xlMarkerStylePicture:
								return s.MarkerSize.ToString();
						}

						return null;
					}, null) as string;
			}
		}

		[XmlAttribute]
		[Serialized(Name = "MarkerColor"), Description("표식 색"), Value, XlValue("MarkerForegroundColor")]
		public string MarkerColor
		{
			get
			{
				if (Reference == null)
					return GetProperty("MarkerColor") as string;

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;

						// Only two index values produce text. None names the RGB value from
						// MarkerForegroundColor through Color.DefaultColorName, and Automatic
						// gives a fixed label. Any palette index gives null.
						switch (s.MarkerForegroundColorIndex)
						{
							case XlColorIndex.xlColorIndexNone:
								return Color.DefaultColorName(s.MarkerForegroundColor);
							case XlColorIndex.xlColorIndexAutomatic:
								return "자동";
						}

						return null;
					}, null) as string;
			}
		}

		[XmlIgnore]
		[Serialized(Name = "SmoothLine"), Description("완만한 선"), Value, XlValue("Smooth")]
		public bool? SmoothLine
		{
			get
			{
				// The "as bool?" cast turns a missing or non-boolean stored value into null
				// instead of throwing.
				if (Reference == null)
					return GetProperty("SmoothLine") as bool?;

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;

						return s.Smooth;
					}, null) as bool?;
			}
		}

		[XmlArray, XmlArrayItem("TrendLine"), Serialized(Name = "TrendLines"), Description("추세선"), Value, XlValue("Trendlines")]
		public TrendLine[] TrendLines
		{
			get
			{
				if (Reference == null)
				{
					var array = GetProperty("TrendLines") as Array;

					return array == null ? null : array.Cast<TrendLine>().ToArray();
				}

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;
						var list = new List<TrendLine>();

						// Each trendline in the collection is wrapped in its own TrendLine. A
						// series with none yields an empty array, the same value as the fallback.
						foreach (Trendline t in s.Trendlines(Type.Missing))
						{
							list.Add(new TrendLine(t));
						}

						return list.ToArray();
					}, new TrendLine[0]) as TrendLine[];
			}
		}

		[XmlElement("DropLines"), Serialized(Name = "DropLines"), Description("하강선"), Value, XlValue("DropLines")]
		public DropLines DropLines
		{
			get
			{
				if (Reference == null)
					return GetProperty("DropLines") as DropLines;

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;
						var c = s.Parent as ChartGroup;

						// Null is returned when the group has no drop lines, so "absent" shows as
						// null rather than as an empty wrapper.
						if (!c.HasDropLines)
							return null;

						return new DropLines(c.DropLines);
					}, null) as DropLines;
			}
		}
		[XmlElement("HiLoLines"), Serialized(Name = "HiLoLines"), Description("최고/최저값 연결선"), Value, XlValue("HiLoLines")]
		public HiLoLines HiLoLines
		{
			get
			{
				if (Reference == null)
					return GetProperty("HiLoLines") as HiLoLines;

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;
						var c = s.Parent as ChartGroup;

						// As with drop lines, the HasHiLoLines flag is checked first, and null
						// stands for none.
						if (!c.HasHiLoLines)
							return null;

						return new HiLoLines(c.HiLoLines);
					}, null) as HiLoLines;
			}
		}
		[XmlElement("SeriesLines"), Serialized(Name = "SeriesLines"), Description("계열선"), Value, XlValue("SeriesLines")]
		public SeriesLines SeriesLines
		{
			get
			{
				if (Reference == null)
					return GetProperty("SeriesLines") as SeriesLines;

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;
						var c = s.Parent as ChartGroup;

						// Series lines are checked the same way, through the group's
						// HasSeriesLines flag.
						if (!c.HasSeriesLines)
							return null;

						return new SeriesLines(c.SeriesLines);
					}, null) as SeriesLines;
			}
		}

		[XmlElement("UpDownBars"), Serialized(Name = "UpDownBars"), Description("양선/음선"), Value, XlValue("UpBars")]
		public UpDownBars UpDownBars
		{
			get
			{
				if (Reference == null)
					return GetProperty("UpDownBars") as UpDownBars;

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;
						var c = s.Parent as ChartGroup;

						if (!c.HasUpDownBars)
							return null;

						// DownBars is tried first. If reading it or building the wrapper throws,
						// the group's UpBars is wrapped instead, so a single UpDownBars object is
						// returned either way.
						try
						{
							return new UpDownBars(c.DownBars);
						}
						catch (Exception)
						{
							return new UpDownBars(c.UpBars);
						}
					}, null) as UpDownBars;
			}
		}

		[XmlElement("ErrorBars"), Serialized(Name = "ErrorBars"), Description("오차 막대"), Value, XlValue("ErrorBars")]
		public ErrorBars ErrorBars
		{
			get
			{
				if (Reference == null)
					return GetProperty("ErrorBars") as ErrorBars;

				return Common.GetCOMProperty(() =>
					{
						var s = Reference as Microsoft.Office.Interop.Excel.Series;

						// Unlike the line elements, error bars are checked and read on the series
						// itself rather than on its chart group.
						if (!s.HasErrorBars)
							return null;

						return new ErrorBars(s.ErrorBars);
					}, null) as ErrorBars;
			}
		}

		/// <summary>
		/// Keys are the property names used by GetPropertyName. The labels repeat the Description
		/// attributes above, so a label changed in one place must also be changed in the other.
		/// </summary>
		private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
		{
			{"Name", "축 제목"},
			{"ChartType", "차트 종류"},
			{"XValues", "항목"},
			{"Values", "값"},
			{"DataPoints", "데이터"},
			{"AxisGroup", "계열 축"},
			{"Overlap", "계열 겹치기"},
			{"GapWidth", "간격 너비"},
			{"GapDepth", "간격 깊이"},
			{"FirstSlice", "첫째 조각의 각"},
			{"Explosion", "쪼개진 원형"},
			{"SecondPlotSize", "둘째 영역 크기"},
			{"Split", "계열 분할"},
			{"DoughnutHoleSize", "도넛 구멍 크기"},
			{"BubbleSize", "거품 크기"},
			{"MarkerStyle", "표식 종류"},
			{"MarkerSize", "표식 크기"},
			{"MarkerColor", "표식 색"},
			{"SmoothLine", "완만한 선"},
			{"TrendLines", "추세선"},
			{"DropLines", "하강선"},
			{"HiLoLines", "최고/최저값 연결선"},
			{"UpDownBars", "양선/음선"},
			{"ErrorBars", "오차 막대"},
		};
	}
}
