/*
 * Reads and compares the shapes inside one chart on a slide of a PowerPoint presentation. Get
 * finds the slide by SlideIndex and the chart by ChartIndex. It then serializes either one shape
 * found by a Method/Value search or every shape of the chart as a JSON array, limited to the
 * requested properties. Check repeats the same lookup on the presentation it is given and
 * deserializes the JSON that Get produced as the source. It compares shapes through
 * BaseAction.Check and writes any findings as indented JSON into the out parameter. Neither method
 * keeps state between calls.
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
    public class ChartShapeAction : IPPTAction
    {

        public static string[] Parameters() { return Params; }
        /// <summary>
        /// Parameter names this action accepts. Method and Value are optional; when Method is
        /// given, one shape is selected instead of the whole chart.
        /// </summary>
        private static string[] Params = new string[] { "SlideIndex", "ChartIndex", "Method", "Value" };

        public static Type TargetObject(ActionParam _param)
        {
            return typeof(Shape);
        }

        public string Get(PowerPoint _instance, string _json_in_param, string _json_in_data)
        {
            // PARAMETERS
            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;

            // DATA
            ActionData[] jGetData = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            // Only each entry's Property value is kept. An entry whose Property is not a string
            // becomes null through the as cast.
            string[] properties = Array.ConvertAll<object, string>(jGetData.Pluck<ActionData>("Property"), (obj) => { return obj as string; });

            // RETURN DATA
            string json_out_data;
            try
            {
                int slideIndex = param.SlideIndex;
                // Zero is treated as a missing or invalid SlideIndex, since slide and chart
                // indexes are 1-based.
                if (slideIndex == 0) throw new CheckErrorException("SlideIndex 인자를 입력하지 않았거나 값이 잘못됐습니다.");
                Slide slide = _instance.GetSlide(slideIndex);
                if (slide == null) throw new CheckErrorException(string.Format("{0}번 슬라이드가 정답 파일에 존재하지 않습니다.", slideIndex));

                int chartIndex = param.ChartIndex;
                if (chartIndex == 0) throw new CheckErrorException("ChartIndex 인자를 입력하지 않았거나 값이 잘못됐습니다.");
                Chart chart = slide.GetChart(chartIndex);
                if (chart == null) throw new CheckErrorException(string.Format("정답 파일의 {0}번 슬라이드에 {1}개째 차트가 없습니다.", slideIndex, chartIndex));

                string method = param.GetParameter("Method") as string;
                if (method != null)
                {
                    string value = param.GetParameter("Value") as string;
                    if (value == null) throw new CheckErrorException("도형 탐색 값 인자가 없습니다.");
                    // The search is tried first among the chart's shapes and, when nothing there
                    // matches, across the whole slide. Only the first hit is serialized, as a
                    // single JSON object rather than an array.
                    Shape answer = chart.FindShapes(method, value, null).FirstOrDefault();
                    if (answer == null)
                    {
                        var answerShapes = slide.FindShapes(method, value, null);
                        if (answerShapes.Count == 0) throw new CheckErrorException(string.Format("정답 파일의 차트 또는 차트 슬라이드에서 '{0}' 속성이 '{1}'에 해당하는 도형을 찾을 수 없습니다.", method, value));
                        answer = answerShapes[0];
                    }
                    json_out_data = answer.Serialize(properties);
                }
                else
                {
                    StringBuilder builder = new StringBuilder();
                    builder.Append("[");
                    foreach (Shape target in chart.Shapes)
                    {
                        builder.Append(target.Serialize(properties));
                        builder.Append(",");
                    }
                    // Drops the comma after the last shape, so two shapes give "[a,b]". With no
                    // shapes the builder holds only "[" (length 1), so nothing is removed and the
                    // result is "[]".
                    if (builder.Length > 1) builder.Remove(builder.Length - 1, 1);
                    builder.Append("]");
                    json_out_data = builder.ToString();
                }
            }
            catch (InvalidIndexException)
            {
                // An InvalidIndexException from the slide or chart lookup is reported as a
                // ChartIndex error whose message says the index cannot be below 1.
                throw new CheckErrorException(string.Format("ChartIndex 인자가 잘못됐습니다.\r\n1 보다 작을 수 없습니다."));
            }

            return json_out_data;
        }

        public string Run(PowerPoint _instance, string _json_in_param, string _json_in_data) { return null; }

        public bool Check(PowerPoint _instance, string _json_in_param, string _json_in_data, string _json_in_answer, out string _json_out_result)
        {
            // Stays null when the check list records nothing, so a clean pass returns no result
            // JSON.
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
                string slideDesc = String.Format("{0}번 슬라이드", slideIndex);
                Slide slide = _instance.GetSlide(slideIndex);
                // Unlike Get, a missing slide or chart here is a failed check, raised as
                // CheckInvalidException with expected and actual values, rather than a
                // CheckErrorException.
                if (slide == null) throw new CheckInvalidException(slideDesc, "있음", "없음", "슬라이드가 없습니다.");

                int chartIndex = param.ChartIndex;
                if (chartIndex == 0) throw new CheckErrorException("ChartIndex 인자를 입력하지 않았거나 값이 잘못됐습니다.");
                Chart chart = slide.GetChart(chartIndex);
                if (chart == null) throw new CheckInvalidException("차트", "있음", "없음", string.Format("{0}번 슬라이드에 {1}개째 차트가 없습니다.", slideIndex, chartIndex));

                CheckList cl = null;
                bool bReturn = true;

                string findMethod = param.GetParameter("Method") as string;
                // An empty Method string counts as absent here and takes the list path, whereas
                // Get treats only null as absent.
                if (!String.IsNullOrEmpty(findMethod))
                {
                    string value = param.GetParameter("Value") as string;
                    if (value == null) throw new CheckErrorException("도형 탐색 값 인자가 없습니다.");
                    // With Method set, the stored answer is a single serialized shape, matching
                    // what Get writes in its search branch.
                    Shape sourceShape = Jsonable.CreateFrom(_json_in_answer) as Shape;
                    Shape answer = chart.FindShapes(findMethod, value, null).FirstOrDefault();
                    if (answer == null)
                    {
                        // Same chart-then-slide fallback as Get, so both sides resolve the search
                        // the same way.
                        answer = slide.FindShapes(findMethod, value, null).FirstOrDefault();
                    }
                    if (answer == null)
                    {
                        cl = new CheckList();
                        cl.Add("도형", "있음", "없음", string.Format("'{0}'이 '{1}'인 도형을 찾을 수 없습니다.", findMethod, value));
                        bReturn = false;
                    }
                    else
                        bReturn = BaseAction.Check("도형", sourceShape, answer, jCheckData, ref cl);
                }
                else
                {
                    List<Shape> sourceShapes = JsonConvert.DeserializeObject<List<Shape>>(_json_in_answer);
                    List<Shape> answerShapes = new List<Shape>(chart.Shapes);
                    // List mode compares by position. A count difference is reported as one entry
                    // and no shapes are compared. With equal counts, the i-th stored shape is
                    // checked against the i-th chart shape, and bReturn stays true only if every
                    // pair passes.
                    if (sourceShapes.Count != answerShapes.Count)
                    {
                        cl = new CheckList("도형");
                        cl.Add("도형 개수", sourceShapes.Count, answerShapes.Count, "정답과 도형의 개수가 일치하지 않습니다.");
                        bReturn = false;
                    }
                    else
                    {
                        cl = new CheckList("도형");
                        for (int i = 0; i < sourceShapes.Count; i++)
                        {
                            Shape sourceShape = sourceShapes[i];
                            Shape answerShape = answerShapes[i];
                            CheckList sub_cl = null;
                            bool bSubReturn = BaseAction.Check(sourceShape.Name, sourceShape, answerShape, jCheckData, ref sub_cl);
                            bReturn &= bSubReturn;
                            cl.Add(sub_cl);
                        }
                    }
                }

                if (cl.HasData) _json_out_result = JsonConvert.SerializeObject(cl, Formatting.Indented);
                bResult = bReturn;
            }
            catch (InvalidIndexException)
            {
                // Index errors become an error entry in the result JSON and a false return instead
                // of an exception.
                CheckList cl = new CheckList(null);
                cl.AddError("차트", null, null, "ChartIndex 인자가 잘못됐습니다.\r\n1 보다 작을 수 없습니다.");
                _json_out_result = JsonConvert.SerializeObject(cl, Formatting.Indented);
                bResult = false;
            }

            return bResult;
        }
    }
}
