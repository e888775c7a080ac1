/*
 * Reads and grades the data points of one chart on one slide. Get reads the presentation that its
 * messages call the answer file. It finds the slide and chart from the nonzero SlideIndex and
 * ChartIndex parameters, picks series through GetSeries and points by category name, and returns
 * JSON that maps each series name to its points, serialized with the requested properties. Check
 * runs on the submitted presentation and reads that same map as its answer. It pairs each selected
 * point with its answer counterpart and compares them through BaseAction.Check, and it records
 * answer data the submission lacks as failing rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007.Action
{
    /// <summary>
    /// Implements the Get/Run/Check members of IPPTAction. Run does nothing here, so this action
    /// only extracts and compares.
    /// </summary>
    public class ChartDataPointAction : IPPTAction
    {
        /// <summary>
        /// Names of the parameters this action accepts, returned by Parameters. SlideIndex and
        /// ChartIndex are read through typed properties of ActionParam, while Series and Element
        /// are read through GetParameter as comma-separated name lists.
        /// </summary>
        static string[] Params = new string[]
        {
            "SlideIndex",
            "ChartIndex",
            "Series",
            "Element"
        };

        public static string[] Parameters()
        {
            return Params;
        }

        /// <summary>
        /// Ignores _param, because the compared object is always a DataPoint.
        /// </summary>
        public static Type TargetObject(ActionParam _param)
        {
            return typeof(DataPoint);
        }

        /// <summary>
        /// Yields every series of the chart when _series is null or empty. Otherwise it splits
        /// _series on commas and looks up each name with Chart.GetSeries in the order given. Names
        /// are not trimmed, so "A, B" looks for " B", and a repeated name is looked up and yielded
        /// again. As an iterator, it throws for a missing name only when enumeration reaches that
        /// name, after the caller's loop has already handled the earlier series.
        /// </summary>
        private IEnumerable<Series> GetSeries(string _series, Chart _chart)
        {
            if (string.IsNullOrEmpty(_series))
            {
                foreach (Series series in _chart.Series)
                {
                    yield return series;
                }
            }
            else
            {
                string[] seriesNames = _series.Split(',');

                foreach (string seriesName in seriesNames)
                {
                    Series target = _chart.GetSeries(seriesName);

                    if (target == null)
                        throw new CheckErrorException(
                            String.Format("정답 파일의 차트에 '{0}' 계열이 존재하지 않습니다."
                                , seriesName)
                        );

                    yield return target;
                }
            }
        }

        /// <summary>
        /// Builds a Dictionary from series name to the selected DataPoints. Each point is rebuilt
        /// by Jsonable.CreateFrom from its Serialize(properties) output, and the dictionary is
        /// returned as JSON. Problems with parameters or with the presentation raise
        /// CheckErrorException instead of producing a result.
        /// </summary>
        public string Get(PowerPoint _instance, string _json_in_param, string _json_in_data)
        {
            // 파라미터 얻기
            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;

            // 데이터 얻기
            ActionData[] dataList = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);

            // 서식 이름 모음 얻기
            string[] properties = Array.ConvertAll<object, string>(
                Common.Pluck<ActionData>(dataList, "Property")
                , delegate(object obj)
                    {
                        // The `as string` cast turns any Property value that is not a string into
                        // null instead of throwing.
                        return obj as string;
                    }
            );

            try
            {
                // 슬라이드 찾기
                int slideIndex = param.SlideIndex;

                // A zero SlideIndex is treated as not supplied, as the message says. Other values
                // go straight to GetSlide.
                if (slideIndex == 0)
                    throw new CheckErrorException(
                        "SlideIndex 인자를 입력하지 않았거나 값이 잘못됐습니다."
                        );

                // 정답 파일의 슬라이드
                Slide targetSlide = _instance.GetSlide(slideIndex);

                // A null slide is reported as an error in the answer file, not as a grading
                // result.
                if (targetSlide == null)
                    throw new CheckErrorException(
                        String.Format("{0}번 슬라이드가 정답 파일에 존재하지 않습니다."
                            , slideIndex)
                        );

                // 차트 찾기
                int chartIndex = param.ChartIndex;

                if (chartIndex == 0)
                    throw new CheckErrorException(
                        "ChartIndex 인자를 입력하지 않았거나 값이 잘못됐습니다."
                        );

                // 정답 파일의 차트
                Chart targetChart = targetSlide.GetChart(chartIndex);

                if (targetChart == null)
                    throw new CheckErrorException(
                        String.Format("정답 파일의 {0}번 슬라이드에 {1}개째 차트가 없습니다."
                        , slideIndex
                        , chartIndex)
                    );

                // Both parameters are optional. A null or empty Series selects all series, a null
                // or empty Element selects all points of each series, and a parameter value that
                // is not a string becomes null through `as`.
                string seriesName = param.GetParameter("Series") as string;
                string elementName = param.GetParameter("Element") as string;

                // The dictionary is keyed by series name. Dictionary.Add throws ArgumentException
                // if the same series name is added twice, for example when Series is "A,A".
                Dictionary<string, List<DataPoint>> result = new Dictionary<string, List<DataPoint>>();

                foreach (Series series in GetSeries(seriesName, targetChart))
                {
                    List<DataPoint> seriesList = new List<DataPoint>();

                    DataPoint[] pointList = series.DataPoints;

                    if (!string.IsNullOrEmpty(elementName))
                    {
                        string[] pointNames = elementName.Split(',');

                        foreach (string _elementName in pointNames)
                        {
                            // Points are matched by category name only. If several points share a
                            // category, the first one is used (query.First below).
                            var query = from _point in pointList
                                        where _point.CategoryName == _elementName
                                        select _point;

                            // An unknown category name aborts the whole Get instead of being
                            // skipped.
                            if (query.Count() == 0)
                                throw new CheckErrorException(
                                    String.Format("정답 파일의 '{0}' 계열에서 '{1}' 항목에 해당하는 요소를 찾지 못했습니다."
                                        , series.Name
                                        , _elementName)
                                );

                            DataPoint target = query.First();

                            // Serialize receives the property names plucked from the data list,
                            // and CreateFrom turns that JSON back into an object. The `as
                            // DataPoint` cast stores null if CreateFrom yields another type.
                            string json = target.Serialize(properties);

                            seriesList.Add(Jsonable.CreateFrom(json) as DataPoint);
                        }
                    }
                    else
                    {
                        // With no Element filter, every point of the series is included in its
                        // existing order.
                        foreach (DataPoint point in pointList)
                        {
                            string json = point.Serialize(properties);

                            seriesList.Add(Jsonable.CreateFrom(json) as DataPoint);
                        }
                    }
                    result.Add(series.Name, seriesList);
                }

                // This series-name-to-points map is the shape Check deserializes as its answer.
                string json_out_result = JsonConvert.SerializeObject(result);

                return json_out_result;
            }
            catch (InvalidIndexException)
            {
                // Any InvalidIndexException raised inside the try, from any of the lookups, is
                // reported as a ChartIndex below 1.
                throw new CheckErrorException(
                    "ChartIndex 인자가 잘못됐습니다.\r\n1 보다 작을 수 없습니다."
                );
            }
        }

        /// <summary>
        /// There is nothing to perform for data points, so this always returns null.
        /// </summary>
        public string Run(PowerPoint _instance, string _json_in_param, string _json_in_data)
        {
            return null;
        }

        /// <summary>
        /// Returns false if any compared point fails, if a fully compared series lacks an answer
        /// point, or if an answer series is never visited. _json_out_result receives the indented
        /// CheckList JSON, or stays null when nothing was recorded.
        /// </summary>
        public bool Check(PowerPoint _instance, string _json_in_param, string _json_in_data, string _json_in_answer, out string _json_out_result)
        {
            _json_out_result = null;

            // 파라미터 얻기
            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;

            // 데이터 얻기
            ActionData[] dataList = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);

            // 정답 데이터 가져오기
            var answerList = JsonConvert.DeserializeObject<Dictionary<string, List<DataPoint>>>(_json_in_answer);

            // answerList is the series-name-to-points map read from _json_in_answer. Its entries
            // are removed as series are visited, so whatever remains after the loop is answer data
            // the submission did not cover.
            try
            {
                // 슬라이드 찾기
                int slideIndex = param.SlideIndex;

                if (slideIndex == 0)
                    throw new CheckErrorException(
                        "SlideIndex 인자를 입력하지 않았거나 값이 잘못됐습니다."
                        );

                string slideDesc = String.Format("{0}번 슬라이드", slideIndex);

                Slide currentSlide = _instance.GetSlide(slideIndex);

                // A missing submitted slide is a grading failure (CheckInvalidException with
                // expected and actual values). The parameter checks raise CheckErrorException
                // instead.
                if (currentSlide == null)
                    throw new CheckInvalidException(
                        slideDesc
                        , "있음"
                        , "없음"
                        , "슬라이드가 없습니다."
                        );

                // 차트 찾기
                int chartIndex = param.ChartIndex;

                if (chartIndex == 0)
                    throw new CheckErrorException(
                        "ChartIndex 인자를 입력하지 않았거나 값이 잘못됐습니다."
                        );

                Chart currentChart = currentSlide.GetChart(chartIndex);

                if (currentChart == null)
                    throw new CheckInvalidException(
                        "차트"
                        , "있음"
                        , "없음"
                        , String.Format("{0}번 슬라이드에 {1}개째 차트가 없습니다."
                            , slideIndex
                            , chartIndex)
                        );

                // 계열 찾기
                string seriesName = param.GetParameter("Series") as string;
                string elementName = param.GetParameter("Element") as string;

                // result gets one child per visited series. pass starts true and is ANDed with
                // every point check, so one failure keeps it false while the remaining points are
                // still compared.
                CheckList result = new CheckList();
                bool pass = true;

                // A name in Series that this chart lacks makes GetSeries throw CheckErrorException
                // partway through this loop.
                foreach (Series series in GetSeries(seriesName, currentChart))
                {
                    CheckList seriesResult = new CheckList(
                        string.Format("'{0}' 계열", series.Name)
                    );


                    // Series are paired by name. A submitted series that is missing from the
                    // answer stops the check with CheckInvalidException.
                    if (!answerList.ContainsKey(series.Name))
                        throw new CheckInvalidException(
                            "계열"
                            , null
                            , series.Name
                            , String.Format("정답 파일에는 '{0}' 계열이 존재하지 않습니다.", series.Name)
                        );

                    List<DataPoint> seriesDataList = answerList[series.Name];

                    // Removing the visited entry means the leftover check below reports only
                    // answer series that were never visited. It also means a series named twice in
                    // the Series parameter fails the ContainsKey test the second time.
                    answerList.Remove(series.Name);

                    DataPoint[] pointList = series.DataPoints;

                    // 요소에 대한 정답 확인
                    if (!string.IsNullOrEmpty(elementName))
                    {
                        // Element mode compares only the named categories. Answer points outside
                        // that list are never examined and do not affect pass.
                        string[] elementNames = elementName.Split(',');

                        foreach (string _elementName in elementNames)
                        {
                            var query = from _point in pointList
                                        where _point.CategoryName == _elementName
                                        select _point;

                            if (query.Count() == 0)
                                throw new CheckInvalidException("데이터 없음",
                                    String.Format("'{0}' 계열에서 '{1}' 항목에 해당하는 요소를 찾지 못했습니다."
                                    , series.Name
                                    , _elementName)
                                );

                            DataPoint target = query.First();

                            // Finds the answer point by category name, taking the first match, in
                            // the same way the submitted point was found.
                            DataPoint seriesPoint = seriesDataList.Find(delegate(DataPoint _item)
                                {
                                    return _item.CategoryName == target.CategoryName;
                                }
                            );

                            if (seriesPoint == null)
                                throw new CheckInvalidException(
                                    "데이터 없음"
                                    , null
                                    , target.CategoryName
                                    , String.Format("'{0}' 계열의 '{1}' 항목은 정답 파일에 존재하지 않습니다."
                                        , target.SeriesName
                                        , target.CategoryName
                                    )
                                );

                            CheckList pointResult = null;

                            // BaseAction.Check gets the answer point (seriesPoint), the submitted
                            // point (target) and dataList, and fills pointResult. A pointResult is
                            // attached only when it holds data.
                            bool chk = BaseAction.Check(
                                string.Format("{0} 계열의 {1}", target.SeriesName, target.CategoryName)
                                , seriesPoint
                                , target
                                , dataList
                                , ref pointResult);

                            pass &= chk;

                            if (pointResult.HasData)
                                seriesResult.AddChild(pointResult);
                        }

                    }
                    else
                    {
                        // Full mode walks the submitted points first. The loop after it then looks
                        // the other way, for answer points that have no submitted counterpart.
                        foreach (DataPoint target in pointList)
                        {
                            DataPoint seriesPoint = seriesDataList.Find(delegate(DataPoint _item)
                            {
                                return _item.CategoryName == target.CategoryName;
                            }
                            );

                            if (seriesPoint == null)
                                throw new CheckInvalidException(
                                    "데이터 없음"
                                    , null
                                    , target.CategoryName
                                    , String.Format("'{0}' 계열의 '{1}' 항목은 정답 파일에 존재하지 않습니다."
                                        , target.SeriesName
                                        , target.CategoryName
                                    )
                                );

                            CheckList pointResult = null;

                            bool chk = BaseAction.Check(
                                string.Format("{0} 계열의 {1}", target.SeriesName, target.CategoryName)
                                , seriesPoint
                                , target
                                , dataList
                                , ref pointResult);

                            pass &= chk;

                            if (pointResult.HasData)
                                seriesResult.AddChild(pointResult);
                        }

                        // Example: answer categories Q1, Q2 and Q3 with submitted Q1 and Q2 add
                        // one failing row for Q3. That row shows Q3's answer Value as expected and
                        // null as actual, and pass becomes false.
                        foreach (DataPoint answerPoint in seriesDataList)
                        {
                            if (!pointList.Any(_p => _p.CategoryName == answerPoint.CategoryName))
                            {
                                seriesResult.Add(
                                    String.Format("{0} 계열의 {1}", answerPoint.SeriesName, answerPoint.CategoryName)
                                    , answerPoint.Value
                                    , null
                                    , "데이터가 존재하지 않습니다."
                                    , false /* 공란은 오답처리 */
                                    );
                                pass = false;
                            }
                        }
                    }
                    result.AddChild(seriesResult);
                }

                // Any answer series that was never visited adds one failing row per point and
                // fails the whole check. For example, this happens when the answer has series A
                // and B but the chart yields only A.
                if(answerList.Count != 0)
                {
                    foreach (List<DataPoint> list in answerList.Values)
                    {
                        foreach (DataPoint point in list)
                        {
                            result.Add(
                                String.Format("{0} 계열의 {1}", point.SeriesName, point.CategoryName)
                                , point.Value
                                , null
                                , "데이터가 존재하지 않습니다."
                                , false /* 공란은 오답처리 */
                                );
                        }
                    }
                    pass = false;
                }

                // Output is written only when some row or child was recorded. Otherwise it stays
                // null, though pass is still returned.
                if (result.HasData == true)
                    _json_out_result = JsonConvert.SerializeObject(result, Formatting.Indented);

                return pass;
            }
            catch (InvalidIndexException)
            {
                // Unlike Get, Check turns an InvalidIndexException into a false result with one
                // error row instead of throwing.
                var invalidData = new CheckList();

                invalidData.AddError(
                    "차트"
                    , null
                    , null
                    , "ChartIndex 인자가 잘못됐습니다.\r\n1 보다 작을 수 없습니다."
                    );

                _json_out_result = JsonConvert.SerializeObject(invalidData, Formatting.Indented);

                return false;
            }
        }
    }
}
