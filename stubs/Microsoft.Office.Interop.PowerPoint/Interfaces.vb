' Compile-time stand-in for the PowerPoint primary interop assembly Microsoft.Office.Interop.PowerPoint,
' replaced by the real one on Windows: the COM interfaces and the members that 002 reads. Declared in
' VB.NET like stubs/office, so that default properties (Slides(i), Shapes(i), Sequence(i), ...) are
' C# indexers. The GUIDs are fixed placeholders, not Office's. ThreeDFormat and TimeLine are not
' declared here: 002 holds them itself as embedded (NoPIA) interop types, so the members that return
' them (Shape.ThreeD, TextFrame2.ThreeD, Slide/Master/CustomLayout.TimeLine) are typed late-bound
' (Object marked dynamic) and convert to 002's own types where 002 reads them.

Imports System.Collections
Imports System.Runtime.CompilerServices
Imports System.Runtime.InteropServices
Imports Microsoft.Office.Core

Namespace Microsoft.Office.Interop.PowerPoint

    ''' <summary>
    ''' Describes the PowerPoint object model as read-only COM interfaces, from
    ''' Application.Presentations through Presentations.Open to the slides, master and layouts, each
    ''' reaching its shapes and their text, fill, line, table, animation and action formats. Unlike
    ''' the real interop assembly, Application here has no CoClass attribute and inherits no event
    ''' interface, so New Application() does not compile against it. None of these interfaces carry
    ''' InterfaceType or DispId attributes, and each lists only some of PowerPoint's members, so
    ''' their member order is not PowerPoint's.
    ''' </summary>
    <ComImport, Guid("0683418e-84da-44e2-9d6c-c0e48f2942e2")>
    Public Interface Application
        Inherits _Application
    End Interface

    <ComImport, Guid("9484e682-aed2-48c3-9290-e7d9e54b014c")>
    Public Interface _Application
        ''' <summary>
        ''' Every property declared in these interfaces is ReadOnly, whereas PowerPoint lets many of
        ''' them be set (Shape.Left, Shape.Name and TextRange.Text, for example), so code that
        ''' assigns them does not compile against this file.
        ''' </summary>
        ReadOnly Property Presentations As Presentations
        ReadOnly Property Version As String
        ReadOnly Property Build As String
    End Interface

    <ComImport, Guid("72d1f1dc-4c3c-441f-bbec-3533aa9fbc3d")>
    Public Interface Presentations
        Function Open(FileName As String, Optional [ReadOnly] As MsoTriState = MsoTriState.msoFalse, Optional Untitled As MsoTriState = MsoTriState.msoFalse, Optional WithWindow As MsoTriState = MsoTriState.msoTrue) As Presentation
    End Interface

    <ComImport, Guid("03b5de37-e25e-4043-957c-3923d001b46f")>
    Public Interface Presentation
        ReadOnly Property FullName As String
        ReadOnly Property PageSetup As PageSetup
        ReadOnly Property SlideMaster As Master
        ReadOnly Property Slides As Slides
        Sub Close()
    End Interface

    <ComImport, Guid("fe54b4d7-0ef1-411f-97be-10ed47cedaaa")>
    Public Interface Slides
        Inherits IEnumerable
        ReadOnly Property Count As Integer
        Default ReadOnly Property Item(Index As Object) As Slide
    End Interface

    <ComImport, Guid("daccd5df-b1ef-4a93-bff9-c1a750901acd")>
    Public Interface Slide
        ReadOnly Property Name As String
        ReadOnly Property SlideIndex As Integer
        ReadOnly Property CustomLayout As CustomLayout
        ReadOnly Property DisplayMasterShapes As MsoTriState
        ReadOnly Property HeadersFooters As HeadersFooters
        ReadOnly Property Hyperlinks As Hyperlinks
        ReadOnly Property Shapes As Shapes
        <Dynamic> ReadOnly Property TimeLine As Object
    End Interface

    <ComImport, Guid("5587bb0b-c81d-4cb0-9087-e25082d53956")>
    Public Interface Shapes
        Inherits IEnumerable
        ReadOnly Property Count As Integer
        Default ReadOnly Property Item(Index As Object) As Shape
    End Interface

    <ComImport, Guid("41a5c610-5fc2-4568-857a-00386287e2ca")>
    Public Interface GroupShapes
        Inherits IEnumerable
        ReadOnly Property Count As Integer
        Default ReadOnly Property Item(Index As Object) As Shape
    End Interface

    <ComImport, Guid("14611303-1736-4ad1-ad5c-1f41613bdb4e")>
    Public Interface Shape
        ReadOnly Property Name As String
        ReadOnly Property [Type] As MsoShapeType
        ReadOnly Property AutoShapeType As MsoAutoShapeType
        ReadOnly Property ShapeStyle As MsoShapeStyleIndex
        ReadOnly Property BackgroundStyle As MsoBackgroundStyleIndex
        ReadOnly Property Left As Single
        ReadOnly Property Top As Single
        ReadOnly Property Width As Single
        ReadOnly Property Height As Single
        ReadOnly Property Rotation As Single
        ReadOnly Property HorizontalFlip As MsoTriState
        ReadOnly Property VerticalFlip As MsoTriState
        ReadOnly Property ZOrderPosition As Integer
        ReadOnly Property LockAspectRatio As MsoTriState
        ReadOnly Property Visible As MsoTriState
        ReadOnly Property AlternativeText As String
        ReadOnly Property Connector As MsoTriState
        ReadOnly Property ConnectorFormat As ConnectorFormat
        ReadOnly Property HasChart As MsoTriState
        ReadOnly Property HasTable As MsoTriState
        ReadOnly Property HasTextFrame As MsoTriState
        ReadOnly Property Table As Table
        ReadOnly Property TextFrame As TextFrame
        ReadOnly Property TextFrame2 As TextFrame2
        ReadOnly Property TextEffect As TextEffectFormat
        ReadOnly Property Fill As FillFormat
        ReadOnly Property Line As LineFormat
        ReadOnly Property Shadow As ShadowFormat
        ReadOnly Property Glow As GlowFormat
        ReadOnly Property SoftEdge As SoftEdgeFormat
        ReadOnly Property Reflection As ReflectionFormat
        <Dynamic> ReadOnly Property ThreeD As Object
        ReadOnly Property PictureFormat As PictureFormat
        ReadOnly Property PlaceholderFormat As PlaceholderFormat
        ReadOnly Property MediaType As PpMediaType
        ReadOnly Property OLEFormat As OLEFormat
        ReadOnly Property SmartArt As SmartArt
        ReadOnly Property GroupItems As GroupShapes
        ReadOnly Property Nodes As ShapeNodes
        ReadOnly Property ActionSettings As ActionSettings
        ReadOnly Property AnimationSettings As AnimationSettings
    End Interface

    <ComImport, Guid("8104cc80-6b3d-4605-9896-b2debde227dc")>
    Public Interface ShapeNodes
        Inherits IEnumerable
        ReadOnly Property Count As Integer
        Default ReadOnly Property Item(Index As Object) As ShapeNode
    End Interface

    <ComImport, Guid("2930ccc9-a020-4338-9e4b-cf7b29d3ec32")>
    Public Interface ShapeNode
        ReadOnly Property EditingType As MsoEditingType
        ReadOnly Property Points As Object
        ReadOnly Property SegmentType As MsoSegmentType
        ReadOnly Property Parent As Object
    End Interface

    <ComImport, Guid("552f24dd-ac7d-434c-900c-67636f58d074")>
    Public Interface ConnectorFormat
        ReadOnly Property [Type] As MsoConnectorType
    End Interface

    <ComImport, Guid("5cfce899-9325-4475-8af6-23e39f6e7507")>
    Public Interface OLEFormat
        ReadOnly Property ProgID As String
    End Interface

    <ComImport, Guid("5e0df6d1-c718-4ba5-a9f3-19c553fd0b69")>
    Public Interface ActionSettings
        Default ReadOnly Property Item(Index As PpMouseActivation) As ActionSetting
    End Interface

    <ComImport, Guid("60707785-427b-4f54-8d83-3c268a0cd07c")>
    Public Interface ActionSetting
        ReadOnly Property Action As PpActionType
        ReadOnly Property Hyperlink As Hyperlink
    End Interface

    <ComImport, Guid("759aa2dd-8d30-4db0-8993-38e733286caf")>
    Public Interface AnimationSettings
        ReadOnly Property AdvanceMode As PpAdvanceMode
        ReadOnly Property PlaySettings As PlaySettings
    End Interface

    <ComImport, Guid("055ef359-6f56-4d26-9d2a-5323321e6860")>
    Public Interface PlaySettings
        ReadOnly Property LoopUntilStopped As MsoTriState
        ReadOnly Property RewindMovie As MsoTriState
        ReadOnly Property HideWhileNotPlaying As MsoTriState
    End Interface

    <ComImport, Guid("153401ad-682b-4f5a-ac5b-4aebc0778d53")>
    Public Interface Hyperlinks
        Inherits IEnumerable
        ''' <summary>
        ''' Hyperlinks, CustomLayouts and Sequences declare no Item member here, unlike PowerPoint's
        ''' collections, which index their items from 1; their entries can be reached only by
        ''' enumerating them.
        ''' </summary>
        ReadOnly Property Count As Integer
    End Interface

    <ComImport, Guid("34d46446-ecf3-4c7f-bea1-1836a855cccc")>
    Public Interface Hyperlink
        ReadOnly Property [Type] As MsoHyperlinkType
        ReadOnly Property Address As String
        ReadOnly Property SubAddress As String
        ReadOnly Property ScreenTip As String
        ReadOnly Property TextToDisplay As String
    End Interface

    <ComImport, Guid("ece74b60-96bc-4196-b4d3-ce4a11b9f88c")>
    Public Interface Master
        ReadOnly Property Name As String
        ReadOnly Property BackgroundStyle As MsoBackgroundStyleIndex
        ReadOnly Property CustomLayouts As CustomLayouts
        ReadOnly Property HeadersFooters As HeadersFooters
        ReadOnly Property Shapes As Shapes
        <Dynamic> ReadOnly Property TimeLine As Object
    End Interface

    <ComImport, Guid("a53f4a26-77f9-4d87-a904-e57f6f940437")>
    Public Interface CustomLayouts
        Inherits IEnumerable
        ReadOnly Property Count As Integer
    End Interface

    <ComImport, Guid("4427e134-10b5-4970-a1d6-f35ad4555422")>
    Public Interface CustomLayout
        ReadOnly Property Name As String
        ReadOnly Property DisplayMasterShapes As MsoTriState
        ReadOnly Property HeadersFooters As HeadersFooters
        ReadOnly Property Shapes As Shapes
        <Dynamic> ReadOnly Property TimeLine As Object
    End Interface

    <ComImport, Guid("d4c62ae2-4707-4b82-8fea-d3c19c552346")>
    Public Interface HeadersFooters
        ReadOnly Property DateAndTime As HeaderFooter
        ReadOnly Property Header As HeaderFooter
        ReadOnly Property Footer As HeaderFooter
        ReadOnly Property SlideNumber As HeaderFooter
        ReadOnly Property DisplayOnTitleSlide As MsoTriState
    End Interface

    <ComImport, Guid("77693b5d-9fb0-4b10-93fe-fefba77a2ace")>
    Public Interface HeaderFooter
        ReadOnly Property Visible As MsoTriState
        ReadOnly Property Text As String
        ReadOnly Property UseFormat As MsoTriState
        ReadOnly Property Format As PpDateTimeFormat
    End Interface

    <ComImport, Guid("e7a13319-4cc1-44c0-aa74-f3e79bc5fbd5")>
    Public Interface PageSetup
        ReadOnly Property SlideSize As PpSlideSizeType
        ReadOnly Property SlideWidth As Single
        ReadOnly Property SlideHeight As Single
        ReadOnly Property FirstSlideNumber As Integer
        ReadOnly Property SlideOrientation As MsoOrientation
        ReadOnly Property NotesOrientation As MsoOrientation
    End Interface

    <ComImport, Guid("cfcac93b-b61e-4324-83ec-595f9ad14345")>
    Public Interface Table
        ReadOnly Property Columns As Columns
        ReadOnly Property Rows As Rows
        ReadOnly Property Style As TableStyle
        ReadOnly Property FirstRow As Boolean
        ReadOnly Property LastRow As Boolean
        ReadOnly Property FirstCol As Boolean
        ReadOnly Property LastCol As Boolean
        ReadOnly Property HorizBanding As Boolean
        ReadOnly Property VertBanding As Boolean
        Function Cell(Row As Integer, Column As Integer) As Cell
    End Interface

    <ComImport, Guid("958f0998-96a9-4e61-a312-4cc8ab3cfd54")>
    Public Interface Cell
        ReadOnly Property Shape As Shape
    End Interface

    <ComImport, Guid("0d550047-1212-401a-8f3e-58d9cab1a2f2")>
    Public Interface Columns
        ReadOnly Property Count As Integer
    End Interface

    <ComImport, Guid("0a5dfc77-d882-4871-83fc-3c5e358d64ff")>
    Public Interface Rows
        ReadOnly Property Count As Integer
    End Interface

    <ComImport, Guid("94965dfd-ddd2-4979-b212-492043d1e880")>
    Public Interface TableStyle
        ReadOnly Property Name As String
    End Interface

    <ComImport, Guid("553933e0-05c9-4b7e-b385-9b46f4ba7659")>
    Public Interface TextFrame
        ReadOnly Property TextRange As TextRange
        ReadOnly Property HasText As MsoTriState
        ReadOnly Property AutoSize As PpAutoSize
        ReadOnly Property WordWrap As MsoTriState
        ReadOnly Property Orientation As MsoTextOrientation
        ReadOnly Property VerticalAnchor As MsoVerticalAnchor
        ReadOnly Property MarginLeft As Single
        ReadOnly Property MarginRight As Single
        ReadOnly Property MarginTop As Single
        ReadOnly Property MarginBottom As Single
    End Interface

    <ComImport, Guid("f21abdbc-ccc7-4e64-820b-cff802aac825")>
    Public Interface TextRange
        ReadOnly Property Text As String
        ReadOnly Property Count As Integer
        ReadOnly Property Font As Font
        ReadOnly Property ParagraphFormat As ParagraphFormat
        Function Paragraphs(Optional Start As Integer = -1, Optional Length As Integer = -1) As TextRange
        Function Characters(Optional Start As Integer = -1, Optional Length As Integer = -1) As TextRange
    End Interface

    <ComImport, Guid("bf74bf35-5b29-4b2c-a0b6-02a2ae41b537")>
    Public Interface TextFrame2
        ReadOnly Property TextRange As TextRange2
        ReadOnly Property HasText As MsoTriState
        ReadOnly Property AutoSize As MsoAutoSize
        ReadOnly Property WordWrap As MsoTriState
        ReadOnly Property Orientation As MsoTextOrientation
        ReadOnly Property VerticalAnchor As MsoVerticalAnchor
        ReadOnly Property MarginLeft As Single
        ReadOnly Property MarginRight As Single
        ReadOnly Property MarginTop As Single
        ReadOnly Property MarginBottom As Single
        ReadOnly Property Column As TextColumn2
        ReadOnly Property WordArtFormat As MsoPresetTextEffect
        <Dynamic> ReadOnly Property ThreeD As Object
    End Interface

    <ComImport, Guid("ef3abd75-aaa2-4425-b0ed-bedc9323772f")>
    Public Interface TextEffectFormat
        ReadOnly Property PresetShape As MsoPresetTextEffectShape
    End Interface

    <ComImport, Guid("d50ca316-2287-455a-b29f-75e753f6bab1")>
    Public Interface Font
        ReadOnly Property Name As String
        ReadOnly Property Size As Single
        ReadOnly Property Color As ColorFormat
        ReadOnly Property Bold As MsoTriState
        ReadOnly Property Italic As MsoTriState
        ReadOnly Property Underline As MsoTriState
        ReadOnly Property Superscript As MsoTriState
        ReadOnly Property Subscript As MsoTriState
    End Interface

    <ComImport, Guid("2708bb79-847f-4146-bee0-6dc3ab63bf50")>
    Public Interface ParagraphFormat
        ReadOnly Property Alignment As PpParagraphAlignment
        ReadOnly Property BaseLineAlignment As PpBaselineAlignment
        ReadOnly Property Bullet As BulletFormat
        ReadOnly Property SpaceBefore As Single
        ReadOnly Property SpaceAfter As Single
        ReadOnly Property SpaceWithin As Single
        ReadOnly Property TextDirection As PpDirection
    End Interface

    <ComImport, Guid("6366ce75-3530-429c-af99-f9ae1a300df0")>
    Public Interface BulletFormat
        ReadOnly Property [Type] As PpBulletType
        ReadOnly Property Character As Integer
        ReadOnly Property Font As Font
        ReadOnly Property Style As PpNumberedBulletStyle
        ReadOnly Property RelativeSize As Single
        ReadOnly Property StartValue As Integer
        ReadOnly Property Number As Integer
    End Interface

    <ComImport, Guid("333788e8-4239-4444-a246-80f62d965f09")>
    Public Interface ColorFormat
        ReadOnly Property RGB As Integer
        ReadOnly Property ObjectThemeColor As MsoThemeColorIndex
    End Interface

    <ComImport, Guid("649546aa-0576-40db-90e7-72e371d15f7b")>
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

    <ComImport, Guid("b2a18431-ac46-45b3-8330-60c91e63046c")>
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

    <ComImport, Guid("bb8096e1-4ea5-4243-b019-cc96717ec4a3")>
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

    <ComImport, Guid("c01c1c34-87d1-42dc-a34b-5e6b2250daea")>
    Public Interface PictureFormat
        ReadOnly Property Brightness As Single
        ReadOnly Property Contrast As Single
        ReadOnly Property CropLeft As Single
        ReadOnly Property CropTop As Single
        ReadOnly Property CropRight As Single
        ReadOnly Property CropBottom As Single
        ReadOnly Property TransparencyColor As Integer
        ReadOnly Property TransparentBackground As MsoTriState
    End Interface

    <ComImport, Guid("77b382b0-9c84-4ded-a570-421b52bbe9c3")>
    Public Interface PlaceholderFormat
        ReadOnly Property [Type] As PpPlaceholderType
        ReadOnly Property ContainedType As MsoShapeType
    End Interface

    <ComImport, Guid("873f3d35-8fe6-407c-9fa3-839806c7280f")>
    Public Interface Sequences
        Inherits IEnumerable
        ReadOnly Property Count As Integer
    End Interface

    <ComImport, Guid("76250514-a9b4-4ec7-98e1-0ea16851b57f")>
    Public Interface Sequence
        Inherits IEnumerable
        ReadOnly Property Count As Integer
        Default ReadOnly Property Item(Index As Integer) As Effect
    End Interface

    <ComImport, Guid("723ce5b3-eb31-43f2-a982-68aea6fd758c")>
    Public Interface Effect
        ReadOnly Property Shape As Shape
        ReadOnly Property EffectType As MsoAnimEffect
        ReadOnly Property [Exit] As MsoTriState
        ReadOnly Property Timing As Timing
        ReadOnly Property EffectInformation As EffectInformation
        ReadOnly Property EffectParameters As EffectParameters
    End Interface

    <ComImport, Guid("31d31038-d64d-4cf1-9cdc-d128d3c9ada5")>
    Public Interface Timing
        ReadOnly Property TriggerType As MsoAnimTriggerType
        ReadOnly Property TriggerShape As Shape
        ReadOnly Property Duration As Single
        ReadOnly Property TriggerDelayTime As Single
        ReadOnly Property RepeatCount As Integer
        ReadOnly Property RewindAtEnd As MsoTriState
    End Interface

    <ComImport, Guid("1a3858a4-6c82-435b-b360-dc0c26ffb594")>
    Public Interface EffectInformation
        ReadOnly Property AfterEffect As MsoAnimAfterEffect
        ReadOnly Property [Dim] As ColorFormat
        ReadOnly Property SoundEffect As SoundEffect
    End Interface

    <ComImport, Guid("48784f2c-dc91-4e3d-a295-31c80fb81741")>
    Public Interface EffectParameters
        ReadOnly Property Direction As MsoAnimDirection
        ReadOnly Property Amount As Single
    End Interface

    <ComImport, Guid("aa1966e3-4d03-46c9-a45f-a63b2b35616a")>
    Public Interface SoundEffect
        ReadOnly Property Name As String
        ReadOnly Property [Type] As PpSoundEffectType
    End Interface

End Namespace
