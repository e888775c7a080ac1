/*
 * Lets a checker pull chart shapes out of one workbook as JSON (Get), confirm they can be found
 * (Run), and compare another workbook's shapes against that JSON (Check). All three methods take
 * the same JSON parameters and locate the chart the same way. Get's output is the answer that
 * Check later reads back: a single object when a Method is given, otherwise an array. Check turns
 * differences into a CheckList, serialized as indented JSON into the out parameter. A chart that
 * cannot be found is thrown as an error from Get and Run, but reported as a failed result from
 * Check.
 */
using Newtonsoft.Json;
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;
using System;
using System.Collections.Generic;
using System.Text;

namespace MelvoVik.Excel2007.Action
{
    public class ChartShapeAction : IExcelAction
    {
        /// <summary>
        /// Worksheet selects the sheet whose chart is used. Method and Value together pick one
        /// shape; without Method, every shape of the chart is taken.
        /// </summary>
        private static string[] Params = { "Worksheet", "Method", "Value" };

        public static string[] Parameters()
        {
            return Params;
        }

        /// <summary>
        /// Returns Shape for every parameter set, because this action always targets chart shapes.
        /// </summary>
        public static Type TargetObject(ActionParam _param)
        {
            return typeof(Shape);
        }

        public string Get(Excel _instance, string _json_in_param, string _json_in_data)
        {
            var param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;
            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            // Keeps only the Property values of the data rows, cast to string. Non-string values
            // become null entries.
            string[] props = Array.ConvertAll(Common.Pluck(data, "Property"), obj => obj as string);

            try
            {
                //찾을 차트
                string worksheet = param.GetParameter("Worksheet") as string;
                // With no Worksheet parameter, the chart is searched for across the whole workbook
                // instead of on one sheet.
                Chart chart = worksheet == null ? _instance.FindChartInWorkbook() : _instance.GetChart(worksheet);
                if (chart == null)
                    throw new InvalidIndexException(worksheet);

                string method = param.GetParameter("Method") as string;
                if (method != null) //하나만 찾기
                {
                    string value = param.GetParameter("Value") as string;
                    if (value == null)
                        throw new CheckErrorException("도형 탐색 값 인자가 없습니다.");

                    // Value is matched against the shape property that Method names. A null result
                    // means no shape matched.
                    var shape = chart.FindShape(method, value);
                    if (shape == null)
                        throw new CheckErrorException($"정답 파일의 '{chart.Name}' 차트에서 '{method}' 속성이 '{value}'에 해당하는 도형을 찾을 수 없습니다.");

                    // The error above refers to the answer file, so Get is expected to run on the
                    // answer workbook.
                    return shape.Serialize(props);
                }
                else //전부 찾기
                {
                    // Builds a JSON array by hand from each shape's own serialization. For
                    // example, shapes giving {a} and {b} produce "[{a},{b}," before the trailing
                    // comma is cut, which yields "[{a},{b}]".
                    StringBuilder builder = new StringBuilder();
                    builder.Append("[");
                    foreach (var shape in chart.GetShapes())
                    {
                        builder.Append(shape.Serialize(props));
                        builder.Append(",");
                    }
                    // With no shapes the builder holds only "[", so nothing is removed and the
                    // result is "[]".
                    if (builder.Length > 1)
                        builder.Remove(builder.Length - 1, 1);
                    builder.Append("]");
                    return builder.ToString();
                }
            }
            catch (InvalidIndexException e)
            {
                // e.Index is the Worksheet argument given when the chart lookup failed. It can be
                // null when the workbook-wide search found nothing.
                throw new CheckErrorException($"'{e.Index}' 차트가 존재하지 않습니다.");
            }
        }

        /// <summary>
        /// Performs the same chart and shape lookups as Get but serializes nothing and returns
        /// null. A missing shape is raised as CheckInvalidException rather than
        /// CheckErrorException.
        /// </summary>
        public string Run(Excel _instance, string _json_in_param, string _json_in_data)
        {
            var param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;
            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);

