' Compile-time stand-in for the PowerPoint primary interop assembly Microsoft.Office.Interop.PowerPoint,
' replaced by the real one on Windows: the enumerations and members that 002 uses, with their real
' values.

Namespace Microsoft.Office.Interop.PowerPoint

    Public Enum MsoAnimAfterEffect
        msoAnimAfterEffectNone = 0
        msoAnimAfterEffectDim = 1
        msoAnimAfterEffectHide = 2
        msoAnimAfterEffectHideOnNextClick = 3
    End Enum

    Public Enum MsoAnimDirection
        msoAnimDirectionNone = 0
        msoAnimDirectionUp = 1
        msoAnimDirectionRight = 2
        msoAnimDirectionDown = 3
        msoAnimDirectionLeft = 4
        msoAnimDirectionOrdinalMask = 5
        msoAnimDirectionUpLeft = 6
        msoAnimDirectionUpRight = 7
        msoAnimDirectionDownRight = 8
        msoAnimDirectionDownLeft = 9
        msoAnimDirectionTop = 10
        msoAnimDirectionBottom = 11
        msoAnimDirectionTopLeft = 12
        msoAnimDirectionTopRight = 13
        msoAnimDirectionBottomRight = 14
        msoAnimDirectionBottomLeft = 15
        msoAnimDirectionHorizontal = 16
        msoAnimDirectionVertical = 17
        msoAnimDirectionAcross = 18
        msoAnimDirectionIn = 19
        msoAnimDirectionOut = 20
        msoAnimDirectionClockwise = 21
        msoAnimDirectionCounterclockwise = 22
        msoAnimDirectionHorizontalIn = 23
        msoAnimDirectionHorizontalOut = 24
        msoAnimDirectionVerticalIn = 25
        msoAnimDirectionVerticalOut = 26
        msoAnimDirectionSlightly = 27
        msoAnimDirectionCenter = 28
        msoAnimDirectionInSlightly = 29
        msoAnimDirectionInCenter = 30
        msoAnimDirectionInBottom = 31
        msoAnimDirectionOutSlightly = 32
        msoAnimDirectionOutCenter = 33
        msoAnimDirectionOutBottom = 34
        msoAnimDirectionFontBold = 35
        msoAnimDirectionFontItalic = 36
        msoAnimDirectionFontUnderline = 37
        msoAnimDirectionFontStrikethrough = 38
        msoAnimDirectionFontShadow = 39
        msoAnimDirectionFontAllCaps = 40
        msoAnimDirectionInstant = 41
        msoAnimDirectionGradual = 42
        msoAnimDirectionCycleClockwise = 43
        msoAnimDirectionCycleCounterclockwise = 44
    End Enum

    ''' <summary>
    ''' Gaps in the numbering, such as 7 and 11, belong to effects that PowerPoint defines but this
    ''' stub leaves out, such as msoAnimEffectCrawl = 7 and msoAnimEffectFlashOnce = 11.
    ''' </summary>
    Public Enum MsoAnimEffect
        msoAnimEffectCustom = 0
        msoAnimEffectAppear = 1
        msoAnimEffectFly = 2
        msoAnimEffectBlinds = 3
        msoAnimEffectBox = 4
        msoAnimEffectCheckerboard = 5
        msoAnimEffectCircle = 6
        msoAnimEffectDiamond = 8
        msoAnimEffectDissolve = 9
        msoAnimEffectFade = 10
        msoAnimEffectPeek = 12
        msoAnimEffectPlus = 13
        msoAnimEffectRandomBars = 14
        msoAnimEffectSpiral = 15
        msoAnimEffectSplit = 16
        msoAnimEffectStretch = 17
        msoAnimEffectStrips = 18
        msoAnimEffectSwivel = 19
        msoAnimEffectWedge = 20
        msoAnimEffectWheel = 21
        msoAnimEffectWipe = 22
        msoAnimEffectZoom = 23
        msoAnimEffectBoomerang = 25
        msoAnimEffectBounce = 26
        msoAnimEffectCredits = 28
        msoAnimEffectFloat = 30
        msoAnimEffectGrowAndTurn = 31
        msoAnimEffectPinwheel = 33
        msoAnimEffectRiseUp = 34
        msoAnimEffectSwish = 35
        msoAnimEffectWhip = 38
        msoAnimEffectAscend = 39
        msoAnimEffectCenterRevolve = 40
        msoAnimEffectFadedSwivel = 41
        msoAnimEffectDescend = 42
        msoAnimEffectSpinner = 44
        msoAnimEffectStretchy = 45
        msoAnimEffectArcUp = 47
        msoAnimEffectFadedZoom = 48
        msoAnimEffectExpand = 50
        msoAnimEffectFlip = 51
        msoAnimEffectShimmer = 52
        msoAnimEffectChangeFontColor = 56
        msoAnimEffectGrowShrink = 59
        msoAnimEffectChangeLineColor = 60
        msoAnimEffectSpin = 61
        msoAnimEffectTransparency = 62
        msoAnimEffectBoldFlash = 63
        msoAnimEffectBoldReveal = 65
        msoAnimEffectBrushOnColor = 66
        msoAnimEffectBrushOnUnderline = 67
        msoAnimEffectColorBlend = 68
        msoAnimEffectComplementaryColor = 70
        msoAnimEffectComplementaryColor2 = 71
        msoAnimEffectContrastingColor = 72
        msoAnimEffectDarken = 73
        msoAnimEffectDesaturate = 74
        msoAnimEffectFlashBulb = 75
        msoAnimEffectFlicker = 76
        msoAnimEffectGrowWithColor = 77
        msoAnimEffectLighten = 78
        msoAnimEffectTeeter = 80
        msoAnimEffectWave = 82
        msoAnimEffectPathCircle = 86
        msoAnimEffectPathRightTriangle = 87
        msoAnimEffectPathDiamond = 88
        msoAnimEffectPathHexagon = 89
        msoAnimEffectPath5PointStar = 90
        msoAnimEffectPathCrescentMoon = 91
        msoAnimEffectPathSquare = 92
        msoAnimEffectPathTrapezoid = 93
        msoAnimEffectPathHeart = 94
        msoAnimEffectPathOctagon = 95
        msoAnimEffectPath6PointStar = 96
        msoAnimEffectPathFootball = 97
        msoAnimEffectPathEqualTriangle = 98
        msoAnimEffectPathParallelogram = 99
        msoAnimEffectPathPentagon = 100
        msoAnimEffectPath4PointStar = 101
        msoAnimEffectPath8PointStar = 102
        msoAnimEffectPathTeardrop = 103
        msoAnimEffectPathPointyStar = 104
        msoAnimEffectPathCurvedSquare = 105
        msoAnimEffectPathCurvedX = 106
        msoAnimEffectPathVerticalFigure8 = 107
        msoAnimEffectPathCurvyStar = 108
        msoAnimEffectPathLoopdeLoop = 109
        msoAnimEffectPathBuzzsaw = 110
        msoAnimEffectPathHorizontalFigure8 = 111
        msoAnimEffectPathPeanut = 112
        msoAnimEffectPathFigure8Four = 113
        msoAnimEffectPathNeutron = 114
        msoAnimEffectPathSwoosh = 115
        msoAnimEffectPathBean = 116
        msoAnimEffectPathPlus = 117
        msoAnimEffectPathInvertedTriangle = 118
        msoAnimEffectPathInvertedSquare = 119
        msoAnimEffectPathLeft = 120
        msoAnimEffectPathTurnRight = 121
        msoAnimEffectPathArcDown = 122
        msoAnimEffectPathZigzag = 123
        msoAnimEffectPathSCurve2 = 124
        msoAnimEffectPathSineWave = 125
        msoAnimEffectPathBounceLeft = 126
        msoAnimEffectPathDown = 127
        msoAnimEffectPathTurnUp = 128
        msoAnimEffectPathArcUp = 129
        msoAnimEffectPathHeartbeat = 130
        msoAnimEffectPathSpiralRight = 131
        msoAnimEffectPathWave = 132
        msoAnimEffectPathCurvyLeft = 133
        msoAnimEffectPathDiagonalDownRight = 134
        msoAnimEffectPathTurnDown = 135
        msoAnimEffectPathArcLeft = 136
        msoAnimEffectPathFunnel = 137
        msoAnimEffectPathSpring = 138
        msoAnimEffectPathBounceRight = 139
        msoAnimEffectPathSpiralLeft = 140
        msoAnimEffectPathDiagonalUpRight = 141
        msoAnimEffectPathTurnUpRight = 142
        msoAnimEffectPathArcRight = 143
        msoAnimEffectPathSCurve1 = 144
        msoAnimEffectPathDecayingWave = 145
        msoAnimEffectPathCurvyRight = 146
        msoAnimEffectPathStairsDown = 147
        msoAnimEffectPathUp = 148
        msoAnimEffectPathRight = 149
    End Enum

    Public Enum MsoAnimTriggerType
        msoAnimTriggerMixed = -1
        msoAnimTriggerNone = 0
        msoAnimTriggerOnPageClick = 1
        msoAnimTriggerWithPrevious = 2
        msoAnimTriggerAfterPrevious = 3
        msoAnimTriggerOnShapeClick = 4
    End Enum

    ''' <summary>
    ''' Only ppActionHyperlink is declared here, while PowerPoint's PpActionType has more members,
    ''' such as ppActionNone = 0, so code naming any other action compiles only against the real
    ''' assembly.
    ''' </summary>
    Public Enum PpActionType
        ppActionHyperlink = 7
    End Enum

    ''' <summary>
    ''' PowerPoint's PpAdvanceMode also defines ppAdvanceOnTime = 2 and ppAdvanceModeMixed = -2;
    ''' this stub declares only ppAdvanceOnClick.
    ''' </summary>
    Public Enum PpAdvanceMode
        ppAdvanceOnClick = 1
    End Enum

    ''' <summary>
    ''' PowerPoint's PpAutoSize also has ppAutoSizeMixed = -2, which this stub lacks.
    ''' </summary>
    Public Enum PpAutoSize
        ppAutoSizeNone = 0
        ppAutoSizeShapeToFitText = 1
    End Enum

    Public Enum PpBaselineAlignment
        ppBaselineAlignMixed = -2
        ppBaselineAlignBaseline = 1
        ppBaselineAlignTop = 2
        ppBaselineAlignCenter = 3
        ppBaselineAlignFarEast50 = 4
        ppBaselineAlignAuto = 5
    End Enum

    Public Enum PpBulletType
        ppBulletMixed = -2
        ppBulletNone = 0
        ppBulletUnnumbered = 1
        ppBulletNumbered = 2
        ppBulletPicture = 3
    End Enum

    Public Enum PpDateTimeFormat
        ppDateTimeFormatMixed = -2
        ppDateTimeMdyy = 1
        ppDateTimeddddMMMMddyyyy = 2
        ppDateTimedMMMMyyyy = 3
        ppDateTimeMMMMdyyyy = 4
        ppDateTimedMMMyy = 5
        ppDateTimeMMMMyy = 6
        ppDateTimeMMyy = 7
        ppDateTimeMMddyyHmm = 8
        ppDateTimeMMddyyhmmAMPM = 9
        ppDateTimeHmm = 10
        ppDateTimeHmmss = 11
        ppDateTimehmmAMPM = 12
        ppDateTimehmmssAMPM = 13
        ppDateTimeFigureOut = 14
    End Enum

    Public Enum PpDirection
        ppDirectionMixed = -2
        ppDirectionLeftToRight = 1
        ppDirectionRightToLeft = 2
    End Enum

    Public Enum PpMediaType
        ppMediaTypeMixed = -2
        ppMediaTypeOther = 1
        ppMediaTypeSound = 2
        ppMediaTypeMovie = 3
    End Enum

    ''' <summary>
    ''' PowerPoint's PpMouseActivation also has ppMouseOver = 2; only ppMouseClick is declared here.
    ''' </summary>
    Public Enum PpMouseActivation
        ppMouseClick = 1
    End Enum

    Public Enum PpNumberedBulletStyle
        ppBulletStyleMixed = -2
        ppBulletAlphaLCPeriod = 0
        ppBulletAlphaUCPeriod = 1
        ppBulletArabicParenRight = 2
        ppBulletArabicPeriod = 3
        ppBulletRomanLCParenBoth = 4
        ppBulletRomanLCParenRight = 5
        ppBulletRomanLCPeriod = 6
        ppBulletRomanUCPeriod = 7
        ppBulletAlphaLCParenBoth = 8
        ppBulletAlphaLCParenRight = 9
        ppBulletAlphaUCParenBoth = 10
        ppBulletAlphaUCParenRight = 11
        ppBulletArabicParenBoth = 12
        ppBulletArabicPlain = 13
        ppBulletRomanUCParenBoth = 14
        ppBulletRomanUCParenRight = 15
        ppBulletSimpChinPlain = 16
        ppBulletSimpChinPeriod = 17
        ppBulletCircleNumDBPlain = 18
        ppBulletTradChinPlain = 21
        ppBulletTradChinPeriod = 22
        ppBulletKanjiKoreanPlain = 26
        ppBulletKanjiKoreanPeriod = 27
        ppBulletKanjiSimpChinDBPeriod = 38
    End Enum

    Public Enum PpParagraphAlignment
        ppAlignmentMixed = -2
        ppAlignLeft = 1
        ppAlignCenter = 2
        ppAlignRight = 3
        ppAlignJustify = 4
        ppAlignDistribute = 5
    End Enum

    Public Enum PpPlaceholderType
        ppPlaceholderMixed = -2
        ppPlaceholderTitle = 1
        ppPlaceholderBody = 2
        ppPlaceholderCenterTitle = 3
        ppPlaceholderSubtitle = 4
        ppPlaceholderVerticalTitle = 5
        ppPlaceholderVerticalBody = 6
        ppPlaceholderObject = 7
        ppPlaceholderChart = 8
        ppPlaceholderBitmap = 9
        ppPlaceholderMediaClip = 10
        ppPlaceholderOrgChart = 11
        ppPlaceholderTable = 12
        ppPlaceholderSlideNumber = 13
        ppPlaceholderHeader = 14
        ppPlaceholderFooter = 15
        ppPlaceholderDate = 16
        ppPlaceholderVerticalObject = 17
        ppPlaceholderPicture = 18
    End Enum

    Public Enum PpSlideLayout
        ppLayoutMixed = -2
        ppLayoutTitle = 1
        ppLayoutText = 2
        ppLayoutTwoColumnText = 3
        ppLayoutTable = 4
        ppLayoutTextAndChart = 5
        ppLayoutChartAndText = 6
        ppLayoutOrgchart = 7
        ppLayoutChart = 8
        ppLayoutTextAndClipart = 9
        ppLayoutClipartAndText = 10
        ppLayoutTitleOnly = 11
        ppLayoutBlank = 12
        ppLayoutTextAndObject = 13
        ppLayoutObjectAndText = 14
        ppLayoutLargeObject = 15
        ppLayoutObject = 16
        ppLayoutTextAndMediaClip = 17
        ppLayoutMediaClipAndText = 18
        ppLayoutObjectOverText = 19
        ppLayoutTextOverObject = 20
        ppLayoutTextAndTwoObjects = 21
        ppLayoutTwoObjectsAndText = 22
        ppLayoutTwoObjectsOverText = 23
        ppLayoutFourObjects = 24
        ppLayoutVerticalText = 25
        ppLayoutClipArtAndVerticalText = 26
        ppLayoutVerticalTitleAndText = 27
        ppLayoutVerticalTitleAndTextOverChart = 28
        ppLayoutTwoObjects = 29
        ppLayoutObjectAndTwoObjects = 30
        ppLayoutTwoObjectsAndObject = 31
        ppLayoutCustom = 32
        ppLayoutSectionHeader = 33
        ppLayoutComparison = 34
        ppLayoutContentWithCaption = 35
        ppLayoutPictureWithCaption = 36
    End Enum

    Public Enum PpSlideSizeType
        ppSlideSizeOnScreen = 1
        ppSlideSizeLetterPaper = 2
        ppSlideSizeA4Paper = 3
        ppSlideSize35MM = 4
        ppSlideSizeOverhead = 5
        ppSlideSizeBanner = 6
        ppSlideSizeCustom = 7
        ppSlideSizeLedgerPaper = 8
        ppSlideSizeA3Paper = 9
        ppSlideSizeB4ISOPaper = 10
        ppSlideSizeB5ISOPaper = 11
        ppSlideSizeB4JISPaper = 12
        ppSlideSizeB5JISPaper = 13
        ppSlideSizeOnScreen16x9 = 15
        ppSlideSizeOnScreen16x10 = 16
    End Enum

    ''' <summary>
    ''' PowerPoint's PpSoundEffectType also defines ppSoundStopPrevious = 1, ppSoundFile = 2 and
    ''' ppSoundEffectsMixed = -2; this stub declares only ppSoundNone.
    ''' </summary>
    Public Enum PpSoundEffectType
        ppSoundNone = 0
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

    Public Enum XlTrendlineType
        xlLinear = -4132
        xlLogarithmic = -4133
        xlPolynomial = 3
        xlPower = 4
        xlExponential = 5
        xlMovingAvg = 6
    End Enum

End Namespace
