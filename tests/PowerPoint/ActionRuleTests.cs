using System.Collections.Generic;
using System.Linq;
using MelvoVik;
using MelvoVik.CheckModel;
using MelvoVik.PPT2007;
using MelvoVik.PPT2007.Action;
using Newtonsoft.Json;
using Xunit;

namespace Tests.PPT2007
{
    /// <summary>
    /// The rules the actions rest on that run without PowerPoint: shape matching, the find
    /// conditions, the paragraph blocks and their comparison, and the errors raised before the
    /// document is reached.
    /// </summary>
    public class ActionRuleTests
    {
        static Shape StoredShape(string _type, float _left, string _text)
        {
            var position = WrapperRuleTests.From<ShapePosition>(new { Width = 720, Height = 540, Left = _left, Top = 0.1, Right = 0.3, Bottom = 0.2 });
            return WrapperRuleTests.From<Shape>(new { Name = _type, ShapeType = _type, ShapePosition = position, Text = _text });
        }

        [Fact]
        public void ShapeMatching()
        {
            Assert.Equal(2 / 3.0, ShapeAction.LevenshteinDistance("cat", "cut"), 3);
            Assert.Equal(0, ShapeAction.LevenshteinDistance("", "cut"));

            var title = StoredShape("사각형", 0.1f, "정보기술자격");
            Assert.Equal(330, ShapeAction.GetShapeSimilarity(title, StoredShape("사각형", 0.15f, "정보기술자격")));
            Assert.Equal(330, ShapeAction.GetShapeSimilarity(StoredShape("선", 0.1f, null), StoredShape("선", 0.1f, null)));
            Assert.Equal(230, ShapeAction.GetShapeSimilarity(title, StoredShape("사각형", 0.1f, null)));
            // Type alone; the position is off by more than 10% and the text is too far apart.
            Assert.Equal(110, ShapeAction.GetShapeSimilarity(title, StoredShape("사각형", 0.5f, "다른 글자")));
            // Text two thirds alike adds its share: 110 + 120 + 100 * 5/6.
            Assert.Equal(313, ShapeAction.GetShapeSimilarity(title, StoredShape("사각형", 0.1f, "정보기술자원")));

            bool perfect;
            var near = StoredShape("사각형", 0.1f, "정보기술자원");
            var exact = StoredShape("사각형", 0.1f, "정보기술자격");
            Assert.Same(exact, ShapeAction.FindShapeInList(new List<Shape> { near, exact }, title, out perfect));
            Assert.True(perfect);
            Assert.Same(near, ShapeAction.FindShapeInList(new List<Shape> { StoredShape("타원", 0.9f, null), near }, title, out perfect));
            Assert.False(perfect);
            Assert.Null(ShapeAction.FindShapeInList(new List<Shape> { StoredShape("타원", 0.9f, "다른 글자") }, title, out perfect));

            Assert.False(ShapeAction.IsNullSkip(null, 0));
            Assert.True(ShapeAction.IsNullSkip("ALL", 0));
            Assert.False(ShapeAction.IsNullSkip("atleast", 0));
            Assert.True(ShapeAction.IsNullSkip("atleast", 1));
            Assert.True(ShapeAction.IsNullSkipInShapes("atleast"));
            Assert.False(ShapeAction.IsNullSkipInShapes("none"));
        }

        [Fact]
        public void FindConditions()
        {
            bool Find(string _value, string _conditions) { return FindCondition.IsCorrect(_value, FindCondition.CreateFrom(_conditions)); }

            Assert.True(Find("Title 1", "title*"));
            Assert.False(Find("Subtitle", "title*"));
            Assert.True(Find("Subtitle", "*title"));
            Assert.True(Find("My Title 1", "*title*"));
            Assert.True(Find("본문", "본문"));
            Assert.False(Find("본문 2", "본문"));
            Assert.True(Find("그림 3", "!본문*"));
            // Folded left to right: (제목* || 부제목) && !제목 2.
            Assert.True(Find("부제목", "제목*||부제목&&!제목 2"));
            Assert.False(Find("제목 2", "제목*||부제목&&!제목 2"));
            Assert.True(Find("제목 1", "||제목*"));
            Assert.False(FindCondition.IsCorrect("제목", new FindCondition[0]));
        }

        static Paragraph Para(string _text, int _indent) { return WrapperRuleTests.From<Paragraph>(new { Text = _text, IndentLevel = _indent, FontName = "굴림", FontSize = 24.0, Alignment = "왼쪽" }); }

        [Fact]
        public void ParagraphBlocksAndTheirComparison()
        {
            // Get groups a shape's paragraphs by indent: each block is a paragraph and the deeper ones after it.
            var blocks = ParaBlock.CreateBlocksFrom(new[] { Para("개요", 1), Para("가. 목적", 2), Para(" ", 1), Para("나. 범위", 2), Para("결론", 1), Para("요약", 2) });
            Assert.Equal(new[] { "개요가. 목적나. 범위", "결론요약" }, blocks.Select(b => b.Text));

            // Check reads the stored blocks back as the action does.
            var answer = JsonConvert.DeserializeObject<List<ParaBlock>>(JsonConvert.SerializeObject(blocks));
            Assert.Equal(blocks.Select(b => b.Text), answer.Select(b => b.Text));
            Assert.Equal(2, answer[0].IndentLevel + answer[1].IndentLevel);

            // Per-paragraph mode: BaseAction.Check over the same rules for each pair; the stored size is a number.
            var rules = new[] { new ActionData("Text", CheckOperation.Equal, "{ans}"), new ActionData("FontSize", CheckOperation.Equal, "{ans}"), new ActionData("Alignment", CheckOperation.Equal, "{ans}") };
            CheckList list = null;
            Assert.True(BaseAction.Check("1번 문단", answer[1].Paragraphs[0], Para("결론", 1), rules, ref list));
            var centred = WrapperRuleTests.From<Paragraph>(new { Text = "결론", IndentLevel = 1, FontSize = 10.0, Alignment = "가운데" });
            Assert.False(BaseAction.Check("1번 문단", answer[1].Paragraphs[0], centred, rules, ref list));
            Assert.Equal(new[] { "글꼴 크기", "맞춤" }, list.Results.Select(r => r.Name));
        }

        [Fact]
        public void ParameterErrorsComeBeforeTheDocument()
        {
            string result;
            var noSlide = new IPPTAction[] { new SlideAction(), new ShapeAction(), new ChartAction(), new TableAction(), new HyperlinkAction(), new ITQParagraphAction() };
            foreach (var action in noSlide)
            {
                var e = Assert.Throws<CheckErrorException>(() => action.Check(null, "{}", "[]", "null", out result));
                Assert.Contains("SlideIndex", e.Message);
            }

            // A "layoutN" slide index that names no slide is an invalid SlideIndex, not a crash.
            var bad = Assert.Throws<CheckErrorException>(() => new ShapeAction().Get(null, "{\"SlideIndex\":\"layoutX\"}", "[]"));
            Assert.Equal("SlideIndex 인자가 잘못된 값입니다.", bad.Message);
        }
    }
}
