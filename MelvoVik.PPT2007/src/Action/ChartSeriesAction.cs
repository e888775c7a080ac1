/*
 * Reads and grades whole chart series. Get finds the slide and chart from the nonzero SlideIndex
 * and ChartIndex parameters and writes a JSON array of each selected series, serialized with the
 * requested properties. Check deserializes such an array into a List<Series> as the answer and
 * pairs each selected submitted series with the answer series of the same name. It then merges the
 * BaseAction.Check outcome of every pair into one CheckList. Series come from the comma-separated
 * Series parameter or, when that is empty, from every series of the chart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007.Action
{
    public class ChartSeriesAction : IPPTAction
    {
        /// <summary>
        /// Accepted parameter names, returned by Parameters. Series is an optional comma-separated
        /// list of series names.
        /// </summary>
        static string[] Params = new string[]
        {
            "SlideIndex",
            "ChartIndex",
            "Series",
        };

        public static string[] Parameters()
        {
            return Params;
        }

        /// <summary>
        /// Always targets Series, whatever _param holds.
        /// </summary>
        public static Type TargetObject(ActionParam _param)
        {
            return typeof(Series);
        }

        /// <summary>
        /// Builds the JSON array text by hand instead of through JsonConvert. Each Serialize result
        /// is inserted verbatim between commas, so the output is valid JSON only when each piece is
        /// a JSON value.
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
                    return obj as string;
                }
            );

            try
            {
                // 슬라이드 찾기
                int slideIndex = param.SlideIndex;

                if (slideIndex == 0)
                    throw new CheckErrorException(
                        "SlideIndex 인자를 입력하지 않았거나 값이 잘못됐습니다."
                        );

                // 정답 파일의 슬라이드
                Slide targetSlide = _instance.GetSlide(slideIndex);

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

                // A null or empty Series selects every series of the chart. Otherwise names are
                // split on commas without trimming and looked up in the given order, repeats
                // included.
                string seriesName = param.GetParameter("Series") as string;

                // 결과 JSON 생성
                StringBuilder json = new StringBuilder();

                json.Append("[");

                if (!string.IsNullOrEmpty(seriesName))
                {
                    string[] seriesNames = seriesName.Split(',');

                    foreach (string _seriesName in seriesNames)
                    {
                        Series target = targetChart.GetSeries(_seriesName);

                        // An unknown name aborts Get, and no partial array is returned.
                        if (target == null)
                            throw new CheckErrorException(
                                String.Format("정답 파일의 차트에 '{0}' 계열이 존재하지 않습니다."
                                    , _seriesName)
                            );

                        json.Append(target.Serialize(properties));
                        json.Append(",");
                    }
                }
                else
                {
                    foreach (Series series in targetChart.Series)
                    {
                        json.Append(series.Serialize(properties));
                        json.Append(",");
                    }
                }

                // Every entry is followed by a comma, so the last character is dropped once
                // anything was appended. Two series give "[s1,s2," which becomes "[s1,s2". With no
                // series the buffer is just "[" (length 1), and the result is "[]".
                if (json.Length > 1)
                    json.Remove(json.Length - 1, 1);

                json.Append("]");

                string json_out_result = json.ToString();

                return json_out_result;
            }
            catch (InvalidIndexException)
            {
                // Any InvalidIndexException inside the try is reported as a ChartIndex below 1.
                throw new CheckErrorException(
                    "ChartIndex 인자가 잘못됐습니다.\r\n1 보다 작을 수 없습니다."
                );
            }
        }

        /// <summary>
        /// There is nothing to perform, so this always returns null.
        /// </summary>
        public string Run(PowerPoint _instance, string _json_in_param, string _json_in_data)
        {
            return null;
        }

        /// <summary>
        /// Returns false when any pair fails BaseAction.Check or an InvalidIndexException occurs.
        /// _json_out_result gets the indented CheckList, or null when nothing was recorded.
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
            var answerList = JsonConvert.DeserializeObject<List<Series>>(_json_in_answer);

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

                // A missing submitted slide or chart is a grading failure, reported with expected
                // and actual values.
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
                CheckList result = new CheckList();
                // pass is ANDed with every pair, so one failure keeps it false while the remaining
                // series are still compared.
                bool pass = true;

                string seriesName = param.GetParameter("Series") as string;

                if (!string.IsNullOrEmpty(seriesName))
                {
                    string[] seriesNames = seriesName.Split(',');

                    foreach (string _seriesName in seriesNames)
                    {
                        Series target = currentChart.GetSeries(_seriesName);

                        // A named series missing from the submitted chart is a grading failure.
                        if (target == null)
                            throw new CheckInvalidException(
                                "계열"
                                , "있음"
                                , null
                                , String.Format("차트에 '{0}' 계열이 존재하지 않습니다.", _seriesName)
                            );

                        // Answer series are matched by the raw token from the parameter, and
                        // List.Find returns the first series with that name.
                        Series answer = answerList.Find(delegate(Series _item)
                        {
                            return _item.Name == _seriesName;
                        }
                        );

                        // A name the answer lacks is raised as CheckErrorException, not as a
                        // grading failure.
                        if (answer == null)
                            throw new CheckErrorException(
                                String.Format("정답 파일의 차트에 '{0}' 계열이 존재하지 않습니다."
                                    , _seriesName)
                            );

                        CheckList seriesResult = null;

                        // Unlike the data-point action, each pair's CheckList is attached whether
                        // or not it holds data.
                        bool chk = BaseAction.Check(_seriesName, answer, target, dataList, ref seriesResult);
                        pass &= chk;
                        result.AddChild(seriesResult);

                    }
                }
                else
                {
                    // Without a Series filter, only submitted series are walked. An answer series
                    // the chart lacks therefore adds no row and does not affect pass.
                    foreach (Series target in currentChart.Series)
                    {
                        Series answer = answerList.Find(delegate(Series _item)
                        {
                            return _item.Name == target.Name;
                        }
                        );

                        // A submitted series with no answer series of the same name stops the
                        // check.
                        if (answer == null)
                            throw new CheckInvalidException(
                                "계열"
                                , null
                                , target.Name
                                , String.Format("'{0}' 계열은 정답 파일에 존재하지 않습니다."
                                    , target.Name)
                            );

                        CheckList seriesResult = null;
                        bool chk = BaseAction.Check(target.Name, answer, target, dataList, ref seriesResult);
                        pass &= chk;
                        result.AddChild(seriesResult);
                    }
                }

                // Output is written only when some child was recorded.
                if (result.HasData == true)
                    _json_out_result = JsonConvert.SerializeObject(result, Formatting.Indented);

                return pass;
            }
            catch (InvalidIndexException)
            {
                // Turned into one error row and a false result instead of an exception.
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
