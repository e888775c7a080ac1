/*
 * Exercises a grading model end to end with no Office document: a model of check nodes and actions
 * is built, saved and read back, then graded by handing a dictionary-backed delegate to
 * CheckModel.Check. The delegate's Calls list records the order of pass callbacks and gathers,
 * which the tests assert against. Pass one reads the answer dictionary ("Source") and pass two the
 * user dictionary ("Target"). Passing a saved DataFile skips pass one.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelvoVik.CheckModel;
using Newtonsoft.Json;
using Xunit;

namespace Tests.Engine
{
    /// <summary>
    /// Stands in for the grader that a caller hands to CheckModel.Check: a "document" is a
    /// dictionary of cell values, an action's Params names the cell.
    /// </summary>
    class DictionaryMachine : IActionDelegate
    {
        /// <summary>
        /// Swapped by the pass callbacks, so Get and Check read whichever document the current pass
        /// set.
        /// </summary>
        public Dictionary<string, string> Document;
        public List<string> Calls = new List<string>();

        /// <summary>
        /// The Parameter keys must match those built by Documents; the cast fails if the stored
        /// object is not a string dictionary.
        /// </summary>
        public void OnBeginOnePass(CheckModel.Parameter _param) { Calls.Add("begin1"); Document = (Dictionary<string, string>)_param["Source"]; }
        public DataFile Gathered;
        public void OnEndOnePass(DataFile _data) { Calls.Add("end1"); Gathered = _data; }
        public void OnBeginTwoPass(CheckModel.Parameter _param) { Calls.Add("begin2"); Document = (Dictionary<string, string>)_param["Target"]; }
        public void OnEndTwoPass(ResultFile _result) { Calls.Add("end2"); }
        public void OnError(string _json_error) { }
        public void OnBeginNode(CheckNode _node, float _progress) { }
        public int CalculateScore(ResultNode _node) { return 0; }
        public void OnEndNode(DataNode _data) { }
        public void OnEndNode(ResultNode _result) { }

        /// <summary>
        /// Params holds the cell name as a JSON string, e.g. "\"A1\"" gives A1; a name missing from
        /// the dictionary throws KeyNotFoundException.
        /// </summary>
        public bool Get(string _action, string _params, string _data, out string _json)
        {
            var cell = JsonConvert.DeserializeObject<string>(_params);
            Calls.Add("get " + cell);
            _json = JsonConvert.SerializeObject(Document[cell]);
            // A null cell value reports failure to gather, which is how the A1 answer in the
            // scoring test cannot be gathered.
            return Document[cell] != null;
        }

        public bool Run(string _action, string _params, string _data, out string _json) { _json = null; return true; }

        /// <summary>
        /// Only the user document is read here; the answer arrives as JSON in _answer, which a
        /// check can get from pass one or from a saved DataFile.
        /// </summary>
        public bool Check(string _action, string _params, string _data, string _answer, out string _json)
        {
            var answer = JsonConvert.DeserializeObject<string>(_answer);
            var cell = JsonConvert.DeserializeObject<string>(_params);
            var user = Document[cell];
            var rules = ActionData.ListFromJSON(_data).ToArray();
            CheckList list = null;
            // The answer cell goes first and the user cell second; the test reads the answer value
            // back as the item's Source.
            var ok = BaseAction.Check(cell, new Cell { Value = answer }, new Cell { Value = user }, rules, ref list);
            // An empty string on success and the serialized CheckList on failure, which the result
            // node keeps in Results.
            _json = ok ? "" : JsonConvert.SerializeObject(list);
            return ok;
        }
    }

    public class Cell
    {
        public string Value { get; set; }
        public int Size { get; set; }
    }

    public class CheckModelTests
    {
        /// <summary>
        /// One Equal rule on the Cell's Value property, shared by every cell check so that each
        /// compares answer and user values.
        /// </summary>
        static readonly string ValueRule = JsonConvert.SerializeObject(new[] { new ActionData("Value", CheckOperation.Equal, "{ans}") { SubAction = new List<ActionData>() } });

        static CheckFile BuildModel()
        {
            // Scores add to 20: A1 and B1 at 5 each under G, plus C1 at 10 on its own.
            var cf = new CheckFile { Caption = "Demo", Program = "Test" };
            var group = (CheckNode)cf.AddNode(new CheckNode("G", "group"));
            foreach (var cell in new[] { "A1", "B1" })
            {
                var item = (CheckNode)group.AddNode(new CheckNode(cell, cell + " value", 5));
                var action = new CheckAction(CheckAction.ActionType.Check, CheckAction.ActionOperator.And, "CellAction");
                action.Params = JsonConvert.SerializeObject(cell);
                action.Data = ValueRule;
                item.AddAction(action);
            }
            var single = (CheckNode)cf.AddNode(new CheckNode("C1", "C1 value", 10));
            single.AddTag("ITQ");
            single.AddAction(new CheckAction(CheckAction.ActionType.Check, CheckAction.ActionOperator.And, "CellAction") { Params = "\"C1\"", Data = ValueRule });
            return cf;
        }

        static CheckAction CellCheck(string _cell, CheckAction.ActionOperator _op = CheckAction.ActionOperator.And)
        {
            return new CheckAction(CheckAction.ActionType.Check, _op, "CellAction") { Params = JsonConvert.SerializeObject(_cell), Data = ValueRule };
        }

        static CheckModel.Parameter Documents(Dictionary<string, string> _source, Dictionary<string, string> _target)
        {
            return new CheckModel.Parameter(new KeyValuePair<string, object>("Source", _source), new KeyValuePair<string, object>("Target", _target));
        }

        [Fact]
        public void ModelSavedAndReadBack()
        {
            var path = Path.GetTempFileName();
            BuildModel().Save(path);

            var read = new CheckFile(path);

            Assert.Equal("Test", read.Program);
            // Preorder starts at the implicit "_ROOT" node and visits G before its children.
            Assert.Equal(new[] { "_ROOT", "G", "A1", "B1", "C1" }, read.TraversePreorder.Cast<CheckNode>().Select(n => n.ID));
            var c1 = read.TraversePreorder.Cast<CheckNode>().Last();
            Assert.Equal(10, c1.Score);
            Assert.True(c1.HasTag("ITQ"));
            Assert.Equal("\"C1\"", c1.Actions.Single().Params);
            Assert.Equal(20, read.AllocatedScore);
        }

        [Fact]
        public void GradingRunGathersChecksAndRollsUpTheScore()
        {
            var machine = new DictionaryMachine();
            var answer = new Dictionary<string, string> { { "A1", "x" }, { "B1", "y" }, { "C1", "z" } };
            var user = new Dictionary<string, string> { { "A1", "x" }, { "B1", "wrong" }, { "C1", "z" } };
            var cf = BuildModel();

            var result = CheckModel.Check(machine, Documents(answer, user), cf, null);

            // Pass two adds no entries because Check does not record calls; the three gets all
            // come from pass one.
            Assert.Equal(new[] { "begin1", "get A1", "get B1", "get C1", "end1", "begin2", "end2" }, machine.Calls);
            // 15 is A1's 5 plus C1's 10, with B1 scoring nothing for "wrong".
            Assert.Equal(15, result.Score);
            Assert.Equal(20, result.MaxScore);
            var b1 = result.TraversePreorder.Cast<ResultNode>().Single(n => n.ID == "B1");
            Assert.False(b1.IsCorrect);
            var list = CheckList.FromJSON(b1.Results.Single());
            // Source holds the answer value "y", not the user's "wrong".
            Assert.Equal("y", list.AllItems.Single().Source);
            Assert.Equal(list.AllItems.Single().Name, list.AllItems.Single().Name);

            // The data from pass one, saved and read back, stands for the answer document on a
            // second run.
            var path = Path.GetTempFileName();
            machine.Gathered.Save(path);
            machine.Calls.Clear();
            // The source document can be null because the gathered data replaces pass one, as the
            // two recorded calls show.
            var again = CheckModel.Check(machine, Documents(null, user), BuildModel(), new DataFile(path));
            Assert.Equal(new[] { "begin2", "end2" }, machine.Calls);
            Assert.Equal(15, again.Score);
        }

        [Fact]
        public void OrActionsGroupDataPenaltyAndDefaultScoreAreScored()
        {
            // OR: [A1, Or B1]. GRP: one group [Run giving null, A1, Or B1]; A1 can't be gathered
            // from the answer. G: DefaultScore 5 and item G1 (C1). P: penalty 3 (D1).
            var cf = new CheckFile { Caption = "Demo", Program = "Test" };
            var either = (CheckNode)cf.AddNode(new CheckNode("OR", "or", 10));
            either.AddAction(CellCheck("A1"));
            either.AddAction(CellCheck("B1", CheckAction.ActionOperator.Or));
            var group = new CheckAction(CheckAction.ActionType.Group, CheckAction.ActionOperator.And, "Group");
            group.AddAction(new CheckAction(CheckAction.ActionType.Run, CheckAction.ActionOperator.And, "Run"));
            group.AddAction(CellCheck("A1"));
            group.AddAction(CellCheck("B1", CheckAction.ActionOperator.Or));
            ((CheckNode)cf.AddNode(new CheckNode("GRP", "group", 10))).AddAction(group);
            var g = (CheckNode)cf.AddNode(new CheckNode("G", "group") { DefaultScore = 5 });
            ((CheckNode)g.AddNode(new CheckNode("G1", "item", 10))).AddAction(CellCheck("C1"));
            ((CheckNode)cf.AddNode(new CheckNode("P", "penalty", 3) { IsScoreNegative = true })).AddAction(CellCheck("D1"));
            var answer = new Dictionary<string, string> { { "A1", null }, { "B1", "b" }, { "C1", "c" }, { "D1", "d" } };

            var user = new Dictionary<string, string> { { "A1", "x" }, { "B1", "b" }, { "C1", "c" }, { "D1", "x" } };
            var result = CheckModel.Check(new DictionaryMachine(), Documents(answer, user), cf, null);
            var scores = result.TraversePreorder.Cast<ResultNode>().Select(n => n.Score);
            // Preorder is root, OR, GRP, G, G1, P. The root's 32 is 10 + 10 + 15 − 3, where G's 15
            // is its DefaultScore 5 plus G1's 10 and P loses 3 because D1 differs.
            Assert.Equal(new[] { 32, 10, 10, 15, 10, -3 }, scores);
            // 35 is 10 + 10 + 5 + 10; the penalty node adds nothing to the maximum.
            Assert.Equal(35, result.MaxScore);

            // With B1 wrong neither OR branch nor the group passes, and with D1 right the penalty
            // goes, leaving only G's 15.
            user["B1"] = "x"; user["D1"] = "d";
            result = CheckModel.Check(new DictionaryMachine(), Documents(answer, user), cf, null);
            Assert.Equal(15, result.Score);
        }
    }
}
