/*
 * Reads and grades the conditional format whose range equals the "Address" parameter, on the
 * worksheet named by "Worksheet". Get and Run deserialize the parameters, attach the Excel
 * instance and locate the condition. They throw CheckErrorException when a parameter or the
 * condition is missing, and Get then returns the whole condition serialized. Check compares a user
 * condition with an answer FormatCondition rebuilt from JSON. A missing condition or a different
 * type stops it at once; number format, listed properties and per-cell results are gathered into
 * one CheckList whose contents decide the verdict.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using MelvoVik.OfficeInterop;
using MelvoVik.CheckModel;

namespace MelvoVik.Excel2007.Action
{
    public class FormatConditionAction : IExcelAction
    {
        public static string[] Parameters()
        {
            return Params;
        }

        public static Type TargetObject(ActionParam _param)
        {
            return typeof(FormatCondition);
        }

        public string Get(Excel _instance, string _json_in_param, string _json_in_data)
        {
            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
                // Set this before reading param.Worksheet, which gives null without an instance.
                param.Instance = _instance;

            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            string[] properties = Array.ConvertAll(Common.Pluck(data, "Property"), obj => obj as string);

            try {
                Worksheet worksheet = param.Worksheet;
                if(worksheet == null) throw new CheckErrorException("워크시트 인자가 없습니다.");

                string address = param.Address;
                if(address == null) throw new CheckErrorException("셀 주소 인자가 없습니다.");

                FormatCondition condition = worksheet.GetFormatCondition(address);
                // Get words a missing condition in terms of the answer file, while Run's message
                // leaves that out.
                if(condition == null) throw new CheckErrorException(string.Format("정답 파일에 '{0}' 범위를 갖는 조건부 서식이 존재하지 않습니다.", address));

                return condition.Serialize();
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

                FormatCondition condition = worksheet.GetFormatCondition(address);
                if(condition == null) throw new CheckErrorException(string.Format("'{0}' 범위를 갖는 조건부 서식이 존재하지 않습니다.", address));

                // On success Run returns null; its only effect is the checks above.
                return null;
            }
            catch(InvalidIndexException) { throw new CheckErrorException(string.Format("'{0}' 워크시트가 존재하지 않습니다.", param["Worksheet"])); }
        }

        public bool Check(Excel _instance, string _json_in_param, string _json_in_data, string _json_in_answer, out string _json_out_result)
        {
            _json_out_result = null;
                    
            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
                param.Instance = _instance;

            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            FormatCondition answer = Jsonable.CreateFrom(_json_in_answer) as FormatCondition;

            try {
                Worksheet worksheet = param.Worksheet;
                if(worksheet == null) throw new CheckErrorException("워크시트 인자가 없습니다.");

                string address = param.Address;
                if(address == null) throw new CheckErrorException("셀 주소 인자가 없습니다.");

                // This headed CheckList collects every difference. Its contents, not the flag
                // returned by BaseAction.Check, decide the result at the end.
                CheckList message = new CheckList("조건부 서식");

                FormatCondition user = worksheet.GetFormatCondition(address);
                // A missing user condition fails at once, with a single entry naming the sheet and
                // the range.
                if(user == null) {
                    message.Add("조건부 서식", "있음", "없음", string.Format("사용자 파일의 '{0}' 시트에 범위가 '{1}'인 조건부 서식이 없습니다.", worksheet.Name, address), false);
                    
                    _json_out_result = JsonConvert.SerializeObject(message, Formatting.Indented);                    

                    return false;
                }

                // A different condition type also ends the check at once, before number format,
                // listed properties or results are compared.
                if(answer.Type != user.Type) {
                    message.Add("종류", answer.Type, user.Type, "값이 정답과 다릅니다.", false);

                    _json_out_result = JsonConvert.SerializeObject(message, Formatting.Indented);
                    return false;
                }

                // A number-format difference is recorded, but the remaining comparisons still run.
                if(answer.NumberFormat != user.NumberFormat) message.Add("표시 형식", answer.NumberFormat, user.NumberFormat, "값이 정답과 다릅니다.", false);

                CheckList check = new CheckList();
                // Comparisons for the ActionData properties go into a separate list that is then
                // merged into message. The returned flag is overwritten below.
                bool result = BaseAction.Check("조건부 서식", answer, user, data, ref check);
                message.Add(check);

                FormatCondition.Result[] aresults = answer.Results;
                FormatCondition.Result[] uresults = user.Results;

                // Walks the answer's results by position. The first address mismatch (wrong order)
                // or enable mismatch adds one entry and ends the loop. For example, answer [A1 on,
                // A2 off] against user [A1 on, A2 on] adds one entry for A2 at i = 1.
                for(int i = 0; i < aresults.Length; i++)
                {
                    if(aresults[i].Address != uresults[i].Address) {
                        message.AddError("적용 결과", aresults[i].Address, uresults[i].Address, "조건부 서식의 적용 결과값의 순서가 잘못됐습니다.");

                        break;
                    }

                    if(aresults[i].Enable != uresults[i].Enable) {
                        message.Add("적용 결과", aresults[i].Enable, uresults[i].Enable, string.Format("'{0}' 셀의 조건부 서식 적용 결과가 정답과 다릅니다.", aresults[i].Address), false);

                        break;
                    }
                }

                // The check passes only when message holds no data, and the JSON is written only
                // on failure.
                result = message.HasData;
                if(result) _json_out_result = JsonConvert.SerializeObject(message, Formatting.Indented);

                return !result;
            }
            catch(InvalidIndexException) {
                // A bad worksheet becomes a failed result with one error entry rather than an
                // exception.
                CheckList message = new CheckList();
                message.AddError("워크시트", "있음", "없음", string.Format("'{0}' 워크시트가 존재하지 않습니다.", param["Worksheet"]));

                _json_out_result = JsonConvert.SerializeObject(message, Formatting.Indented);

                return false;
            }
        }

        private static string[] Params = new string[] { "Worksheet", "Address" };
    }
}
