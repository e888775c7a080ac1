/*
 * Reads pivot tables and their fields from one workbook as answer JSON, and compares another
 * workbook against it. PivotTableAction works on a whole pivot table chosen by sheet and Index.
 * With no properties requested, it compares which fields sit in the filter, row, column, value and
 * calculated areas. PivotFieldDataAction works on the data range of one named field. It handles
 * the range either as a whole or cell by cell, depending on PerCell. In both classes Get produces
 * the JSON that Check deserializes, so the two methods of each class must keep matching shapes and
 * keys. Check reports findings in a CheckList serialized to the out parameter.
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
    public class PivotTableAction : IExcelAction
    {
        /// <summary>
        /// Worksheet names the sheet, and Index picks which pivot table on it is used.
        /// </summary>
        private static string[] Params = { "Worksheet", "Index" };

        public static string[] Parameters()
        {
            return Params;
        }

        public static Type TargetObject(ActionParam _param)
        {
            return typeof(PivotTable);
        }

        public string Get(Excel _instance, string _json_in_param, string _json_in_data)
        {
            var param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;
            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            string[] props = Array.ConvertAll(Common.Pluck(data, "Property"), obj => obj as string);

            try
            {
                //찾을 시트
                Worksheet worksheet = param.Worksheet;
                if (worksheet == null)
                    throw new CheckErrorException("워크시트 인자가 없습니다.");

                int index = param.Index;
                // An Index of 0 is treated as an absent argument.
                if (index == 0)
                    throw new CheckErrorException("인덱스 인자가 없습니다.");

                //찾을 인덱스
                var pivot = worksheet.GetPivotTable(index);
                if (pivot == null)
                    throw new CheckErrorException($"정답 문서에 {index}번째 피벗 테이블이 없습니다.");

                // Without requested properties, the output lists field membership by area instead
                // of table properties. It is a JSON object with one array per area.
                if (props.Length == 0)
                {
                    Dictionary<string, List<PivotField>> fields = new Dictionary<string, List<PivotField>>();
                    // These Korean keys are read back by Check under exactly the same names.
                    // Renaming one on either side breaks the comparison.
                    fields.Add("보고서 필터", new List<PivotField>(pivot.PageFields));
                    fields.Add("행", new List<PivotField>(pivot.RowFields));
                    fields.Add("열", new List<PivotField>(pivot.ColumnFields));
                    fields.Add("값", new List<PivotField>(pivot.DataFields));
                    fields.Add("계산", new List<PivotField>(pivot.CalculatedFields));
                    return JsonConvert.SerializeObject(fields);
                }
                return pivot.Serialize(props);
            }
            catch (InvalidIndexException e)
            {
                // An InvalidIndexException in the try block is reported as a missing sheet named
                // by the Worksheet parameter.
                throw new CheckErrorException($"'{param["Worksheet"]}' 워크시트가 존재하지 않습니다.");
            }
        }

        public string Run(Excel _instance, string _json_in_param, string _json_in_data)
        {
            return null;
        }

        /// <summary>
        /// Check follows the same branch as Get: with no properties it compares area membership,
        /// and otherwise it compares serialized pivot table properties.
        /// </summary>
        public bool Check(Excel _instance, string _json_in_param, string _json_in_data, string _json_in_answer, out string _json_out_result)
        {
            _json_out_result = null;
            var param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;
            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            string[] props = Array.ConvertAll(Common.Pluck(data, "Property"), obj => obj as string);

            try
            {
                //찾을 시트
                Worksheet worksheet = param.Worksheet;
                if (worksheet == null)
                    throw new CheckErrorException("워크시트 인자가 없습니다.");

                int index = param.Index;
                if (index == 0)
                    throw new CheckErrorException("인덱스 인자가 없습니다.");

                CheckList mlist = new CheckList();
                bool result = true;

                //찾을 인덱스
                var pivot = worksheet.GetPivotTable(index);
                if (pivot == null)
                {
                    // A missing pivot table is reported as one failed item naming the sheet, and
                    // the method returns at once.
                    mlist.Add("피벗 테이블", "있음", "없음", $"{worksheet.Name} 시트에 피벗 테이블이 없습니다.", false);
                    if (mlist.HasData)
                        _json_out_result = JsonConvert.SerializeObject(mlist, Formatting.Indented);
                    return false;
                }
                if (props.Length == 0)
                {
                    // Reads the answer dictionary that Get wrote in its no-property mode.
                    var mfields = JsonConvert.DeserializeObject<Dictionary<string, List<PivotField>>>(_json_in_answer);

                    List<PivotField> pageFields = mfields["보고서 필터"];
                    List<PivotField> rowFields = mfields["행"];
                    List<PivotField> columnFields = mfields["열"];
                    List<PivotField> dataFields = mfields["값"];
                    List<PivotField> calculatedFields = mfields["계산"];

                    // Each area is checked separately. Only lists that recorded something are
                    // attached as children of mlist.
                    CheckList cl1 = CheckFields("보고서 필터", pageFields, new List<PivotField>(pivot.PageFields));
                    // The CheckList is used here as a bool operand, so its conversion decides
                    // whether this area passed. && keeps result false after the first failing
                    // area, but later areas are still checked and reported.
                    result = result && cl1;
                    if(cl1.HasResult)
                        mlist.AddChild(cl1);

                    CheckList cl2 = CheckFields("행 필드", rowFields, new List<PivotField>(pivot.RowFields));
                    result = result && cl2;
                    if (cl2.HasResult)
                        mlist.AddChild(cl2);

                    CheckList cl3 = CheckFields("열 필드", columnFields, new List<PivotField>(pivot.ColumnFields));
                    result = result && cl3;
                    if (cl3.HasResult)
                        mlist.AddChild(cl3);

                    CheckList cl4 = CheckFields("값 필드", dataFields, new List<PivotField>(pivot.DataFields));
                    result = result && cl4;
                    if (cl4.HasResult)
                        mlist.AddChild(cl4);

                    CheckList cl5 = CheckFields("계산 필드", calculatedFields, new List<PivotField>(pivot.CalculatedFields));
                    result = result && cl5;
                    if (cl5.HasResult)
                        mlist.AddChild(cl5);
                }
                else
                {
                    // With properties requested, the answer is the single pivot table object that
                    // Get serialized.
                    var pt1 = Jsonable.CreateFrom(_json_in_answer) as PivotTable;
                    result = BaseAction.Check("피벗 테이블", pt1, pivot, data, ref mlist);
                }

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

        /// <summary>
        /// Matches fields by name only; their order and other properties are ignored. It consumes
        /// source: each field in target removes one same-named field from source, and a field with
        /// no match is recorded as extra. Whatever stays in source afterwards is recorded as
        /// missing. For example, answer [Region, Year] and target [Year, Month]: Year matches and
        /// is removed, Month is extra, and Region is missing.
        /// </summary>
        private CheckList CheckFields(String name, List<PivotField> source, List<PivotField> target)
        {
            CheckList list = new CheckList(name);
            foreach (var field in target)
            {
                // Only one answer entry is removed per match. Two same-named target fields
                // therefore need two same-named answer fields.
                var temp = source.Find(item => item.Name == field.Name);
                if (temp != null)
                    source.Remove(temp);
                else
                    list.Add(field.Name, "없음", null, "정답에는 존재하지 않는 필드입니다.", false);
            }

            foreach (var field in source)
                list.Add(field.Name, null, "없음", "필드가 존재하지 않습니다.", false);
            return list;
        }
    }

    public class PivotFieldDataAction : IExcelAction
    {
        /// <summary>
        /// Field names the pivot field whose data range is used. When PerCell is true, the range is
        /// handled one cell at a time.
        /// </summary>
        private static string[] Params = { "Worksheet", "Index", "Field", "PerCell" };

        public static string[] Parameters()
        {
            return Params;
        }

        public static Type TargetObject(ActionParam _param)
        {
            // PerCell is read as a nullable bool. A missing or non-bool value selects Range, and
            // only an explicit true selects Cell.
            var ispercell = _param.GetParameter("PerCell") as bool?;
            if (ispercell != null && ispercell.Value == true)
                return typeof(Cell);
            return typeof(Range);
        }

        public string Get(Excel _instance, string _json_in_param, string _json_in_data)
        {
            var param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;
            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            string[] props = Array.ConvertAll(Common.Pluck(data, "Property"), obj => obj as string);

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
                var pivot = worksheet.GetPivotTable(index);
                if (pivot == null)
                    throw new CheckErrorException($"정답 문서에 {index}번째 피벗 테이블이 없습니다.");

                // Field is resolved on the pivot table chosen above, so a missing Field argument
                // is only detected after that table is found.
                string field = param.GetParameter("Field") as string;
                if (field == null)
                    throw new CheckErrorException("필드 인자가 없습니다.");

                var pivotfield = pivot.GetField(field);
                if (pivotfield == null)
                    throw new CheckErrorException($"정답 문서의 피벗 테이블에 {field} 필드가 없습니다.");

                bool? isPerCell = param.GetParameter("PerCell") as bool?;
                var range = pivotfield.DataRange;
                // Without PerCell, the whole data range is serialized as one object.
                if (isPerCell == null || isPerCell.Value == false)
                    return range.Serialize(props);
                else
                {
                    // In PerCell mode, each cell is serialized and joined into a JSON array. For
                    // example, "[{c1},{c2}," loses its trailing comma and becomes "[{c1},{c2}]",
                    // and a range with no cells gives "[]".
                    StringBuilder builder = new StringBuilder();
                    builder.Append("[");
                    foreach (Cell cell in range.Cells)
                    {
                        builder.Append(cell.Serialize(props));
                        builder.Append(",");
                    }
                    if (builder.Length > 1)
                        builder.Remove(builder.Length - 1, 1);
                    builder.Append("]");
                    return builder.ToString();
                }
            }
            catch (InvalidIndexException e)
            {
                throw new CheckErrorException($"'{param["Worksheet"]}' 워크시트가 존재하지 않습니다.");
            }
        }

        public string Run(Excel _instance, string _json_in_param, string _json_in_data)
        {
            return null;
        }

        /// <summary>
        /// Compares the named field's data range with Get's output. In PerCell mode the comparison
        /// is cell by cell. A missing pivot table or field is returned as a failed item, while
        /// missing arguments are thrown.
        /// </summary>
        public bool Check(Excel _instance, string _json_in_param, string _json_in_data, string _json_in_answer, out string _json_out_result)
        {
            _json_out_result = null;
            var param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;
            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);

            try
            {
                CheckList mlist = null;
                bool result = true;
                //찾을 시트
                Worksheet worksheet = param.Worksheet;
                if (worksheet == null)
                    throw new CheckErrorException("워크시트 인자가 없습니다.");

                int index = param.Index;
                if (index == 0)
                    throw new CheckErrorException("인덱스 인자가 없습니다.");
                
                var pivot = worksheet.GetPivotTable(index);
                if (pivot == null)
                {
                    mlist = new CheckList();
                    mlist.Add("피벗 테이블", "있음", "없음", $"{worksheet.Name} 시트에 피벗 테이블이 없습니다.", false);
                    if (mlist.HasData)
                        _json_out_result = JsonConvert.SerializeObject(mlist, Formatting.Indented);
                    return false;
                }

                string field = param.GetParameter("Field") as string;
                if (field == null)
                    throw new CheckErrorException("필드 인자가 없습니다.");

                var pivotfield = pivot.GetField(field);
                if (pivotfield == null)
                {
                    mlist = new CheckList();
                    mlist.Add(field, "있음", "없음", $"피벗 테이블에 {field} 필드가 없습니다.", false);
                    if (mlist.HasData)
                        _json_out_result = JsonConvert.SerializeObject(mlist, Formatting.Indented);
                    return false;
                }

                bool? ispercell = param.GetParameter("PerCell") as bool?;
                var range = pivotfield.DataRange;
                if (ispercell == null || ispercell.Value == false)
                {
                    var range1 = Jsonable.CreateFrom(_json_in_answer) as Range;

                    // If the addresses differ, the ranges are not compared property by property;
                    // only the range mismatch is reported.
                    if (range1.Address != range.Address)
                    {
                        mlist = new CheckList(range.Address);
                        mlist.Add("범위", range1.Address, range.Address, "정답과 셀의 사용 범위가 일치하지 않습니다.", false);
                        result = false;
                    }
                    else
                        result = BaseAction.Check(field, range1, range, data, ref mlist);

                    if (mlist.HasData)
                        _json_out_result = JsonConvert.SerializeObject(mlist, Formatting.Indented);
                    return result;
                }
                else
                {
                    // In PerCell mode the answer is the cell array that Get wrote.
                    var range1 = JsonConvert.DeserializeObject<List<Cell>>(_json_in_answer);
                    List<Cell> cells = new List<Cell>(range.Cells);
                    List<string> ranges = new List<string>();

                    // Each span is built from the first and last cell addresses, such as "A2" and
                    // "A9" giving "A2:A9". Only the ends are compared, not the cell count in
                    // between.
                    string range1Addr = range1.First().Address + ":" + range1.Last().Address;
                    string range2Addr = cells.First().Address + ":" + cells.Last().Address;
                    if (range1Addr != range2Addr)
                    {
                        mlist = new CheckList(range.Address);
                        mlist.Add("범위", range1Addr, range2Addr, "정답과 셀의 사용 범위가 일치하지 않습니다.", false);
                        result = false;
                    }
                    else
                    {
                        mlist = new CheckList(range.Address);
                        // Cells are paired by position, which relies on both ranges listing their
                        // cells in the same order.
                        for (int x = 0; x < range1.Count; x++)
                        {
                            var range11 = range1[x];
                            var range21 = cells[x];
                            string rangestr = range21.Address;
                            // When both paired cells lie in the same merged area, only the first
                            // such cell is compared, and it is labeled with the merge area's
                            // address.
                            if (range11.IsMerged && range21.IsMerged && range11.MergeArea == range21.MergeArea)
                            {
                                // The ranges list remembers merge areas already compared, so later
                                // cells of the same area are skipped.
                                if (ranges.Contains(range21.MergeArea)) continue;
                                ranges.Add(range21.MergeArea);
                                rangestr = range21.MergeArea;
                            }

                            CheckList list = null;
                            bool checkResult = BaseAction.Check(rangestr, range11, range21, data, ref list);
                            result &= checkResult;
                            // Each cell's results are prefixed with its address, or with its merge
                            // area, so entries from different cells can be told apart.
                            mlist.Add(list.PrefixName(rangestr + "셀 "));
                        }
                    }
                }
                
                if (mlist.HasData)
                    _json_out_result = JsonConvert.SerializeObject(mlist, Formatting.Indented);
                return result;
            }
            catch (InvalidIndexException e)
            {
                CheckList mlist = new CheckList();
                // An InvalidIndexException from the lookups is reported as a failed result naming
                // the Worksheet parameter, not thrown.
                mlist.AddError("워크시트", (object)"있음", (object)"없음", $"'{param["Worksheet"]}' 워크시트가 존재하지 않습니다.");
                _json_out_result = JsonConvert.SerializeObject(mlist, Formatting.Indented);
                return false;
            }
        }
    }
}
