/*
 * Reads and compares the cells of one table on a slide. Get finds the slide by SlideIndex and the
 * table by the 1-based Index, then serializes the requested properties of every cell into a JSON
 * array. Check deserializes that array and pairs each stored cell with the cell at the same
 * Address in the table of the given presentation. It compares each pair through BaseAction.Check
 * and produces indented result JSON only when something was recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MelvoVik.OfficeInterop;
using MelvoVik.CheckModel;
using Newtonsoft.Json;
using MelvoVik.PPT2007;

namespace MelvoVik.PPT2007.Action
{
    public class TableAction : IPPTAction
    {

        public static string[] Parameters() { return Params; }
        /// <summary>
        /// SlideIndex and Index are both required and 1-based, and zero counts as missing.
        /// </summary>
        private static string[] Params = new string[] { "SlideIndex", "Index" };

        public static Type TargetObject(ActionParam _param)
        {
            return typeof(Cell);
        }

        public string Get(PowerPoint _instance, string _json_in_param, string _json_in_data)
        {
            // PARAMETERS
            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;

            // DATA
            ActionData[] jGetData = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            // Only each entry's Property value is kept, and non-string values become null through
            // the as cast.
            string[] properties = Array.ConvertAll<object, string>(jGetData.Pluck<ActionData>("Property"), (obj) => { return obj as string; });

            // RETURN DATA
            string json_out_data;
            try
            {
                int slideIndex = param.SlideIndex;
                if (slideIndex == 0) throw new CheckErrorException("SlideIndex 인자를 입력하지 않았거나 값이 잘못됐습니다.");
                Slide slide = _instance.GetSlide(slideIndex);
                if (slide == null) throw new CheckErrorException(string.Format("{0}번 슬라이드가 정답 파일에 존재하지 않습니다.", slideIndex));

                int index = param.Index;
                if (index == 0) throw new CheckErrorException("Index 인자를 입력하지 않았거나 값이 잘못됐습니다.");
                // Used only in messages: Index 1 reads as just the table, while Index 3 reads as
                // the third table.
                string tableDesc = index > 1 ? string.Format("{0}번째 표", index) : "표";
                Table table = slide.GetTable(index);
                if (table == null) throw new CheckErrorException(string.Format("정답 파일의 {0}번 슬라이드에 {1}가 없습니다.", slideIndex, tableDesc));

                StringBuilder builder = new StringBuilder();
                builder.Append("[");
                foreach (Cell target in table.Cells)
                {
                    builder.Append(target.Serialize(properties));
                    builder.Append(",");
                }
                // Drops the trailing comma; a table with no cells gives "[]".
                if (builder.Length > 1) builder.Remove(builder.Length - 1, 1);
                builder.Append("]");
                json_out_data = builder.ToString();
            }
            catch (InvalidIndexException)
            {
                // An InvalidIndexException from the lookups is reported as an Index error saying
                // the value cannot be below 1.
                throw new CheckErrorException(string.Format("Index 인자가 잘못됐습니다.\r\n1 보다 작을 수 없습니다."));
            }

            return json_out_data;
        }

        public string Run(PowerPoint _instance, string _json_in_param, string _json_in_data) { return null; }

        public bool Check(PowerPoint _instance, string _json_in_param, string _json_in_data, string _json_in_answer, out string _json_out_result)
        {
            _json_out_result = null;
            // PARAMETERS
            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;

            // DATA
            ActionData[] jCheckData = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);

            // RESULT
            bool bResult;
            try
            {
                int slideIndex = param.SlideIndex;
                if (slideIndex == 0) throw new CheckErrorException("SlideIndex 인자를 입력하지 않았거나 값이 잘못됐습니다.");
                string slideDesc = string.Format("{0}번 슬라이드", slideIndex);
                Slide slide = _instance.GetSlide(slideIndex);
                // A missing slide or table is a failed check here, raised as
                // CheckInvalidException, rather than the CheckErrorException that Get raises.
                if (slide == null) throw new CheckInvalidException(slideDesc, "있음", "없음", "슬라이드가 없습니다.");

                int index = param.Index;
                if (index == 0) throw new CheckErrorException("TableIndex 인자를 입력하지 않았거나 값이 잘못됐습니다.");
                string tableDesc = index > 1 ? string.Format("{0}번째 표", index) : "표";
                Table table = slide.GetTable(index);
                if (table == null) throw new CheckInvalidException("표", "있음", "없음", string.Format("{0}번 슬라이드에 {1}가 없습니다.", slideIndex, tableDesc));

                List<Cell> sourceCells = JsonConvert.DeserializeObject<List<Cell>>(_json_in_answer);
                // Pairing is by Address, not position, so cell order in the stored JSON does not
                // matter. Matched cells are removed, so two stored cells with the same address
                // pair with two different cells. Cells present only in the table are not reported.
                List<Cell> answerCells = new List<Cell>(table.Cells);
                CheckList cl = new CheckList();
                bool bReturn = true;

                foreach (Cell cell in sourceCells)
                {
                    Cell found = answerCells.Find((_target) => { return _target.Address == cell.Address; });
                    if (found == null)
                    {
                        cl.Add(cell.Address, "있음", "없음", "정답과 다릅니다.");
                        bReturn = false;
                    }
                    else
                    {
                        answerCells.Remove(found);
                        CheckList sub_cl = null;
                        bool bSubReturn = BaseAction.Check(cell.Address, cell, found, jCheckData, ref sub_cl);
                        bReturn &= bSubReturn;
                        // Cells that compare without entries add nothing to the result list.
                        if (sub_cl.HasData) cl.AddChild(sub_cl);
                    }
                }

                if (cl.HasData) _json_out_result = JsonConvert.SerializeObject(cl, Formatting.Indented);
                bResult = bReturn;
            }
            catch (InvalidIndexException)
            {
                // Index errors become an error entry in the result JSON and a false result rather
                // than an exception.
                CheckList cl = new CheckList(null);
                cl.AddError("표", null, null, "Index 인자가 잘못됐습니다.\r\n1 보다 작을 수 없습니다.");
                _json_out_result = JsonConvert.SerializeObject(cl, Formatting.Indented);
                bResult = false;
            }

            return bResult;
        }
    }
}
