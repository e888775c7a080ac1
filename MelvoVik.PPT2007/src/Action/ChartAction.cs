/*
 * Reads and grades one chart on a PowerPoint slide, chosen by a slide number and a chart number.
 * Get deserializes the JSON parameters and the property list, finds the chart and returns it
 * serialized with only the requested properties, which serves as the stored answer. Check finds
 * the same chart in the instance under test, rebuilds the answer as a Chart and lets
 * BaseAction.Check compare the listed properties. It returns the verdict and, when there is
 * anything to report, an indented JSON result. Run returns null.
 */
using System;
using System.Xml;

using Newtonsoft.Json;

using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007.Action
{
	public class ChartAction : IPPTAction
	{
		/// <summary>
		/// Parameter names this action accepts, handed out through Parameters().
		/// </summary>
		private static string[] Params = new string[] { "SlideIndex", "ChartIndex" };
		public static string[] Parameters() { return Params; }
		public static Type TargetObject(ActionParam _param) { return typeof(Chart); }

		public string Get(PowerPoint _instance, string _json_in_param, string _json_in_data)
		{
			var param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
			param.Instance = _instance;
			var data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
			
			// Each ActionData's Property value becomes one entry; a value that isn't a string
			// becomes null through the as cast.
			string[] properties = Array.ConvertAll(data.Pluck("Property"), obj => { return obj as string; });

			try
			{
				// 파라미터 확인
				int slideIndex = param.SlideIndex;
				// A SlideIndex of 0 counts as not supplied or invalid.
				if (slideIndex == 0)
					throw new CheckErrorException("SlideIndex 인자를 입력하지 않았거나 값이 잘못됐습니다.");

				Slide slide = _instance.GetSlide(slideIndex);
				if (slide == null)
					throw new CheckErrorException(string.Format("{0}번 슬라이드가 정답 파일에 존재하지 않습니다.", slideIndex));

				int chartIndex = param.ChartIndex;
				if (chartIndex == 0)
					throw new CheckErrorException("ChartIndex 인자를 입력하지 않았거나 값이 잘못됐습니다.");

				Chart chart = slide.GetChart(chartIndex);
				if (chart == null)
					throw new CheckErrorException(string.Format("정답 파일의 {0}번 슬라이드에 {1}개째 차트가 없습니다.", slideIndex, chartIndex));

				// 결과 반환
				return chart.Serialize(properties);
			}
			catch(MelvoVik.OfficeInterop.InvalidIndexException)
			{
				// Every InvalidIndexException from the try block, whichever lookup raised it,
				// becomes the same ChartIndex error.
				throw new CheckErrorException("ChartIndex 인자가 잘못됐습니다.\r\n1 보다 작을 수 없습니다.");
			}
		}

		public string Run(PowerPoint _instance, string _json_in_param, string _json_in_data)
		{
			return null;
		}

		public bool Check(PowerPoint _instance, string _json_in_param, string _json_in_data, string _json_in_answer, out string _json_out_result)
		{
			_json_out_result = null;
            var param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
			param.Instance = _instance;
            var data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
			Chart answer = Jsonable.CreateFrom(_json_in_answer) as Chart;
			
			try
			{
				// 파라미터 체크
				int slideIndex = param.SlideIndex;
				if (slideIndex == 0)
					throw new CheckErrorException("SlideIndex 인자를 입력하지 않았거나 값이 잘못됐습니다.");

				string name = string.Format("{0}번 슬라이드", slideIndex);
				Slide slide = _instance.GetSlide(slideIndex);
				// In Check a missing slide or chart is a failed comparison
				// (CheckInvalidException), while a zero index stays a parameter error
				// (CheckErrorException).
				if (slide == null)
					throw new CheckInvalidException(name, "있음", "없음", "슬라이드가 없습니다.");

				int chartIndex = param.ChartIndex;
				if (chartIndex == 0)
					throw new CheckErrorException("ChartIndex 인자를 입력하지 않았거나 값이 잘못됐습니다.");

				Chart chart = slide.GetChart(chartIndex);
				if (chart == null)
					throw new CheckInvalidException("차트", "있음", "없음", string.Format("{0}번 슬라이드에 {1}개째 차트가 없습니다.", slideIndex, chartIndex));
					
				// 확인
                CheckList check_result = null;
				// check_result starts as null and is filled through ref by BaseAction.Check, which
				// the HasData test below relies on.
				bool result = BaseAction.Check("차트", answer, chart, data, ref check_result);
				if (check_result.HasData)
                    _json_out_result = JsonConvert.SerializeObject(check_result, Newtonsoft.Json.Formatting.Indented);
				return result;
			}
			catch(MelvoVik.OfficeInterop.InvalidIndexException)
			{
                // Here the index problem is reported as an error entry in the JSON result and the
                // check fails, instead of throwing as Get does.
                var check_result = new CheckList((string)null);
                check_result.AddError("차트", null, null, "ChartIndex 인자가 잘못됐습니다.\r\n1 보다 작을 수 없습니다.");
                _json_out_result = JsonConvert.SerializeObject(check_result, Newtonsoft.Json.Formatting.Indented);
                return false;
			}
		}
	}
}
