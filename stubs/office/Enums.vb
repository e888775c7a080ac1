' Compile-time stand-in for the Office primary interop assembly office.dll (Microsoft.Office.Core),
' replaced by the real one on Windows: the enumerations and members that 002, 003 and 004 use,
' with their real values.

Namespace Microsoft.Office.Core

    ''' <summary>
    ''' Declares Office Core enumerations as plain Integer enums. Many of them list only part of
    ''' Office's set, so a value PowerPoint returns may have no name here. Such a value still
    ''' converts to the enum type, because Visual Basic enums accept any Integer, but ToString gives
    ''' the bare number and a Select Case over the named members falls through.
    ''' </summary>
    Public Enum MsoArrowheadLength
        msoArrowheadShort = 1
        msoArrowheadLengthMedium = 2
        msoArrowheadLong = 3
    End Enum

    Public Enum MsoArrowheadStyle
        msoArrowheadStyleMixed = -2
        msoArrowheadNone = 1
        msoArrowheadTriangle = 2
        msoArrowheadOpen = 3
        msoArrowheadStealth = 4
        msoArrowheadDiamond = 5
        msoArrowheadOval = 6
    End Enum

    Public Enum MsoArrowheadWidth
        msoArrowheadNarrow = 1
        msoArrowheadWidthMedium = 2
        msoArrowheadWide = 3
    End Enum

    ''' <summary>
    ''' Office also names msoShapeMixed (-2), the gap values msoShapeUpDownArrowCallout (58) and
    ''' msoShapeLineCallout2 (110), msoShapeNotPrimitive (138) and the shapes between 169 and 178,
    ''' and none of these are named here.
    ''' </summary>
    Public Enum MsoAutoShapeType
        msoShapeRectangle = 1
        msoShapeParallelogram = 2
        msoShapeTrapezoid = 3
        msoShapeDiamond = 4
        msoShapeRoundedRectangle = 5
        msoShapeOctagon = 6
        msoShapeIsoscelesTriangle = 7
        msoShapeRightTriangle = 8
        msoShapeOval = 9
        msoShapeHexagon = 10
        msoShapeCross = 11
        msoShapeRegularPentagon = 12
        msoShapeCan = 13
        msoShapeCube = 14
        msoShapeBevel = 15
        msoShapeFoldedCorner = 16
        msoShapeSmileyFace = 17
        msoShapeDonut = 18
        msoShapeNoSymbol = 19
        msoShapeBlockArc = 20
        msoShapeHeart = 21
        msoShapeLightningBolt = 22
        msoShapeSun = 23
        msoShapeMoon = 24
        msoShapeArc = 25
        msoShapeDoubleBracket = 26
        msoShapeDoubleBrace = 27
        msoShapePlaque = 28
        msoShapeLeftBracket = 29
        msoShapeRightBracket = 30
        msoShapeLeftBrace = 31
        msoShapeRightBrace = 32
        msoShapeRightArrow = 33
        msoShapeLeftArrow = 34
        msoShapeUpArrow = 35
        msoShapeDownArrow = 36
        msoShapeLeftRightArrow = 37
        msoShapeUpDownArrow = 38
        msoShapeQuadArrow = 39
        msoShapeLeftRightUpArrow = 40
        msoShapeBentArrow = 41
        msoShapeUTurnArrow = 42
        msoShapeLeftUpArrow = 43
        msoShapeBentUpArrow = 44
        msoShapeCurvedRightArrow = 45
        msoShapeCurvedLeftArrow = 46
        msoShapeCurvedUpArrow = 47
        msoShapeCurvedDownArrow = 48
        msoShapeStripedRightArrow = 49
        msoShapeNotchedRightArrow = 50
        msoShapePentagon = 51
        msoShapeChevron = 52
        msoShapeRightArrowCallout = 53
        msoShapeLeftArrowCallout = 54
        msoShapeUpArrowCallout = 55
        msoShapeDownArrowCallout = 56
        msoShapeLeftRightArrowCallout = 57
        msoShapeQuadArrowCallout = 59
        msoShapeCircularArrow = 60
        msoShapeFlowchartProcess = 61
        msoShapeFlowchartAlternateProcess = 62
        msoShapeFlowchartDecision = 63
        msoShapeFlowchartData = 64
        msoShapeFlowchartPredefinedProcess = 65
        msoShapeFlowchartInternalStorage = 66
        msoShapeFlowchartDocument = 67
        msoShapeFlowchartMultidocument = 68
        msoShapeFlowchartTerminator = 69
        msoShapeFlowchartPreparation = 70
        msoShapeFlowchartManualInput = 71
        msoShapeFlowchartManualOperation = 72
        msoShapeFlowchartConnector = 73
        msoShapeFlowchartOffpageConnector = 74
        msoShapeFlowchartCard = 75
        msoShapeFlowchartPunchedTape = 76
        msoShapeFlowchartSummingJunction = 77
        msoShapeFlowchartOr = 78
        msoShapeFlowchartCollate = 79
        msoShapeFlowchartSort = 80
        msoShapeFlowchartExtract = 81
        msoShapeFlowchartMerge = 82
        msoShapeFlowchartStoredData = 83
        msoShapeFlowchartDelay = 84
        msoShapeFlowchartSequentialAccessStorage = 85
        msoShapeFlowchartMagneticDisk = 86
        msoShapeFlowchartDirectAccessStorage = 87
        msoShapeFlowchartDisplay = 88
        msoShapeExplosion1 = 89
        msoShapeExplosion2 = 90
        msoShape4pointStar = 91
        msoShape5pointStar = 92
        msoShape8pointStar = 93
        msoShape16pointStar = 94
        msoShape24pointStar = 95
        msoShape32pointStar = 96
        msoShapeUpRibbon = 97
        msoShapeDownRibbon = 98
        msoShapeCurvedUpRibbon = 99
        msoShapeCurvedDownRibbon = 100
        msoShapeVerticalScroll = 101
        msoShapeHorizontalScroll = 102
        msoShapeWave = 103
        msoShapeDoubleWave = 104
        msoShapeRectangularCallout = 105
        msoShapeRoundedRectangularCallout = 106
        msoShapeOvalCallout = 107
        msoShapeCloudCallout = 108
        msoShapeLineCallout1 = 109
        msoShapeLineCallout3 = 111
        msoShapeLineCallout4 = 112
        msoShapeLineCallout1AccentBar = 113
        msoShapeLineCallout3AccentBar = 115
        msoShapeLineCallout4AccentBar = 116
        msoShapeLineCallout1NoBorder = 117
        msoShapeLineCallout3NoBorder = 119
        msoShapeLineCallout4NoBorder = 120
        msoShapeLineCallout1BorderandAccentBar = 121
        msoShapeLineCallout3BorderandAccentBar = 123
        msoShapeLineCallout4BorderandAccentBar = 124
        msoShapeDiagonalStripe = 141
        msoShapePie = 142
        msoShapeDecagon = 144
        msoShapeHeptagon = 145
        msoShapeDodecagon = 146
        msoShape6pointStar = 147
        msoShape7pointStar = 148
        msoShape10pointStar = 149
        msoShape12pointStar = 150
        msoShapeRound1Rectangle = 151
        msoShapeRound2SameRectangle = 152
        msoShapeRound2DiagRectangle = 153
        msoShapeSnipRoundRectangle = 154
        msoShapeSnip1Rectangle = 155
        msoShapeSnip2SameRectangle = 156
        msoShapeSnip2DiagRectangle = 157
        msoShapeFrame = 158
        msoShapeHalfFrame = 159
        msoShapeTear = 160
        msoShapeChord = 161
        msoShapeCorner = 162
        msoShapeMathPlus = 163
        msoShapeMathMinus = 164
        msoShapeMathMultiply = 165
        msoShapeMathDivide = 166
        msoShapeMathEqual = 167
        msoShapeMathNotEqual = 168
        msoShapeCloud = 179
    End Enum

    Public Enum MsoAutoSize
        msoAutoSizeNone = 0
        msoAutoSizeShapeToFitText = 1
        msoAutoSizeTextToFitShape = 2
    End Enum

    Public Enum MsoBackgroundStyleIndex
        msoBackgroundStyleMixed = -2
        msoBackgroundStyleNotAPreset = 0
        msoBackgroundStylePreset1 = 1
        msoBackgroundStylePreset2 = 2
        msoBackgroundStylePreset3 = 3
        msoBackgroundStylePreset4 = 4
        msoBackgroundStylePreset5 = 5
        msoBackgroundStylePreset6 = 6
        msoBackgroundStylePreset7 = 7
        msoBackgroundStylePreset8 = 8
        msoBackgroundStylePreset9 = 9
        msoBackgroundStylePreset10 = 10
        msoBackgroundStylePreset11 = 11
        msoBackgroundStylePreset12 = 12
    End Enum

    Public Enum MsoBaselineAlignment
        msoBaselineAlignMixed = -2
        msoBaselineAlignBaseline = 1
        msoBaselineAlignTop = 2
        msoBaselineAlignCenter = 3
        msoBaselineAlignFarEast50 = 4
        msoBaselineAlignAuto = 5
    End Enum

    Public Enum MsoBevelType
        msoBevelNone = 1
        msoBevelRelaxedInset = 2
        msoBevelCircle = 3
        msoBevelSlope = 4
        msoBevelCross = 5
        msoBevelAngle = 6
        msoBevelSoftRound = 7
        msoBevelConvex = 8
        msoBevelCoolSlant = 9
        msoBevelDivot = 10
        msoBevelRiblet = 11
        msoBevelHardEdge = 12
        msoBevelArtDeco = 13
    End Enum

    Public Enum MsoBulletType
        msoBulletMixed = -2
        msoBulletNone = 0
        msoBulletUnnumbered = 1
        msoBulletNumbered = 2
        msoBulletPicture = 3
    End Enum

    Public Enum MsoConnectorType
        msoConnectorStraight = 1
        msoConnectorElbow = 2
        msoConnectorCurve = 3
    End Enum

    Public Enum MsoEditingType
        msoEditingAuto = 0
        msoEditingCorner = 1
        msoEditingSmooth = 2
        msoEditingSymmetric = 3
    End Enum

    ''' <summary>
    ''' Office also defines msoExtrusionColorTypeMixed (-2) and msoExtrusionColorCustom (2).
    ''' </summary>
    Public Enum MsoExtrusionColorType
        msoExtrusionColorAutomatic = 1
    End Enum

    ''' <summary>
    ''' Office also defines msoFillMixed (-2) and msoFillBackground (5), which explains the gap
    ''' before msoFillPicture.
    ''' </summary>
    Public Enum MsoFillType
        msoFillSolid = 1
        msoFillPatterned = 2
        msoFillGradient = 3
        msoFillTextured = 4
        msoFillPicture = 6
    End Enum

    Public Enum MsoGradientColorType
        msoGradientColorMixed = -2
        msoGradientOneColor = 1
        msoGradientTwoColors = 2
        msoGradientPresetColors = 3
        msoGradientMultiColor = 4
    End Enum

    Public Enum MsoGradientStyle
        msoGradientMixed = -2
        msoGradientHorizontal = 1
        msoGradientVertical = 2
        msoGradientDiagonalUp = 3
        msoGradientDiagonalDown = 4
        msoGradientFromCorner = 5
        msoGradientFromTitle = 6
        msoGradientFromCenter = 7
    End Enum

    Public Enum MsoHorizontalAnchor
        msoAnchorNone = 1
        msoAnchorCenter = 2
    End Enum

    Public Enum MsoHyperlinkType
        msoHyperlinkRange = 0
        msoHyperlinkShape = 1
        msoHyperlinkInlineShape = 2
    End Enum

    ''' <summary>
    ''' Office's legacy light rigs 1 through 12 are not named here, so only the preset rigs 13
    ''' through 27 have names.
    ''' </summary>
    Public Enum MsoLightRigType
        msoLightRigMixed = -2
        msoLightRigThreePoint = 13
        msoLightRigBalanced = 14
        msoLightRigSoft = 15
        msoLightRigHarsh = 16
        msoLightRigFlood = 17
        msoLightRigContrasting = 18
        msoLightRigMorning = 19
        msoLightRigSunrise = 20
        msoLightRigSunset = 21
        msoLightRigChilly = 22
        msoLightRigFreezing = 23
        msoLightRigFlat = 24
        msoLightRigTwoPoint = 25
        msoLightRigGlow = 26
        msoLightRigBrightRoom = 27
    End Enum

    Public Enum MsoLineDashStyle
        msoLineDashStyleMixed = -2
        msoLineSolid = 1
        msoLineSquareDot = 2
        msoLineRoundDot = 3
        msoLineDash = 4
        msoLineDashDot = 5
        msoLineDashDotDot = 6
        msoLineLongDash = 7
        msoLineLongDashDot = 8
        msoLineLongDashDotDot = 9
        msoLineSysDash = 10
        msoLineSysDot = 11
        msoLineSysDashDot = 12
    End Enum

    Public Enum MsoLineStyle
        msoLineStyleMixed = -2
        msoLineSingle = 1
        msoLineThinThin = 2
        msoLineThinThick = 3
        msoLineThickThin = 4
        msoLineThickBetweenThin = 5
    End Enum

    ''' <summary>
    ''' Gaps such as 19, 20 and 23 to 25 are Office bullet styles that are not named here.
    ''' </summary>
    Public Enum MsoNumberedBulletStyle
        msoBulletStyleMixed = -2
        msoBulletAlphaLCPeriod = 0
        msoBulletAlphaUCPeriod = 1
        msoBulletArabicParenRight = 2
        msoBulletArabicPeriod = 3
        msoBulletRomanLCParenBoth = 4
        msoBulletRomanLCParenRight = 5
        msoBulletRomanLCPeriod = 6
        msoBulletRomanUCPeriod = 7
        msoBulletAlphaLCParenBoth = 8
        msoBulletAlphaLCParenRight = 9
        msoBulletAlphaUCParenBoth = 10
        msoBulletAlphaUCParenRight = 11
        msoBulletArabicParenBoth = 12
        msoBulletArabicPlain = 13
        msoBulletRomanUCParenBoth = 14
        msoBulletRomanUCParenRight = 15
        msoBulletSimpChinPlain = 16
        msoBulletSimpChinPeriod = 17
        msoBulletCircleNumDBPlain = 18
        msoBulletTradChinPlain = 21
        msoBulletTradChinPeriod = 22
        msoBulletKanjiKoreanPlain = 26
        msoBulletKanjiKoreanPeriod = 27
        msoBulletKanjiSimpChinDBPeriod = 38
    End Enum

    Public Enum MsoOrientation
        msoOrientationHorizontal = 1
        msoOrientationVertical = 2
    End Enum

    ''' <summary>
    ''' Office also defines msoAlignThaiDistribute (6) and msoAlignJustifyLow (7).
    ''' </summary>
    Public Enum MsoParagraphAlignment
        msoAlignMixed = -2
        msoAlignLeft = 1
        msoAlignCenter = 2
        msoAlignRight = 3
        msoAlignJustify = 4
        msoAlignDistribute = 5
    End Enum

    ''' <summary>
    ''' Office's legacy cameras 1 through 18 and the values in the other gaps are presets that are
    ''' not named here.
    ''' </summary>
    Public Enum MsoPresetCamera
        msoPresetCameraMixed = -2
        msoCameraOrthographicFront = 19
        msoCameraIsometricTopUp = 20
        msoCameraIsometricBottomDown = 23
        msoCameraIsometricLeftDown = 25
        msoCameraIsometricRightUp = 26
        msoCameraIsometricOffAxis1Left = 28
        msoCameraIsometricOffAxis1Right = 29
        msoCameraIsometricOffAxis1Top = 30
        msoCameraIsometricOffAxis2Left = 31
        msoCameraIsometricOffAxis2Right = 32
        msoCameraIsometricOffAxis2Top = 33
        msoCameraObliqueTopLeft = 40
        msoCameraObliqueTopRight = 42
        msoCameraObliqueBottomLeft = 45
        msoCameraObliqueBottomRight = 47
        msoCameraPerspectiveFront = 48
        msoCameraPerspectiveLeft = 49
        msoCameraPerspectiveRight = 50
        msoCameraPerspectiveAbove = 51
        msoCameraPerspectiveBelow = 52
        msoCameraPerspectiveContrastingLeftFacing = 55
        msoCameraPerspectiveContrastingRightFacing = 56
        msoCameraPerspectiveHeroicExtremeLeftFacing = 59
        msoCameraPerspectiveHeroicExtremeRightFacing = 60
        msoCameraPerspectiveRelaxed = 61
        msoCameraPerspectiveRelaxedModerately = 62
    End Enum

    Public Enum MsoPresetGradientType
        msoPresetGradientMixed = -2
        msoGradientEarlySunset = 1
        msoGradientLateSunset = 2
        msoGradientNightfall = 3
        msoGradientDaybreak = 4
        msoGradientHorizon = 5
        msoGradientDesert = 6
        msoGradientOcean = 7
        msoGradientCalmWater = 8
        msoGradientFire = 9
        msoGradientFog = 10
        msoGradientMoss = 11
        msoGradientPeacock = 12
        msoGradientWheat = 13
        msoGradientParchment = 14
        msoGradientMahogany = 15
        msoGradientRainbow = 16
        msoGradientRainbowII = 17
        msoGradientGold = 18
        msoGradientGoldII = 19
        msoGradientBrass = 20
        msoGradientChrome = 21
        msoGradientChromeII = 22
        msoGradientSilver = 23
        msoGradientSapphire = 24
    End Enum

    Public Enum MsoPresetMaterial
        msoPresetMaterialMixed = -2
        msoMaterialMatte = 1
        msoMaterialPlastic = 2
        msoMaterialMetal = 3
        msoMaterialWireFrame = 4
        msoMaterialMatte2 = 5
        msoMaterialPlastic2 = 6
        msoMaterialMetal2 = 7
        msoMaterialWarmMatte = 8
        msoMaterialTranslucentPowder = 9
        msoMaterialPowder = 10
        msoMaterialDarkEdge = 11
        msoMaterialSoftEdge = 12
        msoMaterialClear = 13
        msoMaterialFlat = 14
    End Enum

    Public Enum MsoPresetTextEffect
        msoTextEffectMixed = -2
        msoTextEffect1 = 0
        msoTextEffect2 = 1
        msoTextEffect3 = 2
        msoTextEffect4 = 3
        msoTextEffect5 = 4
        msoTextEffect6 = 5
        msoTextEffect7 = 6
        msoTextEffect8 = 7
        msoTextEffect9 = 8
        msoTextEffect10 = 9
        msoTextEffect11 = 10
        msoTextEffect12 = 11
        msoTextEffect13 = 12
        msoTextEffect14 = 13
        msoTextEffect15 = 14
        msoTextEffect16 = 15
        msoTextEffect17 = 16
        msoTextEffect18 = 17
        msoTextEffect19 = 18
        msoTextEffect20 = 19
    End Enum

    Public Enum MsoPresetTextEffectShape
        msoTextEffectShapePlainText = 1
        msoTextEffectShapeStop = 2
        msoTextEffectShapeTriangleUp = 3
        msoTextEffectShapeTriangleDown = 4
        msoTextEffectShapeChevronUp = 5
        msoTextEffectShapeChevronDown = 6
        msoTextEffectShapeRingInside = 7
        msoTextEffectShapeRingOutside = 8
        msoTextEffectShapeArchUpCurve = 9
        msoTextEffectShapeArchDownCurve = 10
        msoTextEffectShapeCircleCurve = 11
        msoTextEffectShapeButtonCurve = 12
        msoTextEffectShapeArchUpPour = 13
        msoTextEffectShapeArchDownPour = 14
        msoTextEffectShapeCirclePour = 15
        msoTextEffectShapeButtonPour = 16
        msoTextEffectShapeCurveUp = 17
        msoTextEffectShapeCurveDown = 18
        msoTextEffectShapeCanUp = 19
        msoTextEffectShapeCanDown = 20
        msoTextEffectShapeWave1 = 21
        msoTextEffectShapeWave2 = 22
        msoTextEffectShapeDoubleWave1 = 23
        msoTextEffectShapeDoubleWave2 = 24
        msoTextEffectShapeInflate = 25
        msoTextEffectShapeDeflate = 26
        msoTextEffectShapeInflateBottom = 27
        msoTextEffectShapeDeflateBottom = 28
        msoTextEffectShapeInflateTop = 29
        msoTextEffectShapeDeflateTop = 30
        msoTextEffectShapeDeflateInflate = 31
        msoTextEffectShapeDeflateInflateDeflate = 32
        msoTextEffectShapeFadeRight = 33
        msoTextEffectShapeFadeLeft = 34
        msoTextEffectShapeFadeUp = 35
        msoTextEffectShapeFadeDown = 36
        msoTextEffectShapeSlantUp = 37
        msoTextEffectShapeSlantDown = 38
        msoTextEffectShapeCascadeUp = 39
        msoTextEffectShapeCascadeDown = 40
    End Enum

    Public Enum MsoPresetTexture
        msoPresetTextureMixed = -2
        msoTexturePapyrus = 1
        msoTextureCanvas = 2
        msoTextureDenim = 3
        msoTextureWovenMat = 4
        msoTextureWaterDroplets = 5
        msoTexturePaperBag = 6
        msoTextureFishFossil = 7
        msoTextureSand = 8
        msoTextureGreenMarble = 9
        msoTextureWhiteMarble = 10
        msoTextureBrownMarble = 11
        msoTextureGranite = 12
        msoTextureNewsprint = 13
        msoTextureRecycledPaper = 14
        msoTextureParchment = 15
        msoTextureStationery = 16
        msoTextureBlueTissuePaper = 17
        msoTexturePinkTissuePaper = 18
        msoTexturePurpleMesh = 19
        msoTextureBouquet = 20
        msoTextureCork = 21
        msoTextureWalnut = 22
        msoTextureOak = 23
        msoTextureMediumWood = 24
    End Enum

    Public Enum MsoReflectionType
        msoReflectionTypeMixed = -2
        msoReflectionTypeNone = 0
        msoReflectionType1 = 1
        msoReflectionType2 = 2
        msoReflectionType3 = 3
        msoReflectionType4 = 4
        msoReflectionType5 = 5
        msoReflectionType6 = 6
        msoReflectionType7 = 7
        msoReflectionType8 = 8
        msoReflectionType9 = 9
    End Enum

    Public Enum MsoSegmentType
        msoSegmentLine = 0
        msoSegmentCurve = 1
    End Enum

    Public Enum MsoShadowStyle
        msoShadowStyleInnerShadow = 1
        msoShadowStyleOuterShadow = 2
    End Enum

    ''' <summary>
    ''' Only the mixed value is named here, while Office numbers its preset shadows from msoShadow1
    ''' (1) upward.
    ''' </summary>
    Public Enum MsoShadowType
        msoShadowMixed = -2
    End Enum

    Public Enum MsoShapeStyleIndex
        msoShapeStyleNotAPreset = 0
        msoShapeStylePreset1 = 1
        msoShapeStylePreset2 = 2
        msoShapeStylePreset3 = 3
        msoShapeStylePreset4 = 4
        msoShapeStylePreset5 = 5
        msoShapeStylePreset6 = 6
        msoShapeStylePreset7 = 7
        msoShapeStylePreset8 = 8
        msoShapeStylePreset9 = 9
        msoShapeStylePreset10 = 10
        msoShapeStylePreset11 = 11
        msoShapeStylePreset12 = 12
        msoShapeStylePreset13 = 13
        msoShapeStylePreset14 = 14
        msoShapeStylePreset15 = 15
        msoShapeStylePreset16 = 16
        msoShapeStylePreset17 = 17
        msoShapeStylePreset18 = 18
        msoShapeStylePreset19 = 19
        msoShapeStylePreset20 = 20
        msoShapeStylePreset21 = 21
        msoShapeStylePreset22 = 22
        msoShapeStylePreset23 = 23
        msoShapeStylePreset24 = 24
        msoShapeStylePreset25 = 25
        msoShapeStylePreset26 = 26
        msoShapeStylePreset27 = 27
        msoShapeStylePreset28 = 28
        msoShapeStylePreset29 = 29
        msoShapeStylePreset30 = 30
        msoShapeStylePreset31 = 31
        msoShapeStylePreset32 = 32
        msoShapeStylePreset33 = 33
        msoShapeStylePreset34 = 34
        msoShapeStylePreset35 = 35
        msoShapeStylePreset36 = 36
        msoShapeStylePreset37 = 37
        msoShapeStylePreset38 = 38
        msoShapeStylePreset39 = 39
        msoShapeStylePreset40 = 40
        msoShapeStylePreset41 = 41
        msoShapeStylePreset42 = 42
        msoLineStylePreset1 = 10001
        msoLineStylePreset2 = 10002
        msoLineStylePreset3 = 10003
        msoLineStylePreset4 = 10004
        msoLineStylePreset5 = 10005
        msoLineStylePreset6 = 10006
        msoLineStylePreset7 = 10007
        msoLineStylePreset8 = 10008
        msoLineStylePreset9 = 10009
        msoLineStylePreset10 = 10010
        msoLineStylePreset11 = 10011
        msoLineStylePreset12 = 10012
        msoLineStylePreset13 = 10013
        msoLineStylePreset14 = 10014
        msoLineStylePreset15 = 10015
        msoLineStylePreset16 = 10016
        msoLineStylePreset17 = 10017
        msoLineStylePreset18 = 10018
        msoLineStylePreset19 = 10019
        msoLineStylePreset20 = 10020
        msoLineStylePreset21 = 10021
    End Enum

    ''' <summary>
    ''' Office also defines msoShapeTypeMixed (-2), msoLinkedOLEObject (10), msoLinkedPicture (11),
    ''' msoTextEffect (15), msoScriptAnchor (18), msoCanvas (20), msoDiagram (21) and msoInk (22),
    ''' among others.
    ''' </summary>
    Public Enum MsoShapeType
        msoAutoShape = 1
        msoCallout = 2
        msoChart = 3
        msoComment = 4
        msoFreeform = 5
        msoGroup = 6
        msoEmbeddedOLEObject = 7
        msoFormControl = 8
        msoLine = 9
        msoOLEControlObject = 12
        msoPicture = 13
        msoPlaceholder = 14
        msoMedia = 16
        msoTextBox = 17
        msoTable = 19
        msoSmartArt = 24
    End Enum

    Public Enum MsoSoftEdgeType
        msoSoftEdgeTypeNone = 0
        msoSoftEdgeType1 = 1
        msoSoftEdgeType2 = 2
        msoSoftEdgeType3 = 3
        msoSoftEdgeType4 = 4
        msoSoftEdgeType5 = 5
        msoSoftEdgeType6 = 6
    End Enum

    Public Enum MsoTextDirection
        msoTextDirectionMixed = -2
        msoTextDirectionLeftToRight = 1
        msoTextDirectionRightToLeft = 2
    End Enum

    Public Enum MsoTextOrientation
        msoTextOrientationHorizontal = 1
        msoTextOrientationUpward = 2
        msoTextOrientationDownward = 3
        msoTextOrientationVerticalFarEast = 4
        msoTextOrientationVertical = 5
        msoTextOrientationHorizontalRotatedFarEast = 6
    End Enum

    ''' <summary>
    ''' Office also defines msoUnderlineMixed (-2) and msoUnderlineWords (1).
    ''' </summary>
    Public Enum MsoTextUnderlineType
        msoNoUnderline = 0
        msoUnderlineSingleLine = 2
        msoUnderlineDoubleLine = 3
        msoUnderlineHeavyLine = 4
        msoUnderlineDottedLine = 5
        msoUnderlineDottedHeavyLine = 6
        msoUnderlineDashLine = 7
        msoUnderlineDashHeavyLine = 8
        msoUnderlineDashLongLine = 9
        msoUnderlineDashLongHeavyLine = 10
        msoUnderlineDotDashLine = 11
        msoUnderlineDotDashHeavyLine = 12
        msoUnderlineDotDotDashLine = 13
        msoUnderlineDotDotDashHeavyLine = 14
        msoUnderlineWavyLine = 15
        msoUnderlineWavyHeavyLine = 16
        msoUnderlineWavyDoubleLine = 17
    End Enum

    Public Enum MsoTextureAlignment
        msoTextureAlignmentMixed = -2
        msoTextureTopLeft = 0
        msoTextureTop = 1
        msoTextureTopRight = 2
        msoTextureLeft = 3
        msoTextureCenter = 4
        msoTextureRight = 5
        msoTextureBottomLeft = 6
        msoTextureBottom = 7
        msoTextureBottomRight = 8
    End Enum

    ''' <summary>
    ''' Office also defines msoTextureTypeMixed (-2) and msoTextureUserDefined (2).
    ''' </summary>
    Public Enum MsoTextureType
        msoTexturePreset = 1
    End Enum

    Public Enum MsoThemeColorIndex
        msoThemeColorMixed = -2
        msoNotThemeColor = 0
        msoThemeColorDark1 = 1
        msoThemeColorLight1 = 2
        msoThemeColorDark2 = 3
        msoThemeColorLight2 = 4
        msoThemeColorAccent1 = 5
        msoThemeColorAccent2 = 6
        msoThemeColorAccent3 = 7
        msoThemeColorAccent4 = 8
        msoThemeColorAccent5 = 9
        msoThemeColorAccent6 = 10
        msoThemeColorHyperlink = 11
        msoThemeColorFollowedHyperlink = 12
        msoThemeColorText1 = 13
        msoThemeColorBackground1 = 14
        msoThemeColorText2 = 15
        msoThemeColorBackground2 = 16
    End Enum

    ''' <summary>
    ''' Office also defines msoCTrue (1) and msoTriStateToggle (-3), which are not named here.
    ''' </summary>
    Public Enum MsoTriState
        msoTriStateMixed = -2
        msoTrue = -1
        msoFalse = 0
    End Enum

    ''' <summary>
    ''' Office also defines msoVerticalAnchorMixed (-2), msoAnchorTopBaseline (2) and
    ''' msoAnchorBottomBaseLine (5).
    ''' </summary>
    Public Enum MsoVerticalAnchor
        msoAnchorTop = 1
        msoAnchorMiddle = 3
        msoAnchorBottom = 4
    End Enum

    ''' <summary>
    ''' Only the mixed value is named here, while Office numbers its warp formats from 0 upward.
    ''' </summary>
    Public Enum MsoWarpFormat
        msoWarpFormatMixed = -2
    End Enum

    ''' <summary>
    ''' Office also defines xlLabelPositionMixed (6), the value missing between 5 and 7.
    ''' </summary>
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
End Namespace
