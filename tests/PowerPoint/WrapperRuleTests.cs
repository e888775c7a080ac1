/*
 * Builds wrapper objects from anonymous property sets through Jsonable's JSON form, sends stored
 * ones through Serialize and back, and compares pairs either with BaseAction.Check and ActionData
 * rules or with a wrapper's own Check. Results are asserted by their names, gathered depth-first
 * from a CheckList and its children, so each expected array lists the labels of the properties
 * that differ. Compare also checks that Check's true or false agrees with whether any name was
 * gathered.
 */
using System.Collections.Generic;
using System.Linq;
using MelvoVik;
using MelvoVik.CheckModel;
using MelvoVik.PPT2007;
using Newtonsoft.Json;
using Xunit;

namespace Tests.PPT2007
{
    /// <summary>
    /// Each action kind's answer-side wrapper, made from stored JSON as the first pass leaves it,
    /// compared with a user-side one by the rules the action hands to BaseAction.Check.
    /// </summary>
    public class WrapperRuleTests
    {
        /// <summary>
        /// Wraps the properties in the envelope CreateFrom reads: the target type's full name under
        /// Jsonable and the values under Property; ActionRuleTests builds its wrappers through it
        /// too.
        /// </summary>
        internal static T From<T>(object _props) where T : Jsonable
        {
            return (T)Jsonable.CreateFrom(JsonConvert.SerializeObject(new { Jsonable = typeof(T).FullName, Property = _props }));
        }

        // What the first pass leaves for the second: the named properties written out and read back.
        static T RoundTrip<T>(T _stored, params string[] _properties) where T : Jsonable { return (T)Jsonable.CreateFrom(_stored.Serialize(_properties)); }

        /// <summary>
        /// The automatic colour, given to ThreeDFormat's colour properties.
        /// </summary>
        static readonly MelvoVik.OfficeInterop.Color Auto = MelvoVik.OfficeInterop.Color.Auto;

        /// <summary>
        /// A leaf rule: the named property must be equal on both sides.
        /// </summary>
        static ActionData Rule(string _property) { return new ActionData(_property, CheckOperation.Equal, "{ans}"); }

        /// <summary>
        /// A group rule with no comparison of its own; its sub-rules apply to the nested object
        /// under the property, so Rule("ChartArea", Rule("Width")) compares the two charts' area
        /// widths.
        /// </summary>
        static ActionData Rule(string _property, params ActionData[] _sub)
        {
            return new ActionData(_property, CheckOperation.None, null) { SubAction = _sub.ToList() };
        }

        /// <summary>
        /// The assert ties Check's return to the gathered names: true only when there are none.
        /// </summary>
        internal static CheckList Compare(object _answer, object _user, params ActionData[] _rules)
        {
            CheckList list = null;
            bool ok = BaseAction.Check("대상", _answer, _user, _rules, ref list);
            Assert.Equal(ok, Names(list).Length == 0);
            return list;
        }

        /// <summary>
        /// Own results come first, then each child list's, depth-first, so mismatches under nested
        /// rules appear after the parent's.
        /// </summary>
        static string[] Names(CheckList _list) { return _list.Results.Select(i => i.Name).Concat(_list.Children.SelectMany(Names)).ToArray(); }

        [Fact]
        public void SlideAndPageSetup()
        {
            var slide = From<Slide>(new { Title = "제목", IsHiddenBackground = false });
            var rules = new[] { Rule("Title"), Rule("IsHiddenBackground") };
            // A stored slide read back equals the live one, and one changed title yields one named
            // result.
            Assert.Empty(Names(Compare(RoundTrip(slide, "Title", "IsHiddenBackground"), slide, rules)));
            Assert.Equal(new[] { "슬라이드 제목" }, Names(Compare(slide, From<Slide>(new { Title = "다른 제목", IsHiddenBackground = false }), rules)));

            var a4 = From<PageSetup>(new { SlideSize = "A4 용지(210x297mm)", SlideWidth = "27.52 cm", FirstSlideNumber = 1 });
            var screen = From<PageSetup>(new { SlideSize = "화면 슬라이드 쇼(4:3)", SlideWidth = "25.4 cm", FirstSlideNumber = 1 });
            rules = new[] { Rule("SlideSize"), Rule("SlideWidth"), Rule("FirstSlideNumber") };
            Assert.Empty(Names(Compare(a4, RoundTrip(a4, "SlideSize", "SlideWidth", "FirstSlideNumber"), rules)));
            // The two setups differ only in SlideSize and SlideWidth, giving two names; the equal
            // FirstSlideNumber adds none.
            Assert.Equal(2, Names(Compare(a4, screen, rules)).Length);
        }

