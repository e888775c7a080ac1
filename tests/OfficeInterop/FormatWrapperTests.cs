/*
 * Builds the format wrappers from serialized JSON through Jsonable.CreateFrom rather than from
 * live Office objects, then drives their Check methods with each CheckOperation. Stored<T> writes
 * the envelope that CreateFrom reads back, and Solid and StoredFont build on it. A Check with no
 * result means the two sides match. Each difference is reported under the property's display name,
 * and an operation a wrapper does not support throws CheckErrorException. The last test covers the
 * static helpers that turn Office enum values into label text.
 */
using System.Collections.Generic;
using System.Linq;
using MelvoVik;
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;
using Newtonsoft.Json;
using Xunit;
using Office = Microsoft.Office.Core;

namespace Tests.OfficeInterop
{
    /// <summary>
    /// The format wrappers in answer-key mode: built from stored JSON, with no Office object.
    /// </summary>
    public class FormatWrapperTests
    {
        /// <summary>
        /// DefaultColorName(0x030201) gives "RGB(1, 2, 3)", so the low byte is the red channel and
        /// 0x0000FF is pure red, matching the Name checked in ColorRules.
        /// </summary>
        static readonly Color Red = Color.CreateFrom(0x0000FF, Office.MsoThemeColorIndex.msoNotThemeColor);
        /// <summary>
        /// Carries a theme index, so its stored form names the theme slot; the failing font check's
        /// Target shows it as "파랑, 강조 1".
        /// </summary>
        static readonly Color Accent1 = Color.CreateFrom(0xC07000, Office.MsoThemeColorIndex.msoThemeColorAccent1);

        /// <summary>
        /// _pairs must alternate a string key and its value, and an odd count fails at _pairs[i +
        /// 1]. With a repeated key the later value wins. The anonymous object puts the full type
        /// name under "Jsonable" and the values under "Property", and the cast fails if CreateFrom
        /// yields another type.
        /// </summary>
        static T Stored<T>(params object[] _pairs) where T : Jsonable
        {
            var props = new Dictionary<string, object>();
            for (int i = 0; i < _pairs.Length; i += 2) props[(string)_pairs[i]] = _pairs[i + 1];
            return (T)Jsonable.CreateFrom(JsonConvert.SerializeObject(new { Jsonable = typeof(T).FullName, Property = props }));
        }

        static FillFormat Solid(Color _color) { return Stored<FillFormat>("Type", FillFormat.TYPE_SOLID, "SolidColor", new SolidColorInfo(_color, 0)); }

        static Font StoredFont(string _name, bool _bold, Color _color)
        {
            // The fill uses the same color as the font, so Color and FillFormat rules give the
            // same verdict for both fonts.
            return Stored<Font>("Name", new FontName(_name), "Size", new FontSize(11), "Bold", _bold, "Underline", "없음", "Color", _color, "FillFormat", Solid(_color));
        }

        [Fact]
        public void AnswerFontComparedWithUserFontByRules()
        {
            var rules = new[] { new ActionData("Color", CheckOperation.Equal, "{ans}"), new ActionData("FillFormat", CheckOperation.Equal, "{ans}") };
            // Starts null and is passed by ref; Check fills it, since Results is read after the
            // second call.
            CheckList list = null;

            Assert.True(BaseAction.Check("글꼴", StoredFont("굴림", false, Red), StoredFont("굴림", false, Red), rules, ref list));
            Assert.False(BaseAction.Check("글꼴", StoredFont("굴림", false, Red), StoredFont("굴림", false, Accent1), rules, ref list));
            // The first call matches and adds nothing. The second adds one "색" entry from the
            // Color rule and one from the FillFormat rule, because a fill color difference is also
            // named "색".
            Assert.Equal(new[] { "색", "색" }, list.Results.Select(r => r.Name));
            // Target holds the text of the second font's color, the Accent1 one.
            Assert.Equal("파랑, 강조 1", list.Results[0].Target);
        }

