/*
 * Exercises the check engine: rule-based comparison of an answer object with a user object,
 * operation checks on arrays, refusal of a check file with a wrong header, and word-level text
 * difference scoring.
 */
using System.IO;
using System.Linq;
using MelvoVik;
using MelvoVik.CheckModel;
using Xunit;

namespace Tests.Engine
{
    public class RulesTests
    {
        [Fact]
        public void AnswerComparedWithUserByRules()
        {
            // Value must equal the answer's value, while Size is checked against the fixed 10 and
            // carries a custom reason; it is not compared with the answer.
            var rules = new[]
            {
                new ActionData("Value", CheckOperation.Equal, "{ans}") { SubAction = new System.Collections.Generic.List<ActionData>() },
                new ActionData("Size", CheckOperation.GreaterEqual, 10L, "too small") { SubAction = new System.Collections.Generic.List<ActionData>() },
            };
            CheckList list = null;

            // The answer's Size of 1 does not matter: the user's 12 meets 10 and the values match,
            // so Check passes and fills the null list with no results.
            Assert.True(BaseAction.Check("A1", new Cell { Value = "x", Size = 1 }, new Cell { Value = "x", Size = 12 }, rules, ref list));
            Assert.False(list.HasResult);

            // A user Size of 3 fails only the Size rule, giving one result that carries the rule's
            // reason.
            Assert.False(BaseAction.Check("A1", new Cell { Value = "x", Size = 1 }, new Cell { Value = "x", Size = 3 }, rules, ref list));
            var item = list.Results.Single();
            Assert.Equal("Size", item.Name);
            Assert.Equal("too small", item.Reason);
        }

        [Fact]
        public void RuleOnMissingPropertyIsSkipped()
        {
            var rules = new[] { new ActionData("Colour", CheckOperation.Equal, "{ans}") };
            CheckList list = null;

            // Cell has no Colour property, so the rule is skipped and the differing values go
            // unchecked.
            Assert.True(BaseAction.Check("A1", new Cell { Value = "x" }, new Cell { Value = "y" }, rules, ref list));
            Assert.False(list.HasResult);
        }

        [Fact]
        public void ArrayRulesReportWrongAnswers()
        {
            Assert.True(BaseAction.Check("값", CheckOperation.InOr, new[] { "a", "b" }, new[] { "c" }).HasResult);
            // c lies outside A and B, so OutOf reports nothing; b matches B ignoring case and is
            // reported.
            Assert.False(BaseAction.Check("값", CheckOperation.IgnoreCase_OutOf, new[] { "A", "B" }, "c").HasResult);
            Assert.True(BaseAction.Check("값", CheckOperation.IgnoreCase_OutOf, new[] { "A", "B" }, "b").HasResult);
        }

        [Fact]
        public void FileWithWrongHeaderIsRefused()
        {
            var path = Path.GetTempFileName();
            using (var writer = new BinaryWriter(File.Create(path))) writer.Write("NOT_A_CHECK_MODEL");

            // CheckFile surfaces the header mismatch as an IOException wrapping its own
            // InvalidFileException.
            var e = Assert.Throws<IOException>(() => new CheckFile(path));
            Assert.IsType<CheckFile.InvalidFileException>(e.InnerException);
            Assert.Throws<IOException>(() => new DataFile(path));
        }

        [Fact]
        public void DiffReportsWrongAndMissingWords()
        {
            var list = Difference.Diff("the quick brown fox jumps", "the quikc fox jumps");

            Assert.Equal(2, list.Score);
            Assert.Equal(new[] { "오자", "탈자" }, list.Results.Select(i => i.Name));
            Assert.Equal("quick", list.Results[0].Source);
            Assert.Equal("quikc", list.Results[0].Target);
            Assert.Equal("brown ", list.Results[1].Source);
            Assert.Contains("<span class='insert'>=quick</span>", list.Description);

            list = Difference.Diff("hello world", "hel lo world");
            Assert.Equal(1, list.Score);
            Assert.Equal("hel lo", list.Results.Single(i => i.Name == "띄어쓰기 첨자").Target);

            Assert.Equal(2, Difference.Diff("new york city", "new yorkcity").Score);
        }
    }
}
