/*
 * Answers Get, Run and Check requests for one cell named by the "Worksheet" and "Address"
 * parameters. Each method deserializes the parameter JSON, attaches the Excel instance, parses the
 * ActionData array, and then resolves the worksheet and cell. Get serializes the requested cell
 * properties. Check compares the user's cell, through BaseAction.Check, with an answer Cell
 * rebuilt from JSON. Run only resolves the cell and returns null. In every method a missing
 * parameter throws CheckErrorException.
 */
using System;
using System.Security.Cryptography;
using Newtonsoft.Json;
using MelvoVik.OfficeInterop;
using MelvoVik.CheckModel;

namespace MelvoVik.Excel2007.Action
{
    public class CellAction : IExcelAction
    {
        public static string[] Parameters()
        {
            return Params;
        }

        public static Type TargetObject(ActionParam _param)
        {
            return typeof(Cell);
        }

        public string Get(Excel _instance, string _json_in_param, string _json_in_data)
        {
            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
                // This must come before any read of param.Worksheet. Without an instance that
                // property returns null, which would be reported as a missing worksheet even when
                // the key is present.
                param.Instance = _instance;

            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            // Property names come from the "Property" field of each ActionData, and any entry that
            // is not a string becomes null.
            string[] properties = Array.ConvertAll(Common.Pluck(data, "Property"), obj => obj as string);

            // Only InvalidIndexException is caught, and it is rethrown as a CheckErrorException
            // that names the raw Worksheet parameter. The CheckErrorExceptions for missing
            // parameters pass through unchanged.
            try {
                Worksheet worksheet = param.Worksheet;
                if(worksheet == null) throw new CheckErrorException("워크시트 인자가 없습니다.");

                string address = param.Address;
                if(address == null) throw new CheckErrorException("셀 주소 인자가 없습니다.");

                Cell cell = worksheet.GetCell(address);

                return cell.Serialize(properties);
            }
            catch(InvalidIndexException) { throw new CheckErrorException(string.Format("'{0}' 워크시트가 존재하지 않습니다.", param["Worksheet"])); }
        }

        public string Run(Excel _instance, string _json_in_param, string _json_in_data)
        {
            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
                param.Instance = _instance;

            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);

            try {
                Worksheet worksheet = param.Worksheet;
                if(worksheet == null) throw new CheckErrorException("워크시트 인자가 없습니다.");

                string address = param.Address;
                if(address == null) throw new CheckErrorException("셀 주소 인자가 없습니다.");

                Cell cell = worksheet.GetCell(address);
            }
            catch(InvalidIndexException) { throw new CheckErrorException(string.Format("'{0}' 워크시트가 존재하지 않습니다.", param["Worksheet"])); }

            return null;
        }

        public bool Check(Excel _instance, string _json_in_param, string _json_in_data, string _json_in_answer, out string _json_out_result)
        {
            _json_out_result = null;
                    
            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
                param.Instance = _instance;

            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            Cell answer = Jsonable.CreateFrom(_json_in_answer) as Cell;

            try {
                Worksheet worksheet = param.Worksheet;
                if(worksheet == null) throw new CheckErrorException("워크시트 인자가 없습니다.");

                string address = param.Address;
                if(address == null) throw new CheckErrorException("셀 주소 인자가 없습니다.");

                Cell user = worksheet.GetCell(address);

                // The list is passed by ref so BaseAction.Check can supply it. JSON output is
                // produced only when the list holds data, so a result without notes leaves
                // _json_out_result null.
                CheckList message = null;
                bool result = BaseAction.Check(address, answer, user, data, ref message);
                if(message.HasData) _json_out_result = JsonConvert.SerializeObject(message, Formatting.Indented);

                return result;
            }
            catch(InvalidIndexException) {
                // Unlike Get and Run, Check does not throw for a bad worksheet: it reports a
                // failed result with a single error entry.
                CheckList message = new CheckList();
                message.AddError("워크시트", "있음", "없음", string.Format("'{0}' 워크시트가 존재하지 않습니다.", param["Worksheet"]));

                _json_out_result = JsonConvert.SerializeObject(message, Formatting.Indented);

                return false;
            }
        }

        /// <summary>
        /// These are the parameter names returned by Parameters().
        /// </summary>
        private static string[] Params = new string[] { "Worksheet", "Address" };
    }
}
