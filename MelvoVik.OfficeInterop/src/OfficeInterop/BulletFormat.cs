/*
 * Wraps a PowerPoint/Office BulletFormat2 COM object and reports its bullet settings as display
 * strings, or serves the same values from stored properties when no COM object is attached. With a
 * live Reference, each getter reads COM through Common.GetCOMProperty and gates itself on the
 * current Type label. Without one (the parameterless constructor, or after Dispose), the getters
 * fall back to GetProperty lookups under the property's own name. GetBulletType and GetNumberStyle
 * turn Office enums into the labels that Type, NumberStyle and ToString compare and return.
 */
using System;
using System.Collections.Generic;
using MelvoVik.CheckModel;

namespace MelvoVik.OfficeInterop
{
    public class BulletFormat : Jsonable, IDisposable, IBulletFormat
    {
        /// <summary>
        /// These four labels are exactly what GetBulletType returns, and Type, ToString and the
        /// gated getters compare against them, so editing one changes both the output text and
        /// every comparison.
        /// </summary>
        public const string TYPE_NONE = "없음";
        public const string TYPE_UNNUMBERED = "글머리 기호";
        public const string TYPE_NUMBERED = "번호 매기기";
        public const string TYPE_PICTURE = "그림";

        /// <summary>
        /// The wrapped COM object; while it is non-null every getter reads live values, and once it
        /// is null they read stored properties instead.
        /// </summary>
        private Microsoft.Office.Core.BulletFormat2 Reference = null;

        /// <summary>
        /// Leaves Reference null, so every getter takes the GetProperty path.
        /// </summary>
        public BulletFormat()
        {

        }

        /// <summary>
        /// Rejects null so a live wrapper always has a COM object behind it.
        /// </summary>
        public BulletFormat(Microsoft.Office.Core.BulletFormat2 _bullet)
        {
            if (_bullet == null)
                throw new ArgumentNullException("_bullet");

            Reference = _bullet;
        }

        /// <summary>
        /// Runs the same release as Dispose when the wrapper was never disposed.
        /// </summary>
        ~BulletFormat()
        {
            Disposing();
        }

        public void Dispose()
        {
            Disposing();
            // Disposing already released the COM object, so the finalizer is suppressed to avoid a
            // second pass.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the COM reference once and nulls the field, so repeated calls do nothing;
        /// afterwards the getters read stored properties, not COM.
        /// </summary>
        private void Disposing()
        {
            if (Reference != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }

        public override void Deserialized()
        {
        }

        public CheckList Check(CheckOperation _op, object _value)
        {
            CheckList lst = new CheckList(null);

            IBulletFormat f = _value as IBulletFormat;

            return lst;
        }

        /// <summary>
        /// Maps property names to the display labels that GetPropertyName returns.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            { "Type", "글머리 기호 및 번호 매기기" },
            { "Character", "글머리 기호" },
            { "NumberStyle", "번호 종류" },
            { "RelativeSize", "텍스트 크기" },
            { "Color", "색" },
            { "StartValue", "시작 번호" },
            { "Number", "번호" }
        };

        /// <summary>
        /// Returns the label for a known property and the name unchanged otherwise; a null name
        /// throws from Dictionary.ContainsKey.
        /// </summary>
        public string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            else
                return _property;
        }

        /// <summary>
        /// A mixed bullet type maps to null and an unlisted enum value maps to its enum name.
        /// </summary>
        public string Type => Reference != null ? Common.GetCOMProperty(() => GetBulletType(Reference.Type), null) : GetProperty("Type") as string;

        /// <summary>
        /// Only unnumbered bullets report a character code, formatted as four hex digits; for the
        /// Wingdings font only the low byte is kept, e.g. 0xF06C &amp; 255 gives "006C". Reading
        /// Type here makes another COM call.
        /// </summary>
        public string Character => Reference != null ? (Type == TYPE_UNNUMBERED ? Common.GetCOMProperty(() => Reference.Font.Name == "Wingdings" ?
            $"문자코드: {Reference.Character & 255:X04}" : $"문자코드: {Reference.Character:X04}", null) : null) : GetProperty("Character") as string;
        /// <summary>
        /// Only numbered bullets have a style; any other type yields null.
        /// </summary>
        public string NumberStyle => Reference != null ? (Type == TYPE_NUMBERED ? Common.GetCOMProperty(() => GetNumberStyle(Reference.Style), null) : null) : GetProperty("NumberStyle") as string;
        /// <summary>
        /// RelativeSize is a fraction, scaled to a rounded percentage: 0.75 becomes "75%".
        /// TYPE_NONE yields null.
        /// </summary>
        public string RelativeSize => Reference != null ? (Type != TYPE_NONE ? Common.GetCOMProperty(() => $"{Math.Round(Reference.RelativeSize * 100f, 0)}%", null) : null) : GetProperty("RelativeSize") as string;
        /// <summary>
        /// Colour comes from the bullet font's fill and is skipped for TYPE_NONE and TYPE_PICTURE.
        /// </summary>
        public Color Color => Reference != null ? (Type != TYPE_NONE && Type != TYPE_PICTURE ? Common.GetCOMProperty(() => new Color(Reference.Font.Fill.ForeColor), null) : null) : GetProperty("Color") as Color;

