/*
 * Three grading actions for Excel charts, working at the chart, series and data-point level. Each
 * exposes the same Get, Run and Check entry points, which take their parameters and data as JSON
 * strings. Every entry point first finds a chart: a null Worksheet parameter searches the
 * workbook, otherwise the chart is looked up by that index, and when that lookup returns null the
 * series and data-point actions fall back to the first chart on the parameter's worksheet. Get
 * serializes the requested properties into the JSON shape that the matching Check deserializes as
 * its answer, and Check compares the located chart against that answer through BaseAction.Check,
 * collecting findings in a CheckList that is returned as indented JSON. A missing chart becomes a
 * CheckErrorException from Get and Run, and a failed check with a single chart row from Check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;
using Newtonsoft.Json;

namespace MelvoVik.Excel2007.Action
{
    public class ChartAction : IExcelAction
    {
        /// <summary>
        /// Parameter names this action reads; here only the worksheet index that selects the chart.
        /// </summary>
        private static string[] Params = new string[] {
            "Worksheet"
        };

        /// <summary>
        /// Returns the shared static array itself, not a copy.
        /// </summary>
        public static string[] Parameters()
        {
            return Params;
        }
        /// <summary>
        /// The result does not depend on _param; this action always targets a Chart.
        /// </summary>
        public static Type TargetObject(ActionParam _param)
        {
            return typeof(Chart);
        }
        /// <summary>
        /// Collects the Property value of each data entry as the list of chart properties to
        /// export, then returns the chart's serialization limited to those properties.
        /// </summary>
        public string Get(Excel _instance, string _json_in_param, string _json_in_data)
        {
            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            // The parameter object is given the workbook before any of its parameters are read
            // below.
            param.Instance = _instance;
            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            // Entries whose Property is not a string become null in the array because of the as
            // conversion.
            string[] properties = Array.ConvertAll(data.Pluck("Property"), obj => obj as string);

            try
            {
                string index = param.GetParameter("Worksheet") as string;
                // A null index, from a missing or non-string Worksheet parameter, searches the
                // whole workbook instead of looking up a named chart.
                Chart chart = index == null ? _instance.FindChartInWorkbook() : _instance.GetChart(index);
                if (chart == null)
                    throw new InvalidIndexException(index);

                chart.Activate();
                return chart.Serialize(properties);
            }
            catch (InvalidIndexException)
            {
                // The index is read again from param because the local from the try block is out
                // of scope here.
                throw new CheckErrorException(string.Format("'{0}' 차트가 존재하지 않습니다.", param.GetParameter("Worksheet")));
            }
            catch (Exception e)
            {
                // Any other failure, such as an error from Serialize, is wrapped; the
                // CheckErrorException thrown by the catch above is not caught here, since sibling
                // catch clauses only see exceptions from the try block.
                throw new UnknownException(e);
            }
        }
        /// <summary>
        /// Only locates and activates the chart and returns null; unlike Get, exceptions other than
        /// a missing chart propagate unwrapped.
        /// </summary>
        public string Run(Excel _instance, string _json_in_param, string _json_in_data)
        {
            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;
            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);

            try
            {
                string index = param.GetParameter("Worksheet") as string;
                Chart chart = index == null ? _instance.FindChartInWorkbook() : _instance.GetChart(index);
                if (chart == null)
                    throw new InvalidIndexException(index);
                chart.Activate();

                return null;
            }
            catch (InvalidIndexException)
            {
                throw new CheckErrorException(string.Format("'{0}' 차트가 존재하지 않습니다.", param.GetParameter("Worksheet")));
            }
        }
        /// <summary>
        /// Returns true when BaseAction.Check finds the located chart matching the answer for the
        /// checked properties; _json_out_result stays null unless there are findings to report.
        /// </summary>
        public bool Check(Excel _instance, string _json_in_param, string _json_in_data, string _json_in_answer, out string _json_out_result)
        {
            _json_out_result = null;

            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;
            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            // The answer is rebuilt from JSON in the same form Get returns from chart.Serialize.
            Chart answer = Chart.CreateFrom(_json_in_answer) as Chart;
            try
            {
                string index = param.GetParameter("Worksheet") as string;
                Chart chart = index == null ? _instance.FindChartInWorkbook() : _instance.GetChart(index);
                if (chart == null)
                    throw new InvalidIndexException(index);
                // Starts null; BaseAction.Check receives it by ref, and the HasData read below
                // depends on it being assigned there.
                CheckList list = null;

                chart.Activate();
                // The index, possibly null, is passed as the label of this comparison.
                bool result = BaseAction.Check(index, answer, chart, data, ref list);
                
                if (list.HasData)
                    _json_out_result = JsonConvert.SerializeObject(list, Newtonsoft.Json.Formatting.Indented);
                
                return result;
            }
            catch (InvalidIndexException e)
            {
                // Instead of throwing, a missing chart is reported as one row recording the chart
                // as expected present and found absent, and the check fails; the message depends
                // on whether a chart name was given.
                CheckList list = new CheckList();
                list.Add("차트", "있음", "없음", e.Index == null ? "차트를 작성하지 않았습니다." : string.Format("'{0}' 차트가 존재하지 않습니다.", e.Index));
                _json_out_result = JsonConvert.SerializeObject(list, Newtonsoft.Json.Formatting.Indented);
                return false;
            }
        }
    }
    public class ChartSeriesAction : IExcelAction
    {
        /// <summary>
        /// Series holds an optional comma-separated list of series names; when it is empty, every
        /// series of the chart is used.
        /// </summary>
        private static string[] Params = new string[] {
            "Worksheet",
            "Series"
        };

        public static string[] Parameters()
        {
            return Params;
        }
        public static Type TargetObject(ActionParam _param)
        {
            return typeof(Series);
        }

        /// <summary>
        /// Returns a JSON array built by hand from each selected series' serialization, such as
        /// "[{...},{...}]", or "[]" when the chart has no series.
        /// </summary>
        public string Get(Excel _instance, string _json_in_param, string _json_in_data)
        {
            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;
            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            string[] properties = Array.ConvertAll(data.Pluck("Property"), obj => obj as string);
            // Name is always exported because Check pairs answer series with student series by
            // Name.
            if (!properties.Contains("Name"))
                properties = properties.Concat(new string[] { "Name" }).ToArray();

            try
            {
                string index = param.GetParameter("Worksheet") as string;
                string series = param.GetParameter("Series") as string;
                Chart chart = index == null ? _instance.FindChartInWorkbook() : _instance.GetChart(index);
                // When the direct lookup finds nothing, the first chart on the worksheet resolved
                // by param is used; a missing worksheet or an empty one raises
                // InvalidIndexException.
                if (chart == null)
                {
                    Worksheet ws = param.Worksheet;
                    if (ws == null)
                        throw new InvalidIndexException(index);
                    chart = ws.GetCharts().FirstOrDefault();
                    if (chart == null)
                        throw new InvalidIndexException(index);
                }

                StringBuilder builder = new StringBuilder();
                builder.Append("[");
                if (!String.IsNullOrEmpty(series))
                {
                    // Names are split on commas without trimming, so "A, B" looks up "A" and " B",
                    // and a series whose name contains a comma cannot be selected.
                    string[] seriesNames = series.Split(',');
                    foreach (string seriesName in seriesNames)
                    {
                        Series item = chart.GetSeries(seriesName);
                        // One requested name absent from the chart aborts the whole export; no
                        // partial array is returned.
                        if (item == null)
                            throw new CheckErrorException(string.Format("정답 파일의 차트에 '{0}' 계열이 존재하지 않습니다.", seriesName));
                        builder.Append(item.Serialize(properties));
                        builder.Append(",");
                    }
                }
                else
                {
                    foreach (Series item in chart.Series)
                    {
                        builder.Append(item.Serialize(properties));
                        builder.Append(",");
                    }
                }
                // Drops the trailing comma; a length of 1 means only "[" was written, so nothing
                // is removed and the result is "[]".
                if (builder.Length > 1)
                    builder.Remove(builder.Length - 1, 1);
                builder.Append("]");

                return builder.ToString();
            }
            catch (InvalidIndexException)
            {
                throw new CheckErrorException(string.Format("'{0}' 시트에 차트가 존재하지 않습니다.", param.GetParameter("Worksheet")));
            }
        }
        /// <summary>
        /// Resolves the chart with the same worksheet fallback and returns null; unlike
        /// ChartAction.Run it does not activate the chart.
        /// </summary>
        public string Run(Excel _instance, string _json_in_param, string _json_in_data)
        {
            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;
            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);

            try
            {
                string index = param.GetParameter("Worksheet") as string;
                string series = param.GetParameter("Series") as string;
                Chart chart = index == null ? _instance.FindChartInWorkbook() : _instance.GetChart(index);
                if (chart == null)
                {
                    Worksheet ws = param.Worksheet;
                    if (ws == null)
                        throw new InvalidIndexException(index);
                    chart = ws.GetCharts().FirstOrDefault();
                    if (chart == null)
                        throw new InvalidIndexException(index);
                }

                return null;
            }
            catch (InvalidIndexException)
            {
                throw new CheckErrorException(string.Format("'{0}' 차트가 존재하지 않습니다.", param.GetParameter("Worksheet")));
            }
        }
        /// <summary>
        /// Compares each selected student series with the answer series of the same name and ANDs
        /// the results, so every series is compared even after a mismatch; a series absent on
        /// either side throws instead of being reported.
        /// </summary>
        public bool Check(Excel _instance, string _json_in_param, string _json_in_data, string _json_in_answer, out string _json_out_result)
        {
            _json_out_result = null;

            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;
            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            // The answer is the JSON array form that Get produces.
            List<Series> answers = JsonConvert.DeserializeObject<List<Series>>(_json_in_answer);
            try
            {
                string index = param.GetParameter("Worksheet") as string;
                string series = param.GetParameter("Series") as string;
                Chart chart = index == null ? _instance.FindChartInWorkbook() : _instance.GetChart(index);
                if (chart == null)
                {
                    Worksheet worksheet = param.Worksheet;
                    // A missing sheet counts as a missing chart. With no index the reason is given
                    // as "no chart written" (null index); otherwise the error keeps the index for
                    // the message.
                    if (worksheet == null)
                        throw new InvalidIndexException(index);
                    chart = worksheet.GetCharts().FirstOrDefault();
                    if (chart == null)
                        throw new InvalidIndexException(index);
                }
                CheckList list = new CheckList();
                bool result = true;

                chart.Activate();
                if (!String.IsNullOrEmpty(series))
                {
                    string[] seriesNames = series.Split(',');
                    foreach (string seriesName in seriesNames)
                    {
                        Series myItem = chart.GetSeries(seriesName);
                        // A requested series absent from the student's chart raises
                        // CheckInvalidException, which is not caught here and propagates out of
                        // Check.
                        if (myItem == null)
                            throw new CheckInvalidException("계열", "있음", null, string.Format("차트에 '{0}' 계열이 존재하지 않습니다.", seriesName));

                        // An answer series matches exactly or by the first line of its name; for
                        // example answer Name "Sales\nQ1" matches requested "Sales". Find returns
                        // the first match.
                        Series answerItem = answers.Find(_item => _item.Name == seriesName || _item.Name.Split('\n')[0] == seriesName);
                        if (answerItem == null)
                            throw new CheckErrorException(string.Format("정답 파일의 차트에 '{0}' 계열이 존재하지 않습니다.", seriesName));

                        CheckList child = null;
                        // child comes back through ref and is added to list even when it holds no
                        // data.
                        bool match = BaseAction.Check(seriesName, answerItem, myItem, data, ref child);

                        result &= match;
                        list.AddChild(child);
                    }
                }
                else
                {
                    foreach (var target in chart.Series)
                    {
                        // Here both names are cut to their first line, so student "Sales\nQ1" also
                        // matches answer "Sales\nQ2".
                        Series answerItem = answers.Find(_item => _item.Name == target.Name || _item.Name.Split('\n')[0] == target.Name.Split('\n')[0]);
                        if (answerItem == null)
                            throw new CheckInvalidException("계열", null, target.Name, string.Format("'{0}' 계열은 정답 파일에 존재하지 않습니다.", target.Name));

                        CheckList child = null;
                        bool match = BaseAction.Check(target.Name, answerItem, target, data, ref child);

                        result &= match;
                        list.AddChild(child);
                    }
                }

                // The findings are serialized only when the list holds data.
                if (list.HasData)
                    _json_out_result = JsonConvert.SerializeObject(list, Newtonsoft.Json.Formatting.Indented);

                return result;
            }
            catch (InvalidIndexException e)
            {
                // Same single-row failure report as ChartAction.Check.
                CheckList list = new CheckList();
                list.Add("차트", "있음", "없음", e.Index == null ? "차트를 작성하지 않았습니다." : string.Format("'{0}' 차트가 존재하지 않습니다.", e.Index));
                _json_out_result = JsonConvert.SerializeObject(list, Newtonsoft.Json.Formatting.Indented);
                return false;
            }
        }
    }
    public class ChartDataPointAction : IExcelAction
    {
        /// <summary>
        /// Element is an optional comma-separated list of category names that selects points within
        /// each series.
        /// </summary>
        private static string[] Params = new string[] {
            "Worksheet",
            "Series",
            "Element"
        };

        public static string[] Parameters()
        {
            return Params;
        }
        public static Type TargetObject(ActionParam _param)
        {
            return typeof(DataPoint);
        }

        /// <summary>
        /// Lazy iterator: names are resolved one at a time as the caller enumerates, so with "A,B"
        /// where B is absent, A is fully processed before the CheckErrorException is thrown. An
        /// empty name list yields chart.Series as it enumerates.
        /// </summary>
        IEnumerable<Series> GetSeries(string _series, Chart _chart)
        {
            if (!string.IsNullOrEmpty(_series))
            {
                string[] seriesNames = _series.Split(',');
                foreach (var seriesName in seriesNames)
                {
                    Series item = _chart.GetSeries(seriesName);
                    if (item == null)
                        throw new CheckErrorException(string.Format("정답 파일의 차트에 '{0}' 계열이 존재하지 않습니다.", seriesName));
                    yield return item;
                }
            }
            else
            {
                foreach (var item in _chart.Series)
                    yield return item;
            }
        }

        /// <summary>
        /// Returns a JSON object that maps each selected series name to its list of points, each
        /// point holding only the requested properties plus CategoryName.
        /// </summary>
        public string Get(Excel _instance, string _json_in_param, string _json_in_data)
        {
            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;
            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            string[] properties = Array.ConvertAll(data.Pluck("Property"), obj => obj as string);
            // CategoryName is always exported because Check pairs points by category.
            if (!properties.Contains("CategoryName"))
                properties = properties.Concat(new string[] { "CategoryName" }).ToArray();

            try
            {
                string index = param.GetParameter("Worksheet") as string;
                string series = param.GetParameter("Series") as string;
                string element = param.GetParameter("Element") as string;
                Chart chart = index == null ? _instance.FindChartInWorkbook() : _instance.GetChart(index);
                if (chart == null)
                {
                    Worksheet ws = param.Worksheet;
                    if (ws == null)
                        throw new InvalidIndexException(index);
                    chart = ws.GetCharts().FirstOrDefault();
                    if (chart == null)
                        throw new InvalidIndexException(index);
                }
                chart.Activate();
                Dictionary<string, List<DataPoint>> dict = new Dictionary<string, List<DataPoint>>();
                foreach (var item in GetSeries(series, chart))
                {
                    List<DataPoint> pointList = new List<DataPoint>();
                    DataPoint[] points = item.DataPoints;
                    if (!string.IsNullOrEmpty(element))
                    {
                        string[] elementNames = element.Split(',');
                        foreach (string elementName in elementNames)
                        {
                            // Points are matched by exact CategoryName; when several share a
                            // category, only the first is exported.
                            var dataPoints = from _point in points where _point.CategoryName == elementName select _point;
                            if (dataPoints.Count() == 0)
                                throw new CheckErrorException(string.Format("정답 파일의 '{0}' 계열에서 '{1}' 항목에 해당하는 요소를 찾지 못했습니다.", item.Name, elementName));
                            var target = dataPoints.First();
                            string dataPoint = target.Serialize(properties);
                            // Each point is rebuilt from its serialized text, so the list holds
                            // DataPoint objects made from the requested properties only.
                            pointList.Add(DataPoint.CreateFrom(dataPoint) as DataPoint);
                        }
                    }
                    else
                    {
                        foreach (var target in points)
                        {
                            string dataPoint = target.Serialize(properties);
                            pointList.Add(DataPoint.CreateFrom(dataPoint) as DataPoint);
                        }
                    }
                    // Dictionary.Add throws ArgumentException when two selected series share a
                    // name, for example "A,A" in the Series parameter.
                    dict.Add(item.Name, pointList);
                }

                return JsonConvert.SerializeObject(dict);
            }
            catch (InvalidIndexException e)
            {
                // A null index means no chart was found in the workbook search, so the message
                // names no sheet.
                throw new CheckErrorException(e.Index == null ? "차트가 없습니다." : string.Format("'{0}' 시트에 차트가 존재하지 않습니다.", e.Index));
            }
        }
        /// <summary>
        /// Resolves the chart with the same worksheet fallback and returns null without activating
        /// it.
        /// </summary>
        public string Run(Excel _instance, string _json_in_param, string _json_in_data)
        {
            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;
            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);

            try
            {
                string index = param.GetParameter("Worksheet") as string;
                string series = param.GetParameter("Series") as string;
                Chart chart = index == null ? _instance.FindChartInWorkbook() : _instance.GetChart(index);
                if (chart == null)
                {
                    Worksheet ws = param.Worksheet;
                    if (ws == null)
                        throw new InvalidIndexException(index);
                    chart = ws.GetCharts().FirstOrDefault();
                    if (chart == null)
                        throw new InvalidIndexException(index);
                }

                return null;
            }
            catch (InvalidIndexException)
            {
                throw new CheckErrorException(string.Format("'{0}' 차트가 존재하지 않습니다.", param.GetParameter("Worksheet")));
            }
        }

        /// <summary>
        /// For each selected series, finds the answer points by exact series name, with no
        /// first-line matching unlike ChartSeriesAction, compares points by category and groups the
        /// findings under one CheckList per series.
        /// </summary>
        public bool Check(Excel _instance, string _json_in_param, string _json_in_data, string _json_in_answer, out string _json_out_result)
        {
            _json_out_result = null;
            
            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;
            ActionData[] data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            // The answer is the dictionary form that Get returns.
            Dictionary<string, List<DataPoint>> answer = JsonConvert.DeserializeObject<Dictionary<string, List<DataPoint>>>(_json_in_answer);
            try
            {
                string index = param.GetParameter("Worksheet") as string;
                string series = param.GetParameter("Series") as string;
                string element = param.GetParameter("Element") as string;
                Chart chart = index == null ? _instance.FindChartInWorkbook() : _instance.GetChart(index);
                if (chart == null)
                {
                    Worksheet worksheet = param.Worksheet;
                    if (worksheet == null)
                        throw new InvalidIndexException(index);
                    chart = worksheet.GetCharts().FirstOrDefault();
                    if (chart == null)
                        throw new InvalidIndexException(index);
                }
                CheckList list = new CheckList();
                bool result = true;

                chart.Activate();
                foreach (var item in GetSeries(series, chart))
                {
                    // listItem is labelled with the series name and is added to list even when it
                    // gathers no children.
                    CheckList listItem = new CheckList(string.Format("'{0}' 계열", item.Name));

                    // An answer file without this series stops the check with
                    // CheckInvalidException, which propagates out of Check.
                    if (!answer.ContainsKey(item.Name))
                        throw new CheckInvalidException("계열", null, item.Name, string.Format("정답 파일에는 '{0}' 계열이 존재하지 않습니다.", item.Name));
                    List<DataPoint> pointList = answer[item.Name];
                    DataPoint[] points = item.DataPoints;
                    
                    if (!string.IsNullOrEmpty(element))
                    {
                        string[] elementNames = element.Split(',');
                        for (int i = 0; i < elementNames.Length; i++)
                        {
                            string elementName = elementNames[i];
                            var dataPoints = from _point in points where _point.CategoryName == elementName select _point;
                            // A requested category absent from the student's series aborts the
                            // whole check rather than failing one item.
                            if (dataPoints.Count() == 0)
                                throw new CheckInvalidException("데이터 없음", string.Format("'{0}' 계열에서 '{1}' 항목에 해당하는 요소를 찾지 못했습니다.", item.Name, elementName));
                            var target = dataPoints.First();
                            // The answer point is looked up by the student's category, and the
                            // first match wins.
                            DataPoint dataPoint = pointList.Find(_item => _item.CategoryName == target.CategoryName);
                            if (dataPoint == null)
                                throw new CheckInvalidException("데이터 없음", null, target.CategoryName, string.Format("'{0}' 계열의 '{1}' 항목은 정답 파일에 존재하지 않습니다.", target.SeriesName, target.CategoryName));

                            CheckList child = null;
                            // The element name serves as the format string, with series and
                            // category names as arguments, so a name without braces becomes the
                            // label unchanged.
                            bool match = BaseAction.Check(string.Format(elementName, target.SeriesName, target.CategoryName), dataPoint, target, data, ref child);

                            result &= match;
                            // Only comparisons that produced findings are attached, unlike the
                            // series check, which attaches every child.
                            if (child.HasData)
                                listItem.AddChild(child);
                        }
                    }
                    else
                    {
                        // With no Element filter every student point must exist in the answer
                        // file, and answer points missing from the student's series are reported.
                        foreach (var target in points)
                        {
                            DataPoint dataPoint = pointList.Find(_item => _item.CategoryName == target.CategoryName);
                            if (dataPoint == null)
                                throw new CheckInvalidException("데이터 없음", null, target.CategoryName, string.Format("'{0}' 계열의 '{1}' 항목은 정답 파일에 존재하지 않습니다.", target.SeriesName, target.CategoryName));

                            CheckList child = null;
                            bool match = BaseAction.Check(string.Format(target.CategoryName, target.SeriesName, target.CategoryName), dataPoint, target, data, ref child);

                            result &= match;
                            if (child.HasData)
                                listItem.AddChild(child);
                        }

                        // Reverse pass: each answer category with no student point adds a row with
                        // the expected value and a null actual value, and sets result to false
                        // without throwing.
                        foreach (var dataPoint in pointList)
                        {
                            if (!points.Any(_point => _point.CategoryName == dataPoint.CategoryName))
                            {
                                listItem.Add(string.Format("'{0}' 계열의 '{1}' 항목", dataPoint.SeriesName, dataPoint.CategoryName), dataPoint.Value, null, "데이터가 존재하지 않습니다.");
                                result = false;
                            }
                        }
                    }

                    list.AddChild(listItem);
                }

                // The findings are serialized only when some series recorded data.
                if (list.HasData)
                    _json_out_result = JsonConvert.SerializeObject(list, Newtonsoft.Json.Formatting.Indented);
                
                return result;
            }
            catch (InvalidIndexException e)
            {
                // Same single-row failure report as the other Check methods.
                CheckList list = new CheckList();
                list.Add("차트", "있음", "없음", e.Index == null ? "차트를 작성하지 않았습니다." : string.Format("'{0}' 차트가 존재하지 않습니다.", e.Index));
                _json_out_result = JsonConvert.SerializeObject(list, Newtonsoft.Json.Formatting.Indented);
                return false;
            }
        }
    }
}
