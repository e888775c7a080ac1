/*
 * Exposes an icon-set conditional format: its icon style, display flags and up to five criteria.
 * Every getter casts the base class's `Reference` to `XL.IconSetCondition`. When that succeeds, it
 * reads live values, turning criteria into `IconSetCriterion` snapshots and the icon set into a
 * Korean style name. When it fails, it returns values restored from stored properties, so
 * deserialized answer data and live workbook data are read through the same members.
 */
using System;
using System.Linq;
using XL = Microsoft.Office.Interop.Excel;

using CheckList = MelvoVik.CheckModel.CheckList;

namespace MelvoVik.Excel2007
{
    /// <summary>
    /// 선택한 범위를 구성하는 셀에 조건부 서식을 만든다.
    /// http://msdn.microsoft.com/ko-kr/library/microsoft.office.interop.excel.iconsetcondition.aspx
    /// </summary>
    public class IconSetFormatCondition : FormatCondition
    {
        public IconSetFormatCondition()
            : base()
        {
        }

        /// <summary>
        /// The live condition is handed to the base class, which keeps it as `Reference` for all
        /// getters below.
        /// </summary>
        internal IconSetFormatCondition(XL.IconSetCondition _obj)
            : base(_obj)
        {
        }

        //
        // Excel.IconSetCondition 멤버

        public override bool ShowIconOnly
        {
            get
            {
                // `as` yields null both when there is no reference and when it is some other kind
                // of format condition; either way the stored value is used.
                XL.IconSetCondition obj = this.Reference as XL.IconSetCondition;
                // A missing stored flag reads as false rather than null.
                if (obj == null) return this.GetPropertyAsBool("ShowIconOnly", false);
                return obj.ShowIconOnly;
            }
        }

        /// <summary>
        /// 아이콘 집합이 적용되는 순서입니다.
        /// </summary>
        public override bool ReverseOrder
        {
            get
            {
                XL.IconSetCondition obj = this.Reference as XL.IconSetCondition;
                if (obj == null) return this.GetPropertyAsBool("ReverseOrder", false);
                return obj.ReverseOrder;
            }
        }

        /// <summary>
        /// 조건부 서식 범위에 추가될 아이콘 집합의 아이콘 스타일입니다.
        /// </summary>
        public override string IconStyle
        {
            get
            {
                XL.IconSetCondition obj = this.Reference as XL.IconSetCondition;
                if (obj == null) return this.GetProperty("IconStyle") as string;
                // The icon set is resolved to a display name through `GetIconStyle`.
                return GetIconStyle(obj.IconSet as XL.IconSet);
            }
        }

        /// <summary>
        /// 조건1
        /// </summary>
        public override IconSetCriterion IconCriterion1
        {
            get
            {
                XL.IconSetCondition obj = this.Reference as XL.IconSetCondition;
                if (obj == null) return this.GetProperty("IconCriterion1") as IconSetCriterion;
                // Returns null when the set has fewer criteria than this slot, so the indexer
                // below never goes out of range.
                if (obj.IconCriteria.Count < 1) return null;
                // Excel's criteria collection is 1-based, so slot 1 reads index 1; the label "조건1"
                // becomes the criterion's `Name` and the name of its check list.
                return new IconSetCriterion("조건1", obj.IconCriteria[1]);
            }
        }

        /// <summary>
        /// 조건2
        /// </summary>
        public override IconSetCriterion IconCriterion2
        {
            get
            {
                XL.IconSetCondition obj = this.Reference as XL.IconSetCondition;
                if (obj == null) return this.GetProperty("IconCriterion2") as IconSetCriterion;
                if (obj.IconCriteria.Count < 2) return null;
                return new IconSetCriterion("조건2", obj.IconCriteria[2]);
            }
        }

        /// <summary>
        /// 조건3
        /// </summary>
        public override IconSetCriterion IconCriterion3
        {
            get
            {
                XL.IconSetCondition obj = this.Reference as XL.IconSetCondition;
                if (obj == null) return this.GetProperty("IconCriterion3") as IconSetCriterion;
                if (obj.IconCriteria.Count < 3) return null;
                return new IconSetCriterion("조건3", obj.IconCriteria[3]);
            }
        }

        /// <summary>
        /// 조건4
        /// </summary>
        public override IconSetCriterion IconCriterion4
        {
            get
            {
                XL.IconSetCondition obj = this.Reference as XL.IconSetCondition;
                if (obj == null) return this.GetProperty("IconCriterion4") as IconSetCriterion;
                if (obj.IconCriteria.Count < 4) return null;
                return new IconSetCriterion("조건4", obj.IconCriteria[4]);
            }
        }

        /// <summary>
        /// 조건5
        /// </summary>
        public override IconSetCriterion IconCriterion5
        {
            get
            {
                XL.IconSetCondition obj = this.Reference as XL.IconSetCondition;
                if (obj == null) return this.GetProperty("IconCriterion5") as IconSetCriterion;
                // With a `Count` of 3, for example, slots 4 and 5 both return null while slots 1
                // to 3 return criteria.
                if (obj.IconCriteria.Count < 5) return null;
                return new IconSetCriterion("조건5", obj.IconCriteria[5]);
            }
        }

        //
        // 내부 멤버

        internal override bool CheckCondition(XL.Range _target)
        {
            // Returns true only when a reference exists and it is an icon-set condition; the
            // second check rejects references of other condition types.
            if (this.Reference == null)
                return false;

            XL.IconSetCondition obj = this.Reference as XL.IconSetCondition;
            if (obj == null)
                return false;

            return true;
        }

        /// <summary>
        /// Maps the icon set ID to its Korean display name, e.g. `xl4TrafficLights` gives "4색 신호등".
        /// </summary>
        private static string GetIconStyle(XL.IconSet _iconset)
        {
            // http://msdn.microsoft.com/en-us/library/microsoft.office.interop.excel.xliconset(v=office.12).aspx
            switch (_iconset.ID)
            {
                case XL.XlIconSet.xl3Arrows: return "3방향 화살표(컬러)";
                case XL.XlIconSet.xl3ArrowsGray: return "3방향 화살표(회색)";
                case XL.XlIconSet.xl3Flags: return "3색 플래그";
                case XL.XlIconSet.xl3Signs: return "3가지 모양";
                case XL.XlIconSet.xl3Symbols: return "3가지 기호(원)";
                case XL.XlIconSet.xl3Symbols2: return "3가지 기호(원 없음)";
                case XL.XlIconSet.xl3TrafficLights1: return "3색 신호등(테두리 없음)";
                case XL.XlIconSet.xl3TrafficLights2: return "3색 신호등(테두리)";
                case XL.XlIconSet.xl4Arrows: return "4방향 화살표(컬러)";
                case XL.XlIconSet.xl4ArrowsGray: return "4방향 화살표(회색)";
                case XL.XlIconSet.xl4CRV: return "4등급";
                case XL.XlIconSet.xl4RedToBlack: return "4색 원";
                case XL.XlIconSet.xl4TrafficLights: return "4색 신호등";
                case XL.XlIconSet.xl5Arrows: return "5방향 화살표(컬러)";
                case XL.XlIconSet.xl5ArrowsGray: return "5방향 화살표(회색)";
                case XL.XlIconSet.xl5CRV: return "5등급";
                case XL.XlIconSet.xl5Quarters: return "5가지 원(흑백)";
                // IDs not listed above fall back to their enum name, so the style is never null
                // for a live icon set.
                default: return _iconset.ID.ToString();
            }
        }
    }
}
