' Compile-time stand-in for the Excel primary interop assembly Microsoft.Office.Interop.Excel.dll,
' replaced by the real one on Windows: the COM interfaces and the members that 003 uses, so that the
' project's own code compiles here (it starts Excel by class id at run time, which fails without
' Excel; nothing here implements them). Declared in VB.NET because Range.Value, Range.Address and
' the other indexed properties can be called from C# on a COM interface but not declared in C#.
' Members that return a VARIANT are Object marked <Dynamic>, as C# sees them in an embedded
' interop assembly. The GUIDs are fixed placeholders, not Excel's.

Imports System.Collections
Imports System.Runtime.CompilerServices
Imports System.Runtime.InteropServices
Imports Microsoft.Office.Core

Namespace Microsoft.Office.Interop.Excel

    ''' <summary>
    ''' These interfaces form Excel's navigation chain. _Application.Workbooks.Open yields a
    ''' Workbook, whose Worksheets and Charts collections lead to a Worksheet and then to its Range,
    ''' Cells, Shapes, ListObjects, pivot tables and charts. From there the chain reaches cell
    ''' formatting, conditional formats, validation, pivot fields, chart parts and shape formatting.
    ''' Collections that are walked inherit IEnumerable, and most indexed ones expose a Default
    ''' Item. Members whose Excel type varies return Object. A result such as Sheets.Item or
    ''' ChartObjects.Item therefore has to be cast to the interface the caller expects before its
    ''' members can be used.
    ''' </summary>
    <ComImport, Guid("285546cb-e875-5627-9c34-4c0c4037dd5b")>
    Public Interface _Application
        ReadOnly Property Build As Integer
        Function ConvertFormula(Formula As Object, FromReferenceStyle As XlReferenceStyle, Optional ToReferenceStyle As Object = Nothing, Optional ToAbsolute As Object = Nothing, Optional RelativeTo As Object = Nothing) As <Dynamic> Object
        ReadOnly Property Hwnd As Integer
        ReadOnly Property Version As String
        Property Visible As Boolean
        ReadOnly Property Workbooks As Workbooks
    End Interface

    <ComImport, Guid("2f8d5424-c93c-5501-a8c7-98198cf37cc6")>
    Public Interface Workbooks
        ''' <summary>
        ''' Excel's Workbooks.Open takes ten further optional parameters after Password, from
        ''' WriteResPassword to CorruptLoad. Naming any of them fails to compile against this
        ''' declaration. Excel's Workbooks also has Count, Item and Add, and none of these is
        ''' declared here.
        ''' </summary>
        Function Open(Filename As String, Optional UpdateLinks As Object = Nothing, Optional [ReadOnly] As Object = Nothing, Optional Format As Object = Nothing, Optional Password As Object = Nothing) As Workbook
    End Interface

    <ComImport, Guid("1a14fffb-8e06-58ff-b18f-9f317e1b3327")>
    Public Interface _Workbook
        ReadOnly Property Charts As Sheets
        Sub Close(Optional SaveChanges As Object = Nothing, Optional Filename As Object = Nothing, Optional RouteWorkbook As Object = Nothing)
        ReadOnly Property FullName As String
        ReadOnly Property Names As Names
        ReadOnly Property Worksheets As Sheets
    End Interface

    ''' <summary>
    ''' In Excel, Workbook also inherits WorkbookEvents_Event, so its events can be handled there.
    ''' This interface inherits only _Workbook and has no events.
    ''' </summary>
    <ComImport, Guid("5861d90a-24c6-5267-bd96-5a175e85bbb6")>
    Public Interface Workbook
        Inherits _Workbook
    End Interface

    ''' <summary>
    ''' Excel's Sheets also exposes Count. Here a caller can only index by Item or walk the
    ''' collection with For Each.
    ''' </summary>
    <ComImport, Guid("cb36f78f-879a-5151-8509-5c720cf5d43d")>
    Public Interface Sheets
        Inherits IEnumerable
        <Dynamic> Default ReadOnly Property Item(Index As Object) As <Dynamic> Object
    End Interface

    ''' <summary>
    ''' Excel's Names has Count and an Item method, but this declaration has neither. The only way
    ''' to reach Name objects through it is For Each.
    ''' </summary>
    <ComImport, Guid("9096ecc0-64fa-583a-96c5-a14630628c01")>
    Public Interface Names
        Inherits IEnumerable
    End Interface

    <ComImport, Guid("768c2d90-0337-5e0e-bb9f-1df4faba7596")>
    Public Interface _Worksheet
        Sub Activate()
        Function [Select](Optional Replace As Object = Nothing) As <Dynamic> Object
        ReadOnly Property AutoFilter As AutoFilter
        ReadOnly Property Cells As Range
        Function ChartObjects(Optional Index As Object = Nothing) As <Dynamic> Object
        ReadOnly Property CodeName As String
        Function Evaluate(Name As Object) As <Dynamic> Object
        ReadOnly Property Hyperlinks As Hyperlinks
        ReadOnly Property ListObjects As ListObjects
        Property Name As String
        ReadOnly Property Names As Names
        Function PivotTables(Optional Index As Object = Nothing) As <Dynamic> Object
        ReadOnly Property Range(Cell1 As Object, Optional Cell2 As Object = Nothing) As Range
        Function Scenarios(Optional Index As Object = Nothing) As <Dynamic> Object
        ReadOnly Property Shapes As Shapes
        ReadOnly Property [Type] As XlSheetType
        ReadOnly Property UsedRange As Range
    End Interface

    ''' <summary>
    ''' In Excel, Worksheet also inherits DocEvents_Event. Here it carries only the _Worksheet
    ''' members and has no events.
    ''' </summary>
    <ComImport, Guid("dc4d750a-8d23-5c18-ba31-56325cb42884")>
    Public Interface Worksheet
        Inherits _Worksheet
    End Interface

    <ComImport, Guid("15f7a866-e1a2-5206-87d2-6a8b4c6b15e9")>
    Public Interface Range
        Inherits IEnumerable
        <Dynamic> Default Property _Default(RowIndex As Object, Optional ColumnIndex As Object = Nothing) As <Dynamic> Object
        ReadOnly Property Address(Optional RowAbsolute As Object = Nothing, Optional ColumnAbsolute As Object = Nothing, Optional ReferenceStyle As XlReferenceStyle = XlReferenceStyle.xlA1, Optional External As Object = Nothing, Optional RelativeTo As Object = Nothing) As String
        ReadOnly Property Borders As Borders
        ReadOnly Property Cells As Range
        Function Clear() As <Dynamic> Object
        Sub ClearComments()
        Function ClearFormats() As <Dynamic> Object
        Function ClearOutline() As <Dynamic> Object
        ReadOnly Property Column As Integer
        ''' <summary>
        ''' ColumnWidth is ReadOnly here, whereas Excel's Range.ColumnWidth is read/write. Assigning
        ''' a width compiles only against the real assembly.
        ''' </summary>
        <Dynamic> ReadOnly Property ColumnWidth As <Dynamic> Object
        ReadOnly Property Columns As Range
        ReadOnly Property Comment As Comment
        ReadOnly Property Count As Integer
        ReadOnly Property CurrentRegion As Range
        ReadOnly Property EntireRow As Range
        ReadOnly Property Errors As Errors
        ReadOnly Property Font As Font
        ReadOnly Property FormatConditions As FormatConditions
        <Dynamic> Property Formula As <Dynamic> Object
        <Dynamic> ReadOnly Property HasArray As <Dynamic> Object
        <Dynamic> ReadOnly Property HasFormula As <Dynamic> Object
        <Dynamic> Property HorizontalAlignment As <Dynamic> Object
        <Dynamic> Property Hidden As <Dynamic> Object
        ReadOnly Property Hyperlinks As Hyperlinks
        <Dynamic> Property IndentLevel As <Dynamic> Object
        ReadOnly Property Interior As Interior
        ReadOnly Property ListObject As ListObject
        <Dynamic> Property Locked As <Dynamic> Object
        ReadOnly Property MergeArea As Range
        <Dynamic> Property NumberFormat As <Dynamic> Object
        <Dynamic> Property Orientation As <Dynamic> Object
        <Dynamic> Property OutlineLevel As <Dynamic> Object
        Property ReadingOrder As Integer
        ReadOnly Property Row As Integer
        <Dynamic> Property RowHeight As <Dynamic> Object
        ReadOnly Property Rows As Range
        Function [Select]() As <Dynamic> Object
        <Dynamic> Property ShrinkToFit As <Dynamic> Object
        <Dynamic> Property Style As <Dynamic> Object
        Function Ungroup() As <Dynamic> Object
        ReadOnly Property Validation As Validation
        <Dynamic> Property Value(Optional RangeValueDataType As Object = Nothing) As <Dynamic> Object
        <Dynamic> Property VerticalAlignment As <Dynamic> Object
        ReadOnly Property Worksheet As Worksheet
        <Dynamic> Property WrapText As <Dynamic> Object
    End Interface

    <ComImport, Guid("292d67cd-175a-501e-8157-850e7a2ecfb4")>
    Public Interface Errors
        Default ReadOnly Property Item(Index As Object) As [Error]
    End Interface

    <ComImport, Guid("c3039614-9719-51aa-a00d-8e80ccb6cb4e")>
    Public Interface [Error]
        ReadOnly Property Value As Boolean
    End Interface

    <ComImport, Guid("041712e8-3909-5d8c-8588-bc162fbbb654")>
    Public Interface Borders
        ReadOnly Property Count As Integer
        Default ReadOnly Property Item(Index As XlBordersIndex) As Border
    End Interface

    <ComImport, Guid("d1bd6e1e-0b94-5e5b-89df-93c6bcffb97c")>
    Public Interface Border
        <Dynamic> Property Color As <Dynamic> Object
        <Dynamic> Property ColorIndex As <Dynamic> Object
        <Dynamic> Property LineStyle As <Dynamic> Object
        <Dynamic> Property ThemeColor As <Dynamic> Object
        <Dynamic> Property Weight As <Dynamic> Object
    End Interface

    <ComImport, Guid("f218fcca-5caa-5977-a300-034290a640c8")>
    Public Interface Font
        <Dynamic> Property Bold As <Dynamic> Object
        <Dynamic> Property Color As <Dynamic> Object
        <Dynamic> Property ColorIndex As <Dynamic> Object
        <Dynamic> Property FontStyle As <Dynamic> Object
        <Dynamic> Property Italic As <Dynamic> Object
        <Dynamic> Property Name As <Dynamic> Object
        <Dynamic> Property Size As <Dynamic> Object
        <Dynamic> Property Strikethrough As <Dynamic> Object
        <Dynamic> Property Subscript As <Dynamic> Object
        <Dynamic> Property Superscript As <Dynamic> Object
        <Dynamic> Property ThemeColor As <Dynamic> Object
        <Dynamic> Property Underline As <Dynamic> Object
    End Interface

    <ComImport, Guid("3e0be19c-39e1-5ca4-9c8c-05f830217b7e")>
    Public Interface Interior
        <Dynamic> Property Color As <Dynamic> Object
        <Dynamic> Property ColorIndex As <Dynamic> Object
        <Dynamic> ReadOnly Property Gradient As <Dynamic> Object
        <Dynamic> Property Pattern As <Dynamic> Object
        <Dynamic> Property PatternColor As <Dynamic> Object
        <Dynamic> Property PatternColorIndex As <Dynamic> Object
        <Dynamic> Property PatternThemeColor As <Dynamic> Object
        <Dynamic> Property ThemeColor As <Dynamic> Object
    End Interface

    <ComImport, Guid("408b1ab1-b1af-5bdd-b335-0eadc2df2962")>
    Public Interface FormatConditions
        Inherits IEnumerable
        ReadOnly Property Count As Integer
        <Dynamic> Default ReadOnly Property Item(Index As Object) As <Dynamic> Object
    End Interface

    <ComImport, Guid("4e23507e-5e32-55c5-a9e7-d1d40b1a528d")>
    Public Interface FormatCondition
        ReadOnly Property AppliesTo As Range
        ReadOnly Property Borders As Borders
        Property DateOperator As XlTimePeriods
        ReadOnly Property Font As Font
        ReadOnly Property Formula1 As String
        ReadOnly Property Formula2 As String
        ReadOnly Property Interior As Interior
        <Dynamic> Property NumberFormat As <Dynamic> Object
        ReadOnly Property [Operator] As Integer
        Property Text As String
        Property TextOperator As XlContainsOperator
        ReadOnly Property [Type] As Integer
    End Interface

    <ComImport, Guid("0dc44247-0f9c-5806-b0dc-f363cf3196f2")>
    Public Interface AboveAverage
        Property AboveBelow As XlAboveBelow
        ReadOnly Property AppliesTo As Range
        ReadOnly Property Borders As Borders
        ReadOnly Property Font As Font
        ReadOnly Property Interior As Interior
        Property NumStdDev As Integer
        <Dynamic> Property NumberFormat As <Dynamic> Object
    End Interface

    <ComImport, Guid("14db45b7-15db-5fc5-b6bb-c3be421ff9bf")>
    Public Interface Top10
        ReadOnly Property AppliesTo As Range
        ReadOnly Property Borders As Borders
        ReadOnly Property Font As Font
        ReadOnly Property Interior As Interior
        <Dynamic> Property NumberFormat As <Dynamic> Object
        Property Percent As Boolean
        Property Rank As Integer
        Property TopBottom As XlTopBottom
    End Interface

    <ComImport, Guid("3ab71df0-aca4-5227-a8db-90e499fb17f0")>
    Public Interface UniqueValues
        ReadOnly Property AppliesTo As Range
        ReadOnly Property Borders As Borders
        Property DupeUnique As XlDupeUnique
        ReadOnly Property Font As Font
        ReadOnly Property Interior As Interior
        <Dynamic> Property NumberFormat As <Dynamic> Object
    End Interface

    <ComImport, Guid("556290cb-f04e-5f8e-82d0-b06b59ea5762")>
    Public Interface ColorScale
        ReadOnly Property ColorScaleCriteria As ColorScaleCriteria
    End Interface

    <ComImport, Guid("d345c267-3b99-502d-8af3-5fe1d50d99e3")>
    Public Interface ColorScaleCriteria
        ReadOnly Property Count As Integer
        Default ReadOnly Property Item(Index As Object) As ColorScaleCriterion
    End Interface

    <ComImport, Guid("571ded3d-03a5-5760-b184-da6150f1173e")>
    Public Interface ColorScaleCriterion
        ReadOnly Property FormatColor As FormatColor
        Property [Type] As XlConditionValueTypes
        <Dynamic> Property Value As <Dynamic> Object
    End Interface

    <ComImport, Guid("9922bde2-9fc7-5d61-9852-5e52aecc00b7")>
    Public Interface FormatColor
        <Dynamic> Property Color As <Dynamic> Object
        Property ColorIndex As XlColorIndex
        <Dynamic> Property ThemeColor As <Dynamic> Object
    End Interface

    <ComImport, Guid("b11df9d1-a480-52be-b4c8-e963007cd28a")>
    Public Interface Databar
        <Dynamic> ReadOnly Property BarColor As <Dynamic> Object
        ReadOnly Property MaxPoint As ConditionValue
        ReadOnly Property MinPoint As ConditionValue
        Property ShowValue As Boolean
    End Interface

    <ComImport, Guid("579ff16f-d843-5ac7-85ae-abb51a8e39da")>
    Public Interface ConditionValue
        ReadOnly Property [Type] As XlConditionValueTypes
        <Dynamic> ReadOnly Property Value As <Dynamic> Object
    End Interface

    <ComImport, Guid("e1f861de-e40c-532b-92ee-3800c5512995")>
    Public Interface IconSetCondition
        ReadOnly Property IconCriteria As IconCriteria
        <Dynamic> Property IconSet As <Dynamic> Object
        Property ReverseOrder As Boolean
        Property ShowIconOnly As Boolean
    End Interface

    <ComImport, Guid("192c4cbf-a1c0-57e7-8c06-2551146cbde0")>
    Public Interface IconSet
        ReadOnly Property ID As XlIconSet
    End Interface

    <ComImport, Guid("71276f6f-83d9-589d-a41a-87de7cf68d2d")>
    Public Interface IconCriteria
        ReadOnly Property Count As Integer
        Default ReadOnly Property Item(Index As Object) As IconCriterion
    End Interface

    <ComImport, Guid("3432a56d-0ee8-504e-9991-08094d3fc22c")>
    Public Interface IconCriterion
        Property [Operator] As Integer
        Property [Type] As XlConditionValueTypes
        <Dynamic> Property Value As <Dynamic> Object
    End Interface

    <ComImport, Guid("a378852f-8e82-563d-911b-936e817f37ac")>
    Public Interface Hyperlinks
        Inherits IEnumerable
        ReadOnly Property Count As Integer
        Default ReadOnly Property Item(Index As Object) As Hyperlink
    End Interface

    <ComImport, Guid("c823ecc5-7adb-59c5-844e-0468669eed7e")>
    Public Interface Hyperlink
        Property Address As String
        Property ScreenTip As String
        Property SubAddress As String
        Property TextToDisplay As String
    End Interface

    <ComImport, Guid("9eeef806-33f3-58f6-b78f-acf5b88250c6")>
    Public Interface Validation
        ReadOnly Property AlertStyle As Integer
        Property ErrorMessage As String
        Property ErrorTitle As String
        ReadOnly Property Formula1 As String
        ReadOnly Property Formula2 As String
        Property IMEMode As Integer
        Property IgnoreBlank As Boolean
        Property InCellDropdown As Boolean
        Property InputMessage As String
        Property InputTitle As String
        ReadOnly Property [Operator] As Integer
        Property ShowError As Boolean
        Property ShowInput As Boolean
        ReadOnly Property [Type] As Integer
        ReadOnly Property Value As Boolean
    End Interface

    <ComImport, Guid("13a96d09-7242-5d43-8374-a1d1e478eb6f")>
    Public Interface Comment
        ReadOnly Property Shape As Shape
        Property Visible As Boolean
    End Interface

    <ComImport, Guid("1772ec9e-dd85-52ab-a922-ca729685d475")>
    Public Interface Name
        Property Comment As String
        Property Name As String
        <Dynamic> Property RefersTo As <Dynamic> Object
        Property Visible As Boolean
    End Interface

    <ComImport, Guid("ab037aa6-24f3-54ca-9b6a-225fb85bb180")>
    Public Interface ListObjects
        Inherits IEnumerable
        ReadOnly Property Count As Integer
        Default ReadOnly Property Item(Index As Object) As ListObject
    End Interface

    <ComImport, Guid("a29cf855-7810-5469-8fe1-c216d9374db1")>
    Public Interface ListObject
        Property Name As String
        ReadOnly Property QueryTable As QueryTable
        ReadOnly Property Range As Range
        Property ShowHeaders As Boolean
        Property ShowTableStyleColumnStripes As Boolean
        Property ShowTableStyleFirstColumn As Boolean
        Property ShowTableStyleLastColumn As Boolean
        Property ShowTableStyleRowStripes As Boolean
        Property ShowTotals As Boolean
        ReadOnly Property SourceType As XlListObjectSourceType
        <Dynamic> Property TableStyle As <Dynamic> Object
        ReadOnly Property XmlMap As XmlMap
    End Interface

    <ComImport, Guid("d0e358c9-ab85-573a-a9aa-e5832f7a80cd")>
    Public Interface QueryTable
        Property SourceDataFile As String
    End Interface

    <ComImport, Guid("07818650-56bf-5cba-af3d-f5cc45989145")>
    Public Interface XmlMap
        Property Name As String
    End Interface

    <ComImport, Guid("5bfa2ca0-125c-5364-bc07-a09d9445679e")>
    Public Interface TableStyle
        Property Name As String
        ReadOnly Property NameLocal As String
    End Interface

    <ComImport, Guid("8d1645ea-cafd-553f-8e3c-63d3f010f081")>
    Public Interface Scenario
        ReadOnly Property ChangingCells As Range
        ReadOnly Property Comment As String
        Property Hidden As Boolean
        Property Locked As Boolean
        Property Name As String
        <Dynamic> ReadOnly Property Values(Optional Index As Object = Nothing) As <Dynamic> Object
    End Interface

    <ComImport, Guid("e221628e-6fb4-5f1b-a33a-dbee81b7e893")>
    Public Interface AutoFilter
        ReadOnly Property FilterMode As Boolean
        ReadOnly Property Range As Range
    End Interface

    <ComImport, Guid("041aec82-4036-5079-b4c2-73c1de605153")>
    Public Interface PivotTable
        Property AllowMultipleFilters As Boolean
        Function CalculatedFields() As CalculatedFields
        <Dynamic> ReadOnly Property ColumnFields(Optional Index As Object = Nothing) As <Dynamic> Object
        Property ColumnGrand As Boolean
        Property CompactRowIndent As Integer
        <Dynamic> ReadOnly Property DataFields(Optional Index As Object = Nothing) As <Dynamic> Object
        Property DisplayContextTooltips As Boolean
        ReadOnly Property DisplayEmptyColumn As Boolean
        ReadOnly Property DisplayEmptyRow As Boolean
        Property DisplayErrorString As Boolean
        Property DisplayFieldCaptions As Boolean
        Property DisplayMemberPropertyTooltips As Boolean
        Property DisplayNullString As Boolean
        Property EnableDrilldown As Boolean
        Property ErrorString As String
        Property FieldListSortAscending As Boolean
        Property HasAutoFormat As Boolean
        Property InGridDropZones As Boolean
        ''' <summary>
        ''' LayoutRowDefault is ReadOnly in this declaration, while Excel's
        ''' PivotTable.LayoutRowDefault can also be set.
        ''' </summary>
        ReadOnly Property LayoutRowDefault As XlLayoutRowType
        Property MergeLabels As Boolean
        Property Name As String
        Property NullString As String
        Property PageFieldOrder As Integer
        Property PageFieldWrapCount As Integer
        <Dynamic> ReadOnly Property PageFields(Optional Index As Object = Nothing) As <Dynamic> Object
        Property PreserveFormatting As Boolean
        Property PrintDrillIndicators As Boolean
        Property PrintTitles As Boolean
        Property RepeatItemsOnEachPrintedPage As Boolean
        <Dynamic> ReadOnly Property RowFields(Optional Index As Object = Nothing) As <Dynamic> Object
        Property RowGrand As Boolean
        Property SaveData As Boolean
        Property ShowDrillIndicators As Boolean
        Property ShowPageMultipleItemLabel As Boolean
        Property ShowTableStyleColumnHeaders As Boolean
        Property ShowTableStyleColumnStripes As Boolean
        Property ShowTableStyleRowHeaders As Boolean
        Property ShowTableStyleRowStripes As Boolean
        Property SortUsingCustomLists As Boolean
        ReadOnly Property TableRange1 As Range
        <Dynamic> Property TableStyle2 As <Dynamic> Object
        <Dynamic> ReadOnly Property VisibleFields(Optional Index As Object = Nothing) As <Dynamic> Object
    End Interface

    ''' <summary>
    ''' Excel's CalculatedFields also has Count, Item and Add. This one supports only enumeration.
    ''' </summary>
    <ComImport, Guid("1ade3895-d7cf-55fe-82c8-ed23c64f6e8c")>
    Public Interface CalculatedFields
        Inherits IEnumerable
    End Interface

    <ComImport, Guid("32c09bd5-52fb-5f0f-b4aa-c9825e0e3741")>
    Public Interface PivotField
        <Dynamic> Property BaseField As <Dynamic> Object
        <Dynamic> Property BaseItem As <Dynamic> Object
        Property Calculation As XlPivotFieldCalculation
        Property Caption As String
        ReadOnly Property DataRange As Range
        Property Formula As String
        Property [Function] As XlConsolidationFunction
        ReadOnly Property IsCalculated As Boolean
        Property LayoutBlankLine As Boolean
        Property LayoutPageBreak As Boolean
        Property LayoutSubtotalLocation As XlSubtototalLocationType
        Property Name As String
        Property NumberFormat As String
        <Dynamic> Property Position As <Dynamic> Object
        Property ShowAllItems As Boolean
        <Dynamic> Property Subtotals(Optional Index As Object = Nothing) As <Dynamic> Object
    End Interface

    <ComImport, Guid("725b486f-5f4c-5ad1-aa48-a7a75145bf2f")>
    Public Interface PivotItem
        Property Name As String
    End Interface

    ''' <summary>
    ''' In Excel, Chart derives from _Chart and ChartEvents_Event, with the members on _Chart. Here
    ''' the members sit on Chart itself and there are no chart events.
    ''' </summary>
    <ComImport, Guid("5dacec83-0531-5928-bcee-9d0db33df673")>
    Public Interface Chart
        Sub Activate()
        Function Axes(Optional [Type] As Object = Nothing, Optional AxisGroup As XlAxisGroup = XlAxisGroup.xlPrimary) As <Dynamic> Object
        ReadOnly Property BackWall As Walls
        ReadOnly Property ChartArea As ChartArea
        <Dynamic> Property ChartStyle As <Dynamic> Object
        ReadOnly Property ChartTitle As ChartTitle
        Property ChartType As XlChartType
        ReadOnly Property DataTable As DataTable
        ReadOnly Property Floor As Floor
        Property GapDepth As Integer
        Property HasDataTable As Boolean
        Property HasLegend As Boolean
        Property HasTitle As Boolean
        ReadOnly Property Legend As Legend
        Property Name As String
        ReadOnly Property PlotArea As PlotArea
        Function SeriesCollection(Optional Index As Object = Nothing) As <Dynamic> Object
        ReadOnly Property Shapes As Shapes
        ReadOnly Property SideWall As Walls
    End Interface

    ''' <summary>
    ''' ChartArea declares no members here, although Excel's has formatting members such as Format
    ''' and Font. An object of this type can only be held or passed along.
    ''' </summary>
    <ComImport, Guid("1706ba22-8374-5e99-bf46-2986f8bc77cd")>
    Public Interface ChartArea
    End Interface

    <ComImport, Guid("cf870f16-bc64-5809-87b5-a882c9226747")>
    Public Interface ChartGroup
        Property BubbleScale As Integer
        Property DoughnutHoleSize As Integer
        ReadOnly Property DownBars As DownBars
        ReadOnly Property DropLines As DropLines
        Property FirstSliceAngle As Integer
        Property GapWidth As Integer
        Property HasDropLines As Boolean
        Property HasHiLoLines As Boolean
        Property HasSeriesLines As Boolean
        Property HasUpDownBars As Boolean
        ReadOnly Property HiLoLines As HiLoLines
        Property Overlap As Integer
        <Dynamic> ReadOnly Property Parent As <Dynamic> Object
        Property SecondPlotSize As Integer
        ReadOnly Property SeriesLines As SeriesLines
        Property ShowNegativeBubbles As Boolean
        Property SizeRepresents As XlSizeRepresents
        Property SplitType As XlChartSplitType
        <Dynamic> Property SplitValue As <Dynamic> Object
        ReadOnly Property UpBars As UpBars
    End Interface

    <ComImport, Guid("7c1327b6-d341-5872-9e6f-4e75c8ca444f")>
    Public Interface ChartObjects
        ReadOnly Property Count As Integer
        Function Item(Index As Object) As <Dynamic> Object
    End Interface

    <ComImport, Guid("39904609-b890-550b-ae33-9de187973ac2")>
    Public Interface ChartObject
        ReadOnly Property Chart As Chart
    End Interface

    <ComImport, Guid("e59e51b2-abec-51d5-b5e0-04d5ce33a68b")>
    Public Interface ChartTitle
        Property IncludeInLayout As Boolean
        Property Left As Double
        Property Position As XlChartElementPosition
        Property Top As Double
    End Interface

    <ComImport, Guid("d99a7e60-7e10-541c-8899-5a09f4993817")>
    Public Interface AxisTitle
        Property IncludeInLayout As Boolean
        Property Position As XlChartElementPosition
    End Interface

    <ComImport, Guid("9cbfa62d-bb2e-5f77-bf00-0a678a39ee70")>
    Public Interface Legend
        Property IncludeInLayout As Boolean
        Property Position As XlLegendPosition
    End Interface

    <ComImport, Guid("eba68084-3394-5370-bdb2-27dd6748af06")>
    Public Interface Axis
        Property AxisBetweenCategories As Boolean
        ReadOnly Property AxisTitle As AxisTitle
        Property CategoryType As XlCategoryType
        Property Crosses As XlAxisCrosses
        Property CrossesAt As Double
        Property DisplayUnit As XlDisplayUnit
        ReadOnly Property DisplayUnitLabel As DisplayUnitLabel
        Property HasDisplayUnitLabel As Boolean
        Property HasMajorGridlines As Boolean
        Property HasMinorGridlines As Boolean
        Property HasTitle As Boolean
        Property LogBase As Double
        ReadOnly Property MajorGridlines As Gridlines
        Property MajorTickMark As XlTickMark
        Property MajorUnit As Double
        Property MajorUnitIsAuto As Boolean
        Property MaximumScale As Double
        Property MaximumScaleIsAuto As Boolean
        Property MinimumScale As Double
        Property MinimumScaleIsAuto As Boolean
        ReadOnly Property MinorGridlines As Gridlines
        Property MinorTickMark As XlTickMark
        Property MinorUnit As Double
        Property MinorUnitIsAuto As Boolean
        Property ReversePlotOrder As Boolean
        Property TickLabelPosition As XlTickLabelPosition
        Property TickLabelSpacing As Integer
        Property TickLabelSpacingIsAuto As Boolean
        ReadOnly Property TickLabels As TickLabels
        Property TickMarkSpacing As Integer
    End Interface

    <ComImport, Guid("92c42717-6a6e-5d11-8d1b-79b7db2952b8")>
    Public Interface TickLabels
        Property MultiLevel As Boolean
        <Dynamic> Property NumberFormat As <Dynamic> Object
        Property Offset As Integer
    End Interface

    <ComImport, Guid("37204c5b-a417-53d2-b6a2-a4b6fadb1bfd")>
    Public Interface DataLabel
        <Dynamic> Property NumberFormat As <Dynamic> Object
        Property Position As XlDataLabelPosition
        <Dynamic> Property Separator As <Dynamic> Object
        <Dynamic> Property ShowBubbleSize As <Dynamic> Object
        <Dynamic> Property ShowCategoryName As <Dynamic> Object
        <Dynamic> Property ShowLegendKey As <Dynamic> Object
        <Dynamic> Property ShowPercentage As <Dynamic> Object
        <Dynamic> Property ShowSeriesName As <Dynamic> Object
        <Dynamic> Property ShowValue As <Dynamic> Object
    End Interface

    <ComImport, Guid("b1ab2816-2670-547d-b457-ee07a392944e")>
    Public Interface DataTable
        Property HasBorderHorizontal As Boolean
        Property HasBorderOutline As Boolean
        Property HasBorderVertical As Boolean
        Property ShowLegendKey As Boolean
    End Interface

    <ComImport, Guid("f27a6157-e01e-5880-83e9-9e97f9ddd596")>
    Public Interface Series
        Property AxisGroup As XlAxisGroup
        Property ChartType As XlChartType
        ReadOnly Property ErrorBars As ErrorBars
        Property Explosion As Integer
        Property HasErrorBars As Boolean
        Property MarkerForegroundColor As Integer
        Property MarkerForegroundColorIndex As XlColorIndex
        Property MarkerSize As Integer
        Property MarkerStyle As XlMarkerStyle
        Property Name As String
        <Dynamic> ReadOnly Property Parent As <Dynamic> Object
        Function Points(Optional Index As Object = Nothing) As <Dynamic> Object
        Property Smooth As Boolean
        Function Trendlines(Optional Index As Object = Nothing) As <Dynamic> Object
        <Dynamic> Property Values As <Dynamic> Object
        <Dynamic> Property XValues As <Dynamic> Object
    End Interface

    <ComImport, Guid("a951ba1c-88ca-5b6b-a2f9-e3b35d46e4ad")>
    Public Interface Point
        ReadOnly Property DataLabel As DataLabel
        Property Explosion As Integer
        Property HasDataLabel As Boolean
        Property MarkerForegroundColor As Integer
        Property MarkerForegroundColorIndex As XlColorIndex
        Property MarkerSize As Integer
        Property MarkerStyle As XlMarkerStyle
    End Interface

    <ComImport, Guid("794b06ac-aaa7-5907-ae91-30594ca7d2b2")>
    Public Interface ErrorBars
        Property EndStyle As XlEndStyleCap
    End Interface

    ''' <summary>
    ''' DropLines, and the HiLoLines and SeriesLines below, are empty here. Excel gives each of them
    ''' a Format property and other members.
    ''' </summary>
    <ComImport, Guid("088d1c5b-d0c7-5d32-bf4e-11becbfc8d68")>
    Public Interface DropLines
    End Interface

    <ComImport, Guid("a9cfa780-cb64-51af-9547-74174f92a582")>
    Public Interface HiLoLines
    End Interface

    <ComImport, Guid("4bde49e1-d2c3-5caa-aaea-eaf5817ddf57")>
    Public Interface SeriesLines
    End Interface

    <ComImport, Guid("22019202-6df4-5d32-9c05-808e36c9c2c5")>
    Public Interface UpBars
        ReadOnly Property Name As String
    End Interface

    <ComImport, Guid("8c9853dc-3c61-5335-93d7-09bf2dfb8c59")>
    Public Interface DownBars
        ReadOnly Property Name As String
    End Interface

    <ComImport, Guid("b32cbaf5-054c-543d-a83c-d258b1271beb")>
    Public Interface Floor
        <Dynamic> Property PictureType As <Dynamic> Object
        Property Thickness As Integer
    End Interface

    <ComImport, Guid("1814ca63-8177-516c-939c-a8db6bd6164b")>
    Public Interface Walls
        <Dynamic> Property PictureType As <Dynamic> Object
        Property Thickness As Integer
    End Interface

    ''' <summary>
    ''' PlotArea, and the Gridlines and DisplayUnitLabel below, are empty here. Excel's versions
    ''' carry Format and further layout or text members.
    ''' </summary>
    <ComImport, Guid("d59f8da0-5b85-5b77-9715-535c315b9198")>
    Public Interface PlotArea
    End Interface

    <ComImport, Guid("e4e83dba-709c-5fb1-abe7-545d1ed1ea6c")>
    Public Interface Gridlines
    End Interface

    <ComImport, Guid("dbd8e8b3-708b-5b18-a2cb-3b9ea989e8c3")>
    Public Interface DisplayUnitLabel
    End Interface

    <ComImport, Guid("1b6c587b-7d0d-596b-bdd3-4b8a003bda79")>
    Public Interface Trendline
        Property Backward2 As Double
        Property DisplayEquation As Boolean
        Property DisplayRSquared As Boolean
        Property Forward2 As Double
        Property Intercept As Double
        Property InterceptIsAuto As Boolean
        Property Name As String
        Property Order As Integer
        Property Period As Integer
        Property [Type] As XlTrendlineType
    End Interface

    ''' <summary>
    ''' Excel's Shapes has Count, Item, Range and many Add methods, but only enumeration is declared
    ''' here. Shapes can therefore be reached only with For Each.
    ''' </summary>
    <ComImport, Guid("17a3c6d4-f0bd-59bd-88ca-e318ad1ead0a")>
    Public Interface Shapes
        Inherits IEnumerable
    End Interface

    ''' <summary>
    ''' Excel's GroupShapes also has Count and Item. This declaration allows only For Each over the
    ''' grouped shapes.
    ''' </summary>
    <ComImport, Guid("298044b3-590e-5a00-bc98-cf9aa3978d21")>
    Public Interface GroupShapes
        Inherits IEnumerable
    End Interface

    <ComImport, Guid("b857a4a1-a557-5f52-a20d-74c61ec3c750")>
    Public Interface Shape
        Property AlternativeText As String
        Property AutoShapeType As MsoAutoShapeType
        Property BackgroundStyle As MsoBackgroundStyleIndex
        ReadOnly Property BottomRightCell As Range
        ReadOnly Property Connector As MsoTriState
        ReadOnly Property ConnectorFormat As ConnectorFormat
        ReadOnly Property Fill As FillFormat
        ReadOnly Property FormControlType As XlFormControl
        ReadOnly Property Glow As GlowFormat
        ReadOnly Property GroupItems As GroupShapes
        Property Height As Single
        ReadOnly Property HorizontalFlip As MsoTriState
        ReadOnly Property Hyperlink As Hyperlink
        Property Left As Single
        ReadOnly Property Line As LineFormat
        Property LockAspectRatio As MsoTriState
        Property Locked As Boolean
        Property Name As String
        ReadOnly Property Nodes As ShapeNodes
        ReadOnly Property OLEFormat As OLEFormat
        Property OnAction As String
        Property Placement As XlPlacement
        ReadOnly Property Reflection As ReflectionFormat
        Property Rotation As Single
        ReadOnly Property Shadow As ShadowFormat
        Property ShapeStyle As MsoShapeStyleIndex
        ReadOnly Property SmartArt As SmartArt
        ReadOnly Property SoftEdge As SoftEdgeFormat
        ReadOnly Property TextEffect As TextEffectFormat
        ReadOnly Property TextFrame As TextFrame
        ReadOnly Property TextFrame2 As TextFrame2
        ReadOnly Property ThreeD As ThreeDFormat
        Property Top As Single
        ReadOnly Property TopLeftCell As Range
        ReadOnly Property [Type] As MsoShapeType
        ReadOnly Property VerticalFlip As MsoTriState
        Property Visible As MsoTriState
        Property Width As Single
        ReadOnly Property ZOrderPosition As Integer
    End Interface

    <ComImport, Guid("001fc5b6-3095-5742-882a-a07dc6ec3e7e")>
    Public Interface ConnectorFormat
        ReadOnly Property [Type] As MsoConnectorType
    End Interface

    <ComImport, Guid("76c87bcb-a25b-59db-a207-7298d7d80b1e")>
    Public Interface OLEFormat
        ReadOnly Property progID As String
    End Interface

    <ComImport, Guid("203a1610-bf62-59e6-8e57-68e2a890583b")>
    Public Interface ShapeNodes
        Inherits IEnumerable
        ReadOnly Property Count As Integer
        Function Item(Index As Object) As ShapeNode
    End Interface

    <ComImport, Guid("fcf8dafb-b351-578d-9858-de08dd98692f")>
    Public Interface ShapeNode
        ReadOnly Property EditingType As MsoEditingType
        <Dynamic> ReadOnly Property Parent As <Dynamic> Object
        <Dynamic> ReadOnly Property Points As <Dynamic> Object
        ReadOnly Property SegmentType As MsoSegmentType
    End Interface

    <ComImport, Guid("7ccb9cfe-483c-5acf-848b-257e3a2345e0")>
    Public Interface TextEffectFormat
        Property PresetShape As MsoPresetTextEffectShape
    End Interface

    <ComImport, Guid("372d4e0e-8566-5463-a234-2eeb39d01be8")>
    Public Interface TextFrame2
        Property AutoSize As MsoAutoSize
        ReadOnly Property Column As TextColumn2
        Property MarginBottom As Single
        Property MarginLeft As Single
        Property MarginRight As Single
        Property MarginTop As Single
        Property Orientation As MsoTextOrientation
        ReadOnly Property TextRange As TextRange2
        ReadOnly Property ThreeD As ThreeDFormat
        Property VerticalAnchor As MsoVerticalAnchor
    End Interface

    <ComImport, Guid("2e8f4728-16bc-54ba-82e2-e1a551e6dac8")>
    Public Interface TextFrame
        Property AutoSize As Boolean
        Function Characters(Optional Start As Object = Nothing, Optional Length As Object = Nothing) As Characters
        Property HorizontalAlignment As XlHAlign
        Property MarginBottom As Single
        Property MarginLeft As Single
        Property MarginRight As Single
        Property MarginTop As Single
        Property Orientation As MsoTextOrientation
        Property ReadingOrder As Integer
        Property VerticalAlignment As XlVAlign
    End Interface

    <ComImport, Guid("7af96791-615a-5474-b1aa-7cc506d7023e")>
    Public Interface Characters
        Property Text As String
        ReadOnly Property Font As Font
    End Interface

    <ComImport, Guid("58227958-1b75-5d36-86d6-5834a8624353")>
    Public Interface FillFormat
        ReadOnly Property ForeColor As ColorFormat
        ReadOnly Property GradientColorType As MsoGradientColorType
        ReadOnly Property GradientStops As GradientStops
        ReadOnly Property GradientStyle As MsoGradientStyle
        ReadOnly Property GradientVariant As Integer
        ReadOnly Property PresetGradientType As MsoPresetGradientType
        ReadOnly Property PresetTexture As MsoPresetTexture
        Property RotateWithObject As MsoTriState
        Property TextureAlignment As MsoTextureAlignment
        Property TextureHorizontalScale As Single
        ReadOnly Property TextureName As String
        Property TextureOffsetX As Single
        Property TextureOffsetY As Single
        Property TextureTile As MsoTriState
        ReadOnly Property TextureType As MsoTextureType
        Property TextureVerticalScale As Single
        Property Transparency As Single
        ReadOnly Property [Type] As MsoFillType
    End Interface

    <ComImport, Guid("e932be3c-8a73-5e50-bd05-caf78eaab363")>
    Public Interface LineFormat
        Property BeginArrowheadLength As MsoArrowheadLength
        Property BeginArrowheadStyle As MsoArrowheadStyle
        Property BeginArrowheadWidth As MsoArrowheadWidth
        Property DashStyle As MsoLineDashStyle
        Property EndArrowheadLength As MsoArrowheadLength
        Property EndArrowheadStyle As MsoArrowheadStyle
        Property EndArrowheadWidth As MsoArrowheadWidth
        ReadOnly Property ForeColor As ColorFormat
        Property Style As MsoLineStyle
        Property Transparency As Single
        Property Visible As MsoTriState
        Property Weight As Single
    End Interface

    <ComImport, Guid("508b39b0-e37d-529b-ba63-0bca1bc91806")>
    Public Interface ShadowFormat
        Property Blur As Single
        ReadOnly Property ForeColor As ColorFormat
        Property OffsetX As Single
        Property OffsetY As Single
        Property Size As Single
        Property Style As MsoShadowStyle
        Property Transparency As Single
        Property [Type] As MsoShadowType
    End Interface

    <ComImport, Guid("1464d8fe-23c8-579d-be5a-9774b734f9c9")>
    Public Interface ColorFormat
        ''' <summary>
        ''' ObjectThemeColor is ReadOnly here, whereas the Office ColorFormat.ObjectThemeColor is
        ''' read/write.
        ''' </summary>
        ReadOnly Property ObjectThemeColor As MsoThemeColorIndex
        Property RGB As Integer
    End Interface

    <ComImport, Guid("337bf546-0497-5ed0-95a2-eaa0df0cc1d9")>
    Public Interface ThreeDFormat
        Property BevelBottomDepth As Single
        Property BevelBottomInset As Single
        Property BevelBottomType As MsoBevelType
        Property BevelTopDepth As Single
        Property BevelTopInset As Single
        Property BevelTopType As MsoBevelType
        ReadOnly Property ContourColor As ColorFormat
        Property ContourWidth As Single
        Property Depth As Single
        ReadOnly Property ExtrusionColor As ColorFormat
        Property ExtrusionColorType As MsoExtrusionColorType
        Property FieldOfView As Single
        Property LightAngle As Single
        Property Perspective As MsoTriState
        ReadOnly Property PresetCamera As MsoPresetCamera
        ReadOnly Property PresetLighting As MsoLightRigType
        Property PresetMaterial As MsoPresetMaterial
        Property ProjectText As MsoTriState
        Property RotationX As Single
        Property RotationY As Single
        Property RotationZ As Single
    End Interface

    <ComImport, Guid("1cd0b830-690e-5115-847b-7fe453e4dbdd")>
    Public Interface LinearGradient
        ReadOnly Property ColorStops As ColorStops
        Property Degree As Double
    End Interface

    <ComImport, Guid("858c4770-a788-508e-88db-471ffa6051ea")>
    Public Interface RectangularGradient
        ReadOnly Property ColorStops As ColorStops
        Property RectangleBottom As Double
        Property RectangleLeft As Double
        Property RectangleRight As Double
        Property RectangleTop As Double
    End Interface

    <ComImport, Guid("577a038e-4bd6-5fb4-a57d-bd3e59522c4b")>
    Public Interface ColorStops
        ReadOnly Property Count As Integer
        Default ReadOnly Property Item(Index As Object) As ColorStop
    End Interface

    <ComImport, Guid("569ad4e9-decc-5868-acc2-ce0b4c531ae6")>
    Public Interface ColorStop
        <Dynamic> Property Color As <Dynamic> Object
        Property ThemeColor As Integer
    End Interface

    <ComImport, Guid("991f8869-55ba-5ada-b0b2-ea88719be6c9")>
    Public Interface Style
        ReadOnly Property _Default As String
    End Interface

End Namespace
