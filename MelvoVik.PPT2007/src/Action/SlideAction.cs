/*
 * Reads and grades a whole slide chosen by SlideIndex. Get returns the slide serialized with the
 * requested properties, for use as the answer. Check rebuilds that answer as a Slide and compares
 * it with the same slide of the instance under test through BaseAction.Check. It writes an
 * indented JSON result when there is something to report. There is no InvalidIndexException
 * handler here, so any such exception reaches the caller.
 */
using System;
using System.Xml;

using Newtonsoft.Json;

using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007.Action
{
	public class SlideAction : IPPTAction
	{
		private static string[] Params = new string[] { "SlideIndex" };
		public static string[] Parameters() { return Params; }
		public static Type TargetObject(ActionParam _param) { return typeof(Slide); }

		public string Get(PowerPoint _instance, string _json_in_param, string _json_in_data)
		{
			var param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
			param.Instance = _instance;
			var data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
			
			string[] properties = Array.ConvertAll(data.Pluck("Property"), obj => { return obj as string; });
			int slideIndex = param.SlideIndex;
			// Zero means the argument was left out or is invalid.
			if (slideIndex == 0)
				throw new CheckErrorException("SlideIndex 인자를 입력하지 않았거나 값이 잘못됐습니다.");

			Slide slide = _instance.GetSlide(slideIndex);
			if (slide == null)
				throw new CheckErrorException(string.Format("{0}번 슬라이드가 정답 파일에 존재하지 않습니다.", slideIndex));

			return slide.Serialize(properties);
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
			Slide answer = Jsonable.CreateFrom(_json_in_answer) as Slide;
			
			// Parameter
			int slideIndex = param.SlideIndex;
			if (slideIndex == 0)
				throw new CheckErrorException("SlideIndex 인자를 입력하지 않았거나 값이 잘못됐습니다.");			
			string name = string.Format("{0}번 슬라이드", slideIndex);
			Slide slide = _instance.GetSlide(slideIndex);
			// A missing slide fails the check rather than raising a parameter error.
			if (slide == null)
				throw new CheckInvalidException(name, "있음", "없음", "슬라이드가 없습니다.");
			
			// 확인
            CheckList check_result = null;
            // check_result stays null until BaseAction.Check assigns it through ref, and the
            // HasData test depends on that.
            bool result = BaseAction.Check(name, answer, slide, data, ref check_result);
            if (check_result.HasData)
                _json_out_result = JsonConvert.SerializeObject(check_result, Newtonsoft.Json.Formatting.Indented);
            return result;
		}
	}
}
