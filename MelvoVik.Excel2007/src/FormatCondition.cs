/*
 * Wraps one Excel conditional-formatting rule, read either live from a COM object or from stored
 * JSON properties after deserialization. Each getter checks Reference: when it holds a COM object
 * the value comes from Excel, otherwise from GetProperty. CreateFrom reads the COM rule's Type and
 * builds the matching subclass, which overrides the virtual style and criterion getters and
 * CheckCondition. Results calls CheckCondition once per cell of the rule's range. Dispose or the
 * finalizer releases the COM object, after which getters read stored properties.
 */
using System;
using System.Collections.Generic;
using _Excel = Microsoft.Office.Interop.Excel;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Reflection;

namespace MelvoVik.Excel2007
{
    public class FormatCondition : Jsonable, IDisposable, MelvoVik.CheckModel.IPropertyProvider
    {
        /// <summary>
        /// Display strings that the Type getter returns; GetConditionType maps each Excel condition
        /// type onto one of them.
        /// </summary>
        public const string TYPE_COLORSCALE = "다양한 색조";
        public const string TYPE_DATABAR = "데이터 막대";
        public const string TYPE_ICONSET = "아이콘 집합";
        public const string TYPE_CELLVALUE = "셀 값";
        public const string TYPE_TEXT = "특정 텍스트";
        public const string TYPE_TIMEPERIOD = "발생 날짜";
        public const string TYPE_BLANK = "빈 셀";
        public const string TYPE_NO_BLANK = "내용 있는 셀";
        public const string TYPE_ERROR = "오류 있는 셀";
        public const string TYPE_NO_ERROR = "오류 없는 셀";
        public const string TYPE_EXPRESSION = "수식";
        public const string TYPE_UNIQUE = "고유 또는 중복 값";
        public const string TYPE_TOP10 = "상위 또는 하위 값";
        public const string TYPE_ABOVEAVERAGE = "평균";

        /// <summary>
        /// Null for instances made by the parameterless constructor for deserialization, and after
        /// Disposing runs; every getter uses this to pick between COM and stored values.
        /// </summary>
        protected dynamic Reference = null;

        public FormatCondition() { }

        internal FormatCondition(dynamic _obj)
        {
            // Rejecting null here means an instance built from Excel always starts with a live
            // reference, so its getters go to Excel and not to stored properties.
            if (_obj == null) throw new ArgumentNullException("_value");

            Reference = _obj;
        }

        /// <summary>
        /// Releases the COM object if Dispose was never called.
        /// </summary>
        ~FormatCondition()
        {
            Disposing();
        }

        public void Dispose()
        {
            Disposing();
            // The reference is already released, so the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        private void Disposing()
        {
            // The null check together with the reset below makes repeated calls from Dispose and
            // the finalizer release the object only once.
            if (Reference != null)
            {
                Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }

        /// <summary>
        /// Nothing is restored eagerly; the getters read stored values through GetProperty whenever
        /// Reference is null.
        /// </summary>
        public override void Deserialized() { }

        #region Public Properties

        /// <summary>
        /// Returns the display label from PropertyNames, or the name unchanged when it has no
        /// entry, so "Foo" gives "Foo".
        /// </summary>
        public virtual string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];
            else return _property;
        }

        public virtual string Type
        {
            get
            {
                // Stored snapshots keep the label text itself, while live rules convert Excel's
                // numeric type through GetConditionType.
                if (Reference == null) return GetProperty("Type") as string;
                else return GetConditionType(Reference.Type);
            }
        }

        public string AppliesTo
        {
            get
            {
                // The live branch strips every "$" from the absolute address, so "$A$1:$B$3"
                // becomes "A1:B3".
                if (Reference == null) return GetProperty("AppliesTo") as string;
                else return Reference.AppliesTo.Address.Replace("$", string.Empty);
            }
        }

        public int Priority
        {
            get
            {
                if (Reference == null) return Convert.ToInt32(GetProperty("Priority"));
                else return Reference.Priority;
            }
        }

        public Result[] Results
        {
            get
            {
                if (Reference == null)
                {
                    // A missing or non-array stored value gives null instead of an empty array.
                    Array arr = GetProperty("Results") as Array;
                    if (arr == null) return null;

                    int index = 0;
                    Result[] result = new Result[arr.Length];
                    // Each element is cast to Result; an element of any other type throws
                    // InvalidCastException.
                    foreach (Result obj in arr) result[index++] = obj;
                    return result;
                }
                else
                {
                    List<Result> obj = new List<Result>();

                    _Excel.Range _target;
                    bool _result;
                    string s;
                    
                    // Enumerating the range yields its cells one at a time, so a rule applied to
                    // A1:B2 produces four results.
                    foreach (_Excel.Range v in Reference.AppliesTo)
                    {
                        _target = v;
                        // The omitted arguments take Excel's defaults, which give an absolute
                        // A1-style address; removing "$" makes it match the AppliesTo format.
                        s = _target.get_Address(System.Type.Missing, System.Type.Missing, _Excel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing).Replace("$", string.Empty);

                        // The base CheckCondition returns false, so a base-class instance reports
                        // every cell as not matching.
                        _result = CheckCondition(_target);

                        obj.Add(new Result(s, _result));
                    }
                    return obj.ToArray();
                }
            }
        }

