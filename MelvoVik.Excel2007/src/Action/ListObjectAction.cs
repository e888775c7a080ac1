/*
 * Serializes one table object, chosen by sheet and index, as the answer JSON (Get). Check compares
 * a second workbook's table at the same position against that JSON. Both methods resolve the same
 * Worksheet and Index parameters. Check reports a missing table, or an InvalidIndexException from
 * the lookup, as a failed result instead of throwing. Run does nothing and returns null.
 */
using Newtonsoft.Json;
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;
using System;

namespace MelvoVik.Excel2007.Action
{
    public class ListObjectAction : IExcelAction
    {
        /// <summary>
        /// Worksheet names the sheet, and Index chooses which table object on it to use.
        /// </summary>
        private static string[] Params = { "Worksheet", "Index" };

        public static string[] Parameters()
        {
            return Params;
        }

        public static Type TargetObject(ActionParam _param)
        {
            return typeof(ListObject);
        }

        public string Get(Excel _instance, string _json_in_param, string _json_in_data)
        {
            var param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;
            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            // Keeps the Property value of each data row as a string. These names limit which table
            // properties get serialized.
            string[] props = Array.ConvertAll(Common.Pluck(data, "Property"), obj => obj as string);

            try
            {
                //찾을 시트
                Worksheet worksheet = param.Worksheet;
                if (worksheet == null)
                    throw new CheckErrorException("워크시트 인자가 없습니다.");

                int index = param.Index;
                // An Index of 0 counts as a missing argument, so 0 is never used as a table index.
                if (index == 0)
                    throw new CheckErrorException("인덱스 인자가 없습니다.");

                //찾을 인덱스
                var list_object = worksheet.GetListObject(index);
                if (list_object == null)
                    throw new CheckErrorException($"정답 문서에 {index}번째 표 객체가 없습니다.");

                return list_object.Serialize(props);
            }
            catch (InvalidIndexException e)
            {
                // Any InvalidIndexException raised in the try block becomes an error naming the
                // Worksheet parameter as a missing sheet.
                throw new CheckErrorException($"'{param["Worksheet"]}' 워크시트가 존재하지 않습니다.");
            }
        }

        public string Run(Excel _instance, string _json_in_param, string _json_in_data)
        {
            return null;
        }

        public bool Check(Excel _instance, string _json_in_param, string _json_in_data, string _json_in_answer, out string _json_out_result)
        {
            _json_out_result = null;
            var param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;
            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            // The answer is rebuilt before the try block, from the object JSON that Get returns.
            ListObject list1 = Jsonable.CreateFrom(_json_in_answer) as ListObject;

            try
            {
                //찾을 시트
                Worksheet worksheet = param.Worksheet;
                if (worksheet == null)
                    throw new CheckErrorException("워크시트 인자가 없습니다.");

                int index = param.Index;
                if (index == 0)
                    throw new CheckErrorException("인덱스 인자가 없습니다.");

                //찾을 인덱스
                CheckList mlist = null;
                var list2 = worksheet.GetListObject(index);
                if (list2 == null)
                {
                    mlist = new CheckList();
                    // A missing table is reported as one failed item, and no properties are
                    // compared.
                    mlist.Add("표 객체", "있음", "없음", $"표 객체가 없습니다.", false);
                    if (mlist.HasData)
                        _json_out_result = JsonConvert.SerializeObject(mlist, Formatting.Indented);
                    return false;
                }

                // BaseAction.Check compares the chosen properties of the answer and the checked
                // table. It may fill mlist with the differences.
                bool result = BaseAction.Check("표 객체", list1, list2, data, ref mlist);
                if (mlist.HasData)
                    _json_out_result = JsonConvert.SerializeObject(mlist, Formatting.Indented);
                return result;
            }
            catch (InvalidIndexException e)
            {
                CheckList mlist = new CheckList();
                mlist.AddError("워크시트", (object)"있음", (object)"없음", $"'{param["Worksheet"]}' 워크시트가 존재하지 않습니다.");
                _json_out_result = JsonConvert.SerializeObject(mlist, Formatting.Indented);
                return false;
            }
        }
    }
}
