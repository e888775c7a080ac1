/*
 * Provides the helpers that build stored Excel wrappers and rule sets and run BaseAction.Check.
 * With those helpers it tests the cell, range, list object, name and worksheet rules, action
 * lookup by name, and argument errors raised before any Excel call. ExcelObjectRuleTests imports
 * these helpers statically.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MelvoVik;
using MelvoVik.CheckModel;
using MelvoVik.Excel2007;
using MelvoVik.Excel2007.Action;
using Newtonsoft.Json;
using Xunit;

namespace Tests.Excel
{
    /// <summary>
    /// The Excel grader's compare rules, run as each action applies them: the answer-side wrapper
    /// made from stored JSON against a user-side one (Excel itself is not on this machine).
    /// </summary>
    public class ExcelRuleTests
    {
        /// <summary>
        /// Goes through the JSON form so the wrapper is built just as from a stored answer; the
        /// cast throws if CreateFrom yields another type.
        /// </summary>
        internal static T Stored<T>(params object[] _pairs) where T : Jsonable
        {
            return (T)Jsonable.CreateFrom(Json<T>(_pairs));
        }

        internal static string Json<T>(params object[] _pairs)
        {
            var props = new Dictionary<string, object>();
            // Pairs alternate name and value: an odd count runs past the array, and a repeated
            // name keeps its last value.
            for (int i = 0; i < _pairs.Length; i += 2) props[(string)_pairs[i]] = _pairs[i + 1];
            // Produces the stored shape, e.g. Json<Cell>("Value", "x") gives
            // {"Jsonable":"MelvoVik.Excel2007.Cell","Property":{"Value":"x"}}.
            return JsonConvert.SerializeObject(new { Jsonable = typeof(T).FullName, Property = props });
        }

        /// <summary>The rules as a check model stores them: Equal to the answer, or None with sub-rules.</summary>
        internal static ActionData[] Rules(string _json)
        {
            // Single quotes let rule JSON be written inline, but every apostrophe becomes a double
            // quote, so a value cannot carry one.
            return JsonConvert.DeserializeObject<ActionData[]>(_json.Replace('\'', '"'));
        }

        internal static ActionData[] Equal(params string[] _properties)
        {
            // Each property becomes one rule that compares the user's value with the answer's
            // through the {ans} placeholder.
            return Array.ConvertAll(_properties, p => new ActionData(p, CheckOperation.Equal, "{ans}"));
        }

        /// <summary>BaseAction.Check as the actions call it; the list comes back as JSON text.</summary>
        internal static bool Check(object _answer, object _user, ActionData[] _rules, out string _list)
        {
            // Check creates the list when it is null, and serializing it lets the tests search the
            // report as text.
            CheckList list = null;
            bool pass = BaseAction.Check("검사", _answer, _user, _rules, ref list);
            _list = JsonConvert.SerializeObject(list);
            return pass;
        }

        [Fact]
        public void EveryActionKindIsFoundByName()
        {
            // GetAction is private and static, so it is called by reflection with a null target.
            var getAction = typeof(MelvoVik.Excel2007.Excel).GetMethod("GetAction", BindingFlags.NonPublic | BindingFlags.Static);
            foreach (var name in new[] { "CellAction", "RangeAction", "ITQCopyAction", "FormatConditionAction", "ListObjectAction",
                "NameAction", "PivotTableAction", "PivotFieldDataAction", "ShapeAction", "ChartShapeAction", "ChartAction",
                "ChartSeriesAction", "ChartDataPointAction", "WorksheetAction" })
                Assert.Equal(name, getAction.Invoke(null, new object[] { name }).GetType().Name);
            // An unknown name yields null rather than an exception.
            Assert.Null(getAction.Invoke(null, new object[] { "NoSuchAction" }));
        }

        [Fact]
        public void CellAction_ComparesTheRequestedCellProperties()
        {
            var rules = Equal("Value", "NumberFormat");
            var answer = Stored<Cell>("Value", "합계", "NumberFormat", "통화");
            string list;

            Assert.True(Check(answer, Stored<Cell>("Value", "합계", "NumberFormat", "통화"), rules, out list));
            // A space inside the value is enough to fail, and the user's value appears in the
            // report.
            Assert.False(Check(answer, Stored<Cell>("Value", "합 계", "NumberFormat", "통화"), rules, out list));
            Assert.Contains("합 계", list);

            // A gradient fill is compared by its two colours and its style.
            var red = MelvoVik.OfficeInterop.Color.CreateFrom(0x0000FF, Microsoft.Office.Core.MsoThemeColorIndex.msoNotThemeColor);
            var white = MelvoVik.OfficeInterop.Color.CreateFrom(0xFFFFFF, Microsoft.Office.Core.MsoThemeColorIndex.msoNotThemeColor);
            // Only the second colour varies, so a mismatch here tests the second-colour comparison
            // alone.
            Func<MelvoVik.OfficeInterop.Color, Cell> filled = _second => Stored<Cell>("Interior", Stored<Interior>("Type", "그라데이션",
                "Gradient", Stored<Gradient>("Color1", red, "Color2", _second, "Style", "세로(→)")));
            Assert.True(Check(filled(white), filled(white), Equal("Interior"), out list));
            Assert.False(Check(filled(white), filled(red), Equal("Interior"), out list));
            // The report contains 색 2 for the differing second colour.
            Assert.Contains("색 2", list);

            // An answer font with no single name (mixed fonts) is reported, not thrown on.
            Func<object[], Cell> font = _pairs => Stored<Cell>("Font", Stored<Font>(_pairs));
            var size = Stored<MelvoVik.OfficeInterop.FontSize>("Sizes", new[] { 11.0 });
            // The answer font stores only a size while the user's also has a name list; the check
            // fails and reports the user's font name.
            Assert.False(Check(font(new object[] { "Size", size }), font(new object[] { "Name", Stored<MelvoVik.OfficeInterop.FontName>("Names", new[] { "맑은 고딕" }), "Size", size }), Equal("Font"), out list));
            Assert.Contains("맑은 고딕", list);
        }

        [Fact]
        public void RangeAndCopyActions_CompareRangeSizeAndRegion()
        {
            var rules = Equal("Size", "HasValue");
            var answer = Stored<MelvoVik.Excel2007.Range>("Address", "B2:E9", "Size", "8x4", "HasValue", true);
            string list;
            Assert.True(Check(answer, Stored<MelvoVik.Excel2007.Range>("Address", "B2:E9", "Size", "8x4", "HasValue", true), rules, out list));
            // 8x3 against 8x4 fails on Size alone.
            Assert.False(Check(answer, Stored<MelvoVik.Excel2007.Range>("Address", "B2:E9", "Size", "8x3", "HasValue", true), rules, out list));

            // ITQCopy compares the start cell and the width of the cell's current region.
            var copied = Stored<Cell>("CurrentRegion", answer).CurrentRegion;
            var notCopied = Stored<Cell>("CurrentRegion", Stored<MelvoVik.Excel2007.Range>("Address", "B2:B9", "ColumnCount", 1L)).CurrentRegion;
            Assert.Equal(new[] { "B2", "E9" }, new[] { copied.StartCell, copied.EndCell });
            Assert.Equal("B2", notCopied.StartCell);
            // A one-column region keeps B2 as its start, with a column count of 1.
            Assert.Equal(1L, notCopied.ColumnCount);
        }

        [Fact]
        public void ListObjectAction_ComparesTableOptions()
        {
            var rules = Equal("TableStyle", "ShowTotals");
            var answer = Stored<ListObject>("TableStyle", "표 스타일 보통 2", "ShowTotals", true);
            string list;

            Assert.True(Check(answer, Stored<ListObject>("TableStyle", "표 스타일 보통 2", "ShowTotals", true), rules, out list));
            Assert.False(Check(answer, Stored<ListObject>("TableStyle", "표 스타일 보통 2", "ShowTotals", false), rules, out list));
            // The report contains 요약 행 표시 for the ShowTotals difference.
            Assert.Contains("요약 행 표시", list);
        }

        [Fact]
        public void NameAction_ComparesReferenceAndScope()
        {
            var rules = Equal("RefersTo", "Category");
            var answer = Stored<Name>("FullName", "Sheet1!합계", "RefersTo", "=Sheet1!$E$3:$E$9", "Category", "Sheet1");
            string list;

            Assert.True(Check(answer, Stored<Name>("FullName", "Sheet1!합계", "RefersTo", "=Sheet1!$E$3:$E$9", "Category", "Sheet1"), rules, out list));
            // RefersTo ends one row short and Category differs, and the report contains 참조 대상.
            Assert.False(Check(answer, Stored<Name>("FullName", "합계", "RefersTo", "=Sheet1!$E$3:$E$8", "Category", "통합 문서"), rules, out list));
            Assert.Contains("참조 대상", list);
            // LocalName is the part of FullName after the sheet prefix.
            Assert.Equal("합계", answer.LocalName);
        }

        [Fact]
        public void WorksheetAction_ComparesSheetProperties()
        {
            var rules = Equal("Name", "Type");
            var answer = Stored<Worksheet>("Name", "분석", "Type", "워크시트");
            string list;

            Assert.True(Check(answer, Stored<Worksheet>("Name", "분석", "Type", "워크시트"), rules, out list));
            // Only the sheet name differs, and that fails.
            Assert.False(Check(answer, Stored<Worksheet>("Name", "Sheet2", "Type", "워크시트"), rules, out list));
        }

        [Fact]
        public void ActionsReportAMissingWorksheetOrArgumentBeforeReachingExcel()
        {
            // A stored Cell with no properties, enough to serve as an answer argument.
            const string cell = "{\"Jsonable\":\"MelvoVik.Excel2007.Cell\",\"Property\":{}}";
            string result;
            // Runs a call that must throw CheckErrorException and returns its message.
            Func<Func<string>, string> error = _call => Assert.Throws<CheckErrorException>(() => _call()).Message;

            // A null worksheet fails with the same message whether the action is asked to Check or
            // to Get.
            Assert.Equal("워크시트 인자가 없습니다.", error(() => { new CellAction().Check(null, "{\"Address\":\"B3\"}", "[]", cell, out result); return result; }));
            Assert.Equal("워크시트 인자가 없습니다.", error(() => new RangeAction().Get(null, "{\"Address\":\"B3\"}", "[]")));
            Assert.Equal("워크시트 인자가 없습니다.", error(() => { new ShapeAction().Check(null, "{}", "[]", "[]", out result); return result; }));
            Assert.Equal("워크시트 인자가 없습니다.", error(() => new PivotTableAction().Get(null, "{\"Index\":1}", "[]")));
            // Even with a worksheet given, NameAction fails when no name argument is present.
            Assert.Equal("이름 인자가 없습니다.", error(() => { new NameAction().Check(null, "{\"Worksheet\":\"Sheet1\"}", "[]", Json<Name>(), out result); return result; }));
        }
    }
}