        /// <summary>
        /// Pairs one cell address with whether the rule's condition held for that cell, in a form
        /// that can be serialized and restored.
        /// </summary>
        public class Result : Jsonable
        {
            public string Address { get; set; }
            public bool Enable { get; set; }

            public Result() { }
            public Result(string _address, bool _result)
            {
                Address = _address;
                Enable = _result;
            }

            public override void Deserialized()
            {
                Address = GetProperty("Address") as string;
                // A missing Enable value deserializes as false.
                Enable = GetPropertyAsBool("Enable", false);
            }
        }

        /// <summary>
        /// The base class has no format of its own; subclasses that carry one override these
        /// getters, so null here means that it does not apply.
        /// </summary>
        public virtual string NumberFormat { get { return null; } }

        public virtual MelvoVik.OfficeInterop.IFont Font { get { return null; } }

        public virtual Borders Borders { get { return null; } }

        public virtual Interior Interior { get { return null; } }

        #region Cell Value / Expression Condition

        public virtual string Condition { get { return null; } }

        public virtual string Formula { get { return null; } }

        #endregion Cell Value / Expression Condition

        #region Databar Condition

        /// <summary>
        /// Defaults for rule kinds without data bars; only a subclass that overrides these returns
        /// real values.
        /// </summary>
        public virtual bool ShowBarOnly { get { return false; } }

        public virtual MelvoVik.OfficeInterop.Color BarColor { get { return null; } }

        public virtual DataBarCondition MinBar { get { return null; } }

        public virtual DataBarCondition MaxBar { get { return null; } }

        #endregion Databar Condition

        #region IconSet Condition

        /// <summary>
        /// Icon-set getters default to false or null for every other rule kind.
        /// </summary>
        public virtual bool ShowIconOnly { get { return false; } }

        public virtual bool ReverseOrder { get { return false; } }

        public virtual string IconStyle { get { return null; } }

        public virtual IconSetCriterion IconCriterion1 { get { return null; } }

        public virtual IconSetCriterion IconCriterion2 { get { return null; } }

        public virtual IconSetCriterion IconCriterion3 { get { return null; } }

        public virtual IconSetCriterion IconCriterion4 { get { return null; } }

        public virtual IconSetCriterion IconCriterion5 { get { return null; } }

        #endregion IconSet Condition

        #region Colorscale Condition

        /// <summary>
        /// Color-scale criteria; a two-color subclass leaves at least one of these unset.
        /// </summary>
        public virtual ColorScaleCriterion Criterion1 { get { return null; } }

        public virtual ColorScaleCriterion Criterion2 { get { return null; } }

        public virtual ColorScaleCriterion Criterion3 { get { return null; } }

        #endregion Colorscale Condition

        #endregion Public Properties

        #region Private Functions

        /// <summary>
        /// Evaluates the rule against a single cell; Results relies on subclasses overriding this.
        /// </summary>
        internal virtual bool CheckCondition(_Excel.Range _target) { return false; }

        /// <summary>
        /// Turns Excel's numeric condition type into a display label for the Type getter.
        /// </summary>
        private string GetConditionType(int _type)
        {
            _Excel.XlFormatConditionType type = (_Excel.XlFormatConditionType)_type;
            switch (type)
            {
                case _Excel.XlFormatConditionType.xlColorScale:
                    return TYPE_COLORSCALE;
                case _Excel.XlFormatConditionType.xlDatabar:
                    return TYPE_DATABAR;
                case _Excel.XlFormatConditionType.xlIconSets:
                    return TYPE_ICONSET;
                case _Excel.XlFormatConditionType.xlCellValue:
                    // Cell-value rules are split by trying to read Text; if the read succeeds the
                    // rule is labeled as text.
                    _Excel.FormatCondition cf = Reference as _Excel.FormatCondition;
                    try
                    {
                        string s = cf.Text;
                        return TYPE_TEXT;
                    }
                    catch (Exception)
                    {
                        // Any exception, including a null cf when the cast fails, makes the rule a
                        // plain cell-value rule.
                        return TYPE_CELLVALUE;
                    }
                case _Excel.XlFormatConditionType.xlTop10:
                    return TYPE_TOP10;
                case _Excel.XlFormatConditionType.xlAboveAverageCondition:
                    return TYPE_ABOVEAVERAGE;
                case _Excel.XlFormatConditionType.xlUniqueValues:
                    return TYPE_UNIQUE;
                case _Excel.XlFormatConditionType.xlExpression:
                    return TYPE_EXPRESSION;
                case _Excel.XlFormatConditionType.xlTextString:
                    return TYPE_TEXT;
                case _Excel.XlFormatConditionType.xlTimePeriod:
                    return TYPE_TIMEPERIOD;
                case _Excel.XlFormatConditionType.xlBlanksCondition:
                    return TYPE_BLANK;
                case _Excel.XlFormatConditionType.xlNoBlanksCondition:
                    return TYPE_NO_BLANK;
                case _Excel.XlFormatConditionType.xlErrorsCondition:
                    return TYPE_ERROR;
                case _Excel.XlFormatConditionType.xlNoErrorsCondition:
                    return TYPE_NO_ERROR;
                default:
                    // Types not listed fall back to the enum's ToString, which gives the member
                    // name or the bare number.
                    return type.ToString();
            }
        }

