/*
 * Presents a PowerPoint bullet format as display strings for checking, in one of two modes. When
 * it wraps a live COM bullet, every getter reads PowerPoint on each access. It first derives a
 * Type label through GetBulletType, then returns null for properties that do not apply to that
 * type. When Reference is null, as after the parameterless constructor or after Dispose, the same
 * getters read stored values through GetProperty, keyed by the property name. PropertyNames maps
 * those keys to the Korean labels that GetPropertyName returns.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.PowerPoint;
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007
{
    public class BulletFormat : Jsonable, IDisposable, IBulletFormat, ICheckElement, IPropertyProvider
    {
        /// <summary>
        /// Keys match the names the getters pass to GetProperty, and the values are the display
        /// labels. Being static, the map is shared by every instance.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            { @"Type", @"글머리 기호 및 번호 매기기" },
            { @"Character", @"글머리 기호" },
            { @"NumberStyle", @"번호 종류" },
            { @"RelativeSize", @"텍스트 크기" },
            { @"Color", @"색" },
            { @"StartValue", @"시작 번호" },
            { @"Number", @"번호" },
        };

        /// <summary>
        /// The wrapped COM bullet. When it is null, every getter takes the stored-value path. The
        /// constructor sets it once and Disposing clears it.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.BulletFormat Reference { get; set; }

        #region Custom
        public BulletFormat()
            : base()
        { }

        /// <summary>
        /// Null is rejected here, so a wrapper built for PowerPoint always starts with a live
        /// Reference rather than falling into the stored-value mode.
        /// </summary>
        public BulletFormat(Microsoft.Office.Interop.PowerPoint.BulletFormat _bullet)
        {
            if (_bullet == null)
                throw new ArgumentNullException("_bullet");

            this.Reference = _bullet;
        }

        #region IDisposable
        /// <summary>
        /// Releases the COM object when the wrapper is collected without Dispose having been
        /// called.
        /// </summary>
        ~BulletFormat()
        {
            Disposing();
        }

        public void Dispose()
        {
            Disposing();
            // Once the object is released explicitly, the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the COM reference at most once. Clearing Reference after ReleaseComObject turns
        /// any later call, from Dispose or the finalizer, into a no-op, and switches the getters to
        /// stored values.
        /// </summary>
        private void Disposing()
        {
            if (Reference != null)
            {
                Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }
        #endregion

        public override void Deserialized()
        {
        }
        #endregion
        #region IJsonable Members
        /// <summary>
        /// Builds an empty CheckList and returns it, whatever _op and _value are.
        /// </summary>
        public CheckList Check(CheckOperation _op, object _value)
        {
            CheckList _list = new CheckList(null);
            IBulletFormat _bullet = _value as IBulletFormat;

            return _list;
        }
        /// <summary>
        /// A known key gives its label, so "Color" gives 색. Any key not in the map is returned
        /// unchanged.
        /// </summary>
        public string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            else
                return _property;
        }
        #endregion
        #region IShape Members
        /// <summary>
        /// Read afresh from PowerPoint on every access. The other getters call it to decide whether
        /// they apply, so a single property read can cost several COM calls. A mixed selection
        /// gives null.
        /// </summary>
        public string Type
        {
            get
            {
                if (Reference == null)
                    return GetProperty(@"Type") as string;
                else
                    return Common.GetCOMProperty(() => GetBulletType(Reference.Type));
            }
        }
        public string Character
        {
            get
            {
                // Only unnumbered bullets have a character. Every other type, including the null
                // Type of a mixed selection, gives null.
                if (Reference == null)
                    return GetProperty(@"Character") as string;
                else if (Type != @"글머리 기호")
                    return null;
                else
                    return Common.GetCOMProperty(() =>
                    {
                        // For a Wingdings bullet only the low byte is kept before it is printed as
                        // four hex digits, so 0xF06C becomes 문자코드: 006C. For other fonts the full
                        // value is printed.
                        if (Reference.Font.Name == @"Wingdings")
                            return string.Format(@"문자코드: {0:X04}", Reference.Character & 0xFF);
                        else
                            return string.Format(@"문자코드: {0:X04}", Reference.Character);
                    });
            }
        }
        public string NumberStyle
        {
            get
            {
                // Applies only to numbered bullets, and the style label comes from GetNumberStyle.
                if (Reference == null)
                    return GetProperty(@"NumberStyle") as string;
                else if (Type != @"번호 매기기")
                    return null;
                else
                    return Common.GetCOMProperty(() => GetNumberStyle(Reference.Style));
            }
        }
        public string RelativeSize
        {
            get
            {
                // Every type except none has a size, including the null Type of a mixed selection.
                // RelativeSize is a fraction that is rounded to a whole percentage, so 0.85 gives
                // 85%.
                if (Reference == null)
                    return GetProperty(@"RelativeSize") as string;
                else if (Type == @"없음")
                    return null;
                else
                    return Common.GetCOMProperty(() => string.Format(@"{0}%", Math.Round(Reference.RelativeSize * 100, 0)));
            }
        }
        public Color Color
        {
            get
            {
                // Picture bullets and bullets of type none have no colour. For other types the
                // colour is read from the bullet font through PowerPoint.ColorFromColorFormat.
                if (Reference == null)
                    return GetProperty(@"Color") as Color;
                else if (Type == @"없음"
                    || Type == @"그림")
                    return null;
                else
                    return Common.GetCOMProperty(() => PowerPoint.ColorFromColorFormat(Reference.Font.Color));
            }
        }
        public int? StartValue
        {
            get
            {
                // StartValue and Number below apply only to numbered bullets, and each casts its
                // COM value to int.
                if (Reference == null)
                    return GetPropertyAsIntWithNull(@"StartValue");
                else if (Type != @"번호 매기기")
                    return null;
                else
                    return Common.GetCOMProperty(() => (int)Reference.StartValue);
            }
        }
        public int? Number
        {
            get
            {
                if (Reference == null)
                    return GetPropertyAsIntWithNull(@"Number");
                else if (Type != @"번호 매기기")
                    return null;
                else
                    return Common.GetCOMProperty(() => (int)Reference.Number);
            }
        }
        #endregion
        #region ToString Override
        /// <summary>
        /// Gives the most specific label for each type: the character code for unnumbered bullets
        /// and the number style for numbered ones. A null Type from a mixed selection, or an enum
        /// name from an unmapped type, falls through to 글머리표.
        /// </summary>
        public override string ToString()
        {
            switch (Type)
            {
                case @"없음":
                    return @"없음";
                case @"글머리 기호":
                    return Character;
                case @"그림":
                    return @"그림";
                case @"번호 매기기":
                    return NumberStyle;
                default:
                    return @"글머리표";
            }
        }
        #endregion
        #region PowerPoint
        /// <summary>
        /// The labels returned here are the same strings that Character, NumberStyle, RelativeSize,
        /// Color, StartValue, Number and ToString compare against, so both must change together.
        /// Mixed gives null, and any other value gives its enum name.
        /// </summary>
        public static string GetBulletType(PpBulletType _type)
        {
            switch (_type)
            {
                case PpBulletType.ppBulletNone:
                    return @"없음";
                case PpBulletType.ppBulletUnnumbered:
                    return @"글머리 기호";
                case PpBulletType.ppBulletPicture:
                    return @"그림";
                case PpBulletType.ppBulletNumbered:
                    return @"번호 매기기";
                case PpBulletType.ppBulletMixed:
                    return null;
                default:
                    return _type.ToString();
            }
        }
        /// <summary>
        /// Turns each numbered style into a three-item sample of its numbering. Several Chinese
        /// styles share the same sample, so the string alone does not identify the style. Mixed
        /// gives null and an unlisted style gives its enum name.
        /// </summary>
        public static string GetNumberStyle(PpNumberedBulletStyle _type)
        {
            switch (_type)
            {
                case PpNumberedBulletStyle.ppBulletAlphaLCParenBoth:
                    return @"(a) (b) (c)";
                case PpNumberedBulletStyle.ppBulletAlphaLCParenRight:
                    return @"a) b) c)";
                case PpNumberedBulletStyle.ppBulletAlphaLCPeriod:
                    return @"a. b. c.";
                case PpNumberedBulletStyle.ppBulletAlphaUCParenBoth:
                    return @"(A) (B) (C)";
                case PpNumberedBulletStyle.ppBulletAlphaUCParenRight:
                    return @"A) B) C)";
                case PpNumberedBulletStyle.ppBulletAlphaUCPeriod:
                    return @"A. B. C.";
                case PpNumberedBulletStyle.ppBulletArabicParenBoth:
                    return @"(1) (2) (3)";
                case PpNumberedBulletStyle.ppBulletArabicParenRight:
                    return @"1) 2) 3)";
                case PpNumberedBulletStyle.ppBulletArabicPeriod:
                    return @"1. 2. 3.";
                case PpNumberedBulletStyle.ppBulletArabicPlain:
                    return @"1 2 3";
                case PpNumberedBulletStyle.ppBulletCircleNumDBPlain:
                    return @"① ② ③";
                case PpNumberedBulletStyle.ppBulletKanjiKoreanPeriod:
                    return @"ㄱ. ㄴ. ㄷ.";
                case PpNumberedBulletStyle.ppBulletKanjiKoreanPlain:
                    return @"ㄱ ㄴ ㄷ";
                case PpNumberedBulletStyle.ppBulletKanjiSimpChinDBPeriod:
                    return @"一. 二. 三.";
                case PpNumberedBulletStyle.ppBulletRomanLCParenBoth:
                    return @"(i) (ii) (iii)";
                case PpNumberedBulletStyle.ppBulletRomanLCParenRight:
                    return @"i) ii) iii)";
                case PpNumberedBulletStyle.ppBulletRomanLCPeriod:
                    return @"i. ii. iii.";
                case PpNumberedBulletStyle.ppBulletRomanUCParenBoth:
                    return @"(I) (II) (III)";
                case PpNumberedBulletStyle.ppBulletRomanUCParenRight:
                    return @"I) II) III)";
                case PpNumberedBulletStyle.ppBulletRomanUCPeriod:
                    return @"I. II. III.";
                case PpNumberedBulletStyle.ppBulletSimpChinPeriod:
                    return @"一. 二. 三.";
                case PpNumberedBulletStyle.ppBulletSimpChinPlain:
                    return @"一 二 三";
                case PpNumberedBulletStyle.ppBulletTradChinPeriod:
                    return @"一. 二. 三.";
                case PpNumberedBulletStyle.ppBulletTradChinPlain:
                    return @"一 二 三";
                case PpNumberedBulletStyle.ppBulletStyleMixed:
                    return null;
                default:
                    return _type.ToString();
            }
        }
        #endregion
    }
}
