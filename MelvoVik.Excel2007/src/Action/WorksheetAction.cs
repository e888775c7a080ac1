/*
 * Reads and checks properties of a single worksheet named by the Worksheet parameter. Get
 * serializes the worksheet with only the properties listed under Property in the data array. Check
 * rebuilds that answer from JSON and compares it with the user's worksheet through
 * BaseAction.Check, with the worksheet's name as the label. Run only resolves the worksheet and
 * returns null.
 */
using Newtonsoft.Json;
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;
using System;

namespace MelvoVik.Excel2007.Action
{
    public class WorksheetAction : IExcelAction
    {
        private static string[] Params = { "Worksheet" };

        public static string[] Parameters()
        {
            return Params;
        }

        public static Type TargetObject(ActionParam _param)
        {
            return typeof(Worksheet);
        }

        public string Get(Excel _instance, string _json_in_param, string _json_in_data)
        {
            ActionParam _param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            _param.Instance = _instance;
            ActionData[] _data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            // Each ActionData contributes its Property value; a value that is not a string becomes
            // a null member.
            string[] _members = Array.ConvertAll(Common.Pluck(_data, "Property"), obj => obj as string);

            try
            {
                Worksheet _worksheet = _param.Worksheet;
                if (_worksheet == null) throw new CheckErrorException("워크시트 인자가 없습니다.");

                return _worksheet.Serialize(_members);
            }
            catch (InvalidIndexException ex) { throw new CheckErrorException(String.Format("'{0}' 워크시트가 존재하지 않습니다.", _param["Worksheet"])); }
        }

        public string Run(Excel _instance, string _json_in_param, string _json_in_data)
        {
            ActionParam _param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            _param.Instance = _instance;
            ActionData[] _data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);

            try
            {
                Worksheet _worksheet = _param.Worksheet;
                if (_worksheet == null) throw new CheckErrorException("워크시트 인자가 없습니다.");

                return null;
            }
            catch (InvalidIndexException ex) { throw new CheckErrorException(String.Format("'{0}' 워크시트가 존재하지 않습니다.", _param["Worksheet"])); }
        }

        public bool Check(Excel _instance, string _json_in_param, string _json_in_data, string _json_in_answer, out string _json_out_result)
        {
            _json_out_result = null;
            ActionParam _param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            _param.Instance = _instance;
            ActionData[] _data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            // The answer is rebuilt before the try block, so its failures do not reach the
            // worksheet catch below.
            Worksheet _answerWsht = Jsonable.CreateFrom(_json_in_answer) as Worksheet;

            try
            {
                Worksheet _worksheet = _param.Worksheet;
                if (_worksheet == null) throw new CheckErrorException("워크시트 인자가 없습니다.");
                CheckList _result = null;

                // BaseAction.Check assigns _result through ref, which the next line reads; its
                // entries carry the user's worksheet name as their label.
                bool _pass = BaseAction.Check(_worksheet.Name, _answerWsht, _worksheet, _data, ref _result);

                if (_result.HasData) _json_out_result = JsonConvert.SerializeObject(_result, Formatting.Indented);
                // _json_out_result stays null whenever no entry was recorded.
                return _pass;
            }
            catch (InvalidIndexException ex)
            {
                // A worksheet lookup failure becomes an error entry and a false result here, not a
                // thrown exception as in Get and Run.
                CheckList _result = new CheckList();
                _result.AddError("워크시트", "있음", "없음", String.Format("'{0}' 워크시트가 존재하지 않습니다.", _param["Worksheet"]));
                _json_out_result = JsonConvert.SerializeObject(_result, Formatting.Indented);
                return false;
            }
        }
    }
}
