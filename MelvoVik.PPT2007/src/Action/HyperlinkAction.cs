/*
 * Reads and grades the Nth hyperlink on a slide, where N is the 1-based Index parameter. Get
 * returns that hyperlink serialized, in full when no properties are listed and otherwise limited
 * to them, for use as the answer. Check finds the hyperlink at the same position in the instance
 * under test and rebuilds the answer. It then compares either the whole object or the listed
 * properties, and writes an indented JSON result when there is something to report. Neither method
 * catches InvalidIndexException, and Run returns null.
 */
using System;
using System.Linq;

using Newtonsoft.Json;

using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007.Action
{
	public class HyperlinkAction : IPPTAction
	{
		private static string[] Params = new string[] { "SlideIndex", "Index" };
		public static string[] Parameters() { return Params; }
		public static Type TargetObject(ActionParam _param) { return typeof(Hyperlink); }

		public string Get(PowerPoint _instance, string _json_in_param, string _json_in_data)
		{
			var param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
			param.Instance = _instance;
			var data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
			
			// Parameter
			int slideIndex = param.SlideIndex;
			if (slideIndex == 0)
				throw new CheckErrorException("SlideIndex 인자가 없거나 값이 잘못됐습니다.");

			Slide myslide = _instance.GetSlide(slideIndex);
			if (myslide == null)
				throw new CheckErrorException(string.Format("{0}번 슬라이드가 정답 파일에 없습니다.", slideIndex));

			int index = param.Index;
			if (index == 0)
				throw new CheckErrorException("Index 인자가 없거나 값이 잘못됐습니다.");


            // The slide's hyperlinks are copied into an array so they can be counted and indexed;
            // Index 3 needs at least three entries and reads array[2].
            Hyperlink[] array = myslide.Hyperlinks.ToArray();
            if (array.Length < index)
                throw new CheckErrorException(string.Format("정답 파일에 {0}개째 하이퍼링크가 없습니다.", index));
			Hyperlink me = array[index - 1];

			string[] properties = Array.ConvertAll(data.Pluck("Property"), obj => { return obj as string; });
			// An empty property list means the hyperlink is serialized with all its properties.
			if (properties.Length == 0)
			{
				return me.Serialize();
			}
			else
			{
				return me.Serialize(properties);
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
			// Parameter
			int slideIndex = param.SlideIndex;
			if (slideIndex == 0)
				throw new CheckErrorException("SlideIndex 인자가 없거나 값이 잘못됐습니다.");

			Slide slide = _instance.GetSlide(slideIndex);
			if (slide == null)
				throw new CheckInvalidException(string.Format("{0}번 슬라이드", slideIndex), "있음", "없음", "정답과 다릅니다.");

			int index = param.Index;
			if (index == 0)
				throw new CheckErrorException("Index 인자가 없거나 값이 잘못됐습니다.");

			// Label used in results: plain for the first hyperlink, numbered from the second one
			// on.
			string name = index > 1 ? string.Format("{0}번째 하이퍼링크", index) : "하이퍼링크";
            
			Hyperlink[] array = slide.Hyperlinks.ToArray();
            if (array.Length < index)
            {
                // A slide with too few hyperlinks fails the check instead of raising a parameter
                // error.
                throw new CheckInvalidException(name, "있음", "없음", "정답과 다릅니다.");
            }

            // The answer is only rebuilt once the hyperlink under test is known to exist.
            Hyperlink answer = Jsonable.CreateFrom(_json_in_answer) as Hyperlink;
			Hyperlink mine = array[index - 1];
            
            // 확인
            CheckList check_result = new CheckList();
            bool result = true;
            // With no data entries, the answer and mine are compared with CheckOperation.Equal,
            // and the check passes only when that comparison yields no result entries.
            if(data == null || data.Length == 0)
            {
                // 파라미터에 프로퍼티가 정의되어 있지 않으면 하이퍼링크가 있는지만 체크한다.
                check_result = answer.Check(CheckOperation.Equal, mine);
                result = !check_result.HasResult;
            }
            else result = BaseAction.Check(name, answer, mine, data, ref check_result);
			if (check_result.HasData)
                _json_out_result = JsonConvert.SerializeObject(check_result, Formatting.Indented);

			return result;
		}
	}
}
