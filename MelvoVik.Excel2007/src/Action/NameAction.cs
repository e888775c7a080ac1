/*
 * Reads and checks a named object (Name) that is looked up by worksheet name and name. Get
 * serializes the answer document's name with only the properties listed under Property in the data
 * array. Check deserializes that answer and compares it property by property, through
 * BaseAction.Check, with the name found in the user's document. Run only confirms that the name
 * exists on the worksheet and returns null. A missing parameter raises CheckErrorException, and an
 * InvalidIndexException from a lookup becomes a missing-worksheet message in Get and Run or a
 * failing result in Check.
 */
using Newtonsoft.Json;
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;
using System;

namespace MelvoVik.Excel2007.Action
{
    public class NameAction : IExcelAction
    {
        private static string[] Params = { "Worksheet", "Name" };

        public static string[] Parameters()
        {
            return Params;
        }

        public static Type TargetObject(ActionParam _param)
        {
            return typeof(Name);
        }

        public string Get(Excel _instance, string _json_in_param, string _json_in_data)
        {
            ActionParam _param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            _param.Instance = _instance;
            ActionData[] _data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            // Collects the Property value of each ActionData as the member list to serialize; any
            // value that is not a string becomes null through the as cast.
            string[] _members = Array.ConvertAll(Common.Pluck(_data, "Property"), obj => obj as string);

            try
            {
                // The worksheet goes to GetName as a raw name string and is not resolved through
                // _param.Worksheet as in Run.
                string _worksheetName = _param.GetParameter("Worksheet") as string;
                if (_worksheetName == null) throw new CheckErrorException("워크시트 인자가 없습니다.");
                string _name = _param.GetParameter("Name") as string;
                if (_name == null) throw new CheckErrorException("이름 인자가 없습니다.");

                Name _worksheet = _instance.GetName(_worksheetName, _name);
                if (_worksheet == null) throw new CheckErrorException(String.Format("정답 문서에 '{0}'에 해당하는 이름 객체가 없습니다.", _name));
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
                string _name = _param.GetParameter("Name") as string;
                if (_name == null) throw new CheckErrorException("이름 인자가 없습니다.");

                // Unlike Get and Check, the lookup here goes through the resolved Worksheet object
                // and not the instance-level GetName.
                Name _name2 = _worksheet.GetName(_name);
                if (_name2 == null) throw new CheckErrorException(String.Format("정답 문서에 '{0}'에 해당하는 이름 객체가 없습니다.", _name));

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
            // The answer is rebuilt before the try block, so a failure here is not turned into a
            // worksheet error by the catch below.
            Name _answerWsht = Jsonable.CreateFrom(_json_in_answer) as Name;

            try
            {
                string _worksheetName = _param.GetParameter("Worksheet") as string;
                if (_worksheetName == null) throw new CheckErrorException("워크시트 인자가 없습니다.");
                string _name = _param.GetParameter("Name") as string;
                if (_name == null) throw new CheckErrorException("이름 인자가 없습니다.");

                CheckList _result = null;
                Name _userWsht = _instance.GetName(_worksheetName, _name);
                // A missing user name is a failed check, not an error: one entry is recorded and
                // serialized, and the property comparison is skipped.
                if (_userWsht == null)
                {
                    _result = new CheckList();
                    _result.Add("이름", "있음", "없음", String.Format("'{0}'에 해당하는 이름 객체가 없습니다.", _name), false);
                    if (_result.HasData) _json_out_result = JsonConvert.SerializeObject(_result, Formatting.Indented);
                    return false;
                }

                // BaseAction.Check fills _result through ref, and the next line reads
                // _result.HasData, so this depends on the call assigning _result.
                bool _pass = BaseAction.Check("이름", _answerWsht, _userWsht, _data, ref _result);

                if (_result.HasData) _json_out_result = JsonConvert.SerializeObject(_result, Formatting.Indented);
                return _pass;
            }
            catch (InvalidIndexException ex)
            {
                CheckList _result = new CheckList();
                _result.AddError("워크시트", "있음", "없음", String.Format("'{0}' 워크시트가 존재하지 않습니다.", _param["Worksheet"]));
                _json_out_result = JsonConvert.SerializeObject(_result, Formatting.Indented);
                return false;
            }
        }
    }
}
