/*
 * Checks how the Excel actions compare conditional formats, pivot tables, shapes and charts.
 * Answer and user wrappers are built from stored JSON with the shared helpers of ExcelRuleTests,
 * and each failed check is read back as the serialized check list.
 */
using System.Collections.Generic;
using System.Reflection;
using MelvoVik.CheckModel;
using MelvoVik.Excel2007;
using MelvoVik.Excel2007.Action;
using Newtonsoft.Json;
using Xunit;
using static Tests.Excel.ExcelRuleTests;
using Office = Microsoft.Office.Core;

namespace Tests.Excel
{
    /// <summary>
    /// Conditional formats, pivot tables, shapes and charts: their answer JSON in the form each
    /// action reads it, and the rules the action compares them by.
    /// </summary>
    public class ExcelObjectRuleTests
    {
        [Fact]
        public void ConditionalFormatCriteria_CompareKindAndValue()
        {
            var red = MelvoVik.OfficeInterop.Color.CreateFrom(0x0000FF, Office.MsoThemeColorIndex.msoNotThemeColor);
            // Each format stores one criterion. The other variants differ from it in Type and
            // Value for the colour scale and the data bar, and only in Operator for the icon set.
            var scale = Stored<ColorScale2FormatCondition>("Criterion1", Stored<ColorScaleCriterion>("Name", "최소값", "Type", "최소값", "Value", 0L, "FormatColor", red));
            var otherScale = Stored<ColorScale2FormatCondition>("Criterion1", Stored<ColorScaleCriterion>("Name", "최소값", "Type", "백분율", "Value", 10L, "FormatColor", red));
            var bar = Stored<DataBarFormatCondition>("MinBar", Stored<DataBarCondition>("Name", "가장 짧은 막대", "Type", "자동", "Value", 0L));
            var otherBar = Stored<DataBarFormatCondition>("MinBar", Stored<DataBarCondition>("Name", "가장 짧은 막대", "Type", "숫자", "Value", 5L));
            var icons = Stored<IconSetFormatCondition>("IconCriterion2", Stored<IconSetCriterion>("Name", "조건2", "Type", "백분율", "Operator", ">=", "Value", 33L));
            var otherIcons = Stored<IconSetFormatCondition>("IconCriterion2", Stored<IconSetCriterion>("Name", "조건2", "Type", "백분율", "Operator", ">", "Value", 33L));
            string list;

            // The colour survives the JSON round trip and compares equal to the original.
            Assert.Equal(red, scale.Criterion1.FormatColor);
            Assert.True(Check(scale, scale, Equal("Criterion1"), out list));
            Assert.False(Check(scale, otherScale, Equal("Criterion1"), out list));
            // The failed comparison lists the user's differing criterion type.
            Assert.Contains("백분율", list);
            Assert.True(Check(bar, bar, Equal("MinBar"), out list));
            Assert.False(Check(bar, otherBar, Equal("MinBar"), out list));
            Assert.True(Check(icons, icons, Equal("IconCriterion2"), out list));
            Assert.False(Check(icons, otherIcons, Equal("IconCriterion2"), out list));
            // A lone operator difference is enough to fail, and the report contains 연산자.
            Assert.Contains("연산자", list);
        }

        /// <summary>
        /// A pivot field stored with nothing but its name.
        /// </summary>
        static PivotField Field(string _name) { return Stored<PivotField>("Name", _name); }

        [Fact]
        public void PivotTableAction_ComparesOptionsAndFieldsPerArea()
        {
            string list;
            var options = Equal("RowGrand", "Style");
            var answerTable = Stored<PivotTable>("RowGrand", true, "Style", "피벗 스타일 밝게 16");
            Assert.True(Check(answerTable, Stored<PivotTable>("RowGrand", true, "Style", "피벗 스타일 밝게 16"), options, out list));
            // Only RowGrand differs, and that alone fails the table.
            Assert.False(Check(answerTable, Stored<PivotTable>("RowGrand", false, "Style", "피벗 스타일 밝게 16"), options, out list));

            // With no properties requested, Get stores the field names per area and Check compares
            // them, in any order, with the user's table.
            var answer = JsonConvert.DeserializeObject<Dictionary<string, List<PivotField>>>(JsonConvert.SerializeObject(new Dictionary<string, PivotField[]>
                { { "보고서 필터", new[] { Field("지역"), Field("분기") } }, { "계산", new[] { Field("이익") } } }));
            // The user's report filter holds 제품 and 지역 against the answer's 지역 and 분기, while the
            // calculated fields match.
            var user = Stored<PivotTable>("PageFields", new[] { Field("제품"), Field("지역") }, "CalculatedFields", new[] { Field("이익") });
            // CheckFields is private, so the test reaches it by reflection and passes each area's
            // answer and user lists directly.
            var checkFields = typeof(PivotTableAction).GetMethod("CheckFields", BindingFlags.NonPublic | BindingFlags.Instance);
            // The first argument names the area; the calculated call passes a different text from
            // its dictionary key.
            var pages = (CheckList)checkFields.Invoke(new PivotTableAction(), new object[] { "보고서 필터", answer["보고서 필터"], new List<PivotField>(user.PageFields) });
            var calculated = (CheckList)checkFields.Invoke(new PivotTableAction(), new object[] { "계산 필드", answer["계산"], new List<PivotField>(user.CalculatedFields) });

            Assert.False(calculated.HasResult);
            list = JsonConvert.SerializeObject(pages);
            Assert.Contains("\"Name\":\"제품\"", list);
            Assert.Contains("\"Name\":\"분기\"", list);
            // Fields found on only one side, 제품 and 분기, are reported, while 지역, present in both,
            // is not.
            Assert.DoesNotContain("\"Name\":\"지역\"", list);
        }

