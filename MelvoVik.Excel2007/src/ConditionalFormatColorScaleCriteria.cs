/*
 * Wraps Excel color-scale conditional formats so they can be read from a live workbook or rebuilt
 * from JSON, then compared with an expected answer. ColorScaleCriterion turns one interop
 * criterion into a label, a Korean type name, a value and a color. The two- and three-color
 * condition classes build those criteria from their Reference when one is set, and otherwise
 * return the deserialized properties. Check reports differences as CheckList entries and throws
 * only for operations it does not support.
 */
using MelvoVik.CheckModel;
using System;
using System.Drawing;
using MelvoVik.OfficeInterop;
using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;
using Microsoft.Office.Core;

namespace MelvoVik.Excel2007
{
    public partial class ColorScaleCriterion : Jsonable, ICheckElement
    {
        /// <summary>
        /// Used on the JSON path; Deserialized fills the properties afterwards.
        /// </summary>
        public ColorScaleCriterion() { }

        /// <summary>
        /// Reads type, value and color from the interop criterion once, at construction; later
        /// reads of these properties do not go back to the workbook.
        /// </summary>
        internal ColorScaleCriterion(string _name, Microsoft.Office.Interop.Excel.ColorScaleCriterion _ref)
        {
            Name = _name;
            Type = GetCriterionType(_ref);
            Value = _ref.Value;
            FormatColor = GetCriterionColor(_ref);
        }

        /// <summary>
        /// Each 'as' cast yields null rather than throwing when a stored property is missing or has
        /// another type. Value is kept as a raw object so that numbers and formulas both survive.
        /// </summary>
        public override void Deserialized()
        {
            Name = GetProperty("Name") as string;
            Type = GetProperty("Type") as string;
            Value = GetProperty("Value");
            FormatColor = GetProperty("FormatColor") as MelvoVik.OfficeInterop.Color;
        }

        public CheckList Check(CheckOperation _op, object _value)
        {
            var ret = new CheckList(Name);

            // rv is null both for a null argument and for a foreign type, which is why _value is
            // tested first in each branch: the two cases get different error messages.
            var rv = _value as MelvoVik.Excel2007.ColorScaleCriterion;

            switch(_op)
            {
                case CheckOperation.Equal:
                    if(_value == null)
                        return ret.AddError(Name,"있음","없음","비교 대상이 없습니다.");
                    if(rv==null)
                        return ret.AddError(Name,GetType().Name,_value.GetType().Name, "형식이 일치하지 않습니다.");
                    // A type mismatch is recorded but does not stop the value comparison below.
                    if(Type!=rv.Type)
                        ret.Add("종류",Type,rv.Type,"정답과 다릅니다.",false);
                    // The value comparison is handed to BaseAction.Check under the "값" label,
                    // using the same operation.
                    ret.Add(BaseAction.Check("값",CheckOperation.Equal,Value,rv.Value));
                    break;
                case CheckOperation.NotEqual:
                    if(_value == null)
                        return ret.AddError(Name,"있음","없음","비교 대상이 없습니다.");
                    if(rv==null)
                        return ret.AddError(Name,GetType().Name,_value.GetType().Name, "형식이 일치하지 않습니다.");
                    // NotEqual mirrors Equal: here an identical type is what gets reported.
                    if(Type==rv.Type)
                        ret.Add("종류",Type,rv.Type,"정답과 다르지 않습니다.",false);
                    ret.Add(BaseAction.Check("값",CheckOperation.NotEqual,Value,rv.Value));
                    break;
                default:
                    // Only Equal and NotEqual are meaningful for a criterion.
                    throw new CheckErrorException(_op);
            }
            
            return ret;
        }
        
        public string Name { get; set; }
        public string Type { get; set; }
        public object Value { get; set; }

        /// <summary>
        /// Maps the value type to the Korean label that appears in reports. Unlisted enum members
        /// fall back to the enum name, so they still compare consistently, just without a Korean
        /// label.
        /// </summary>
        private static string GetCriterionType(Microsoft.Office.Interop.Excel.ColorScaleCriterion _criterion)
        {
            switch(_criterion.Type)
            {
                case XlConditionValueTypes.xlConditionValueLowestValue: return "최소값";
                case XlConditionValueTypes.xlConditionValueHighestValue: return "최대값";
                case XlConditionValueTypes.xlConditionValueNumber: return "숫자";
                case XlConditionValueTypes.xlConditionValuePercent: return "백분율";
                case XlConditionValueTypes.xlConditionValueFormula: return "수식";
                case XlConditionValueTypes.xlConditionValuePercentile: return "백분위수";
                case XlConditionValueTypes.xlConditionValueNone: return "없음";
                default: return _criterion.Type.ToString();
            }
        }

        private static MelvoVik.OfficeInterop.Color GetCriterionColor(Microsoft.Office.Interop.Excel.ColorScaleCriterion _criterion)
        {
            // ColorIndex is tested for DBNull first and treated as automatic; only afterwards is
            // it matched against the XlColorIndex cases.
            if(_criterion.FormatColor.ColorIndex.GetType()==typeof(System.DBNull))
                return MelvoVik.OfficeInterop.Color.Auto;
            switch(_criterion.FormatColor.ColorIndex)
            {
                case XlColorIndex.xlColorIndexAutomatic: return MelvoVik.OfficeInterop.Color.Auto;
                case XlColorIndex.xlColorIndexNone: return MelvoVik.OfficeInterop.Color.None;
            }
            
            // If reading or converting the theme color throws, the catch builds the same RGB value
            // marked as msoNotThemeColor instead.
            try
            {
                var theme_color = (XlThemeColor)_criterion.FormatColor.ThemeColor;
                var index = (int)_criterion.FormatColor.Color;
                return MelvoVik.OfficeInterop.Color.CreateFrom(index, Excel.ConvertThemeTo(theme_color));
            }
            catch(Exception)
            {
                var index = (int)_criterion.FormatColor.Color;
                return MelvoVik.OfficeInterop.Color.CreateFrom(index, MsoThemeColorIndex.msoNotThemeColor);
            }
        }
    }