        [Fact]
        public void ColorRules()
        {
            // Round-trips Accent1 through JSON to get a stored color to compare against the static
            // instance.
            var stored = (Color)Jsonable.CreateFrom(JsonConvert.SerializeObject(Accent1));
            Assert.False(stored.Check(CheckOperation.Equal, Accent1).HasResult);
            Assert.Equal("정답과 다릅니다.", stored.Check(CheckOperation.Equal, Red).Results.Single().Reason);
            Assert.True(stored.Check(CheckOperation.NotEqual, Accent1).HasResult);
            Assert.Throws<CheckErrorException>(() => stored.Check(CheckOperation.GreaterThan, Red));
            // NotEqual on identical values yields a failure whose reason differs from the Equal
            // failure text.
            Assert.Equal("정답과 다르지 않습니다.", new SolidColorInfo(Red, 30).Check(CheckOperation.NotEqual, new SolidColorInfo(Red, 30)).Results.Single().Reason);
            Assert.False(new SolidColorInfo(Red, 30).Check(CheckOperation.NotEqual, new SolidColorInfo(Red, 50)).HasResult);
            // A null user value under NotEqual counts as different, so nothing is reported.
            Assert.False(new SolidColorInfo(Red, 30).Check(CheckOperation.NotEqual, null).HasResult);

            Assert.Equal("빨강", Red.Name);
            Assert.Equal("RGB(1, 2, 3)", Color.DefaultColorName(0x030201));
            var glow = Stored<GlowFormat>("Color", stored, "Radius", "5 pt");
            Assert.Equal("강조색 1, 5 pt 네온", GlowFormat.GetStyle(glow));
        }

        [Fact]
        public void FillRules()
        {
            Assert.False(Solid(Red).Check(CheckOperation.Equal, Solid(Red)).HasResult);
            Assert.Equal("색", Solid(Red).Check(CheckOperation.Equal, Solid(Color.Auto)).Results.Single().Name);
            // A type mismatch is reported alone under "종류", before any color is compared.
            var other = Stored<FillFormat>("Type", FillFormat.TYPE_NONE);
            Assert.Equal("종류", Solid(Red).Check(CheckOperation.Equal, other).Results.Single().Name);
            Assert.False(Solid(Red).Check(CheckOperation.NotEqual, other).HasResult);
            Assert.Throws<CheckErrorException>(() => Solid(Red).Check(CheckOperation.Include, other));
            var gradient = Stored<FillFormat>("Type", FillFormat.TYPE_GRADIENT);
            // A gradient with no Gradient property still equals itself.
            Assert.False(gradient.Check(CheckOperation.Equal, gradient).HasResult);
            var stops = Stored<FillFormat>("Type", FillFormat.TYPE_GRADIENT, "Gradient", new GradientInfo(new[] { "빨강 (위치: 0%)", "파랑 (위치: 100%)" }, "선형 아래쪽"));
            Assert.False(stops.Check(CheckOperation.Equal, Jsonable.CreateFrom(JsonConvert.SerializeObject(stops))).HasResult);
            var preset = Stored<FillFormat>("Type", FillFormat.TYPE_GRADIENT, "Gradient", new GradientInfo("무지개", "선형 위쪽"));
            // Stops and preset differ in both colors and range, reported in that order.
            Assert.Equal(new[] { "그라데이션 색", "그라데이션 범위" }, stops.Check(CheckOperation.Equal, preset).Results.Select(r => r.Name));
        }