        /// <summary>
        /// A shape spanning four rows and two columns past its top-left cell: for example, row 2,
        /// column 2 ends at row 6, column 4.
        /// </summary>
        static Shape Placed(string _name, int _row, int _column)
        {
            return Stored<Shape>("Name", _name, "ShapeType", "사각형", "PositionOnCell", Stored<Shape.ShapePosition>("TopLeftRow", _row, "TopLeftColumn", _column,
                "BottomRightRow", _row + 4, "BottomRightColumn", _column + 2, "Address", "?"));
        }

        [Fact]
        public void ShapeAction_ComparesShapesAndTheirCellPositionWithinOneCell()
        {
            var rules = Equal("ShapeType", "PositionOnCell");
            string list;

            // Moving one row down and one column left keeps every corner within one cell, so the
            // position passes.
            Assert.True(Check(Placed("제목", 2, 2), Placed("제목", 3, 1), rules, out list));
            // Two rows down is beyond one cell and fails with the position message.
            Assert.False(Check(Placed("제목", 2, 2), Placed("제목", 4, 2), rules, out list));
            Assert.Contains("위치가 일치하지 않습니다.", list);

            // Position and size are stored as floats and come back from the answer JSON as doubles.
            Assert.False(Check(Stored<Shape>("Left", 10.5f, "Height", 40f), Stored<Shape>("Left", 10.5f, "Height", 42.5f), Equal("Left", "Height"), out list));
            // Only the differing Height is reported, and the matching Left stays out of the list.
            Assert.Contains("42.5", list);
            Assert.DoesNotContain("10.5", list);
        }

        [Fact]
        public void ChartAction_ComparesTypeAndTitleText()
        {
            // ChartTitle is not compared itself (None); its sub-rule compares Text.
            var rules = Rules("[{'Property':'ChartType','Operation':'Equal','Value':'{ans}'},{'Property':'ChartTitle','Operation':'None','SubAction':[{'Property':'Text','Operation':'Equal','Value':'{ans}'}]}]");
            var answer = Stored<Chart>("ChartType", "묶은 세로 막대형", "ChartTitle", Stored<ChartTitle>("TextFrame", Stored<TextFrame>("Text", "지점별 매출")));
            string list;

            Assert.True(Check(answer, Stored<Chart>("ChartType", "묶은 세로 막대형", "ChartTitle", Stored<ChartTitle>("TextFrame", Stored<TextFrame>("Text", "지점별 매출"))), rules, out list));
            // Only the title text differs and the report quotes the user's text, so the Text
            // sub-rule reaches the text stored in the title's TextFrame.
            Assert.False(Check(answer, Stored<Chart>("ChartType", "묶은 세로 막대형", "ChartTitle", Stored<ChartTitle>("TextFrame", Stored<TextFrame>("Text", "지점별 판매"))), rules, out list));
            Assert.Contains("지점별 판매", list);
        }

        [Fact]
        public void ChartSeriesAction_ComparesSeriesErrorBars()
        {
            var rules = Rules("[{'Property':'ErrorBars','Operation':'None','SubAction':[{'Property':'EndStyle','Operation':'Equal','Value':'{ans}'}]}]");
            // The answer series are read as an action stores them: a JSON array of wrapper
            // objects, deserialized straight into typed Series.
            var answers = JsonConvert.DeserializeObject<List<Series>>("[" + Json<Series>("Name", "매출", "ErrorBars", Stored<ErrorBars>("EndStyle", "끝 모양")) + "]");
            string list;

            // The nested ErrorBars wrapper comes back with its end style.
            Assert.Equal("끝 모양", answers[0].ErrorBars.EndStyle);
            Assert.True(Check(answers[0], Stored<Series>("Name", "매출", "ErrorBars", Stored<ErrorBars>("EndStyle", "끝 모양")), rules, out list));
            // A different end style inside ErrorBars fails through the None rule's sub-rule.
            Assert.False(Check(answers[0], Stored<Series>("Name", "매출", "ErrorBars", Stored<ErrorBars>("EndStyle", "끝 모양 없음")), rules, out list));
        }
    }
}