        [Fact]
        public void ShapeKeepsPositionAndSizeThroughJson()
        {
            // 72.5 and 300.25 are exact in binary floating point, so they come back from JSON
            // unchanged.
            var answer = RoundTrip(From<Shape>(new { Name = "제목 1", ShapeType = "사각형", Left = 72.5f, Top = 10f, Width = 300.25f, Height = 40f }), "ShapeType", "Left", "Top", "Width", "Height");
            Assert.Equal(72.5f, answer.Left);
            Assert.Equal(300.25f, answer.Width);

            var rules = new[] { Rule("ShapeType"), Rule("Left"), Rule("Width") };
            Assert.Empty(Names(Compare(answer, RoundTrip(answer, "ShapeType", "Left", "Width"), rules)));
            var moved = From<Shape>(new { Name = "제목 1", ShapeType = "사각형", Left = 100f, Top = 10f, Width = 200f, Height = 40f });
            // Left and Width differ (100 against 72.5, 200 against 300.25) while Top and Height
            // match, giving two names.
            Assert.Equal(new[] { "가로 좌표", "너비" }, Names(Compare(answer, moved, rules)));
        }

        [Fact]
        public void ChartElementsKeepTheirSizeAndSettings()
        {
            // Each element keeps the sizes named in RoundTrip, and the asserts read back exactly
            // those.
            var area = RoundTrip(From<ChartArea>(new { Left = 0.0, Width = 480.5, Height = 300.0 }), "Width", "Height");
            Assert.Equal(480.5, area.Width);
            Assert.Equal(300.0, area.Height);
            Assert.Equal(120.0, RoundTrip(From<Legend>(new { Width = 120.0, Height = 40.0 }), "Width").Width);
            Assert.Equal(40.0, RoundTrip(From<PlotArea>(new { Width = 120.0, Height = 40.0 }), "Height").Height);

            // ChartAction: the chart area's own rules under the chart.
            var chart = From<Chart>(new { ChartType = "묶은 세로 막대형", ChartArea = area });
            var rules = new[] { Rule("ChartType"), Rule("ChartArea", Rule("Width"), Rule("Height")) };
            Assert.Empty(Names(Compare(chart, RoundTrip(chart, "ChartType", "ChartArea"), rules)));
            var narrow = From<Chart>(new { ChartType = "묶은 세로 막대형", ChartArea = From<ChartArea>(new { Width = 400.0, Height = 300.0 }) });
            // Width 400 against 480.5 fails under ChartArea's sub-rules while the equal heights
            // pass, so one name comes from the child list.
            Assert.Equal(new[] { "너비" }, Names(Compare(chart, narrow, rules)));

            // ChartSeriesAction: a series and its error bars' end style.
            var series = RoundTrip(From<Series>(new { Name = "국어", ErrorBars = From<ErrorBars>(new { EndStyle = "끝 모양" }) }), "ErrorBars");
            Assert.Equal("끝 모양", series.ErrorBars.EndStyle);
            var bare = From<Series>(new { Name = "국어", ErrorBars = From<ErrorBars>(new { EndStyle = "끝 모양 없음" }) });
            // Only ErrorBars has a rule, so the series names are not compared.
            Assert.Equal(new[] { "끝 모양" }, Names(Compare(series, bare, Rule("ErrorBars", Rule("EndStyle")))));

            // ChartDataPointAction: points carry series, category and value.
            var point = RoundTrip(From<DataPoint>(new { SeriesName = "국어", CategoryName = "1반", Value = "80" }));
            // No property names are passed to RoundTrip, yet the test expects CategoryName to
            // survive the trip.
            Assert.Equal("1반", point.CategoryName);
            Assert.Equal(new[] { "값" }, Names(Compare(point, From<DataPoint>(new { SeriesName = "국어", CategoryName = "1반", Value = "85" }), Rule("Value"))));
        }

        [Fact]
        public void ThreeDFormatComparesLighting()
        {
            var bright = RoundTrip(From<ThreeDFormat>(new { ExtrusionColor = Auto, ContourColor = Auto, MaterialPreset = "무광택", LightingPreset = "밝은 방" }), "ExtrusionColor", "ContourColor", "MaterialPreset", "LightingPreset");
            Assert.Equal("밝은 방", bright.LightingPreset);
            // A wrapper's own Check with Equal reports nothing for an equal object; below, only
            // the differing lighting preset is reported.
            Assert.False(bright.Check(CheckOperation.Equal, From<ThreeDFormat>(new { ExtrusionColor = Auto, ContourColor = Auto, MaterialPreset = "무광택", LightingPreset = "밝은 방" })).HasResult);
            var dim = From<ThreeDFormat>(new { ExtrusionColor = Auto, ContourColor = Auto, MaterialPreset = "무광택", LightingPreset = "일몰" });
            Assert.Equal(new[] { "조명" }, bright.Check(CheckOperation.Equal, dim).Results.Select(r => r.Name));
        }

