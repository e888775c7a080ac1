/*
 * Wraps an Excel pivot table and exposes its settings as read-only properties, mostly as booleans
 * or as Korean display strings. Each getter works in one of two modes: with a live COM object it
 * reads through Common.GetCOMProperty, and with no COM object it reads stored values through
 * GetProperty or GetPropertyAsBool. Field lists come back as PivotField wrappers, and GetField
 * looks up a single visible field by name. GetPropertyName turns a property name into a Korean
 * caption from a static table. Dispose or the finalizer releases the COM object once, after which
 * every getter switches to the stored-value path.
 */
namespace MelvoVik.Excel2007
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;
  using MelvoVik.OfficeInterop;
  using Microsoft.Office.Interop.Excel;
  using MelvoVik.CheckModel;


  /// <summary>
  /// Every property is getter-only, and each getter starts with the same null check on Reference,
  /// which picks between the live and stored modes.
  /// </summary>
  public class PivotTable : Jsonable, IDisposable, IPropertyProvider
  {
    /// <summary>
    /// Keys must match the property names exactly, because GetPropertyName looks them up by ordinal
    /// string equality. SubtotalName, the field lists, PrintDrillIndicators,
    /// RepeatItemsOnEachPrintedPage, PrintTitles, SaveData and EnableDrilldown have no entry here,
    /// so their raw names are shown as captions.
    /// </summary>
    private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
    {
      { "Name"                         , "이름"                              },
      { "TableRange"                   , "테이블 영역"                       },
      { "Subtotal"                     , "부분합 표시"                       },
      { "Total"                        , "총합계"                            },
      { "Layout"                       , "보고서 레이아웃"                   },
      { "LayoutBlankLine"              , "각 항목 다음에 빈 줄 삽입"         },
      { "Style"                        , "피벗 테이블 스타일"                },
      { "ShowTableStyleRowHeaders"     , "행 머리글 표시"                    },
      { "ShowTableStyleColumnHeaders"  , "열 머리글 표시"                    },
      { "ShowTableStyleRowStripes"     , "줄무늬 행"                         },
      { "ShowTableStyleColumnStripes"  , "줄무늬 열"                         },
      { "MergeLabels"                  , "레이블이 있는 셀 병합 및 가운데 맞춤" },
      { "CompactRowIndent"             , "압축 형식의 행 레이블 들여쓰기"       },
      { "PageFieldOrder"               , "보고서 필터 영역에 필터 표시"       },
      { "PageFieldWrapCount"           , "각 열의 보고서 필터 필드 수"        },
      { "ErrorString"                  , "오류 값"                           },
      { "NullString"                   , "빈 셀 표시"                        },
      { "HasAutoFormat"                , "업데이트 시 열 자동 맞춤"           },
      { "PreserveFormatting"           , "업데이트 시 셀 서식 유지"           },
      { "RowGrand"                     , "행 총합계 표시"                    },
      { "ColumnGrand"                  , "열 총합계 표시"                    },
      { "AllowMultipleFilters"         , "필드 하나에 여러 필터 허용"          },
      { "SortUsingCustomLists"         , "정렬할 때 사용자 지정 목록 사용"      },
      { "ShowDrillIndicators"          , "확장/축소 단추 표시"               },
      { "DisplayContextTooltips"       , "상황별 도구 설명 표시"              },
      { "DisplayMemberPropertyTooltips", "도구 설명에 속성 표시"             },
      { "DisplayFieldCaptions"         , "필드 캡션 및 필터 드롭다운 표시"    },
      { "InGridDropZones"              , "클래식 피벗 테이블 레이아웃 표시"    },
      { "DisplayEmptyRow"              , "행에 데이터가 없는 항목 표시"        },
      { "DisplayEmptyColumn"           , "열에 데이터가 없는 항목 표시"        },
      { "ShowPageMultipleItemLabel"    , "값 영역에 필드가 없을 경우 항목 레이블 표시"},
      { "FieldListSortAscending"       , "필드 목록 정렬 순서"               },
    };

    /// <summary>
    /// Null means the object is in stored-value mode, either because it was built without a COM
    /// object or because it has been disposed.
    /// </summary>
    private Microsoft.Office.Interop.Excel.PivotTable Reference = null;

    /// <summary>
    /// Reference stays null, so every getter reads stored values and GetField returns null.
    /// </summary>
    public PivotTable()
    {        
      // Nothing
    }

    /// <summary>
    /// A null argument is rejected here, so a wrapper built through this constructor always starts
    /// in live mode.
    /// </summary>
    internal PivotTable(Microsoft.Office.Interop.Excel.PivotTable _pivot)
    {
      if (_pivot == null)
        throw new ArgumentNullException("_pivot");

      this.Reference = _pivot;
    }

    /// <summary>
    /// This runs only when Dispose was not called, because Dispose suppresses finalization.
    /// </summary>
    ~PivotTable()
    { 
      Disposing();
    }

    public void Dispose()
    {
      Disposing();

      // The COM object has already been released, so the finalizer has nothing left to do.
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Clearing Reference after the release means a second call does nothing. For example, calling
    /// Dispose and then letting the finalizer run releases the COM object only once.
    /// </summary>
    private void Disposing()
    {
      if (this.Reference != null)
      {
        Marshal.ReleaseComObject(this.Reference);
        this.Reference = null;
      }
    }
    
    public override void Deserialized()
    {
 
    }

    /// <summary>
    /// Example: "RowGrand" returns "행 총합계 표시", while "SaveData" has no entry and comes back
    /// unchanged as "SaveData". Passing a null name throws, because Dictionary.ContainsKey rejects
    /// a null key.
    /// </summary>
    public string GetPropertyName(string _property)
    {
      if (PropertyNames.ContainsKey(_property))
        return PropertyNames[_property];

      return _property;
    }
    
    public string Name
    {
      get
      {
        if (Reference == null)
          return GetProperty("Name") as string;

        String name = Common.GetCOMProperty(() => { return Reference.Name; }, null);

        return name;
      }
    }

    public Range TableRange
    {
      get
      {
        if (Reference == null)
          return GetProperty("TableRange") as Range;

        // TableRange1 is Excel's table area without the report filter area. The result is wrapped
        // in this library's Range type.
        Range range = Common.GetCOMProperty(() => { return new Range(Reference.TableRange1); }, null);

        return range;
      }
    }

    public string Subtotal
    {
      get
      {
        if (Reference == null)
          return GetProperty("Subtotal") as string;

        // The lambda returns either a string or the boolean false. The "as string" cast at the end
        // turns false into null, so a table with no row fields reports a null Subtotal.
        Object subTotalLocation = Common.GetCOMProperty(
          () =>
          {
            Microsoft.Office.Interop.Excel.PivotField firstRowField = null;

            // This is a linear scan for the row field with the smallest Position. Example: fields
            // at positions 2, 1 and 3 leave the one at position 1.
            foreach (Microsoft.Office.Interop.Excel.PivotField field in this.Reference.RowFields)
              if (firstRowField == null || firstRowField.Position > field.Position)
                firstRowField = field;

            if (firstRowField == null)
              return false;

            // Index 1 of Excel's Subtotals array is the automatic subtotal. Only that flag is
            // checked, and only on the outermost row field.
            if (firstRowField.get_Subtotals(1) == false)
              return "부분합 표시 안 함";

            // Any location other than xlAtTop is reported as the bottom-of-group label.
            return firstRowField.LayoutSubtotalLocation == XlSubtototalLocationType.xlAtTop ?
                  "그룹 상단에 모든 부분합 표시" :
                  "그룹 하단에 모든 부분합 표시";
          }, false);

        return subTotalLocation as string;
      }
    }

    public string SubtotalName 
    {
      get
      {
        if (Reference == null)
          return GetProperty("SubtotalName") as string;

        // The search for the first row field is the same as in Subtotal. Here the result is the
        // field's name when its automatic subtotal is on, and null otherwise. The false returned
        // when there are no row fields also becomes null through the "as string" cast.
        Object subTotalLocation = Common.GetCOMProperty(
          () =>
          {
            Microsoft.Office.Interop.Excel.PivotField firstRowField = null;

            foreach (Microsoft.Office.Interop.Excel.PivotField field in this.Reference.RowFields)
              if (firstRowField == null || firstRowField.Position > field.Position)
                firstRowField = field;

            if (firstRowField == null)
              return false;

            if (firstRowField.get_Subtotals(1) == false)
              return null;

            return firstRowField.Name;
          }, null);

        return subTotalLocation as string;
      }
    }

    public string Total
    {
      get
      {
        if (Reference == null)
          return GetProperty("Total") as string;

        // RowGrand adds 1 and ColumnGrand adds 2, so each combination gets its own value. Example:
        // row only gives 1, and both give 3. Zero falls through the switch to the "no grand total"
        // label. Each flag is read through its own getter, which means two separate COM reads.
        uint total = (this.RowGrand ? 1U : 0U) + (this.ColumnGrand ? 2U : 0U);

        switch (total)
        {
          case 1: return "행의 총합계만 설정";
          case 2: return "열의 총합계만 설정";
          case 3: return "행과 열의 총합계 설정";
        }

        return "총합계 없음";
      }
    }
    
    public string Layout
    {
      get
      {
        if (Reference == null)
          return GetProperty("Layout") as string;

        String style = Common.GetCOMProperty(
          () =>
          {
            // Only the three row layout types get a label. Any other value from Excel makes the
            // property null.
            switch (this.Reference.LayoutRowDefault)
            {
              case XlLayoutRowType.xlCompactRow: return "압축 형식";
              case XlLayoutRowType.xlOutlineRow: return "개요 형식";
              case XlLayoutRowType.xlTabularRow: return "테이블 형식";
            }

            return null;
          }, null);

        return style;
      }
    }

    public bool LayoutBlankLine
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("LayoutBlankLine", false);

        // Only the outermost row field's setting is reported, chosen by the same smallest-Position
        // scan as Subtotal. A table with no row fields reports false.
        bool blankLine = (bool)Common.GetCOMProperty(
          () =>
          {
            Microsoft.Office.Interop.Excel.PivotField firstRowField = null;

            foreach (Microsoft.Office.Interop.Excel.PivotField field in this.Reference.RowFields)
              if (firstRowField == null || firstRowField.Position > field.Position)
                firstRowField = field;

            if (firstRowField == null)
              return false;

            return firstRowField.LayoutBlankLine;
          }, false);

        return blankLine;

      }
    }

    public string Style
    {
      get
      {
        if (Reference == null)
          return GetProperty("Style") as string;

        String style = Common.GetCOMProperty(
          () =>
          {
            // TableStyle2 is returned as an object. The "as" cast gives null when no style is
            // applied, and that case is reported with the fixed "없음" label instead of a style
            // name.
            TableStyle pivotStyle = this.Reference.TableStyle2 as TableStyle;

            if (pivotStyle == null)
              return "없음";

            // NameLocal is the style's name in Excel's display language.
            return pivotStyle.NameLocal;
          }, null);

        return style;
      }
    }

    public bool ShowTableStyleRowHeaders
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("ShowTableStyleRowHeaders", false);
        
        // This follows the same pattern as every boolean getter below: read the one COM property
        // inside the lambda, with false as the other argument passed to Common.GetCOMProperty.
        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.ShowTableStyleRowHeaders; }, false);

        return otionValue;
      }
    }
    
    public bool ShowTableStyleColumnHeaders
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("ShowTableStyleColumnHeaders", false);

        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.ShowTableStyleColumnHeaders; }, false);

        return otionValue;
      }
    }
    
    public bool ShowTableStyleRowStripes
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("ShowTableStyleRowStripes", false);

        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.ShowTableStyleRowStripes; }, false);

        return otionValue;
      }
    }

    public bool ShowTableStyleColumnStripes
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("ShowTableStyleColumnStripes", false);

        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.ShowTableStyleColumnStripes; }, false);

        return otionValue;
      }
    }

    public IEnumerable<PivotField> CalculatedFields 
    {
      get
      {
        if (Reference == null)
        {
          List<PivotField> pageFields = new List<PivotField>();

          // The stored value must be an array whose elements are PivotField instances, because
          // foreach casts each element to PivotField.
          foreach (PivotField property in GetProperty("CalculatedFields") as Array)
            pageFields.Add(property);

          return pageFields;
        }

        IEnumerable<PivotField> fields = Common.GetCOMProperty(
          () =>
          {
            List<PivotField> pivotFields = new List<PivotField>();

            // CalculatedFields is a method call on the COM object. The list keeps Excel's
            // enumeration order, unlike the Position-ordered lists below.
            foreach (Microsoft.Office.Interop.Excel.PivotField field in this.Reference.CalculatedFields())
            {
              pivotFields.Add(new PivotField(field));
            }

            return pivotFields;
          }, null);

        return fields;
      }
    }

    public IEnumerable<PivotField> PageFields
    {
      get
      {
        if (Reference == null)
        {
          List<PivotField> pageFields = new List<PivotField>();

          foreach (PivotField property in GetProperty("PageFields") as Array)
            pageFields.Add(property);

          return pageFields;
        }

        IEnumerable<PivotField> fields = Common.GetCOMProperty(
          () =>
          {
            // The array is sized to the field count, and each field goes into slot Position - 1,
            // so the result follows the fields' order in the filter area. Example: a field at
            // Position 3 lands at index 2. This requires positions to run from 1 to Count with no
            // gaps or duplicates.
            PivotField[] pivotFields = new PivotField[this.Reference.PageFields.Count];

            foreach (Microsoft.Office.Interop.Excel.PivotField field in this.Reference.PageFields)
            {
              pivotFields[(int)Convert.ToInt32(field.Position) - 1] = new PivotField(field);
            }

            return pivotFields;
          }, null);

        return fields;
      }
    }
    
    public IEnumerable<PivotField> RowFields
    {
      get
      {
        if (Reference == null)
        {
          List<PivotField> rowFields = new List<PivotField>();

          // Stored mode rebuilds a list from the stored array in whatever order the array holds.
          foreach (PivotField property in GetProperty("RowFields") as Array)
            rowFields.Add(property);

          return rowFields;
        }

        IEnumerable<PivotField> fields = Common.GetCOMProperty(
          () =>
          {
            // Row fields are ordered by Position in the same way as PageFields, so index 0 is the
            // outermost row field that Subtotal and LayoutBlankLine inspect.
            PivotField[] pivotFields = new PivotField[this.Reference.RowFields.Count];

            foreach (Microsoft.Office.Interop.Excel.PivotField field in this.Reference.RowFields)
            {
              pivotFields[(int)Convert.ToInt32(field.Position) - 1] = new PivotField(field);
            }

            return pivotFields;
          }, null);

        return fields;
      }
    }

    public IEnumerable<PivotField> ColumnFields
    {
      get
      {
        if (Reference == null)
        {
          List<PivotField> columnFields = new List<PivotField>();

          foreach (PivotField property in GetProperty("ColumnFields") as Array)
            columnFields.Add(property);

          return columnFields;
        }

        IEnumerable<PivotField> fields = Common.GetCOMProperty(
          () =>
          {
            // Column fields use the same ordering by Position, starting with Position 1 at index
            // 0.
            PivotField[] pivotFields = new PivotField[this.Reference.ColumnFields.Count];

            foreach (Microsoft.Office.Interop.Excel.PivotField field in this.Reference.ColumnFields)
            {
              pivotFields[(int)Convert.ToInt32(field.Position) - 1] = new PivotField(field);
            }

            return pivotFields;
          }, null);

        return fields;
      }
    }
        


    public IEnumerable<PivotField> DataFields
    {
      get
      {
        if (Reference == null)
        {
          List<PivotField> dataFields = new List<PivotField>();

          foreach (PivotField property in GetProperty("DataFields") as Array)
            dataFields.Add(property);

          return dataFields;
        }

        IEnumerable<PivotField> fields = Common.GetCOMProperty(
          () =>
          {
            // Data fields are ordered by their Position within the values area, again starting
            // with Position 1 at index 0.
            PivotField[] pivotFields = new PivotField[this.Reference.DataFields.Count];

            foreach (Microsoft.Office.Interop.Excel.PivotField field in this.Reference.DataFields)
            {
              pivotFields[(int)Convert.ToInt32(field.Position) - 1] = new PivotField(field);
            }

            return pivotFields;
          }, null);

        return fields;
      }
    }

    public bool MergeLabels
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("MergeLabels", false);

        // When this is true, Excel merges and centers the cells that hold outer row and column
        // labels.
        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.MergeLabels; }, false);

        return otionValue;

      }
    }

    public string CompactRowIndent
    {
      get
      {
        if (Reference == null)
          return GetProperty("CompactRowIndent") as string;

        String style = Common.GetCOMProperty(
          () =>
          {
            // The numeric indent is converted to text using the current culture, so stored mode
            // expects a string rather than a number.
            return this.Reference.CompactRowIndent.ToString();
          }, null);

        return style;
      }
    }
    
    public string PageFieldOrder
    {
      get
      {
        if (Reference == null)
          return GetProperty("PageFieldOrder") as string;

        String style = Common.GetCOMProperty(
          () =>
          {
            // Only the values 1 and 2 get a label. Any other value makes the property null.
            switch (this.Reference.PageFieldOrder)
            {
              case 1: return "행 우선";
              case 2: return "열 우선";
            }

            return null;
          }, null);

        return style;
      }
    }

    public string PageFieldWrapCount
    {
      get
      {
        if (Reference == null)
          return GetProperty("PageFieldWrapCount") as string;

        // The wrap count is returned as text, converted in the same way as CompactRowIndent.
        String style = Common.GetCOMProperty(()=> {return this.Reference.PageFieldWrapCount.ToString(); }, null);

        return style;
      }
    }
    
    public string ErrorString
    {
      get
      {
        if (Reference == null)
          return GetProperty("ErrorString") as string;

        // The custom error text is returned only when DisplayErrorString is on. A null result
        // therefore means the option is off, while an empty string means it is on with blank text.
        String style = Common.GetCOMProperty(() => {return this.Reference.DisplayErrorString ? this.Reference.ErrorString : null; }, null);

        return style;
      }
    }
    
    public string NullString
    {
      get
      {
        if (Reference == null)
          return GetProperty("NullString") as string;

        // This uses the same rule as ErrorString: null when DisplayNullString is off, and
        // otherwise the text Excel shows in empty cells.
        String style = Common.GetCOMProperty(() => { return this.Reference.DisplayNullString ? this.Reference.NullString : null; }, null);
        
        return style;
      }
    }

    public bool HasAutoFormat
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("HasAutoFormat", false);

        // HasAutoFormat is Excel's option to autofit column widths when the table is updated.
        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.HasAutoFormat; }, false);

        return otionValue;
      }
    }

    public bool PreserveFormatting
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("PreserveFormatting", false);

        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.PreserveFormatting; }, false);

        return otionValue;
      }
    }

    public bool RowGrand
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("RowGrand", false);

        // Total reads this value together with ColumnGrand to build its combined label.
        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.RowGrand; }, false);

        return otionValue;
      }
    }
    
    public bool ColumnGrand
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("ColumnGrand", false);

        // This supplies the value 2 in Total's combined sum.
        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.ColumnGrand; }, false);

        return otionValue;
      }
    }
              
    public bool AllowMultipleFilters
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("AllowMultipleFilters", false);

        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.AllowMultipleFilters; }, false);

        return otionValue;
      }
    }

    public bool SortUsingCustomLists
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("SortUsingCustomLists", false);

        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.SortUsingCustomLists; }, false);

        return otionValue;
      }
    }
    
    public bool ShowDrillIndicators
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("ShowDrillIndicators", false);

        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.ShowDrillIndicators; }, false);

        return otionValue;
      }
    }

    public bool DisplayContextTooltips
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("DisplayContextTooltips", false);

        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.DisplayContextTooltips; }, false);

        return otionValue;
      }
    }

    public bool DisplayMemberPropertyTooltips
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("DisplayMemberPropertyTooltips", false);

        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.DisplayMemberPropertyTooltips; }, false);

        return otionValue;
      }
    }

    public bool DisplayFieldCaptions
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("DisplayFieldCaptions", false);

        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.DisplayFieldCaptions; }, false);

        return otionValue;
      }
    }
    
    public bool InGridDropZones
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("InGridDropZones", false);

        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.InGridDropZones; }, false);

        return otionValue;
      }
    }
                
    public bool DisplayEmptyRow
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("DisplayEmptyRow", false);

        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.DisplayEmptyRow; }, false);

        return otionValue;
      }
    }

    public bool DisplayEmptyColumn
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("DisplayEmptyColumn", false);

        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.DisplayEmptyColumn; }, false);

        return otionValue;
      }
    }
                  
    public bool ShowPageMultipleItemLabel
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("ShowPageMultipleItemLabel", false);

        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.ShowPageMultipleItemLabel; }, false);

        return otionValue;
      }
    }
    
    public string FieldListSortAscending
    {
      get
      {
        if (Reference == null)
          return GetProperty("FieldListSortAscending") as string;

        // The boolean is turned into one of two sort-order labels, so stored mode must hold one of
        // these strings rather than a bool.
        String style = Common.GetCOMProperty(() => { return this.Reference.FieldListSortAscending ? "오름차순 정렬" : "데이터 원본 순서로 정렬"; }, null);

        return style;
      }
    }

    /// <summary>
    /// This property and the four after it have no caption in PropertyNames, so GetPropertyName
    /// returns their raw names.
    /// </summary>
    public bool PrintDrillIndicators
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("PrintDrillIndicators", false);

        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.PrintDrillIndicators; }, false);

        return otionValue;
      }
    }

    public bool RepeatItemsOnEachPrintedPage
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("RepeatItemsOnEachPrintedPage", false);

        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.RepeatItemsOnEachPrintedPage; }, false);

        return otionValue;
      }
    }
    
    public bool PrintTitles
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("PrintTitles", false);

        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.PrintTitles; }, false);

        return otionValue;
      }
    }
    
    public bool SaveData
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("SaveData", false);

        // SaveData is Excel's flag for saving the pivot cache with the workbook.
        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.SaveData; }, false);

        return otionValue;
      }
    }
    
    public bool EnableDrilldown
    {
      get
      {
        if (Reference == null)
          return GetPropertyAsBool("EnableDrilldown", false);

        bool otionValue = (bool)Common.GetCOMProperty(() => { return this.Reference.EnableDrilldown; }, false);

        return otionValue;
      }
    }

    public PivotField GetField(string name)
    {
      // There is no search in stored mode, so a wrapper without a COM object always returns null
      // here.
      if (this.Reference == null)
        return null;

      // A null name throws at this call. The copy with CR and LF removed lets names typed with
      // line breaks match fields whose names have none.
      String altName = name.Replace("\n", string.Empty).Replace("\r", string.Empty);

      // Only visible fields are searched, and the first match wins. Each item arrives as dynamic
      // and is cast to the interop PivotField type before its name is read.
      foreach (dynamic field in this.Reference.VisibleFields)
      {
        Microsoft.Office.Interop.Excel.PivotField oField = (Microsoft.Office.Interop.Excel.PivotField)field;

        // There are three ways to match. Example: the query "Sales\nTotal" matches a field named
        // "SalesTotal" through altName, and the query "SalesTotal" matches a field named
        // "Sales\r\nTotal" after that field's line breaks are removed.
        if (oField.Name == name || oField.Name == altName || oField.Name.Replace("\n", string.Empty).Replace("\r", string.Empty) == name)
          return new PivotField(oField);
      }

      // Null is returned when no visible field matches in any of the three ways.
      return null;
    }


  }
}
