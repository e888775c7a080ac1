using System;

namespace MelvoVik.OfficeInterop
{
    /// <summary>
    /// Implementations are disposable, so whoever reads a shape's ShadowFormat should dispose the
    /// returned object when done with it.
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
    /// IShape itself is not disposable, but its effect-format properties return disposable objects
    /// that the caller must release.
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
        /// GroupItems returns an array, so it can be walked recursively together with IsGroup and
        /// ParentGroup.
        /// </summary>
        IShape ParentGroup { get; }

        IShape[] GroupItems { get; }

        string Text { get; }

        /// <summary>
        /// Geometry and state properties are nullable, so callers must handle a missing value
        /// rather than assume zero or false.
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

    public interface IThreeDFormat : IDisposable
    {
        /// <summary>
        /// Bevel, depth and rotation values are exposed as strings, so comparisons should be made
        /// as text.
        /// </summary>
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
}
