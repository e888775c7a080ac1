/*
 * Checks a copy task by comparing the current region around one cell. Get serializes the cell at
 * the given Worksheet and Address with only its CurrentRegion member. Check rebuilds that answer
 * cell from JSON and compares its region with the same cell in the user's workbook. Both attach
 * the Excel instance to the deserialized parameters before reading them, and they turn an
 * InvalidIndexException from the lookups into a missing-worksheet message. Run does no work and
 * returns null.
 */
using Newtonsoft.Json;
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;
using System;

namespace MelvoVik.Excel2007.Action
{
    public class ITQCopyAction : IExcelAction
    {
        /// <summary>
        /// Parameter names this action accepts; Parameters returns this same array instance to
        /// every caller.
        /// </summary>
        private static string[] Params = { "Worksheet", "Address" };

        public static string[] Parameters()
        {
            return Params;
        }

        public static Type TargetObject(ActionParam _param)
        {
            // Returns null whatever the parameters hold, so this action names no target type.
            return null;
        }

        public string Get(Excel _instance, string _json_in_param, string _json_in_data)
        {
            ActionParam _param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            _param.Instance = _instance;

            try
            {
                Worksheet _worksheet = _param.Worksheet;
                if (_worksheet == null) throw new CheckErrorException("워크시트 인자가 없습니다.");
                string _value = _param.Address;
                if (_value == null) throw new CheckErrorException("셀 주소 인자가 없습니다.");

                Cell _cell = _worksheet.GetCell(_value);

                // Only CurrentRegion is serialized, and that is the only member Check reads back
                // from the answer.
                return _cell.Serialize(new string[] { "CurrentRegion" });
            }
            catch (InvalidIndexException ex) { throw new CheckErrorException(String.Format("'{0}' 워크시트가 존재하지 않습니다.", _param["Worksheet"])); }
        }

        public string Run(Excel _instance, string _json_in_param, string _json_in_data)
        {
            return null;
        }

        public bool Check(Excel _instance, string _json_in_param, string _json_in_data, string _json_in_answer, out string _json_out_result)
        {
            _json_out_result = null;
            ActionParam _param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            _param.Instance = _instance;

            try
            {
                Worksheet _worksheet = _param.Worksheet;
                if (_worksheet == null) throw new CheckErrorException("워크시트 인자가 없습니다.");
                string _value = _param.Address;
                if (_value == null) throw new CheckErrorException("셀 주소 인자가 없습니다.");

                CheckList _result = new CheckList("복사 영역");
                Cell _answerCell = Jsonable.CreateFrom(_json_in_answer) as Cell;
                Cell _userCell = _worksheet.GetCell(_value);

                // A differing region start is recorded but does not stop the column checks below,
                // so one call can report both entries.
                if (_answerCell.CurrentRegion.StartCell != _userCell.CurrentRegion.StartCell)
                    _result.Add("시작 위치", _answerCell.CurrentRegion.StartCell, _userCell.CurrentRegion.StartCell, "시작 위치가 정답과 다릅니다.", false);

                // A one-column user region counts as no copy having been made, whatever the
                // answer's width; for example, a user region at B2 that stays one column wide
                // fails here even if the answer region is also one column wide.
                if (_userCell.CurrentRegion.ColumnCount == 1)
                    _result.Add("복사", _answerCell.CurrentRegion.StartCell, null, "복사를 하지 않았거나 복사 위치가 정답과 다릅니다.", false);
                else if (_answerCell.CurrentRegion.ColumnCount != _userCell.CurrentRegion.ColumnCount)
                    _result.Add("복사", _answerCell.CurrentRegion.ColumnCount, _userCell.CurrentRegion.ColumnCount, "복사 한 영역의 크기가 정답과 다릅니다.", false);

                if (_result.HasData) _json_out_result = JsonConvert.SerializeObject(_result, Formatting.Indented);
                // Passes only when neither check added an entry; on a pass _json_out_result stays
                // null.
                return !_result.HasData;
            }
            catch (InvalidIndexException ex)
            {
                // Here a missing worksheet becomes an error entry and a false result instead of an
                // exception as in Get.
                CheckList _result = new CheckList();
                _result.AddError("워크시트", "있음", "없음", String.Format("'{0}' 워크시트가 존재하지 않습니다.", _param["Worksheet"]));
                _json_out_result = JsonConvert.SerializeObject(_result, Formatting.Indented);
                return false;
            }
        }
    }
}