        /// <summary>
        /// StartValue and Number apply only to numbered bullets; other types give a null int?.
        /// </summary>
        public int? StartValue => Reference != null ? (Type == TYPE_NUMBERED ? Common.GetCOMProperty(() => Reference.StartValue, null) : default(int?)) : GetPropertyAsIntWithNull("StartValue");
        public int? Number => Reference != null ? (Type == TYPE_NUMBERED ? Common.GetCOMProperty(() => Reference.Number, null) : default(int?)) : GetPropertyAsIntWithNull("Number");

        /// <summary>
        /// A null or unlisted Type falls to the default label; unnumbered bullets show their
        /// character code and numbered ones their style sample.
        /// </summary>
        public override string ToString()
        {
            switch (Type)
            {
                case TYPE_NONE: return TYPE_NONE;
                case TYPE_UNNUMBERED: return Character;
                case TYPE_PICTURE: return TYPE_PICTURE;
                case TYPE_NUMBERED: return NumberStyle;
                default: return "글머리표";
            }
        }
        
        /// <summary>
        /// msoBulletMixed maps to null; values outside the listed cases map to their enum name.
        /// </summary>
        public static string GetBulletType(Microsoft.Office.Core.MsoBulletType _type)
        {
            switch (_type)
            {
                case Microsoft.Office.Core.MsoBulletType.msoBulletNone: return TYPE_NONE;
                case Microsoft.Office.Core.MsoBulletType.msoBulletUnnumbered: return TYPE_UNNUMBERED;
                case Microsoft.Office.Core.MsoBulletType.msoBulletPicture: return TYPE_PICTURE;
                case Microsoft.Office.Core.MsoBulletType.msoBulletNumbered: return TYPE_NUMBERED;
                case Microsoft.Office.Core.MsoBulletType.msoBulletMixed: return null;
                default: return _type.ToString();
            }
        }

        /// <summary>
        /// Maps each numbered style to a sample of its first three items. Several styles share the
        /// same sample, so the text cannot be mapped back to a single enum value.
        /// </summary>
        public static string GetNumberStyle(Microsoft.Office.Core.MsoNumberedBulletStyle _type)
        {
            switch(_type)
            {
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletAlphaLCParenBoth: return "(a) (b) (c)";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletAlphaLCParenRight: return "a) b) c)";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletAlphaLCPeriod: return "a. b. c.";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletAlphaUCParenBoth: return "(A) (B) (C)";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletAlphaUCParenRight: return "A) B) C)";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletAlphaUCPeriod: return "A. B. C.";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletArabicParenBoth: return "(1) (2) (3)";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletArabicParenRight: return "1) 2) 3)";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletArabicPeriod: return "1. 2. 3.";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletArabicPlain: return "1 2 3";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletCircleNumDBPlain: return "① ② ③";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletKanjiKoreanPeriod: return "ㄱ. ㄴ. ㄷ.";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletKanjiKoreanPlain: return "ㄱ ㄴ ㄷ";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletKanjiSimpChinDBPeriod: return "一. 二. 三.";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletRomanLCParenBoth: return "(i) (ii) (iii)";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletRomanLCParenRight: return "i) ii) iii)";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletRomanLCPeriod: return "i. ii. iii.";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletRomanUCParenBoth: return "(I) (II) (III)";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletRomanUCParenRight: return "I) II) III)";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletRomanUCPeriod: return "I. II. III.";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletSimpChinPeriod: return "一. 二. 三.";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletSimpChinPlain: return "一 二 三";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletTradChinPlain: return "一 二 三";
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletTradChinPeriod: return "一. 二. 三.";
                // Mixed styles across the selection report null rather than a sample.
                case Microsoft.Office.Core.MsoNumberedBulletStyle.msoBulletStyleMixed: return null;
                default: return _type.ToString();
            }
        }
    }
}
