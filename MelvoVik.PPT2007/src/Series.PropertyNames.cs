/*
 * Holds per-series property metadata: the keys that must be present and a label for each property
 * key. Error bars are read from the stored property set when no live Reference exists, otherwise
 * from the COM series.
 */
using Newtonsoft.Json.Linq;
using MelvoVik.OfficeInterop;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MelvoVik.PPT2007
{
	public partial class Series : ChartElement
	{
		/// <summary>
		/// Keys a series must define; only Name is listed.
		/// </summary>
		private static string[] RequiredProperties = new[]
		{
			"Name"
		};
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
			{"ErrorBars", "오차 막대"}
		};

		public ErrorBars ErrorBars
		{
			get
			{
				// Without a Reference, the value comes from the stored properties, and "as" gives
				// null if the stored value isn't ErrorBars.
				if (Reference == null)
					return GetProperty("ErrorBars") as ErrorBars;
				// Accessing Reference.ErrorBars only when HasErrorBars is true, so a series
				// without error bars yields null.
				return (ErrorBars)OfficeInterop.Common.GetCOMProperty(() => !Reference.HasErrorBars ? null : new ErrorBars(Reference.ErrorBars), null);
			}
		}
	}
}
