/*
 * Presents a PowerPoint paragraph format as display strings for checking, in the same two modes as
 * BulletFormat. With a live COM paragraph, each getter reads PowerPoint on access and turns enums
 * into Korean labels through the static mapping helpers. With Reference null, the getters read
 * stored values through GetProperty instead. Bullet links the two classes by wrapping the
 * paragraph's bullet in a BulletFormat. The indent properties return fixed values in both modes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.PowerPoint;
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007
{
    public class ParagraphFormat : Jsonable, IDisposable, IParagraphFormat, ICheckElement, IPropertyProvider
    {
        /// <summary>
        /// The wrapped COM paragraph format. When it is null, stored values are used, as after the
        /// parameterless constructor or after Dispose.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.ParagraphFormat Reference { get; set; }

        #region Custom
        public ParagraphFormat()
            : base()
        { }

        /// <summary>
        /// Null is rejected here, so a wrapper built from PowerPoint always starts with a live
        /// Reference.
        /// </summary>
        public ParagraphFormat(Microsoft.Office.Interop.PowerPoint.ParagraphFormat _paragraph)
        {
            if (_paragraph == null)
                throw new ArgumentNullException("_paragraph");

            this.Reference = _paragraph;
        }

        #region IDisposable
        ~ParagraphFormat()
        {
            Disposing();
        }

        public void Dispose()
        {
            Disposing();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the COM reference once and clears it, so repeated calls and the finalizer do
        /// nothing more. Afterwards the getters fall back to stored values.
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
        /// Returns an empty CheckList for any arguments.
        /// </summary>
        public CheckList Check(CheckOperation _op, object _value)
        {
            CheckList _list = new CheckList(null);
            IParagraphFormat _paragraph = _value as IParagraphFormat;

            return _list;
        }
        #endregion
        #region IProperyProvider Members
        /// <summary>
        /// Unknown keys are returned unchanged. TextDirection has no entry in the map, so it comes
        /// back as "TextDirection".
        /// </summary>
        public string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            else
                return _property;
        }

        /// <summary>
        /// Display labels keyed by property name and shared by all instances. The keys match those
        /// the getters pass to GetProperty.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            { @"Alignment", @"텍스트 가로 맞춤" },
            { @"BaselineAlignment", @"텍스트 세로 맞춤" },
            { @"Bullet", @"글머리 기호 및 번호 매기기" },
            { @"IndentLevel", @"들여쓰기 수준" },
            { @"LeftIndent", @"텍스트 앞 들여쓰기" },
            { @"RightIndent", @"텍스트 뒤 들여쓰기" },
            { @"FirstLineIndent", @"첫 줄 들여쓰기/내어쓰기" },
            { @"SpaceBefore", @"단락 앞 간격" },
            { @"SpaceAfter", @"단락 뒤 간격" },
            { @"SpaceWithin", @"단락 줄 간격" },
        };
        #endregion
        #region IShape Members
        public string Alignment
        {
            get
            {
                if (Reference == null)
                    return GetProperty(@"Alignment") as string;
                else
                    return Common.GetCOMProperty(() => GetAlignment(Reference.Alignment));
            }
        }
        public string BaselineAlignment
        {
            get
            {
                if (Reference == null)
                    return GetProperty(@"BaselineAlignment") as string;
                else
                    return Common.GetCOMProperty(() => GetBaselineAlignment(Reference.BaseLineAlignment));
            }
        }
        /// <summary>
        /// Every access wraps Reference.Bullet in a new BulletFormat that holds its own COM
        /// reference. The caller owns each wrapper and releases it with Dispose, and repeated reads
        /// return separate wrappers.
        /// </summary>
        public IBulletFormat Bullet
        {
            get
            {
                if (Reference == null)
                    return GetProperty(@"Bullet") as IBulletFormat;
                else
                    return Common.GetCOMProperty(() => new BulletFormat(Reference.Bullet));
            }
        }
        /// <summary>
        /// Always 1 in both modes; neither Reference nor stored values are read.
        /// </summary>
        public int IndentLevel
        {
            get
            {
            	return 1;
            }
        }
        /// <summary>
        /// LeftIndent, RightIndent and FirstLineIndent each return null in both modes.
        /// </summary>
        public string LeftIndent
        {
            get
            {
            	return null;
            }
        }
        public string RightIndent
        {
            get
            {
            	return null;
            }
        }
        public string FirstLineIndent
        {
            get
            {
            	return null;
            }
        }
        /// <summary>
        /// The COM value gets a pt suffix, so a SpaceBefore of 6 gives 6 pt. SpaceAfter uses the
        /// same form.
        /// </summary>
        public string SpaceBefore
        {
            get
            {
                if (Reference == null)
                    return GetProperty(@"SpaceBefore") as string;
                else
                    return Common.GetCOMProperty(() => string.Format(@"{0} pt", Reference.SpaceBefore));
            }
        }
        public string SpaceAfter
        {
            get
            {
                if (Reference == null)
                    return GetProperty(@"SpaceAfter") as string;
                else
                    return Common.GetCOMProperty(() => string.Format(@"{0} pt", Reference.SpaceAfter));
            }
        }
        /// <summary>
        /// Printed without a unit, unlike SpaceBefore and SpaceAfter, so 1.5 gives 1.5. The decimal
        /// separator follows the current culture.
        /// </summary>
        public string SpaceWithin
        {
            get
            {
                if (Reference == null)
                    return GetProperty(@"SpaceWithin") as string;
                else
                    return Common.GetCOMProperty(() => string.Format(@"{0}", Reference.SpaceWithin));
            }
        }
        /// <summary>
        /// The direction label comes from GetTextDirection, and a mixed selection gives null.
        /// </summary>
        public string TextDirection
        {
            get
            {
                if (Reference == null)
                    return GetProperty(@"TextDirection") as string;
                else
                    return Common.GetCOMProperty(() =>GetTextDirection(Reference.TextDirection));
            }
        }
        #endregion
        #region PowerPoint
        /// <summary>
        /// Mixed alignment gives null and any unlisted value gives its enum name, so a mixed
        /// selection can be told apart from an unknown value.
        /// </summary>
        public static string GetAlignment(PpParagraphAlignment _align)
        {
            switch (_align)
            {
                case PpParagraphAlignment.ppAlignLeft:
                    return @"왼쪽";
                case PpParagraphAlignment.ppAlignRight:
                    return @"오른쪽";
                case PpParagraphAlignment.ppAlignCenter:
                    return @"가운데";
                case PpParagraphAlignment.ppAlignDistribute:
                    return @"균등 분할";
                case PpParagraphAlignment.ppAlignJustify:
                    return @"양쪽 맞춤";
                case PpParagraphAlignment.ppAlignmentMixed:
                    return null;
                default:
                    return _align.ToString();
            }
        }
        /// <summary>
        /// ppBaselineAlignBaseline is shown as 영어 글꼴 기준선 and ppBaselineAlignFarEast50 as 아래쪽,
        /// the labels PowerPoint uses in its dialog. Mixed gives null.
        /// </summary>
        public static string GetBaselineAlignment(PpBaselineAlignment _align)
        {
            switch (_align)
            {
                case PpBaselineAlignment.ppBaselineAlignAuto:
                    return @"자동";
                case PpBaselineAlignment.ppBaselineAlignTop:
                    return @"위쪽";
                case PpBaselineAlignment.ppBaselineAlignCenter:
                    return @"가운데";
                case PpBaselineAlignment.ppBaselineAlignBaseline:
                    return @"영어 글꼴 기준선";
                case PpBaselineAlignment.ppBaselineAlignFarEast50:
                    return @"아래쪽";
                case PpBaselineAlignment.ppBaselineAlignMixed:
                    return null;
                default:
                    return _align.ToString();
            }
        }
        /// <summary>
        /// Maps the two reading directions to labels. Mixed gives null, and any other value gives
        /// its enum name.
        /// </summary>
        public static string GetTextDirection(PpDirection _direction)
        {
            switch (_direction)
            {
                case PpDirection.ppDirectionLeftToRight:
                    return @"왼쪽에서 오른쪽";
                case PpDirection.ppDirectionRightToLeft:
                    return @"오른쪽에서 왼쪽";
                case PpDirection.ppDirectionMixed:
                    return null;
                default:
                    return _direction.ToString();
            }
        }
        #endregion
    }
}