            try
            {
                //찾을 차트
                string worksheet = param.GetParameter("Worksheet") as string;
                var chart = worksheet == null ? _instance.FindChartInWorkbook() : _instance.GetChart(worksheet);
                if (chart == null)
                    throw new InvalidIndexException(worksheet);

                string method = param.GetParameter("Method") as string;
                if (method != null) //하나만 찾기
                {
                    string value = param.GetParameter("Value") as string;
                    if (value == null)
                        throw new CheckErrorException("도형 탐색 값 인자가 없습니다.");

                    var shape = chart.FindShape(method, value);
                    if (shape == null)
                        throw new CheckInvalidException("도형", $"'{method}' 속성이 '{value}'에 해당하는 도형을 찾을 수 없습니다.");
                }
                else //전부 찾기
                {
                    foreach (var shape in chart.GetShapes()) { }
                }
                return null;
            }
            catch (InvalidIndexException e)
            {
                throw new CheckErrorException($"'{e.Index}' 차트가 존재하지 않습니다.");
            }
        }

        /// <summary>
        /// Compares the workbook under check with the JSON produced by Get. It returns true only
        /// when every compared item matches; details go to _json_out_result.
        /// </summary>
        public bool Check(Excel _instance, string _json_in_param, string _json_in_data, string _json_in_answer, out string _json_out_result)
        {
            _json_out_result = null;
            var param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;
            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);

            try
            {
                //찾을 차트
                string worksheet = param.GetParameter("Worksheet") as string;
                var chart = worksheet == null ? _instance.FindChartInWorkbook() : _instance.GetChart(worksheet);
                if (chart == null)
                    throw new InvalidIndexException(worksheet);

                string method = param.GetParameter("Method") as string;
                CheckList mlist = null;
                bool result = true;
                if (method != null) //하나만 찾기
                {
                    string value = param.GetParameter("Value") as string;
                    if (value == null)
                        throw new CheckErrorException("도형 탐색 값 인자가 없습니다.");

                    // In single-shape mode the answer is the one object Get serialized, rebuilt
                    // through Jsonable.
                    var shape1 = Jsonable.CreateFrom(_json_in_answer) as Shape;
                    var shape2 = chart.FindShape(method, value);
                    if (shape2 == null)
                    {
                        mlist = new CheckList();
                        // The shape is missing, so this is recorded as a failed item (expected
                        // "있음", actual "없음") rather than thrown.
                        mlist.Add("도형", "있음", "없음", $"'{method}'이 '{value}'인 도형을 찾을 수 없습니다.", false);
                        result = false;
                    }
                    else
                        result = BaseAction.Check("도형", shape1, shape2, data, ref mlist);
                }
                else //전부 찾기
                {
                    // In all-shapes mode the answer is the JSON array that Get built.
                    var shapes1 = JsonConvert.DeserializeObject<List<Shape>>(_json_in_answer);
                    var shapes2 = new List<Shape>(chart.GetShapes());
                    // If the counts differ, only the count mismatch is reported and no shape is
                    // compared.
                    if (shapes1.Count != shapes2.Count)
                    {
                        mlist = new CheckList("도형");
                        mlist.Add("도형 개수", shapes1.Count, shapes2.Count, $"정답과 도형의 개수가 일치하지 않습니다.", false);
                        result = false;
                    }
                    else
                    {
                        mlist = new CheckList("도형");
                        // Shapes are paired by position, so the answer and the checked chart must
                        // list their shapes in the same order.
                        for (int x = 0; x < shapes1.Count; x++)
                        {
                            var shape1 = shapes1[x];
                            var shape2 = shapes2[x];
                            CheckList list = null;
                            bool checkResult = BaseAction.Check(shape1.Name, shape1, shape2, data, ref list);
                            // &= keeps comparing after a failure, so every shape's differences are
                            // collected.
                            result &= checkResult;
                            mlist.Add(list);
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
                // A null Index means no Worksheet was given and no chart was found anywhere, which
                // is reported as the chart not having been made.
                mlist.AddError("차트", (object)"있음", (object)"없음", e.Index == null ? "차트를 작성하지 않았습니다." : $"'{e.Index}' 차트가 존재하지 않습니다.");
                _json_out_result = JsonConvert.SerializeObject(mlist, Formatting.Indented);
                return false;
            }
        }
    }
}
