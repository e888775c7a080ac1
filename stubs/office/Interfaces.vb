' Compile-time stand-in for the Office primary interop assembly office.dll (Microsoft.Office.Core),
' replaced by the real one on Windows: the COM interfaces and the members that 002, 003 and 004
' read. Declared in VB.NET because TextRange2.Paragraphs is an indexed property, which C# can use
' on a COM interface but cannot declare. The GUIDs are fixed placeholders, not Office's.

Imports System.Collections
Imports System.Runtime.InteropServices

Namespace Microsoft.Office.Core

    ''' <summary>
    ''' Declares read-only COM interfaces for Office shape and text formatting, chained so that a
    ''' TextRange2 leads to Font2 and ParagraphFormat2, those lead to fill, line, shadow, glow and
    ''' bullet formats, and those lead to ColorFormat. No member has a body. Every property is
    ''' ReadOnly here, but in the Office library many of them, such as ColorFormat.RGB and
    ''' Font2.Bold, can also be set.
    ''' </summary>
    <ComImport, Guid("bd735ecb-a8ca-52fe-acb6-49c33a52956a")>
    Public Interface ColorFormat
        ReadOnly Property RGB As Integer
        ReadOnly Property ObjectThemeColor As MsoThemeColorIndex
    End Interface

    <ComImport, Guid("a491e92c-5e37-501a-9c1e-9bed68f9b36a")>
    Public Interface FillFormat
        ReadOnly Property [Type] As MsoFillType
        ReadOnly Property Transparency As Single
        ReadOnly Property ForeColor As ColorFormat
        ReadOnly Property GradientColorType As MsoGradientColorType
        ReadOnly Property GradientStops As GradientStops
        ReadOnly Property GradientStyle As MsoGradientStyle
        ReadOnly Property GradientVariant As Integer
        ReadOnly Property PresetGradientType As MsoPresetGradientType
        ReadOnly Property TextureType As MsoTextureType
        ReadOnly Property PresetTexture As MsoPresetTexture
        ReadOnly Property TextureName As String
        ReadOnly Property TextureTile As MsoTriState
        ReadOnly Property TextureAlignment As MsoTextureAlignment
        ReadOnly Property TextureOffsetX As Single
        ReadOnly Property TextureOffsetY As Single
        ReadOnly Property TextureHorizontalScale As Single
        ReadOnly Property TextureVerticalScale As Single
        ReadOnly Property RotateWithObject As MsoTriState
    End Interface

    ''' <summary>
    ''' Only Count and enumeration are declared here, while the Office interface also has an indexed
    ''' Item property, so with this stub the stops can be reached only by For Each.
    ''' </summary>
    <ComImport, Guid("849fcd63-dd9a-5538-9a68-37e9430b6a4c")>
    Public Interface GradientStops
        Inherits IEnumerable
        ReadOnly Property Count As Integer
    End Interface

    <ComImport, Guid("167302e3-bf83-5b78-8171-ccbbb5be77bb")>
    Public Interface GradientStop
        ReadOnly Property Color As ColorFormat
        ReadOnly Property Position As Single
        ReadOnly Property Transparency As Single
    End Interface

    <ComImport, Guid("2b60ee8f-aa1b-5050-b67f-d78bd27903ca")>
    Public Interface LineFormat
        ReadOnly Property Visible As MsoTriState
        ReadOnly Property Transparency As Single
        ReadOnly Property ForeColor As ColorFormat
        ReadOnly Property Weight As Single
        ReadOnly Property Style As MsoLineStyle
        ReadOnly Property DashStyle As MsoLineDashStyle
        ReadOnly Property BeginArrowheadStyle As MsoArrowheadStyle
        ReadOnly Property BeginArrowheadWidth As MsoArrowheadWidth
        ReadOnly Property BeginArrowheadLength As MsoArrowheadLength
        ReadOnly Property EndArrowheadStyle As MsoArrowheadStyle
        ReadOnly Property EndArrowheadWidth As MsoArrowheadWidth
        ReadOnly Property EndArrowheadLength As MsoArrowheadLength
    End Interface

    <ComImport, Guid("73b578d1-8738-577b-b4c4-3b038cd74a73")>
    Public Interface ShadowFormat
        ReadOnly Property Style As MsoShadowStyle
        ReadOnly Property [Type] As MsoShadowType
        ReadOnly Property ForeColor As ColorFormat
        ReadOnly Property Transparency As Single
        ReadOnly Property Size As Single
        ReadOnly Property Blur As Single
        ReadOnly Property OffsetX As Single
        ReadOnly Property OffsetY As Single
    End Interface

    <ComImport, Guid("55b06ea8-f180-5a09-91ef-8f60e7ccf08c")>
    Public Interface GlowFormat
        ReadOnly Property Radius As Single
        ReadOnly Property Color As ColorFormat
    End Interface

    <ComImport, Guid("5f9c9d4b-9c0d-527f-8c5a-8b93aafffe67")>
    Public Interface ReflectionFormat
        ReadOnly Property [Type] As MsoReflectionType
    End Interface

    <ComImport, Guid("9e732785-23ff-5171-8e37-5ab3784c5e77")>
    Public Interface SoftEdgeFormat
        ReadOnly Property [Type] As MsoSoftEdgeType
    End Interface

    <ComImport, Guid("1acd88b3-18cb-5eaa-bdc1-0cc2cd8b5e15")>
    Public Interface Font2
        ReadOnly Property Name As String
        ReadOnly Property NameFarEast As String
        ReadOnly Property Size As Single
        ReadOnly Property Bold As MsoTriState
        ReadOnly Property Italic As MsoTriState
        ReadOnly Property UnderlineStyle As MsoTextUnderlineType
        ReadOnly Property UnderlineColor As ColorFormat
        ReadOnly Property StrikeThrough As MsoTriState
        ReadOnly Property DoubleStrikeThrough As MsoTriState
        ReadOnly Property Superscript As MsoTriState
        ReadOnly Property Subscript As MsoTriState
        ReadOnly Property BaselineOffset As Single
        ReadOnly Property Smallcaps As MsoTriState
        ReadOnly Property Allcaps As MsoTriState
        ReadOnly Property Equalize As MsoTriState
        ReadOnly Property Spacing As Single
        ReadOnly Property Kerning As Single
        ReadOnly Property Fill As FillFormat
        ReadOnly Property Line As LineFormat
        ReadOnly Property Shadow As ShadowFormat
        ReadOnly Property Glow As GlowFormat
        ReadOnly Property Reflection As ReflectionFormat
        ReadOnly Property SoftEdgeFormat As MsoSoftEdgeType
        ReadOnly Property WordArtformat As MsoPresetTextEffect
    End Interface

    <ComImport, Guid("3946399a-0eb3-50c8-8657-8c25d2d14ad3")>
    Public Interface ParagraphFormat2
        ReadOnly Property Alignment As MsoParagraphAlignment
        ReadOnly Property BaselineAlignment As MsoBaselineAlignment
        ReadOnly Property Bullet As BulletFormat2
        ReadOnly Property IndentLevel As Integer
        ReadOnly Property LeftIndent As Single
        ReadOnly Property RightIndent As Single
        ReadOnly Property FirstLineIndent As Single
        ReadOnly Property SpaceBefore As Single
        ReadOnly Property SpaceAfter As Single
        ReadOnly Property SpaceWithin As Single
        ReadOnly Property TextDirection As MsoTextDirection
    End Interface

    <ComImport, Guid("36412761-7fd8-56e5-a5b3-ca0665604d4a")>
    Public Interface BulletFormat2
        ReadOnly Property [Type] As MsoBulletType
        ReadOnly Property Font As Font2
        ReadOnly Property Character As Integer
        ReadOnly Property Style As MsoNumberedBulletStyle
        ReadOnly Property RelativeSize As Single
        ReadOnly Property StartValue As Integer
        ReadOnly Property Number As Integer
    End Interface

    <ComImport, Guid("9a6cfe0b-fc27-5957-86b9-27ac81766848")>
    Public Interface TextRange2
        ReadOnly Property Text As String
        ReadOnly Property Count As Integer
        ReadOnly Property Font As Font2
        ReadOnly Property ParagraphFormat As ParagraphFormat2
        ReadOnly Property Paragraphs(Optional Start As Integer = -1, Optional Length As Integer = -1) As TextRange2
    End Interface

    <ComImport, Guid("1af8bf6c-504a-5fd9-87b8-10a3ab59f306")>
    Public Interface TextColumn2
        ReadOnly Property Number As Integer
        ReadOnly Property Spacing As Single
    End Interface

    <ComImport, Guid("da078a0a-bb0e-5ceb-8140-d1ae5511edd2")>
    Public Interface SmartArt
        ReadOnly Property QuickStyle As SmartArtQuickStyle
    End Interface

    <ComImport, Guid("64c7cb0b-6a01-54a9-a0b3-4405d8e850fe")>
    Public Interface SmartArtQuickStyle
        ReadOnly Property Name As String
    End Interface

End Namespace