    public class ColorScale2FormatCondition : FormatCondition
    {
        public ColorScale2FormatCondition() { }
        internal ColorScale2FormatCondition(Microsoft.Office.Interop.Excel.ColorScale _obj) : base(_obj) { }

        /// <summary>
        /// Gives report labels for the criteria: Criterion1 is the minimum and Criterion2 the
        /// maximum. Any other name is resolved by the base class.
        /// </summary>
        public override string GetPropertyName(string _property)
        {
            switch(_property)
            {
                case "Criterion1": return "최소값";
                case "Criterion2": return "최대값";
                default:
                    return base.GetPropertyName(_property);
            }
        }
        public override string Type { get { return "2가지 색조"; } }
        public override MelvoVik.Excel2007.ColorScaleCriterion Criterion1
        { 
            get 
            {
                // With no Reference (the deserialized case), the stored criterion is returned.
                // Otherwise a new snapshot is built on each access from the 1-based
                // ColorScaleCriteria collection, where index 1 is the minimum.
                if(Reference == null) return GetProperty("Criterion1") as MelvoVik.Excel2007.ColorScaleCriterion; 
                var s = Reference as Microsoft.Office.Interop.Excel.ColorScale;
                return new MelvoVik.Excel2007.ColorScaleCriterion("최소값", s.ColorScaleCriteria[1]);
            }
        }
        public override MelvoVik.Excel2007.ColorScaleCriterion Criterion2
        { 
            get 
            {
                if(Reference == null) return GetProperty("Criterion2") as MelvoVik.Excel2007.ColorScaleCriterion; 
                var s = Reference as Microsoft.Office.Interop.Excel.ColorScale;
                return new MelvoVik.Excel2007.ColorScaleCriterion("최대값", s.ColorScaleCriteria[2]);
            }
        }

        /// <summary>
        /// The result depends only on Reference being an interop ColorScale; the number of criteria
        /// it has is not examined.
        /// </summary>
        internal override bool CheckCondition(Microsoft.Office.Interop.Excel.Range _target)
        {
            if(Reference == null) return false;
            var s = Reference as Microsoft.Office.Interop.Excel.ColorScale;
            if(s == null) return false;
            return true;
        }
    }

    public class ColorScale3FormatCondition : FormatCondition
    {
        public ColorScale3FormatCondition() { }
        internal ColorScale3FormatCondition(Microsoft.Office.Interop.Excel.ColorScale _obj) : base(_obj) { }

        /// <summary>
        /// Three-point labels: Criterion1 is the minimum, Criterion2 the midpoint and Criterion3
        /// the maximum.
        /// </summary>
        public override string GetPropertyName(string _property)
        {
            switch(_property)
            {
                case "Criterion1": return "최소값";
                case "Criterion2": return "중간값";
                case "Criterion3": return "최대값";
                default:
                    return base.GetPropertyName(_property);
            }
        }
        public override string Type { get { return "3가지 색조"; } }
        public override MelvoVik.Excel2007.ColorScaleCriterion Criterion1
        { 
            get 
            {
                if(Reference == null) return GetProperty("Criterion1") as MelvoVik.Excel2007.ColorScaleCriterion; 
                var s = Reference as Microsoft.Office.Interop.Excel.ColorScale;
                return new MelvoVik.Excel2007.ColorScaleCriterion("최소값", s.ColorScaleCriteria[1]);
            }
        }
        public override MelvoVik.Excel2007.ColorScaleCriterion Criterion2
        { 
            get 
            {
                if(Reference == null) return GetProperty("Criterion2") as MelvoVik.Excel2007.ColorScaleCriterion; 
                var s = Reference as Microsoft.Office.Interop.Excel.ColorScale;
                // In this class index 2 is the midpoint, whereas in the two-color class index 2 is
                // the maximum.
                return new MelvoVik.Excel2007.ColorScaleCriterion("중간값", s.ColorScaleCriteria[2]);
            }
        }
        public override MelvoVik.Excel2007.ColorScaleCriterion Criterion3
        { 
            get 
            {
                if(Reference == null) return GetProperty("Criterion3") as MelvoVik.Excel2007.ColorScaleCriterion; 
                var s = Reference as Microsoft.Office.Interop.Excel.ColorScale;
                // Index 3 is the maximum; it exists only on three-color scales.
                return new MelvoVik.Excel2007.ColorScaleCriterion("최대값", s.ColorScaleCriteria[3]);
            }
        }

        /// <summary>
        /// As in the two-color class, any ColorScale reference passes, whatever the range.
        /// </summary>
        internal override bool CheckCondition(Microsoft.Office.Interop.Excel.Range _target)
        {
            if(Reference == null) return false;
            var s = Reference as Microsoft.Office.Interop.Excel.ColorScale;
            if(s == null) return false;
            return true;
        }
    }
}
