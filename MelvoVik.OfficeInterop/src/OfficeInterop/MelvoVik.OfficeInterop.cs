/*
 * Declares read-only views of shape, text and effect formatting that carry no behaviour of their
 * own, so implementers supply every value. IShape is the root: it exposes group structure through
 * ParentGroup and GroupItems, and returns one object for each formatting facet (fill, line,
 * shadow, glow, reflection, soft edge and 3-D). IFont offers the same facets except 3-D, and adds
 * a WordArt string. Most values are strings rather than numbers or enums, and many scalars are
 * nullable, so callers must handle a missing value. Every facet interface extends IDisposable
 * while IShape does not, so whoever obtains a facet from a shape or font should dispose it.
 */
using System;

namespace MelvoVik.OfficeInterop
{
    /// <summary>
    /// Color is typed, while transparency, size, blur, angle and distance are all strings, so any
    /// units or formatting in them depend on the implementer.
    /// </summary>
    public interface IShadowFormat : IDisposable
    {
        string Style { get; }

        Color Color { get; }

        string Transparency { get; }

        string Size { get; }

        string Blur { get; }

        string Angle { get; }

        string Distance { get; }
    }

    /// <summary>
    /// Unlike the facet objects it returns, a shape is not disposable, so releasing the facets is
    /// the caller's job rather than the shape's.
    /// </summary>
    public interface IShape
    {
        string Name { get; }

        string ShapeType { get; }

        string ShapeStyle { get; }

        string BackgroundStyle { get; }

        string SmartArtStyle { get; }

        bool IsGroup { get; }

        /// <summary>
        /// ParentGroup and GroupItems link a group tree in both directions, and nothing here says
        /// what GroupItems returns for a non-group, so a walker should check IsGroup first.
        /// </summary>
        IShape ParentGroup { get; }

        IShape[] GroupItems { get; }

        string Text { get; }

        /// <summary>
        /// Position and size are nullable, so callers need to handle null rather than treat a
        /// missing value as zero.
        /// </summary>
        float? Left { get; }

        float? Top { get; }

        float? Width { get; }

        float? Height { get; }

        int? Rotation { get; }

        bool? HorizontalFlip { get; }

        bool? VerticalFlip { get; }

        int? ZOrderPosition { get; }

        bool? LockAspectRatio { get; }

        string Placement { get; }

        bool? Locked { get; }

        bool? Visible { get; }

        string AlternativeText { get; }

        IFillFormat FillFormat { get; }

        ILineFormat LineFormat { get; }

        IShadowFormat ShadowFormat { get; }

        IGlowFormat GlowFormat { get; }

        IReflectionFormat Reflection { get; }

        ISoftEdgeFormat SoftEdge { get; }

        IThreeDFormat ThreeD { get; }
    }

    public interface ISoftEdgeFormat : IDisposable
    {
        string Type { get; }
    }

    /// <summary>
    /// Reachable only through IShape.ThreeD, because IFont has no 3-D facet.
    /// </summary>
    public interface IThreeDFormat : IDisposable
    {
        string BevelTopType { get; }

        string BevelTopInset { get; }

        string BevelTopDepth { get; }

        string BevelBottomType { get; }

        string BevelBottomInset { get; }

        string BevelBottomDepth { get; }

        Color ContourColor { get; }

        string ContourWidth { get; }

        Color ExtrusionColor { get; }

        string Depth { get; }

        string MaterialPreset { get; }

        string LightingPreset { get; }

        string LightAngle { get; }

        string CameraPreset { get; }

        string RotationX { get; }

        string RotationY { get; }

        string RotationZ { get; }

        string FieldOfView { get; }

        bool? ProjectText { get; }
    }

    /// <summary>
    /// Font settings as display strings and wrappers, shared by the 004 wrapper of Font2 and the
    /// fonts of the two graders.
    /// </summary>
    public interface IFont : IDisposable
    {
        FontName Name { get; }

        FontSize Size { get; }

        Color Color { get; }

        string FontStyle { get; }

        bool? Bold { get; }

        bool? Italic { get; }

        string Underline { get; }

        Color UnderlineColor { get; }

        bool? StrikeThrough { get; }

        bool? DoubleStrikeThrough { get; }

        bool? Superscript { get; }

        bool? Subscript { get; }

        int? BaselineOffset { get; }

        bool? Smallcaps { get; }

        bool? Allcaps { get; }

        bool? HeightEqualize { get; }

        string Spacing { get; }

        double? Kerning { get; }

        IFillFormat FillFormat { get; }

        ILineFormat LineFormat { get; }

        IShadowFormat ShadowFormat { get; }

        IGlowFormat GlowFormat { get; }

        IReflectionFormat Reflection { get; }

        ISoftEdgeFormat SoftEdge { get; }

        string WordArt { get; }
    }

    /// <summary>
    /// RotateWithObject is a plain bool, unlike the nullable flags elsewhere, so an implementation
    /// must always report a definite value.
    /// </summary>
    public interface IFillFormat : IDisposable
    {
        string Type { get; }

        SolidColorInfo SolidColor { get; }

        GradientInfo Gradient { get; }

        TextureInfo Texture { get; }

        bool RotateWithObject { get; }
    }

    public interface ILineFormat : IDisposable
    {
        string Type { get; }

        SolidColorInfo SolidColor { get; }

        string Weight { get; }

        string LineStyle { get; }

        string DashStyle { get; }

        string BeginArrowType { get; }

        string BeginArrowSize { get; }

        string EndArrowType { get; }

        string EndArrowSize { get; }
    }

    public interface IGlowFormat : IDisposable
    {
        string Style { get; }

        Color Color { get; }

        string Radius { get; }
    }

    public interface IReflectionFormat : IDisposable
    {
        string Type { get; }
    }

    /// <summary>
    /// IndentLevel is a non-nullable int, so it always has a value, while indents and spacing come
    /// back as strings.
    /// </summary>
    public interface IParagraphFormat : IDisposable
    {
        string Alignment { get; }

        string BaselineAlignment { get; }

        IBulletFormat Bullet { get; }

        int IndentLevel { get; }

        string LeftIndent { get; }

        string RightIndent { get; }

        string FirstLineIndent { get; }

        string SpaceBefore { get; }

        string SpaceAfter { get; }

        string SpaceWithin { get; }

        string TextDirection { get; }
    }

    /// <summary>
    /// StartValue and Number are nullable, so code reading bullet numbering must handle null for
    /// either.
    /// </summary>
    public interface IBulletFormat : IDisposable
    {
        string Type { get; }

        string Character { get; }

        string NumberStyle { get; }

        string RelativeSize { get; }

        Color Color { get; }

        int? StartValue { get; }

        int? Number { get; }
    }
}
