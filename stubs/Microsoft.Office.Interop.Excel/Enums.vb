' Compile-time stand-in for the Excel primary interop assembly Microsoft.Office.Interop.Excel.dll,
' replaced by the real one on Windows: the enumerations that 003 uses, with their real values.

Namespace Microsoft.Office.Interop.Excel

    ''' <summary>
    ''' Named Excel constants, grouped by the property or argument they belong to, each member fixed
    ''' to the Integer that Excel uses, for code that passes them to or compares them with the COM
    ''' members declared alongside. Several enums hold only part of Excel's member list.
    ''' </summary>
    Public Enum XlAboveBelow
        xlAboveAverage = 0
        xlBelowAverage = 1
        xlEqualAboveAverage = 2
        xlEqualBelowAverage = 3
        xlAboveStdDev = 4
        xlBelowStdDev = 5
    End Enum

    Public Enum XlAxisCrosses
        xlAxisCrossesAutomatic = -4105
        xlAxisCrossesCustom = -4114
        xlAxisCrossesMaximum = 2
        xlAxisCrossesMinimum = 4
    End Enum

    Public Enum XlAxisGroup
        xlPrimary = 1
        xlSecondary = 2
    End Enum

    Public Enum XlAxisType
        xlCategory = 1
        xlValue = 2
        xlSeriesAxis = 3
    End Enum

    ''' <summary>
    ''' Excel's XlBorderWeight also has xlThin = 2, which is absent here, so code naming it compiles
    ''' only against the real assembly. A weight of 2 read back from Excel still converts to this
    ''' enum, but it has no name.
    ''' </summary>
    Public Enum XlBorderWeight
        xlHairline = 1
        xlMedium = -4138
        xlThick = 4
    End Enum

    Public Enum XlBordersIndex
        xlDiagonalDown = 5
        xlDiagonalUp = 6
        xlEdgeLeft = 7
        xlEdgeTop = 8
        xlEdgeBottom = 9
        xlEdgeRight = 10
        xlInsideVertical = 11
        xlInsideHorizontal = 12
    End Enum

    Public Enum XlCategoryType
        xlAutomaticScale = -4105
        xlCategoryScale = 2
        xlTimeScale = 3
    End Enum

    Public Enum XlChartElementPosition
        xlChartElementPositionAutomatic = -4105
    End Enum

    Public Enum XlChartSplitType
        xlSplitByPosition = 1
        xlSplitByValue = 2
        xlSplitByPercentValue = 3
        xlSplitByCustomSplit = 4
    End Enum

    Public Enum XlChartType
        xlXYScatter = -4169
        xlRadar = -4151
        xlDoughnut = -4120
        xlCombination = -4111
        xl3DPie = -4102
        xl3DLine = -4101
        xl3DColumn = -4100
        xl3DArea = -4098
        xlArea = 1
        xlLine = 4
        xlPie = 5
        xlBubble = 15
        xlColumnClustered = 51
        xlColumnStacked = 52
        xlColumnStacked100 = 53
        xl3DColumnClustered = 54
        xl3DColumnStacked = 55
        xl3DColumnStacked100 = 56
        xlBarClustered = 57
        xlBarStacked = 58
        xlBarStacked100 = 59
        xl3DBarClustered = 60
        xl3DBarStacked = 61
        xl3DBarStacked100 = 62
        xlLineStacked = 63
        xlLineStacked100 = 64
        xlLineMarkers = 65
        xlLineMarkersStacked = 66
        xlLineMarkersStacked100 = 67
        xlPieOfPie = 68
        xlPieExploded = 69
        xl3DPieExploded = 70
        xlBarOfPie = 71
        xlXYScatterSmooth = 72
        xlXYScatterSmoothNoMarkers = 73
        xlXYScatterLines = 74
        xlXYScatterLinesNoMarkers = 75
        xlAreaStacked = 76
        xlAreaStacked100 = 77
        xl3DAreaStacked = 78
        xl3DAreaStacked100 = 79
        xlDoughnutExploded = 80
        xlRadarMarkers = 81
        xlRadarFilled = 82
        xlSurface = 83
        xlSurfaceWireframe = 84
        xlSurfaceTopView = 85
        xlSurfaceTopViewWireframe = 86
        xlBubble3DEffect = 87
        xlStockHLC = 88
        xlStockOHLC = 89
        xlStockVHLC = 90
        xlStockVOHLC = 91
        xlCylinderColClustered = 92
        xlCylinderColStacked = 93
        xlCylinderColStacked100 = 94
        xlCylinderBarClustered = 95
        xlCylinderBarStacked = 96
        xlCylinderBarStacked100 = 97
        xlCylinderCol = 98
        xlConeColClustered = 99
        xlConeColStacked = 100
        xlConeColStacked100 = 101
        xlConeBarClustered = 102
        xlConeBarStacked = 103
        xlConeBarStacked100 = 104
        xlConeCol = 105
        xlPyramidColClustered = 106
        xlPyramidColStacked = 107
        xlPyramidColStacked100 = 108
        xlPyramidBarClustered = 109
        xlPyramidBarStacked = 110
        xlPyramidBarStacked100 = 111
        xlPyramidCol = 112
    End Enum

    Public Enum XlColorIndex
        xlColorIndexAutomatic = -4105
        xlColorIndexNone = -4142
    End Enum

    Public Enum XlConditionValueTypes
        xlConditionValueNone = -1
        xlConditionValueNumber = 0
        xlConditionValueLowestValue = 1
        xlConditionValueHighestValue = 2
        xlConditionValuePercent = 3
        xlConditionValueFormula = 4
        xlConditionValuePercentile = 5
        xlConditionValueAutomaticMin = 6
        xlConditionValueAutomaticMax = 7
    End Enum

    Public Enum XlConsolidationFunction
        xlAverage = -4106
        xlCount = -4112
        xlCountNums = -4113
        xlMax = -4136
        xlMin = -4139
        xlProduct = -4149
        xlStDev = -4155
        xlStDevP = -4156
        xlSum = -4157
        xlVar = -4164
        xlVarP = -4165
    End Enum

    Public Enum XlContainsOperator
        xlContains = 0
        xlDoesNotContain = 1
        xlBeginsWith = 2
        xlEndsWith = 3
    End Enum

    Public Enum XlDVAlertStyle
        xlValidAlertStop = 1
        xlValidAlertWarning = 2
        xlValidAlertInformation = 3
    End Enum

    Public Enum XlDVType
        xlValidateWholeNumber = 1
        xlValidateDecimal = 2
        xlValidateList = 3
        xlValidateDate = 4
        xlValidateTime = 5
        xlValidateTextLength = 6
        xlValidateCustom = 7
    End Enum

    Public Enum XlDataLabelPosition
        xlLabelPositionRight = -4152
        xlLabelPositionLeft = -4131
        xlLabelPositionCenter = -4108
        xlLabelPositionAbove = 0
        xlLabelPositionBelow = 1
        xlLabelPositionOutsideEnd = 2
        xlLabelPositionInsideEnd = 3
        xlLabelPositionInsideBase = 4
        xlLabelPositionBestFit = 5
        xlLabelPositionCustom = 7
    End Enum

    ''' <summary>
    ''' Excel also defines xlDisplayUnitNone = -4142 and xlDisplayUnitCustom = -4114 in this enum,
    ''' and neither is declared here.
    ''' </summary>
    Public Enum XlDisplayUnit
        xlMillionMillions = -10
        xlThousandMillions = -9
        xlHundredMillions = -8
        xlTenMillions = -7
        xlMillions = -6
        xlHundredThousands = -5
        xlTenThousands = -4
        xlThousands = -3
        xlHundreds = -2
    End Enum

    Public Enum XlDupeUnique
        xlUnique = 0
        xlDuplicate = 1
    End Enum

    Public Enum XlEndStyleCap
        xlCap = 1
        xlNoCap = 2
    End Enum

    Public Enum XlErrorChecks
        xlEvaluateToError = 1
    End Enum

    Public Enum XlFormControl
        xlButtonControl = 0
        xlCheckBox = 1
        xlDropDown = 2
        xlEditBox = 3
        xlGroupBox = 4
        xlLabel = 5
        xlListBox = 6
        xlOptionButton = 7
        xlScrollBar = 8
        xlSpinner = 9
    End Enum

    Public Enum XlFormatConditionOperator
        xlBetween = 1
        xlNotBetween = 2
        xlEqual = 3
        xlNotEqual = 4
        xlGreater = 5
        xlLess = 6
        xlGreaterEqual = 7
        xlLessEqual = 8
    End Enum

    Public Enum XlFormatConditionType
        xlCellValue = 1
        xlExpression = 2
        xlColorScale = 3
        xlDatabar = 4
        xlTop10 = 5
        xlIconSets = 6
        xlUniqueValues = 8
        xlTextString = 9
        xlBlanksCondition = 10
        xlTimePeriod = 11
        xlAboveAverageCondition = 12
        xlNoBlanksCondition = 13
        xlErrorsCondition = 16
        xlNoErrorsCondition = 17
    End Enum

    Public Enum XlHAlign
        xlHAlignRight = -4152
        xlHAlignLeft = -4131
        xlHAlignJustify = -4130
        xlHAlignDistributed = -4117
        xlHAlignCenter = -4108
        xlHAlignGeneral = 1
        xlHAlignFill = 5
        xlHAlignCenterAcrossSelection = 7
    End Enum

    ''' <summary>
    ''' Excel also has xlIMEModeOn = 1, xlIMEModeOff = 2 and xlIMEModeDisable = 3, which this stub
    ''' leaves out.
    ''' </summary>
    Public Enum XlIMEMode
        xlIMEModeNoControl = 0
        xlIMEModeHiragana = 4
        xlIMEModeKatakana = 5
        xlIMEModeKatakanaHalf = 6
        xlIMEModeAlphaFull = 7
        xlIMEModeAlpha = 8
        xlIMEModeHangulFull = 9
        xlIMEModeHangul = 10
    End Enum

    Public Enum XlIconSet
        xl3Arrows = 1
        xl3ArrowsGray = 2
        xl3Flags = 3
        xl3TrafficLights1 = 4
        xl3TrafficLights2 = 5
        xl3Signs = 6
        xl3Symbols = 7
        xl3Symbols2 = 8
        xl4Arrows = 9
        xl4ArrowsGray = 10
        xl4RedToBlack = 11
        xl4CRV = 12
        xl4TrafficLights = 13
        xl5Arrows = 14
        xl5ArrowsGray = 15
        xl5CRV = 16
        xl5Quarters = 17
    End Enum

    Public Enum XlLayoutRowType
        xlCompactRow = 0
        xlTabularRow = 1
        xlOutlineRow = 2
    End Enum

    Public Enum XlLegendPosition
        xlLegendPositionRight = -4152
        xlLegendPositionLeft = -4131
        xlLegendPositionBottom = -4107
        xlLegendPositionTop = -4160
        xlLegendPositionCorner = 2
    End Enum

    ''' <summary>
    ''' Excel's XlLineStyle includes xlLineStyleNone = -4142, which is not declared here.
    ''' </summary>
    Public Enum XlLineStyle
        xlDouble = -4119
        xlDot = -4118
        xlDash = -4115
        xlContinuous = 1
        xlDashDot = 4
        xlDashDotDot = 5
        xlSlantDashDot = 13
    End Enum

    Public Enum XlListObjectSourceType
        xlSrcExternal = 0
        xlSrcRange = 1
        xlSrcXml = 2
        xlSrcQuery = 3
    End Enum

    Public Enum XlMarkerStyle
        xlMarkerStyleX = -4168
        xlMarkerStylePicture = -4147
        xlMarkerStyleNone = -4142
        xlMarkerStyleDot = -4118
        xlMarkerStyleDash = -4115
        xlMarkerStyleAutomatic = -4105
        xlMarkerStyleSquare = 1
        xlMarkerStyleDiamond = 2
        xlMarkerStyleTriangle = 3
        xlMarkerStyleStar = 5
        xlMarkerStyleCircle = 8
        xlMarkerStylePlus = 9
    End Enum

    Public Enum XlOrientation
        xlUpward = -4171
        xlDownward = -4170
        xlVertical = -4166
        xlHorizontal = -4128
    End Enum

    Public Enum XlPattern
        xlPatternVertical = -4166
        xlPatternUp = -4162
        xlPatternNone = -4142
        xlPatternHorizontal = -4128
        xlPatternGray75 = -4126
        xlPatternGray50 = -4125
        xlPatternGray25 = -4124
        xlPatternDown = -4121
        xlPatternAutomatic = -4105
        xlPatternSolid = 1
        xlPatternChecker = 9
        xlPatternSemiGray75 = 10
        xlPatternLightHorizontal = 11
        xlPatternLightVertical = 12
        xlPatternLightDown = 13
        xlPatternLightUp = 14
        xlPatternGrid = 15
        xlPatternCrissCross = 16
        xlPatternGray16 = 17
        xlPatternGray8 = 18
        xlPatternLinearGradient = 4000
        xlPatternRectangularGradient = 4001
    End Enum

    Public Enum XlPivotFieldCalculation
        xlNoAdditionalCalculation = -4143
        xlDifferenceFrom = 2
        xlPercentOf = 3
        xlPercentDifferenceFrom = 4
        xlRunningTotal = 5
        xlPercentOfRow = 6
        xlPercentOfColumn = 7
        xlPercentOfTotal = 8
        xlIndex = 9
    End Enum

    Public Enum XlPlacement
        xlMoveAndSize = 1
        xlMove = 2
        xlFreeFloating = 3
    End Enum

    Public Enum XlReferenceStyle
        xlR1C1 = -4150
        xlA1 = 1
    End Enum

    Public Enum XlSheetType
        xlWorksheet = -4167
        xlDialogSheet = -4116
        xlChart = -4109
        xlExcel4MacroSheet = 3
        xlExcel4IntlMacroSheet = 4
    End Enum

    ''' <summary>
    ''' Excel's XlSizeRepresents also has xlSizeIsWidth = 2. This stub declares only the area
    ''' member.
    ''' </summary>
    Public Enum XlSizeRepresents
        xlSizeIsArea = 1
    End Enum

    Public Enum XlSubtototalLocationType
        xlAtTop = 1
        xlAtBottom = 2
    End Enum

    ''' <summary>
    ''' Excel continues this enum with the accent colours xlThemeColorAccent1 to xlThemeColorAccent6
    ''' (5 to 10) and the two hyperlink colours (11 and 12), and none of them is declared here.
    ''' </summary>
    Public Enum XlThemeColor
        xlThemeColorDark1 = 1
        xlThemeColorLight1 = 2
        xlThemeColorDark2 = 3
        xlThemeColorLight2 = 4
    End Enum

    Public Enum XlTickLabelPosition
        xlTickLabelPositionLow = -4134
        xlTickLabelPositionHigh = -4127
        xlTickLabelPositionNone = -4142
        xlTickLabelPositionNextToAxis = 4
    End Enum

    ''' <summary>
    ''' Excel's XlTickMark also has xlTickMarkNone = -4142, which is missing here.
    ''' </summary>
    Public Enum XlTickMark
        xlTickMarkInside = 2
        xlTickMarkOutside = 3
        xlTickMarkCross = 4
    End Enum

    Public Enum XlTimePeriods
        xlToday = 0
        xlYesterday = 1
        xlLast7Days = 2
        xlThisWeek = 3
        xlLastWeek = 4
        xlLastMonth = 5
        xlTomorrow = 6
        xlNextWeek = 7
        xlNextMonth = 8
        xlThisMonth = 9
    End Enum

    Public Enum XlTopBottom
        xlTop10Bottom = 0
        xlTop10Top = 1
    End Enum

    Public Enum XlTrendlineType
        xlLogarithmic = -4133
        xlLinear = -4132
        xlPolynomial = 3
        xlPower = 4
        xlExponential = 5
        xlMovingAvg = 6
    End Enum

    Public Enum XlUnderlineStyle
        xlUnderlineStyleNone = -4142
        xlUnderlineStyleDouble = -4119
        xlUnderlineStyleSingle = 2
        xlUnderlineStyleSingleAccounting = 4
        xlUnderlineStyleDoubleAccounting = 5
    End Enum

    Public Enum XlVAlign
        xlVAlignTop = -4160
        xlVAlignJustify = -4130
        xlVAlignDistributed = -4117
        xlVAlignCenter = -4108
        xlVAlignBottom = -4107
    End Enum

End Namespace

