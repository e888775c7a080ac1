/*
 * Reads and checks shapes on a worksheet in one of two modes, chosen by the Method parameter. With
 * Method set, FindShape finds a single shape using Method and Value, and Get, Run and Check all
 * work on that one shape. Without Method, every shape from GetShapes is handled as a list. Get
 * serializes the properties named under Property, and Check deserializes the answer in the
 * matching form and compares it through BaseAction.Check. Worksheet lookup errors become a
 * missing-worksheet message in Get and Run and a failing result in Check.
 */
using Newtonsoft.Json;
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MelvoVik.Excel2007.Action
{
    public class ShapeAction : IExcelAction
    {
        private static string[] Params = { "Worksheet", "Method", "Value" };

        public static string[] Parameters()
        {
            return Params;
        }

        public static Type TargetObject(ActionParam _param)
        {
            return typeof(Shape);
        }

        public string Get(Excel _instance, string _json_in_param, string _json_in_data)
        {
            ActionParam _param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            _param.Instance = _instance;
            ActionData[] _data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            string[] _members = Array.ConvertAll(Common.Pluck(_data, "Property"), obj => obj as string);

            try
            {
                Worksheet _sheet = _param.Worksheet;
                if (_sheet == null) throw new CheckErrorException("워크시트 인자가 없습니다.");
                string _method = _param.GetParameter("Method") as string;
                // Method alone decides the mode; Value is required once Method is given and is
                // ignored without it.
                if (_method != null)
                {
                    string _value = _param.GetParameter("Value") as string;
                    if (_value == null) throw new CheckErrorException("도형 탐색 값 인자가 없습니다.");

                    Shape _shape = _sheet.FindShape(_method, _value);
                    // A shape missing from the answer document is an error that names the sheet,
                    // the property and the value searched for.
                    if (_shape == null) throw new CheckErrorException(String.Format("정답 파일의 '{0}' 시트에서 '{1}' 속성이 '{2}'에 해당하는 도형을 찾을 수 없습니다.", _sheet.Name, _method, _value));

                    return _shape.Serialize(_members);
                }
                else
                {
                    // The list form writes each shape's JSON in GetShapes order, joined by commas
                    // inside brackets; no shapes gives "[]".
                    StringBuilder strBld = new StringBuilder();
                    strBld.Append("[");
                    foreach (Shape _shape in _sheet.GetShapes())
                    {
                        strBld.Append(_shape.Serialize(_members));
                        strBld.Append(",");
                    }
                    if (strBld.Length > 1) strBld.Remove(strBld.Length - 1, 1);
                    strBld.Append("]");
                    return strBld.ToString();
                }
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
                Worksheet _wsht = _param.Worksheet;
                if (_wsht == null) throw new CheckErrorException("워크시트 인자가 없습니다.");
                string _method = _param.GetParameter("Method") as string;
                if (_method != null)
                {
                    string _value = _param.GetParameter("Value") as string;
                    if (_value == null) throw new CheckErrorException("도형 탐색 값 인자가 없습니다.");

                    Shape _shape = _wsht.FindShape(_method, _value);
                    // Unlike Get, a missing shape here raises CheckInvalidException, which carries
                    // a shape label apart from the message.
                    if (_shape == null) throw new CheckInvalidException("도형", String.Format("'{0}' 속성이 '{1}'에 해당하는 도형을 찾을 수 없습니다.", _method, _value));

                    return null;
                }
                else
                {
                    foreach (Shape _shape in _wsht.GetShapes())
                    {

                    }
                    return null;
                }
            }
            catch (InvalidIndexException ex) { throw new CheckErrorException(String.Format("'{0}' 워크시트가 존재하지 않습니다.", _param["Worksheet"])); }
        }

        public bool Check(Excel _instance, string _json_in_param, string _json_in_data, string _json_in_answer, out string _json_out_result)
        {
            _json_out_result = null;
            ActionParam _param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            _param.Instance = _instance;
            ActionData[] _data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);

            try
            {
                Worksheet _sheet = _param.Worksheet;
                if (_sheet == null) throw new CheckErrorException("워크시트 인자가 없습니다.");
                // _result and _pass are shared by both modes and serialized once at the end.
                string _method = _param.GetParameter("Method") as string;
                CheckList _result = null;
                bool _pass = true;
                if (_method != null)
                {
                    string _value = _param.GetParameter("Value") as string;
                    if (_value == null) throw new CheckErrorException("도형 탐색 값 인자가 없습니다.");

                    Shape _answerShp = Jsonable.CreateFrom(_json_in_answer) as Shape;
                    Shape _userShp = _sheet.FindShape(_method, _value);

                    // A shape missing from the user's sheet is a failed check with one entry, not
                    // an error.
                    if (_userShp == null)
                    {
                        _result = new CheckList();
                        _result.Add("도형", "있음", "없음", String.Format("'{0}'이 '{1}'인 도형을 찾을 수 없습니다.", _method, _value), false);
                        _pass = false;
                    }
                    else
                        _pass = BaseAction.Check("도형", _answerShp, _userShp, _data, ref _result);
                }
                else
                {
                    List<Shape> _answerShps = JsonConvert.DeserializeObject<List<Shape>>(_json_in_answer);
                    List<Shape> _userShps = new List<Shape>(_sheet.GetShapes());

                    // In list mode, a count mismatch fails at once without comparing any shape; an
                    // answer with 3 shapes against a user's 2 records only the count entry.
                    if (_answerShps.Count != _userShps.Count)
                    {
                        _result = new CheckList("도형");
                        _result.Add("도형 개수", _answerShps.Count, _userShps.Count, "정답과 도형의 개수가 일치하지 않습니다.", false);
                        _pass = false;
                    }
                    else
                    {
                        _result = new CheckList("도형");
                        // Shapes are paired by index, so a match depends on GetShapes returning
                        // them in the same order as in the answer document; each pair is labelled
                        // with the answer shape's name.
                        for(int _index = 0; _index < _answerShps.Count; _index++)
                        {
                            Shape _answerShp = _answerShps[_index];
                            Shape _userShp = _userShps[_index];

                            CheckList _each = null;
                            bool _eachPass = BaseAction.Check(_answerShp.Name, _answerShp, _userShp, _data, ref _each);
                            
                            // Every pair is compared even after a failure, and one failing pair
                            // makes the whole check fail.
                            _pass = (_pass && _eachPass);
                            // Each shape's list is added as it is, without the address prefix that
                            // RangeAction puts on cell entries.
                            _result.Add(_each);
                        }
                    }
                }
                // The JSON result is written only when some entry was added; the return value
                // comes from _pass alone.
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
