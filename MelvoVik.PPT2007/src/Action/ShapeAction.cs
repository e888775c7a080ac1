/*
 * Reads and compares shapes on a slide, the slide master or a slide's layout. GetShapeFinder turns
 * the SlideIndex parameter into the container to search. Get lists shapes from it, optionally
 * filtered by Method/Value, sorted by OrderBy and narrowed by the 1-based ShapeIndex, and
 * serializes the requested properties. Check rebuilds the stored shapes and pairs each with a
 * shape in the given presentation, either by index or by a similarity score from
 * GetShapeSimilarity, LevenshteinDistance and FindShapeInList. Each pair is compared with
 * BaseAction.Check, and NullSkip decides whether missing shapes count as failures.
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
    public class ShapeAction : IPPTAction
    {
        /// <summary>
        /// Similarity weights: a matching type scores 110, a matching position 120 and text up to
        /// 100. A full match therefore scores SIMILARITY_MAX = 330, and a full match without the
        /// text part scores SIMILARITY_NONE_TEXT_MAX = 230.
        /// </summary>
        private const int SIMILARITY_SHAPETYPE_WEIGHT = 110;
        private const int SIMILARITY_SHAPEPOSITION_WEIGHT = 120;
        private const int SIMILARITY_TEXT_WEIGHT = 100;
        private const int SIMILARITY_NONE_TEXT_MAX = SIMILARITY_SHAPETYPE_WEIGHT + SIMILARITY_SHAPEPOSITION_WEIGHT;
        private const int SIMILARITY_MAX = SIMILARITY_NONE_TEXT_MAX + SIMILARITY_TEXT_WEIGHT;
        /// <summary>
        /// Position tolerance passed to EqualPosition, followed by the minimum text similarity
        /// ratio (0.665) below which text adds no score.
        /// </summary>
        private const float SHAPEPOSITION_ERROR_RATE = 0.1f;
        private const double TEXT_SIMILAR_RATE = 0.665;

        public static string[] Parameters() { return Params; }
        /// <summary>
        /// Parameter names this action accepts. SlideIndex may also be "master" or "layoutN", and
        /// MethodIsSourceOnly and NullSkip only affect Check.
        /// </summary>
        private static string[] Params =
            new string[] { "SlideIndex", "Method", "Value", "ShapeIndex", "OrderBy", "MethodIsSourceOnly", "NullSkip" };
        public static Type TargetObject(ActionParam _param)
        {
            // The two media search values (video and sound) select MediaClip as the target type;
            // any other value, including none, selects Shape.
            string value = _param.GetParameter("Value") as string;
            if (value == "동영상" || value == "소리")
                return typeof(MediaClip);
            else
                return typeof(Shape);
        }

        /// <summary>
        /// Resolves the container to search and a display name for messages. When SlideIndex is
        /// absent or not a string, the numeric param.SlideIndex is used; it must be nonzero, and
        /// whatever GetSlide returns is passed on, which Check tests for null. "master" in any case
        /// gives the slide master. "layout" followed by a number gives the layout used by that
        /// slide, named after the layout. Any other string ends in the invalid-SlideIndex error.
        /// </summary>
        internal static IShapeFinder GetShapeFinder(PowerPoint _instance, ActionParam _param, out string _name)
        {
            // 슬라이드 마스터 또는 레이아웃 탐색 옵션 처리
            string sl = _param.GetParameter("SlideIndex") as string;
            if (sl == null)
            {
                int slideIndex = _param.SlideIndex;
                if (slideIndex == 0) throw new CheckErrorException("SlideIndex 인자를 입력하지 않았거나 잘못된 값입니다.");
                _name = string.Format("{0}번 슬라이드", slideIndex);
                return _instance.GetSlide(slideIndex);
            }
            else if (sl.Equals("master", StringComparison.CurrentCultureIgnoreCase))
            {
                _name = "슬라이드 마스터";
                return _instance.SlideMaster;
            }
            else if (sl.StartsWith("layout", StringComparison.CurrentCultureIgnoreCase))
            {
                // A missing slide propagates as InvalidIndexException. Any other failure, such as
                // unparsable digits, is swallowed, and control falls to the generic
                // invalid-SlideIndex error below.
                try
                {
                    // Substring(6) skips the six letters of "layout", so "layout3" yields 3 and
                    // "Layout12" yields 12.
                    int layoutIndex = Convert.ToInt32(sl.Substring(6));
                    Slide lSlide = _instance.GetSlide(layoutIndex);
                    if (lSlide == null) throw new InvalidIndexException(layoutIndex.ToString());
                    Layout lLayout = lSlide.Layout;
                    _name = string.Format("{0} 레이아웃", lLayout.Name);
                    return lLayout;
                }
                catch (InvalidIndexException) { throw; }
                catch { }
            }
            throw new CheckErrorException("SlideIndex 인자가 잘못된 값입니다.");
        }

        /// <summary>
        /// Scores how well a target matches a source. For example, the same type, a position within
        /// 10% and texts "cat" and "cut" give 110 + 120 + (int)(100 × 0.667) = 296.
        /// </summary>
        internal static int GetShapeSimilarity(Shape _source, Shape _target)
        {
            int similarity = 0;
            if (_source.ShapeType == _target.ShapeType) similarity += SIMILARITY_SHAPETYPE_WEIGHT;
            if (_source.ShapePosition.EqualPosition(_target.ShapePosition, SHAPEPOSITION_ERROR_RATE)) similarity += SIMILARITY_SHAPEPOSITION_WEIGHT;
            if (_source.Text != null)
            {
                // A source with text never gains a text score against a textless target, so it
                // cannot reach SIMILARITY_MAX.
                if (_target.Text == null) return similarity;
                double lDistance = LevenshteinDistance(_source.Text, _target.Text);
                if (lDistance >= TEXT_SIMILAR_RATE) similarity += (int)(SIMILARITY_TEXT_WEIGHT * lDistance);
            }
            // When neither shape has text, a type-and-position match (230) is promoted to the full
            // 330 and counts as perfect. With text, 330 is reached only by identical strings,
            // whose ratio is 1.
            if (similarity == SIMILARITY_NONE_TEXT_MAX && _target.Text == null) return SIMILARITY_MAX;
            return similarity;
        }

        /// <summary>
        /// Returns a similarity ratio rather than a distance: 1 minus the edit distance divided by
        /// the longer length. "cat" against "cut" has distance 1, so the result is 1 − 1/3 ≈ 0.667.
        /// Equal strings, including two empty ones, give 1, and one empty string gives 0.
        /// </summary>
        internal static double LevenshteinDistance(string s, string t)
        {
            if (s == t) return 1;
            if (s.Length == 0 || t.Length == 0) return 0;
            // Two-row dynamic programming: v0 holds the edit distances of the previous prefix of
            // s, and v1 those of the current prefix, each against every prefix of t.
            int[] v0 = new int[t.Length + 1];
            int[] v1 = new int[t.Length + 1];
            for (int i = 0; i < v0.Length; i++) v0[i] = i;
            for (int i = 0; i < s.Length; i++)
            {
                v1[0] = i + 1;
                for (int j = 0; j < t.Length; j++)
                {
                    int cost = (s[i] == t[j]) ? 0 : 1;
                    // Takes the cheapest of insertion, deletion and substitution, where
                    // substitution costs 0 when the characters match.
                    v1[j + 1] = Math.Min(v1[j] + 1, Math.Min(v0[j + 1] + 1, v0[j] + cost));
                }
                for (int j = 0; j < v0.Length; j++) v0[j] = v1[j];
            }
            // After the loop v1 holds the last row. s is non-empty here, so the loop ran at least
            // once.
            double distance = Convert.ToDouble(v1[t.Length]) / Math.Max(s.Length, t.Length);
            return 1 - distance;
        }

        /// <summary>
        /// Returns the first target scoring SIMILARITY_MAX with _perfect set, otherwise the
        /// highest-scoring target, keeping the earliest on ties. A target must score above 0, so an
        /// empty list, or one where nothing earns any score, returns null.
        /// </summary>
        internal static Shape FindShapeInList(List<Shape> _list, Shape _source, out bool _perfect)
        {
            Shape target = null;
            int similarity = 0;
            foreach (Shape item in _list)
            {
                int sim = GetShapeSimilarity(_source, item);
                if (sim == SIMILARITY_MAX)
                {
                    _perfect = true;
                    return item;
                }
                if (sim > similarity)
                {
                    similarity = sim;
                    target = item;
                }
            }
            _perfect = false;
            return target;
        }

        /// <summary>
        /// Decides whether having no compared shapes at all is acceptable. "all" always allows it,
        /// "atleast" only when checkCount is positive, and null or any other value never does.
        /// Check passes a count of 0, where only "all" returns true.
        /// </summary>
        internal static bool IsNullSkip(string _nullSkip, int _checkCount)
        {
            if (_nullSkip == null) return false;
            if (_nullSkip.Equals("all", StringComparison.CurrentCultureIgnoreCase)) return true;
            if (_nullSkip.Equals("atleast", StringComparison.CurrentCultureIgnoreCase)) return _checkCount > 0;
            return false;
        }

        /// <summary>
        /// Decides whether one unmatched source shape may be skipped without a failure entry. It is
        /// true for "all" and "atleast", compared case-insensitively.
        /// </summary>
        internal static bool IsNullSkipInShapes(string _nullSkip)
        {
            if (_nullSkip == null) return false;
            if (_nullSkip.Equals("all", StringComparison.CurrentCultureIgnoreCase)
                || _nullSkip.Equals("atleast", StringComparison.CurrentCultureIgnoreCase)) return true;
            return false;
        }

        public string Get(PowerPoint _instance, string _json_in_param, string _json_in_data)
        {
            // PARAMETERS
            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;

            // DATA
            ActionData[] jGetData = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            string[] properties = Array.ConvertAll<object, string>(jGetData.Pluck<ActionData>("Property"), (obj) => { return obj as string; });

            // RETURN DATA
            string json_out_data;
            try
            {
                // 슬라이드 마스터 또는 레이아웃 탐색 옵션 처리
                string sName = null;
                // A bad SlideIndex throws CheckErrorException. A missing layout slide surfaces as
                // InvalidIndexException, which is caught below.
                IShapeFinder sFind = GetShapeFinder(_instance, param, out sName);

                // 정렬 및 탐색 옵션 처리
                string orderBy = param.GetParameter("OrderBy") as string;
                string method = param.GetParameter("Method") as string;
                if (method != null)
                {
                    string value = param.GetParameter("Value") as string;
                    if (value == null) throw new CheckErrorException("도형 탐색 값 인자가 없습니다.");
                    // Search results come back sorted by OrderBy, and an empty result is an error
                    // here.
                    List<Shape> answer = sFind.FindShapes(method, value, orderBy);
                    if (answer.Count == 0) throw new CheckErrorException(string.Format("정답 파일의 {0}에서 '{1}' 속성이 '{2}'에 해당하는 도형을 찾을 수 없습니다.", sName, method, value));

                    // ShapeIndex 0 serializes every match as a JSON array. A positive value picks
                    // one match, 1-based, so ShapeIndex 2 with three matches serializes answer[1].
                    int shapeIndex = param.ShapeIndex;
                    if (shapeIndex == 0)
                    {
                        // 도형 탐색 결과 처리
                        StringBuilder builder = new StringBuilder();
                        builder.Append("[");
                        foreach (Shape target in answer)
                        {
                            builder.Append(target.Serialize(properties));
                            builder.Append(",");
                        }
                        // Drops the trailing comma; an empty list yields "[]".
                        if (builder.Length > 1) builder.Remove(builder.Length - 1, 1);
                        builder.Append("]");
                        json_out_data = builder.ToString();
                    }
                    else
                    {
                        // 도형 인덱스 처리
                        if (answer.Count < shapeIndex) throw new CheckErrorException(string.Format("정답 파일의 {0}에서 '{1}' 속성이 '{2}'에 해당하는 {3}개째 도형을 찾을 수 없습니다.", sName, method, value, shapeIndex));
                        json_out_data = answer[shapeIndex - 1].Serialize(properties);
                    }
                }
                else
                {
                    // Without Method, every shape of the container is listed, still in OrderBy
                    // order.
                    List<Shape> shapes = sFind.FindShapes(null, null, orderBy);
                    // A nonzero ShapeIndex stores the one shape (1-based) that Check reads.
                    if (param.ShapeIndex != 0) return shapes[param.ShapeIndex - 1].Serialize(properties);
                    StringBuilder builder = new StringBuilder();
                    builder.Append("[");
                    foreach (Shape target in shapes)
                    {
                        builder.Append(target.Serialize(properties));
                        builder.Append(",");
                    }
                    if (builder.Length > 1) builder.Remove(builder.Length - 1, 1);
                    builder.Append("]");
                    json_out_data = builder.ToString();
                }
            }
            catch (InvalidIndexException ie)
            {
                // ie.Index carries the slide number, including the layout slide number raised in
                // GetShapeFinder.
                throw new CheckErrorException(string.Format("정답 파일의 {0}번 슬라이드가 없습니다.", ie.Index));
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
            try
            {
                // 슬라이드 마스터 또는 레이아웃 탐색 옵션 처리
                string sName = null;
                // Same resolution as Get. The null test covers a numeric SlideIndex whose slide
                // GetSlide returns as null, reported as a missing-slide check failure.
                IShapeFinder sFind = GetShapeFinder(_instance, param, out sName);
                if (sFind == null) throw new CheckInvalidException(sName, "있음", "없음", "슬라이드가 없습니다.");

                // 정렬 및 탐색 옵션 처리
                string orderBy = param.GetParameter("OrderBy") as string;
                string nullSkip = param.GetParameter("NullSkip") as string;

                string method = param.GetParameter("Method") as string;
                string value = param.GetParameter("Value") as string;
                // With MethodIsSourceOnly, Method and Value were applied only when Get stored the
                // shapes. Here every shape of the container becomes a candidate, and Value is not
                // required.
                bool isSourceOnly = param.GetParameterAsBool("MethodIsSourceOnly");
                bool isMethodSet = !isSourceOnly && method != null;
                if (isMethodSet && value == null) throw new CheckErrorException("도형 탐색 값 인자가 없습니다.");
                if (!isMethodSet)
                {
                    // 검사 시 도형 탐색을 수행하지 않음
                    method = null;
                    value = null;
                }
                // answers is the candidate pool. Matched shapes are removed from it, so no target
                // is paired with two sources.
                List<Shape> answers = sFind.FindShapes(method, value, orderBy);

                CheckList cl = new CheckList();
                bool bReturn = true;

                int shapeIndex = param.ShapeIndex;
                // Source mode runs when ShapeIndex is 0, where the stored answer is an array. It
                // also runs when ShapeIndex is set together with MethodIsSourceOnly, where one
                // stored shape is matched by similarity. Otherwise normal mode picks the candidate
                // at ShapeIndex.
                bool bCompareSource = (shapeIndex == 0) || (shapeIndex != 0 && isSourceOnly);
                if (bCompareSource)
                {
                    // 소스 모드 또는 인덱스 모드
                    List<Shape> sourceShapes = new List<Shape>();
                    if (shapeIndex == 0) sourceShapes = JsonConvert.DeserializeObject<List<Shape>>(_json_in_answer);
                    else sourceShapes.Add(Jsonable.CreateFrom(_json_in_answer) as Shape);

                    int checkedCount = 0;
                    bool bNullSkipInShapes = IsNullSkipInShapes(nullSkip);

                    List<Shape> postCheckShapes = new List<Shape>();

                    foreach (Shape sourceShape in sourceShapes)
                    {
                        bool bPerfect = false;
                        Shape answerShape = FindShapeInList(answers, sourceShape, out bPerfect);

                        // 완벽한 도형이 없으면 다른 도형 대조는 나중에 함
                        if (answerShape != null && !bPerfect)
                        {
                            postCheckShapes.Add(sourceShape);
                            continue;
                        }

                        if (answerShape == null)
                        {
                            // Under NullSkip "all" or "atleast", a source with no candidate is
                            // skipped without an entry.
                            if (!bNullSkipInShapes)
                            {
                                cl.Add(sourceShape.Name, sourceShape.ShapeType, "없음", "도형이 존재하지 않습니다.");
                                bReturn = false;
                            }
                        }
                        else
                        {
                            answers.Remove(answerShape);

                            CheckList sub_cl = null;
                            bool bSubReturn = BaseAction.Check(answerShape.Name, sourceShape, answerShape, jCheckData, ref sub_cl);
                            bReturn &= bSubReturn;
                            cl.AddChild(sub_cl);
                            checkedCount++;
                        }
                    }
                    foreach (Shape sourceShape in postCheckShapes)
                    {
                        bool bPerfect = false;
                        // Candidates may have been removed since the first pass, so the search
                        // runs again and can now find nothing.
                        Shape answerShape = FindShapeInList(answers, sourceShape, out bPerfect);
                        if (answerShape == null)
                        {
                            if (!bNullSkipInShapes)
                            {
                                cl.Add(sourceShape.Name, sourceShape.ShapeType, "없음", "도형이 존재하지 않습니다.");
                                bReturn = false;
                            }
                        }
                        else
                        {
                            answers.Remove(answerShape);
                            CheckList sub_cl = null;
                            bool bSubReturn = BaseAction.Check(answerShape.Name, sourceShape, answerShape, jCheckData, ref sub_cl);
                            bReturn &= bSubReturn;
                            cl.AddChild(sub_cl);
                            checkedCount++;
                        }
                    }
                    // With no pair compared, only NullSkip "all" suppresses the failure, because
                    // IsNullSkip receives a count of 0 and "atleast" then returns false.
                    if (checkedCount == 0 && !IsNullSkip(nullSkip, checkedCount))
                    {
                        cl.Add("도형", null, null, "정답과 비교할 수 있는 도형이 하나도 없습니다.");
                        bReturn = false;
                    }
                }
                else
                {
                    // 노멀 모드
                    Shape sourceShape = Jsonable.CreateFrom(_json_in_answer) as Shape;
                    // Normal mode: ShapeIndex is 1-based into the filtered, sorted candidates. Too
                    // few candidates raise a missing-shape failure naming the index and the stored
                    // shape's type.
                    if (answers.Count == 0 && shapeIndex == 1) throw new CheckInvalidException(sourceShape.ShapeType, "있음", "없음", "해당하는 도형이 없습니다.");
                    if (answers.Count < shapeIndex && shapeIndex > 1) throw new CheckInvalidException(string.Format("{0}번째 {1}", shapeIndex, sourceShape.ShapeType), "있음", "없음", "해당하는 도형이 없습니다.");
                    Shape answerShape = answers[shapeIndex - 1];

                    // Only NullSkip "all" bypasses this failure entry, since IsNullSkip is given a
                    // count of 0.
                    if (answerShape == null && !IsNullSkip(nullSkip, 0))
                    {
                        cl = new CheckList();
                        cl.Add(sourceShape.ShapeType, "있음", "없음", "정답과 다릅니다.");
                        bReturn = false;
                    }
                    else
                        bReturn = BaseAction.Check("도형", sourceShape, answerShape, jCheckData, ref cl);
                }

                if (cl.HasData) _json_out_result = JsonConvert.SerializeObject(cl, Formatting.Indented);

                return bReturn;
            }
            catch (InvalidIndexException ie)
            {
                // A missing layout slide becomes a failed check naming that slide number.
                CheckList cl = new CheckList();
                cl.Add(string.Format("{0}번 슬라이드", ie.Index), "있음", "없음", "정답과 다릅니다.");
                if (cl.HasData) _json_out_result = JsonConvert.SerializeObject(cl, Formatting.Indented);
                return false;
            }
        }
    }
}