        /// <summary>
        /// Factory that callers use to wrap a live COM rule; the rule's Type decides which subclass
        /// is built and which COM interface it is cast to.
        /// </summary>
        public static FormatCondition CreateFrom(dynamic _reference)
        {
            try
            {
                switch ((_Excel.XlFormatConditionType)_reference.Type)
                {
                    case _Excel.XlFormatConditionType.xlExpression:
                        return new ExpressionFormatCondition(_reference as _Excel.FormatCondition);
                    case _Excel.XlFormatConditionType.xlCellValue:
                        return new CellValueFormatCondition(_reference as _Excel.FormatCondition);
                    case _Excel.XlFormatConditionType.xlTextString:
                        return new TextStringFormatCondition(_reference as _Excel.FormatCondition);
                    case _Excel.XlFormatConditionType.xlTimePeriod:
                        return new TimePeriodFormatCondition(_reference as _Excel.FormatCondition);
                    case _Excel.XlFormatConditionType.xlAboveAverageCondition:
                        return new AboveAverageFormatCondition(_reference as _Excel.AboveAverage);
                    case _Excel.XlFormatConditionType.xlTop10:
                        return new Top10FormatCondition(_reference as _Excel.Top10);
                    case _Excel.XlFormatConditionType.xlUniqueValues:
                        return new UniqueValuesFormatCondition(_reference as _Excel.UniqueValues);
                    case _Excel.XlFormatConditionType.xlBlanksCondition:
                    // The four blank and error kinds share one subclass, which gets the specific
                    // kind from the COM object.
                    case _Excel.XlFormatConditionType.xlNoBlanksCondition:
                    case _Excel.XlFormatConditionType.xlErrorsCondition:
                    case _Excel.XlFormatConditionType.xlNoErrorsCondition:
                        return new BlankErrorFormatCondition(_reference as _Excel.FormatCondition);
                    case _Excel.XlFormatConditionType.xlColorScale:
                        _Excel.ColorScale cs = _reference as _Excel.ColorScale;
                        // Exactly three criteria gives the three-color subclass; any other count
                        // gives the two-color one.
                        if (cs.ColorScaleCriteria.Count == 3) return new ColorScale3FormatCondition(cs);
                        else return new ColorScale2FormatCondition(cs);
                    case _Excel.XlFormatConditionType.xlDatabar:
                        return new DataBarFormatCondition(_reference as _Excel.Databar);
                    case _Excel.XlFormatConditionType.xlIconSets:
                        return new IconSetFormatCondition(_reference as _Excel.IconSetCondition);
                    default:
                        // Unrecognized types still get a base wrapper, which reports Type,
                        // AppliesTo and Priority but has no style details.
                        return new FormatCondition(_reference);
                }
            }
            catch (Exception)
            {
                // Any failure while reading the type, casting or constructing gives null, so
                // callers must check the result before using it.
                return null;
            }
        }

        #endregion Private Functions

        /// <summary>
        /// Maps each property name to its display label for GetPropertyName; the icon-set and
        /// color-scale criteria share the same numbered labels.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>
            {
                {"Type", "종류"},
                {"AppliesTo", "적용 대상"},
                {"Priority", "우선순위"},
                {"Results", "적용 결과"},
                {"NumberFormat", "표시 형식"},
                {"Font", "글꼴"},
                {"Borders", "테두리"},
                {"Interior", "채우기"},
                {"Condition", "조건"},
                {"Formula", "수식"},
                {"ShowBarOnly", "막대만 표시"},
                {"BarColor", "막대 색"},
                {"MinBar", "가장 짧은 막대"},
                {"MaxBar", "가장 긴 막대"},
                {"ShowIconOnly", "아이콘만 표시"},
                {"ReverseOrder", "아이콘 순서 거꾸로"},
                {"IconStyle", "아이콘 스타일"},
                {"IconCriterion1", "조건1"},
                {"IconCriterion2", "조건2"},
                {"IconCriterion3", "조건3"},
                {"IconCriterion4", "조건4"},
                {"IconCriterion5", "조건5"},
                {"Criterion1", "조건1"},
                {"Criterion2", "조건2"},
                {"Criterion3", "조건3"}
            };
    }
}