        [Fact]
        public void FormatsWithoutNameOrColourAreComparedWithoutFailing()
        {
            var size = new MelvoVik.OfficeInterop.FontSize(11);
            var mixed = From<Font>(new { Size = size, FontStyle = "보통", Underline = "없음" });
            // A Font without a Name compares with itself without failing, and against a named font
            // it yields a single result.
            Assert.False(mixed.Check(CheckOperation.Equal, mixed).HasResult);
            Assert.Equal(new[] { "글꼴" }, mixed.Check(CheckOperation.Equal, From<Font>(new { Name = new MelvoVik.OfficeInterop.FontName("굴림"), Size = size, FontStyle = "보통", Underline = "없음" })).Results.Select(r => r.Name));

            var picture = From<PictureFormat>(new { Brightness = 0.5f });
            // PictureFormat with only Brightness, and ThreeDFormat without colours, likewise
            // compare with themselves and report nothing.
            Assert.False(picture.Check(CheckOperation.Equal, picture).HasResult);
            var plain = From<ThreeDFormat>(new { MaterialPreset = "무광택" });
            Assert.False(plain.Check(CheckOperation.Equal, plain).HasResult);
        }

        [Fact]
        public void TableCellsPairByAddressAndTableShape()
        {
            // TableAction reads the stored cells back as a list and pairs them by address.
            string stored = JsonConvert.SerializeObject(new[] { From<Cell>(new { Address = "A1", Text = "이름" }), From<Cell>(new { Address = "B1", Text = "점수" }) });
            // Newtonsoft reads the stored array straight into Cells and keeps their order.
            List<Cell> cells = JsonConvert.DeserializeObject<List<Cell>>(stored);
            Assert.Equal(new[] { "A1", "B1" }, cells.Select(c => c.Address));
            Assert.Empty(Names(Compare(cells[1], From<Cell>(new { Address = "B1", Text = "점수" }), Rule("Text"))));
            Assert.Equal(new[] { "값" }, Names(Compare(cells[1], From<Cell>(new { Address = "B1", Text = "총점" }), Rule("Text"))));
            // A1 against B1 gives a single result, for the address, though their texts differ too.
            Assert.Equal("주소", cells[0].Check(CheckOperation.Equal, cells[1]).Results.Single().Name);
            // The second argument, 2, becomes column letter B and the first, 3, the row number,
            // giving B3.
            Assert.Equal("B3", Cell.MakeAddress(3, 2));

            // TableShapeAction: the table's settings and its text as "A1：x，B1：y".
            var table = From<Table>(new { FirstRow = true, TableStyle = "보통 스타일 2 - 강조 1", Text = "A1：이름，B1：점수" });
            var rules = new[] { Rule("FirstRow"), Rule("TableStyle"), Rule("Text") };
            Assert.Empty(Names(Compare(table, RoundTrip(table, "FirstRow", "TableStyle", "Text"), rules)));
            // FirstRow and Text differ while TableStyle matches, so there are two names.
            Assert.Equal(2, Names(Compare(table, From<Table>(new { FirstRow = false, TableStyle = "보통 스타일 2 - 강조 1", Text = "A1：이름，B1：총점" }), rules)).Length);
        }

        [Fact]
        public void HyperlinkRules()
        {
            // HyperlinkAction with no property rows compares the link itself.
            var link = RoundTrip(From<Hyperlink>(new { Type = "웹 페이지", Text = "홈", Address = "http://example.com/" }), "Type", "Text", "Address");
            Assert.False(link.Check(CheckOperation.Equal, From<Hyperlink>(new { Type = "웹 페이지", Text = "홈", Address = "http://example.com/" })).HasResult);
            Assert.Equal(new[] { "연결 대상" }, link.Check(CheckOperation.Equal, From<Hyperlink>(new { Type = "웹 페이지", Text = "홈", Address = "http://example.org/" })).Results.Select(r => r.Name));
            // Checking against null yields a single result whose Target is "없음".
            Assert.Equal("없음", link.Check(CheckOperation.Equal, null).Results.Single().Target);
            // NotEqual raises CheckErrorException.
            Assert.Throws<CheckErrorException>(() => link.Check(CheckOperation.NotEqual, link));
        }
    }
}
