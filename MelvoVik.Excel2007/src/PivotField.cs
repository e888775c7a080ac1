/*
 * Wraps one Excel pivot table field behind read-only properties that can be serialized to JSON and
 * shown with localized labels. An instance either holds a live COM field object, passed to the
 * internal constructor, or has none because it was built with the public parameterless
 * constructor. In that case each getter reads a value by its property name through GetProperty
 * instead. Live reads go through Common.GetCOMProperty, and Excel enum values are turned into
 * localized text. Dispose or the finalizer releases the COM object once and clears the reference,
 * so later reads also take the GetProperty path.
 */
using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoVik.Excel2007
{
    public class PivotField : Jsonable, IDisposable, IPropertyProvider
    {
        /// <summary>
        /// The live Excel field, or null when there is none. Every getter tests this first to
        /// choose between reading from Excel and reading stored values.
        /// </summary>
        Microsoft.Office.Interop.Excel.PivotField Reference = null;
        public PivotField()
        {
        }
        /// <summary>
        /// Rejects null so that an instance made through this constructor always starts with a live
        /// field.
        /// </summary>
        internal PivotField(Microsoft.Office.Interop.Excel.PivotField _pivot)
        {
            if (_pivot == null)
                throw new ArgumentNullException("_pivot");
            Reference = _pivot;
        }
        ~PivotField()
        {
            Disposing();
        }
        public void Dispose()
        {
            Disposing();
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Shared by Dispose and the finalizer. Clearing Reference after the release makes a second
        /// call do nothing, and getters called afterwards switch to GetProperty.
        /// </summary>
        void Disposing()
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

        /// <summary>
        /// Maps each property name to its localized display label. GetPropertyName uses it.
        /// </summary>
        static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            { "Name", "이름" },
            { "Caption", "사용자 지정 이름" },
            { "Function", "사용할 함수" },
            { "Calculation", "값 표시 형식" },

            { "BaseField", "기준 필드" },
            { "BaseItem", "기준 항목" },
            { "NumberFormat", "표시 형식" },
            { "IsCalculated", "계산 필드 여부" },
            { "Formula", "수식" },

            
            { "LayoutBlankLine", "각 항목 레이블 다음에 빈 줄 삽입" },
            { "ShowAllItems", "데이터가 없는 항목 표시" },
            { "LayoutPageBreak", "각 항목 뒤에 페이지 구분선 삽입" },
            { "HasSubtotal", "부분합" },
            { "LayoutSubtotalLocation", "부분합 위치" },

            { "DataRange", "데이터 범위" },
            { "Values", "필드 데이터" },

        };

        /// <summary>
        /// Returns the label for a known property. For any other name it returns the name
        /// unchanged, so "Orientation" would come back as "Orientation".
        /// </summary>
        public string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];

            return _property;
        }

        public string Caption
        {
            get
            {
                if (Reference == null) return GetProperty("Caption") as string;
                return Common.GetCOMProperty(() =>
                {
                    return Reference.Caption;
                });
            }
        }
        public string Name
        {
            get
            {
                if (Reference == null) return GetProperty("Name") as string;
                return Common.GetCOMProperty(() =>
                {
                    return Reference.Name;
                });
            }
        }

        /// <summary>
        /// Calculated fields have no aggregate function, so for them this is null. For any other
        /// field the Excel function is mapped to a label, and a function not listed in the switch
        /// also gives null.
        /// </summary>
        public string Function
        {
            get
            {
                if (Reference == null) return GetProperty("Function") as string;
                if (IsCalculated) return null;

                return Common.GetCOMProperty(() =>
                {
                    switch (Reference.Function)
                    {
                        case XlConsolidationFunction.xlSum: return "합계";
                        case XlConsolidationFunction.xlCount: return "개수";
                        case XlConsolidationFunction.xlAverage: return "평균";
                        case XlConsolidationFunction.xlCountNums: return "숫자 개수";
                        case XlConsolidationFunction.xlMax: return "최대값";
                        case XlConsolidationFunction.xlMin: return "최소값";
                        case XlConsolidationFunction.xlProduct: return "곱";
                        case XlConsolidationFunction.xlStDev: return "표준 편차";
                        case XlConsolidationFunction.xlStDevP: return "표본 표준 편차";
                        case XlConsolidationFunction.xlVar: return "분산";
                        case XlConsolidationFunction.xlVarP: return "표본 분산";
                    }
                    return null;
                });
            }
        }

        /// <summary>
        /// Gives the "show values as" mode as a label. It is null for calculated fields and for any
        /// mode the switch does not list.
        /// </summary>
        public string Calculation
        {
            get
            {
                if (Reference == null) return GetProperty("Calculation") as string;
                if (IsCalculated) return null;

                return Common.GetCOMProperty(() =>
                {
                    switch (Reference.Calculation)
                    {
                        case XlPivotFieldCalculation.xlNoAdditionalCalculation: return "표준";
                        case XlPivotFieldCalculation.xlDifferenceFrom: return "[기준값]과의 차이";
                        case XlPivotFieldCalculation.xlPercentOf: return "[기준값]에 대한 비율";
                        case XlPivotFieldCalculation.xlPercentDifferenceFrom: return "[기준값]에 대한 비율의 차이";
                        case XlPivotFieldCalculation.xlRunningTotal: return "누계";
                        case XlPivotFieldCalculation.xlPercentOfColumn: return "열 방향의 비율";
                        case XlPivotFieldCalculation.xlPercentOfRow: return "행 방향의 비율";
                        case XlPivotFieldCalculation.xlPercentOfTotal: return "전체에 대한 비율";
                        case XlPivotFieldCalculation.xlIndex: return "지수(Index)";
                    }
                    return null;
                });
            }
        }
    
        /// <summary>
        /// Only the difference-from, percent-of, percent-difference-from and running-total modes
        /// use a base field. For every other mode this returns null without reading
        /// Reference.BaseField.
        /// </summary>
        public string BaseField
        {
            get
            {
                if (Reference == null) return GetProperty("BaseField") as string;
                if (IsCalculated) return null;

                return Common.GetCOMProperty(() =>
                {
                    switch (Reference.Calculation)
                    {
                        case XlPivotFieldCalculation.xlDifferenceFrom:
                        case XlPivotFieldCalculation.xlPercentOf:
                        case XlPivotFieldCalculation.xlPercentDifferenceFrom:
                        case XlPivotFieldCalculation.xlRunningTotal:
                            {
                                var pvf = Reference.BaseField as Microsoft.Office.Interop.Excel.PivotField;
                                return pvf.Name;
                            }
                    }
                    return null;
                });
            }
        }
        /// <summary>
        /// Unlike BaseField, running total is left out here, so that mode yields null. Excel's
        /// "(previous)" and "(next)" pseudo-items are swapped for localized labels, and any other
        /// item name is returned as it is.
        /// </summary>
        public string BaseItem
        {
            get
            {
                if (Reference == null) return GetProperty("BaseItem") as string;
                if (IsCalculated) return null;

                return Common.GetCOMProperty(() =>
                {
                    switch (Reference.Calculation)
                    {
                        case XlPivotFieldCalculation.xlDifferenceFrom:
                        case XlPivotFieldCalculation.xlPercentOf:
                        case XlPivotFieldCalculation.xlPercentDifferenceFrom:
                            {
                                var pvf = Reference.BaseItem as Microsoft.Office.Interop.Excel.PivotItem;
                                if (pvf.Name == "(previous)") return "(이전)";
                                if (pvf.Name == "(next)") return "(다음)";
                                return pvf.Name;
                            }
                    }
                    return null;
                });

            }
        }

        /// <summary>
        /// The raw Excel format code is passed through Excel.NumberFormat. Calculated fields return
        /// null.
        /// </summary>
        public string NumberFormat
        {
            get
            {
                if (Reference == null) return GetProperty("NumberFormat") as string;
                if (IsCalculated) return null;

                return Common.GetCOMProperty(() =>
                {
                    return Excel.NumberFormat(Reference.NumberFormat);
                });
            }
        }

        /// <summary>
        /// Left out of JSON and always false without a live field. This means that after
        /// deserialization the getters that check it never skip a value because it was calculated.
        /// The false passed as the second argument is the value used when the COM read does not
        /// produce one.
        /// </summary>
        [JsonIgnore]
        public bool IsCalculated
        {
            get
            {
                if (Reference == null) return false;
                return Common.GetCOMProperty(() =>
                {
                    return Reference.IsCalculated;
                }, false);
            }
        }

        public string Formula
        {
            get
            {
                if (Reference == null) return GetProperty("Formula") as string;
                // This is the reverse of the other getters: only calculated fields have a formula,
                // so ordinary fields return null.
                if (!IsCalculated) return null;
                return Common.GetCOMProperty(() =>
                {
                    return Reference.Formula;
                });
            }
        }
        
        public bool? LayoutBlankLine
        {
            get
            {
                if (Reference == null) return GetProperty("LayoutBlankLine") as bool?;
                if (IsCalculated) return null;
                return Common.GetCOMProperty(() =>
                {
                    return Reference.LayoutBlankLine;
                });
            }
        }
        public bool? ShowAllItems
        {
            get
            {
                if (Reference == null) return GetProperty("ShowAllItems") as bool?;
                if (IsCalculated) return null;
                // Returns null whenever LayoutBlankLine is null, which with a live field only
                // happens for calculated fields. In that case ShowAllItems is never read from
                // Excel.
                if (LayoutBlankLine == null)
                    return null;
                return Common.GetCOMProperty(() =>
                {
                    return Reference.ShowAllItems;
                });
            }
        }
        public bool? LayoutPageBreak
        {
            get
            {
                if (Reference == null) return GetProperty("LayoutPageBreak") as bool?;
                if (IsCalculated) return null;
                return Common.GetCOMProperty(() =>
                {
                    return Reference.LayoutPageBreak;
                });
            }
        }
        public bool? HasSubtotal
        {
            get
            {
                if (Reference == null) return GetProperty("HasSubtotal") as bool?;
                if (IsCalculated) return null;
                return Common.GetCOMProperty(() =>
                {
                    // Subtotals count as present only when at least one subtotal function is
                    // turned on; otherwise this reads as false.
                    var subtotals = Reference.get_Subtotals(Type.Missing) as Array;
                    // A missing or non-array result counts as no subtotals. Otherwise any element
                    // that is boolean true is enough: for example, twelve flags with only the
                    // first set gives true, and all false gives false.
                    if (subtotals == null) return false;
                    return subtotals.Cast<object>().Any(s => s is bool && (bool)s);
                });
            }
        }
        public string LayoutSubtotalLocation
        {
            get
            {
                if (Reference == null) return GetProperty("LayoutSubtotalLocation") as string;
                // Null from HasSubtotal, as for a calculated field, and false both give null here.
                // This way a location is only reported for fields that actually have subtotals.
                if (HasSubtotal == null || !HasSubtotal.Value)
                    return null;
                return Common.GetCOMProperty(() =>
                {
                    // Only the top and bottom locations are mapped to labels, and any other value
                    // gives null.
                    switch (Reference.LayoutSubtotalLocation)
                    {
                        case XlSubtototalLocationType.xlAtTop: return "그룹 상단";
                        case XlSubtototalLocationType.xlAtBottom: return "그룹 하단";
                    }
                    return null;
                });
            }
        }
        

       
        public Range DataRange
        {
            get
            {
                if (Reference == null) return GetProperty("DataRange") as Range;
                return Common.GetCOMProperty(() =>
                {
                    // The Excel range is wrapped in this project's Range type so it can be
                    // serialized along with the field.
                    return new Range(Reference.DataRange);
                });
            }
        }
        public string[] Values
        {
            get
            {
                // Stored values come back as a general Array, and each element is copied into a
                // new string array of the same length.
                if (Reference == null)
                {
                    var val = GetProperty("Values") as Array;
                    if (val == null) return null;
                    var tmp = new string[val.Length];
                    int i = 0;
                    foreach (string v in val)
                        tmp[i++] = v;
                    return tmp;
                }
                return Common.GetCOMProperty(() =>
                {
                    List<string> strs = new List<string>();
                    // Goes through each cell of the field's data range in the order Excel lists
                    // them. Empty cells are skipped and the rest are converted with
                    // Convert.ToString, so cells holding 5, nothing and "A" give ["5", "A"].
                    foreach (Microsoft.Office.Interop.Excel.Range range in Reference.DataRange)
                    {
                        if (range.Value != null)
                        {
                            strs.Add(Convert.ToString(range.Value));
                        }
                    }
                    return strs.ToArray();
                });
            }
        }
    }
}