        [Fact]
        public void ShadowNotEqualFailsOnlyOnTheSameShadow()
        {
            // Only an identical style fails NotEqual; a different style passes.
            var outer = Stored<ShadowFormat>("Style", ShadowFormat.TYPE_OUTER);
            Assert.Equal("정답과 다르지 않습니다.", outer.Check(CheckOperation.NotEqual, Stored<ShadowFormat>("Style", ShadowFormat.TYPE_OUTER)).Results.Single().Reason);
            Assert.False(outer.Check(CheckOperation.NotEqual, Stored<ShadowFormat>("Style", ShadowFormat.TYPE_INNER)).HasResult);
            // The PPT2007 and Excel2007 variants take a text style and also fail NotEqual when the
            // styles are identical.
            Assert.True(Stored<MelvoVik.PPT2007.ShadowFormat>("Style", "안쪽").Check(CheckOperation.NotEqual, Stored<MelvoVik.PPT2007.ShadowFormat>("Style", "안쪽")).HasResult);
            Assert.True(Stored<MelvoVik.Excel2007.ShadowFormat>("Style", "안쪽").Check(CheckOperation.NotEqual, Stored<MelvoVik.Excel2007.ShadowFormat>("Style", "안쪽")).HasResult);
        }

        [Fact]
        public void LineRules()
        {
            var thin = Stored<LineFormat>("Type", LineFormat.TYPE_SOLID_LINE, "SolidColor", new SolidColorInfo(Red, 0), "Weight", "1 pt");
            var thick = Stored<LineFormat>("Type", LineFormat.TYPE_SOLID_LINE, "SolidColor", new SolidColorInfo(Red, 0), "Weight", "3 pt");
            Assert.False(thin.Check(CheckOperation.Equal, thin).HasResult);
            // Type and color match, so weight is the only reported difference.
            Assert.Equal("선 너비", thin.Check(CheckOperation.Equal, thick).Results.Single().Name);
            Assert.Throws<CheckErrorException>(() => thin.Check(CheckOperation.Similar, thick));
        }

        [Fact]
        public void FontRules()
        {
            Assert.False(StoredFont("굴림", true, Red).Check(CheckOperation.Equal, StoredFont("굴림", true, Red)).HasResult);
            var diff = StoredFont("굴림", true, Red).Check(CheckOperation.Equal, StoredFont("돋움", false, Red));
            // Name is reported before style; size, underline and color are equal here.
            Assert.Equal(new[] { "글꼴", "스타일" }, diff.Results.Select(r => r.Name));
            // Source holds the first font's side, which is the bold one.
            Assert.Equal("굵게", diff.Results[1].Source);
            // Font rejects NotEqual even with a null user value.
            Assert.Throws<CheckErrorException>(() => StoredFont("굴림", true, Red).Check(CheckOperation.NotEqual, null));
        }

        [Fact]
        public void OfficeValuesGetTheirLabels()
        {
            Assert.Equal("자동 도형", Shape.GetShapeType(Office.MsoShapeType.msoCallout));
            Assert.Equal("화살표 크기 6", LineFormat.GetArrowSize(Office.MsoArrowheadWidth.msoArrowheadWidthMedium, Office.MsoArrowheadLength.msoArrowheadLong));
            Assert.Equal("점선", LineFormat.GetDashStyle(Office.MsoLineDashStyle.msoLineSysDot));
            Assert.Equal("오프셋 대각선 오른쪽 아래", ShadowFormat.GetStyle(Office.MsoShadowStyle.msoShadowStyleOuterShadow, (Office.MsoShadowType)21));
            // An out-of-range style value falls back to the no-shadow label whatever the type.
            Assert.Equal("그림자 없음", ShadowFormat.GetStyle((Office.MsoShadowStyle)(-2), (Office.MsoShadowType)21));
            Assert.Equal("270도 회전", MelvoVik.OfficeInterop.TextFrame.GetOrientation(Office.MsoTextOrientation.msoTextOrientationUpward));
            Assert.Equal("① ② ③", BulletFormat.GetNumberStyle(Office.MsoNumberedBulletStyle.msoBulletCircleNumDBPlain));
            // A mixed alignment has no label, so null is returned.
            Assert.Null(ParagraphFormat.GetAlignment(Office.MsoParagraphAlignment.msoAlignMixed));
        }
    }
}
