/*
 * Grades a block of paragraphs taken from the shapes of a slide, the slide master or a slide's
 * layout. GetShapeFinder turns the SlideIndex parameter into a shape source and a display name.
 * Shapes can then be narrowed by Method and Value, ordered by OrderBy and picked by ShapeIndex.
 * Get collects the paragraphs of those shapes, groups them with ParaBlock.CreateBlocksFrom and
 * returns every block as JSON, once it has made sure block BlockIndex exists. Check rebuilds
 * blocks from the instance under test, pairs block BlockIndex with the answer's and compares them
 * paragraph by paragraph when PerParagraph is set, or as whole trimmed text otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

using Microsoft.Office.Core;

using Newtonsoft.Json;

using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007.Action
{
	public class ITQParagraphAction : IPPTAction
	{
        const int SIMILARITY_SHAPETYPE_WEIGHT       = 11;
        const int SIMILARITY_SHAPEPOSITION_WEIGHT   = 12;
        const int SIMILARITY_TEXT_WEIGHT            = 10;

        /// <summary>
        /// The maxima are sums of the weights: 11 + 12 = 23 without text, then 23 + 10 = 33 in all.
        /// </summary>
        const int SIMILARITY_NONE_TEXT_MAX          = SIMILARITY_SHAPETYPE_WEIGHT + SIMILARITY_SHAPEPOSITION_WEIGHT;
        const int SIMILARITY_MAX                    = SIMILARITY_NONE_TEXT_MAX + SIMILARITY_TEXT_WEIGHT;
        
        const float SHAPEPOSITION_ERROR_RATE        = 0.1f;// 10% 10/100
        const double TEXT_SIMILAR_RATE              = 0.665;

		private static string[] Params = new string[] { "SlideIndex", "Method", "Value", "ShapeIndex", "OrderBy", "BlockIndex", "PerParagraph" };
		public static string[] Parameters() { return Params; }
		/// <summary>
		/// Returns Paragraph only when PerParagraph comes back as a boolean true; a missing
		/// parameter, a false value or a value of another type gives null.
		/// </summary>
		public static Type TargetObject(ActionParam _param)
		{
			bool? isPerPara =  _param.GetParameter("PerParagraph") as bool?;
			if(isPerPara == null || !isPerPara.Value)
			{
                return null;
			}
			else
			{
                return typeof(Paragraph);
			}
		}

		/// <summary>
		/// A SlideIndex that isn't a string falls back to the integer SlideIndex, the text master
		/// (in any case) selects the slide master, and layout followed by a number selects that
		/// slide's layout. _name labels the chosen source in messages, and any other text throws.
		/// </summary>
		private IShapeFinder GetShapeFinder(PowerPoint _instance, ActionParam _param, out string _name)
		{
			string strSlideIndex = _param.GetParameter("SlideIndex") as string;
			if (strSlideIndex == null)
			{
				int slideIndex = _param.SlideIndex;
				if (slideIndex == 0)
					throw new CheckErrorException("SlideIndex 인자를 입력하지 않았거나 잘못된 값입니다.");

				_name = string.Format("{0}번 슬라이드", slideIndex);
				// GetSlide's result, null included, is returned as is; Check turns a null finder
				// into a failed check.
				return _instance.GetSlide(slideIndex);
			}
			else if (strSlideIndex.Equals("master", StringComparison.CurrentCultureIgnoreCase))
			{
				_name = "슬라이드 마스터";
				return _instance.SlideMaster;
			}
			else if (strSlideIndex.StartsWith("layout", StringComparison.CurrentCultureIgnoreCase))
			{
				try
				{
					// Substring(6) skips the six letters of "layout"; a missing slide propagates
					// as InvalidIndexException, and a non-numeric one falls through the empty
					// catch to the error below.
					int slideIndex = Convert.ToInt32(strSlideIndex.Substring(6));
					Slide slide = _instance.GetSlide(slideIndex);
					if (slide == null)
						throw new MelvoVik.OfficeInterop.InvalidIndexException(slideIndex.ToString());

					Layout layout = slide.Layout;

					_name = string.Format("{0} 레이아웃", layout.Name);
					return layout;
				}
				catch (MelvoVik.OfficeInterop.InvalidIndexException) { throw; }
				catch { }
			}

			// Reached by an unrecognised string and by a layout suffix that fails to convert.
			throw new CheckErrorException("SlideIndex 인자가 잘못된 값입니다.");
		}

        /// <summary>
        /// Compares two texts word by word at the same positions, after splitting on spaces, tabs
        /// and line breaks. For source a b c and dest a x, b against x is added as 오자 and c, which
        /// has no partner, as 탈자; a dest of a b c d would instead add d as 첨자.
        /// </summary>
        private CheckList CheckText(string _source, string _dest)
        {
            string[] separators = new string[] { " ", "\t", "\r\n", "\n" };

            string[] source = Difference.Split(_source, false, separators);

            string[] dest = Difference.Split(_dest, false, separators);

            CheckList result = new CheckList();
            for (int i = 0; i < source.Length; i++)
            {
                // Once dest runs out, every remaining source word is listed and the outer loop
                // ends.
                if (dest.Length <= i)
                {
                    for (; i < source.Length; i++)
                        result.Add("탈자", source[i], null, null);
                    break;
                }

                if (dest[i] != source[i])
                    result.Add("오자", source[i], dest[i], null);
            }

            // Words beyond the end of source exist only in dest and are listed with a null source.
            if (dest.Length > source.Length)
            {
                for (int i = source.Length; i < dest.Length; i++)
                    result.Add("첨자", null, dest[i], null);
            }

            return result;
        }

        public string Get(PowerPoint _instance, string _json_in_param, string _json_in_data)
        {
            var param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
			param.Instance = _instance;
            var data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            string[] properties = Array.ConvertAll(data.Pluck("Property"), obj => { return obj as string; });
            try
            {
                // Parameter
                string name = null;
                var finder = GetShapeFinder(_instance, param, out name);
                string orderBy = param.GetParameter("OrderBy") as string;
                string method = param.GetParameter("Method") as string;
                int blockIndex = param.BlockIndex;
                // BlockIndex counts from 1; 0 means it was left out.
                if (blockIndex == 0)
                    throw new CheckErrorException("BlockIndex 인자에 값이 없거나 잘못됐습니다.");
                var result = new List<Paragraph>();
                if (method != null)
                {
                    string value = param.GetParameter("Value") as string;
                    if (value == null)
                        throw new CheckErrorException("도형 탐색 값 인자가 없습니다.");

                    var shapes = finder.FindShapes(method, value, orderBy);
                    if (shapes.Count == 0)
                        throw new CheckErrorException(string.Format("정답 파일의 {0}에서 '{1}' 속성이 '{2}'에 해당하는 도형을 찾을 수 없습니다.", name, method, value));

                    // ShapeIndex 0 gathers paragraphs from every matching shape; otherwise only
                    // the ShapeIndex-th one, counted from 1, is used.
                    int shapeIndex = param.ShapeIndex;
                    if (shapeIndex == 0)
                    {
                        foreach (var shape in shapes)
                            result.AddRange(shape.GetParagraphs());
                    }
                    else
                    {
                        if (shapes.Count < shapeIndex)
                            throw new CheckErrorException(string.Format("정답 파일의 {0}에서 '{1}' 속성이 '{2}'에 해당하는 {3}개째 도형을 찾을 수 없습니다.", name, method, value, shapeIndex));

                        result.AddRange(shapes[shapeIndex - 1].GetParagraphs());
                    }
                }
                else
                {
                    // Without a Method, FindShapes receives null for both filter arguments and
                    // only OrderBy is passed on.
                    foreach (var shape in finder.FindShapes(null, null, orderBy))
                        result.AddRange(shape.GetParagraphs());
                }

                // All blocks are returned, not only block BlockIndex; Check picks the block out of
                // this list by position, so the count test here only makes sure that index exists.
                var blocks = ParaBlock.CreateBlocksFrom(result);
                if( blocks.Count < blockIndex )
                    throw new CheckErrorException(string.Format("정답 파일에 {0}번 문단이 없습니다.", blockIndex));

                return JsonConvert.SerializeObject(blocks);
            }
            catch (MelvoVik.OfficeInterop.InvalidIndexException e)
            {
                // e.Index holds whatever number the exception was raised with, such as the slide
                // number in the layout branch.
                throw new CheckErrorException(string.Format("정답 파일의 {0}번 슬라이드가 없습니다.", e.Index));
            }
        }

		public string Run(PowerPoint _instance, string _json_in_param, string _json_in_data)
		{
			return null;
		}

		public bool Check(PowerPoint _instance, string _json_in_param, string _json_in_data, string _json_in_answer, out string _json_out_result)
		{
			_json_out_result = null;
			// Data
            var param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
			param.Instance = _instance;
            var data = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
			try
			{
                // Parameter
                string name = null;
                var finder = GetShapeFinder(_instance, param, out name);
                // A null finder, which a numeric SlideIndex with no matching slide produces,
                // counts as a failed check.
                if (finder == null)
                    throw new CheckInvalidException(name, "있음", "없음", "슬라이드가 없습니다.");

				string orderBy = param.GetParameter("OrderBy") as string;
				string nullSkip = param.GetParameter("NullSkip") as string;
				string method = param.GetParameter("Method") as string;
				string value = param.GetParameter("Value") as string;
				int blockIndex = param.BlockIndex;
                bool isPerPara = param.GetParameterAsBool("PerParagraph");
				bool isFind = method != null;
				if (isFind && value == null)
                    throw new CheckErrorException("도형 탐색 값 인자가 없습니다.");

				// Without a Method, any Value is ignored and FindShapes receives null for both.
				if (!isFind)
				{
					method = null;
					value = null;
				}
                var myShapes = finder.FindShapes(method, value, orderBy);
                // With a Method, a ShapeIndex keeps only the ShapeIndex-th shape (1-based), the one
                // Get gathered from.
                if (isFind && param.ShapeIndex != 0)
                    myShapes = myShapes.Skip(param.ShapeIndex - 1).Take(1).ToList();
                var myBlocks = new List<ParaBlock>();
                // Each shape with non-blank text gives one block of its non-blank paragraphs;
                // blank shapes leave no empty block, so block positions follow the non-blank
                // shapes only.
                foreach(var tmp in myShapes)
                {
                    var blk = new ParaBlock();
                    if(tmp.Text == null || string.IsNullOrEmpty(tmp.Text.Trim()))
                    {
                        continue;
                    }
                    foreach(var tmp2 in tmp.GetParagraphs())
                    {
                        if(tmp2.Text == null || string.IsNullOrEmpty(tmp2.Text.Trim()))
                        {
                            continue;
                        }
                        blk.Add(tmp2);                        
                    }

                    myBlocks.Add(blk);
                }

                CheckList check_result = new CheckList();
                bool passed = true;
				// Check
				var answerBlocks = JsonConvert.DeserializeObject<List<ParaBlock>>(_json_in_answer);
                ParaBlock AnsBlock = null;
                ParaBlock MyBlock  = null;

                // When both sides have the same number of blocks, they are paired by position.
                if (myBlocks.Count == answerBlocks.Count)
                {
                    AnsBlock = answerBlocks[blockIndex - 1];//정답
                    MyBlock = myBlocks[blockIndex - 1];//내것
                }
                else//업데이트 갯수는 다른데 순서 일치하는 것이 있는지에 대한 체크 루틴 추가 한지에 대한 체크 루틴 추가 
                {
                    AnsBlock = answerBlocks[blockIndex - 1];//정답
                    // Otherwise my paragraphs are flattened and realigned against the answer's
                    // block sizes. Example: answer blocks of 2, 3 and 4 paragraphs, BlockIndex 3
                    // and eight paragraphs of mine: the loop drops 2 and then 3, leaving 3, and
                    // MyBlock takes min(4, 3) = 3 of them.
                    List<Paragraph> paralist = new List<Paragraph>();
                    foreach (var p in myBlocks)
                        paralist.AddRange(p.Paragraphs);

                    // Skips as many leading paragraphs as the answer's earlier blocks hold, never
                    // more than remain.
                    for (int i = 1; i < blockIndex; i++)
                    {
                        if (paralist.Count == 0)
                            break;

                        var block = answerBlocks[i - 1];
                        paralist.RemoveRange(0, Math.Min(paralist.Count, block.Paragraphs.Count));
                    }

                    MyBlock = new ParaBlock();
                    for (int i = 0; i < AnsBlock.Paragraphs.Count; ++i)
                    {
                        if (paralist.Count <= i)
                            break;
                        MyBlock.Add(paralist[i]);
                    }

                }

                if (isPerPara)
                {
                    List<Paragraph> ansparalist = AnsBlock.Paragraphs;
                    List<Paragraph> myparalist = MyBlock.Paragraphs;

                    string name2 = string.Format("{0}번 문단", blockIndex);

                    // Paragraphs are paired by position, and each pair goes through
                    // BaseAction.Check with the listed properties, named by its 1-based number.
                    for (int i = 0; i < ansparalist.Count; ++i)
                    {
                        // Running out of my paragraphs ends the loop; only an empty block of mine
                        // is reported and failed, and a shorter one is not flagged by this branch.
                        if (myparalist.Count <= i)
                        {
                            if (i == 0)
                            {
                                check_result.Add(name2, null, null, "비교 할 수 있는 내용이 없습니다.", false);
                                passed = false;
                            }
                            break;
                        }


                        Paragraph ansp = ansparalist[i];
                        Paragraph myparap = myparalist[i];

                        //같은 순서의 문단 비교
                        CheckList tmp = null;
                        bool bResult = BaseAction.Check(string.Format("{0}번 문단", i + 1), ansp, myparap, data, ref tmp);
                        passed &= bResult;

                        if (tmp.HasResult)
                        {
                            // A failing paragraph's entry carries my paragraph's text,
                            // HTML-encoded, inside a p element with class input.
                            tmp.Description = string.Format("<p class='input'>{0}</p>", WebUtility.HtmlEncode(myparap.Text));
                            check_result.AddChild(tmp);
                        }
                    }
                }
                else
                {
                    // Without PerParagraph, the trimmed block texts must match exactly, and a
                    // mismatch replaces the result list with the output of Difference.Diff.
                    string source = AnsBlock.Text.Trim();
                    string dest = MyBlock.Text.Trim();
                    if (source != dest)
                    {
                        check_result = Difference.Diff(source, dest, false);
                        passed = false;
                    }
                }

                if (check_result.HasData)
                    _json_out_result = JsonConvert.SerializeObject(check_result, Formatting.Indented);
                return passed;
			}
            catch (MelvoVik.OfficeInterop.InvalidIndexException e)
			{
				// A missing slide becomes a failed-check entry for that slide number instead of an
				// exception.
				var check_result = new CheckList();
				check_result.Add(string.Format("{0}번 슬라이드", e.Index), "있음", "없음", "정답과 다릅니다.", false);

				if (check_result.HasData)
					_json_out_result = JsonConvert.SerializeObject(check_result, Formatting.Indented);
				return false;
			}
		}
	}
}
