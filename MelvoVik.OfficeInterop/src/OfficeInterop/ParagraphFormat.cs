/*
 * Wraps an Office ParagraphFormat2 COM object and reports its alignment, bullets, indents and
 * spacing as display strings, with the same live-COM or stored-property split as BulletFormat.
 * Indents are converted from points to centimetres through Common.ConvertPtToCm, spacing is shown
 * in points, and enum values become Korean labels through the static Get* mappers. Bullet hands
 * the paragraph's bullet object to a new BulletFormat, whose own getters supply the bullet
 * details.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using MelvoVik.CheckModel;

namespace MelvoVik.OfficeInterop
{
    public class ParagraphFormat : Jsonable, IDisposable, IParagraphFormat
    {
        /// <summary>
        /// While this is set the getters read COM, and once Disposing nulls it they read stored
        /// properties.
        /// </summary>
        private Microsoft.Office.Core.ParagraphFormat2 Reference = null;

        public ParagraphFormat()
        {

        }

        /// <summary>
        /// Null is rejected so a live wrapper always has a COM object.
        /// </summary>
        public ParagraphFormat(Microsoft.Office.Core.ParagraphFormat2 _paragraph)
        {
            if (_paragraph == null)
                throw new ArgumentNullException("_paragraph");

            Reference = _paragraph;
        }

        /// <summary>
        /// Releases the COM object if Dispose was never called.
        /// </summary>
        ~ParagraphFormat()
        {
            Disposing();
        }

        public void Dispose()
        {
            Disposing();
            // Prevents the finalizer from running Disposing a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the reference once; later calls find null and do nothing.
        /// </summary>
        private void Disposing()
        {
            if (Reference != null)
            {
                Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }

        public override void Deserialized()
        {

        }

        public CheckList Check(CheckOperation _op, object _value)
        {
            CheckList lst = new CheckList(null);

            IParagraphFormat f = _value as IParagraphFormat;

            return lst;
        }

        /// <summary>
        /// Labels for GetPropertyName; TextDirection has no entry, so its name is returned
        /// unchanged.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            { "Alignment", "텍스트 가로 맞춤" },
            { "BaselineAlignment", "텍스트 세로 맞춤" },
            { "Bullet", "글머리 기호 및 번호 매기기" },
            { "IndentLevel", "들여쓰기 수준" },
            { "LeftIndent", "텍스트 앞 들여쓰기" },
            { "RightIndent", "텍스트 뒤 들여쓰기" },
            { "FirstLineIndent", "첫 줄 들여쓰기/내어쓰기" },
            { "SpaceBefore", "단락 앞 간격" },
            { "SpaceAfter", "단락 뒤 간격" },
            { "SpaceWithin", "단락 줄 간격" }
        };

        public string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            else
                return _property;
        }

        public string Alignment => Reference != null ? Common.GetCOMProperty(() => GetAlignment(Reference.Alignment), null) : GetProperty("Alignment") as string;
        public string BaselineAlignment => Reference != null ? Common.GetCOMProperty(() => GetBaselineAlignment(Reference.BaselineAlignment), null) : GetProperty("BaselineAlignment") as string;

        /// <summary>
        /// Each read wraps Reference.Bullet in a fresh BulletFormat that holds its own COM
        /// reference and is IDisposable, so a caller keeping it should dispose it. A null
        /// Reference.Bullet makes the BulletFormat constructor throw.
        /// </summary>
        public IBulletFormat Bullet => Reference != null ? Common.GetCOMProperty(() => new BulletFormat(Reference.Bullet), null) : GetProperty("Bullet") as IBulletFormat;

        /// <summary>
        /// Unlike the string getters this returns int; the stored path calls GetPropertyAsInt with
        /// 1 as its second argument.
        /// </summary>
        public int IndentLevel => Reference != null ? Common.GetCOMProperty(() => Reference.IndentLevel, null) : GetPropertyAsInt("IndentLevel", 1);
        /// <summary>
        /// Points are converted to centimetres and suffixed with " cm"; RightIndent follows the
        /// same pattern.
        /// </summary>
        public string LeftIndent => Reference != null ? Common.GetCOMProperty(() => $"{Common.ConvertPtToCm(Reference.LeftIndent)} cm", null) : GetProperty("LeftIndent") as string;
        public string RightIndent => Reference != null ? Common.GetCOMProperty(() => $"{Common.ConvertPtToCm(Reference.RightIndent)} cm", null) : GetProperty("RightIndent") as string;
        public string FirstLineIndent
        {
            get
            {
                if (Reference != null)
                {
                    // The sign picks the label: zero means none, a positive value is an indent,
                    // and a negative value is a hanging indent whose magnitude is converted, so
                    // -18 pt passes 18 to ConvertPtToCm.
                    return Common.GetCOMProperty(() =>
                    {
                        float fl = Reference.FirstLineIndent;
                        if (fl == 0)
                            return "없음";
                        else if (fl > 0)
                            return $"들여쓰기 {Common.ConvertPtToCm(fl)} cm";
                        else
                            return $"내어쓰기 {Common.ConvertPtToCm(-fl)} cm";
                    }, null);
                }
                else
                {
                    return GetProperty("FirstLineIndent") as string;
                }
            }
        }
        /// <summary>
        /// Spacing stays in points, with the " pt" suffix added as text.
        /// </summary>
        public string SpaceBefore => Reference != null ? Common.GetCOMProperty(() => $"{Reference.SpaceBefore} pt", null) : GetProperty("SpaceBefore") as string;
        public string SpaceAfter => Reference != null ? Common.GetCOMProperty(() => $"{Reference.SpaceAfter} pt", null) : GetProperty("SpaceAfter") as string;
        /// <summary>
        /// Line spacing is shown as a bare number with no unit.
        /// </summary>
        public string SpaceWithin => Reference != null ? Common.GetCOMProperty(() => $"{Reference.SpaceWithin}", null) : GetProperty("SpaceWithin") as string;

        public string TextDirection => Reference != null ? Common.GetCOMProperty(() => GetTextDirection(Reference.TextDirection), null) : GetProperty("TextDirection") as string;

        /// <summary>
        /// Mixed alignment across paragraphs gives null; unlisted values give their enum name.
        /// </summary>
        public static string GetAlignment(Microsoft.Office.Core.MsoParagraphAlignment _align)
        {
            switch (_align)
            {
                case Microsoft.Office.Core.MsoParagraphAlignment.msoAlignLeft: return "왼쪽";
                case Microsoft.Office.Core.MsoParagraphAlignment.msoAlignCenter: return "가운데";
                case Microsoft.Office.Core.MsoParagraphAlignment.msoAlignRight: return "오른쪽";
                case Microsoft.Office.Core.MsoParagraphAlignment.msoAlignJustify: return "양쪽 맞춤";
                case Microsoft.Office.Core.MsoParagraphAlignment.msoAlignDistribute: return "균등 분할";
                case Microsoft.Office.Core.MsoParagraphAlignment.msoAlignMixed: return null;
                default: return _align.ToString();
            }
        }

        public static string GetBaselineAlignment(Microsoft.Office.Core.MsoBaselineAlignment _align)
        {
            switch (_align)
            {
                case Microsoft.Office.Core.MsoBaselineAlignment.msoBaselineAlignTop: return "위쪽";
                case Microsoft.Office.Core.MsoBaselineAlignment.msoBaselineAlignCenter: return "가운데";
                // The far-east 50% baseline is the value reported with the bottom label.
                case Microsoft.Office.Core.MsoBaselineAlignment.msoBaselineAlignFarEast50: return "아래쪽";
                case Microsoft.Office.Core.MsoBaselineAlignment.msoBaselineAlignBaseline: return "영어 글꼴 기준선";
                case Microsoft.Office.Core.MsoBaselineAlignment.msoBaselineAlignAuto: return "자동";
                case Microsoft.Office.Core.MsoBaselineAlignment.msoBaselineAlignMixed: return null;
                default: return _align.ToString();
            }
        }

        /// <summary>
        /// Only left-to-right and right-to-left get labels; a mixed direction gives null and any
        /// other value its enum name.
        /// </summary>
        public static string GetTextDirection(Microsoft.Office.Core.MsoTextDirection _direction)
        {
            switch (_direction)
            {
                case Microsoft.Office.Core.MsoTextDirection.msoTextDirectionLeftToRight: return "왼쪽에서 오른쪽";
                case Microsoft.Office.Core.MsoTextDirection.msoTextDirectionRightToLeft: return "오른쪽에서 왼쪽";
                case Microsoft.Office.Core.MsoTextDirection.msoTextDirectionMixed: return null;
                default: return _direction.ToString();
            }
        }
    }
}
