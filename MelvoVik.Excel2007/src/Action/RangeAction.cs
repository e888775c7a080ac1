/*
 * Reads and checks a cell range given by worksheet and address, either as one Range or, when
 * PerCell is true, as a list of Cell objects. Get serializes the requested properties in the
 * chosen form. Check deserializes the answer in the same form and compares it with the user's
 * range, first by address and then property by property through BaseAction.Check. TargetObject
 * applies the same PerCell rule to name Range or Cell. Run only resolves the range and returns
 * null.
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
    public class RangeAction : IExcelAction
    {
        private static string[] Params = { "Worksheet", "Address", "PerCell" };

        public static string[] Parameters()
        {
            return Params;
        }

        public static Type TargetObject(ActionParam _param)
        {
            // PerCell being missing, not a bool, or false selects Range; only a true value selects
            // Cell.
            bool? perCell = _param.GetParameter("PerCell") as bool?;
            if (perCell == null || !perCell.Value) return typeof(Range);
            else return typeof(Cell);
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
                string _address = _param.Address;
                if (_address == null) throw new CheckErrorException("셀 주소 인자가 없습니다.");
                bool? _perCell = _param.GetParameter("PerCell") as bool?;
                Range _range = _sheet.GetRange(_address);
                // Without PerCell, the whole range is serialized as one object.
                if (_perCell == null || !_perCell.Value) return _range.Serialize(_members);
                else
                {
                    // The JSON array is built by hand from each cell's serialized text; two cells
                    // give "[{...},{...}]".
                    StringBuilder strBld = new StringBuilder();
                    strBld.Append("[");
                    foreach (Cell _cell in _range.Cells)
                    {
                        strBld.Append(_cell.Serialize(_members));
                        strBld.Append(",");
                    }
                    // Drops the trailing comma; with no cells the builder holds only "[" and the
                    // result is "[]".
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
                Worksheet _sheet = _param.Worksheet;
                if (_sheet == null) throw new CheckErrorException("워크시트 인자가 없습니다.");
                string _address = _param.Address;
                if (_address == null) throw new CheckErrorException("셀 주소 인자가 없습니다.");
                bool? _perCell = _param.GetParameter("PerCell") as bool?;
                Range _range = _sheet.GetRange(_address);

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

            try
            {
                Worksheet _sheet = _param.Worksheet;
                if (_sheet == null) throw new CheckErrorException("워크시트 인자가 없습니다.");
                string _address = _param.Address;
                if (_address == null) throw new CheckErrorException("셀 주소 인자가 없습니다.");
                bool? _perCell = _param.GetParameter("PerCell") as bool?;
                Range _userRange = _sheet.GetRange(_address);

                CheckList _result = null;
                bool _pass = true;
                if (_perCell == null || !_perCell.Value)
                {
                    Range _answerRange = Jsonable.CreateFrom(_json_in_answer) as Range;

                    // In range mode, differing addresses fail at once and skip the property
                    // comparison; only matching addresses go on to BaseAction.Check, which assigns
                    // _result through ref.
                    if (_answerRange.Address != _userRange.Address)
                    {
                        _result = new CheckList(_userRange.Address);
                        _result.Add("범위", _answerRange.Address, _userRange.Address, "정답과 셀의 사용 범위가 일치하지 않습니다.", false);
                        _pass = false;
                    }
                    else
                        _pass = BaseAction.Check(_address, _answerRange, _userRange, _data, ref _result);
                    
                    if (_result.HasData) _json_out_result = JsonConvert.SerializeObject(_result, Formatting.Indented);
                    return _pass;
                }
                else
                {
                    // Per-cell answers are a JSON array of cells, the form Get writes in PerCell
                    // mode, and they are compared with the user's cells by position.
                    List<Cell> _answerCells = JsonConvert.DeserializeObject<List<Cell>>(_json_in_answer);
                    List<Cell> _userCells = new List<Cell>(_userRange.Cells);
                    List<string> _mergeAddresses = new List<string>();

                    // 병합된 경우 범위가 특정 크기로 지정되지 않으므로, 범위를 loop를 돌려보고 병합되었다면 같은 범위는 비교를 하지 않도록 생성된 목록으로 검사한다.
                    string _answerStartAddress = _answerCells.First().Address + ":" + _answerCells.Last().Address;
                    // Both spans are written as first:last, so cells from A1 to B2 give "A1:B2";
                    // First and Last need at least one cell, and an empty list throws
                    // InvalidOperationException.
                    string _userStartAddress = _userCells.First().Address + ":" + _userCells.Last().Address;
                    if (_answerStartAddress != _userStartAddress)
                    {
                        _result = new CheckList(_userRange.Address);
                        _result.Add("범위", _answerStartAddress, _userStartAddress, "정답과 셀의 사용 범위가 일치하지 않습니다.", false);
                        _pass = false;
                    }
                    else
                    {
                        _result = new CheckList(_userRange.Address);
                        // Cells are paired by index, so both lists must follow the same order;
                        // every pair is compared even after a failure, and _pass ends false if any
                        // pair failed.
                        for (int _index = 0; _index < _answerCells.Count; _index++)
                        {
                            Cell _answerCell = _answerCells[_index];
                            Cell _userCell = _userCells[_index];

                            string cellAddr = _userCell.Address;
                            // 병합이 되어있는 셀은 기준이 병합된 항목의 시작 주소로 결정되므로, 실제 어느 셀을 기준으로 한 병합셀인지 검사
                            if (_answerCell.IsMerged && _userCell.IsMerged && _answerCell.MergeArea == _userCell.MergeArea)
                            {
                                // When both cells sit in the same merge area, such as A1:B1, the
                                // area is compared once at the first of its cells in loop order,
                                // and its later cells are skipped.
                                if (_mergeAddresses.Contains(_userCell.MergeArea)) continue;
                                _mergeAddresses.Add(_userCell.MergeArea);
                                // The merge area address then labels the entries in place of the
                                // single cell address.
                                cellAddr = _userCell.MergeArea;
                            }

                            CheckList _each = null;
                            bool _eachPass = BaseAction.Check(cellAddr, _answerCell, _userCell, _data, ref _each);

                            _pass = (_pass && _eachPass);
                            // Each cell's entries, from the list that BaseAction.Check assigned,
                            // are prefixed with its address or merge area and gathered into the
                            // range-level list.
                            _result.Add(_each.PrefixName(cellAddr + "셀 "));
                        }
                    }
                    if (_result.HasData) _json_out_result = JsonConvert.SerializeObject(_result, Formatting.Indented);
                    return _pass;
                }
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
