/*
 * Reads and grades the Nth table of a slide, where N is the Index parameter. Get returns that
 * table serialized with the requested properties, for use as the answer. Check finds the table at
 * the same position in the instance under test, rebuilds the answer as a Table and compares the
 * listed properties through BaseAction.Check. It produces an indented JSON result when there is
 * something to report. Both methods turn an InvalidIndexException from their try block into an
 * Index error: Get throws it, while Check returns a failed result. Run returns null.
 */
using System;
using System.Xml;

using Newtonsoft.Json;

using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007.Action
{
	public class TableShapeAction : IPPTAction
	{
		private static string[] Params = new string[] { "SlideIndex", "Index" };
		public static string[] Parameters() { return Params; }
		public static Type TargetObject(ActionParam _param) { return typeof(Table); }

		public string Get(PowerPoint _instance, string _json_in_param, string _json_in_data)
		{
			var param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
			param.Instance = _instance;
			var data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
			
			// Each ActionData's Property value becomes one entry; a value that isn't a string
			// becomes null.
			string[] properties = Array.ConvertAll(data.Pluck("Property"), obj => { return obj as string; });

			try
			{
				// 파라미터 확인
				int slideIndex = param.SlideIndex;
				if (slideIndex == 0)
					throw new CheckErrorException("SlideIndex 인자를 입력하지 않았거나 값이 잘못됐습니다.");

				Slide slide = _instance.GetSlide(slideIndex);
				if (slide == null)
					throw new CheckErrorException(string.Format("{0}번 슬라이드가 정답 파일에 존재하지 않습니다.", slideIndex));

				int tableIndex = param.Index;
				if (tableIndex == 0)
					throw new CheckErrorException("Index 인자를 입력하지 않았거나 값이 잘못됐습니다.");

				// Label for messages: plain for the first table, numbered from the second one on.
				string name = tableIndex > 1 ? string.Format("{0}번째 표", tableIndex) : "표";
				Table table = slide.GetTable(tableIndex);
				if (table == null)
					throw new CheckErrorException(string.Format("정답 파일의 {0}번 슬라이드에 {1}가 없습니다.", slideIndex, name));

				// 결과 반환
				return table.Serialize(properties);
			}
			catch(MelvoVik.OfficeInterop.InvalidIndexException)
			{
				// Whichever lookup raised the InvalidIndexException, it is reported as a bad
				// Index.
				throw new CheckErrorException("Index 인자가 잘못됐습니다.\r\n1 보다 작을 수 없습니다.");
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
			
			try
			{
				// 파라미터 체크
				int slideIndex = param.SlideIndex;
				if (slideIndex == 0)
					throw new CheckErrorException("SlideIndex 인자를 입력하지 않았거나 값이 잘못됐습니다.");

				string name = string.Format("{0}번 슬라이드", slideIndex);
				Slide slide = _instance.GetSlide(slideIndex);
				if (slide == null)
					throw new CheckInvalidException(name, "있음", "없음", "슬라이드가 없습니다.");

				int tableIndex = param.Index;
				if (tableIndex == 0)
					throw new CheckErrorException("TableIndex 인자를 입력하지 않았거나 값이 잘못됐습니다.");

				name = tableIndex > 1 ? string.Format("{0}번째 표", tableIndex) : "표";
				Table table = slide.GetTable(tableIndex);
				if (table == null)
					throw new CheckInvalidException("표", "있음", "없음", string.Format("{0}번 슬라이드에 {1}가 없습니다.", slideIndex, name));

				// The answer is only deserialized once both the slide and the table exist.
				Table answer = Jsonable.CreateFrom(_json_in_answer) as Table;

				// 체크
                CheckList check_result = new CheckList();
				// The fresh CheckList is passed by ref, so BaseAction.Check can fill it or replace
				// it.
				bool result = BaseAction.Check("표", answer, table, data, ref check_result);
				if (check_result.HasData)
					_json_out_result = JsonConvert.SerializeObject(check_result, Newtonsoft.Json.Formatting.Indented);
				return result;
			}
			catch(MelvoVik.OfficeInterop.InvalidIndexException)
			{
                // Reports the index problem as an error entry and fails the check instead of
                // throwing.
                var check_result = new CheckList((string)null);
                check_result.AddError("표", null, null, "Index 인자가 잘못됐습니다.\r\n1 보다 작을 수 없습니다.");
                _json_out_result = JsonConvert.SerializeObject(check_result, Newtonsoft.Json.Formatting.Indented);
                return false;
			}
		}
	}
}
