namespace Microsoft.Office.Interop.PowerPoint
{
    #pragma warning disable 1591
    
    /// <summary>
    /// The GUID names the interface to COM, and TypeIdentifier lets the runtime treat this
    /// declaration as the same type as any other declaration with that GUID. A PowerPoint object
    /// can therefore be cast to it, and if the GUID changes, that cast fails.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("91493483-5A91-11CF-8700-00AA0060263B")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface ThreeDFormat
    {
        /// <summary>
        /// Each dispatch ID must equal the type library's value for that member, or calls reach a
        /// different member or fail. A property's get and set share one ID because COM pairs them
        /// as one dispatch member. Calls go through IDispatch by these IDs, since the interface
        /// lists only the members used.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        float Depth
        {
            // InternalCall marks the accessor as having no managed body; the runtime supplies the
            // call through the COM wrapper instead.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(100)]
            get;
            // In marks the value as marshaled only from caller to PowerPoint; a float goes by
            // value, so nothing returns through it, and a failing call inside PowerPoint surfaces
            // as an exception thrown from this setter.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(100)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Getter only, so assigning ExtrusionColor does not compile through this interface; the
        /// property hands back a ColorFormat object rather than a plain value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        Microsoft.Office.Interop.PowerPoint.ColorFormat ExtrusionColor
        {
            // MarshalAs Interface makes the result come back as a COM interface pointer, which the
            // runtime wraps so the caller can use it as ColorFormat.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(101)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Enum values cross the dispatch call as their underlying integers, so a
        /// MsoExtrusionColorType value only means something if its number matches what PowerPoint
        /// expects. This property is separate from the ExtrusionColor object above.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(102)]
        Microsoft.Office.Core.MsoExtrusionColorType ExtrusionColorType
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(102)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(102)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// MsoTriState has more than two members, among them msoTrue, msoFalse and a mixed state,
        /// so test the result against MsoTriState.msoTrue rather than treating it as a bool.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(103)]
        Microsoft.Office.Core.MsoTriState Perspective
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(103)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(103)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The DispId jumps from 103 to 107 here. IDs need not be consecutive, and because calls go
        /// by ID, the declaration order of members can change without effect, but each number must
        /// stay with its own property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(107)]
        Microsoft.Office.Core.MsoPresetMaterial PresetMaterial
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(107)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(107)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// One of three rotation floats, alongside RotationY and RotationZ; each is set on its own,
        /// so writing one leaves the other two as they were in this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(109)]
        float RotationX
        {
            // The getter reads the current value from PowerPoint on every access; nothing is
            // cached on the managed side by this declaration.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(109)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(109)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Uses ID 110, directly after RotationX's 109; swapping the two numbers would make reads
        /// and writes of X and Y land on each other's property without any error.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(110)]
        float RotationY
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(110)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(110)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Another enum-typed property; the MsoLightRigType integer is passed as is, so the enum
        /// from Microsoft.Office.Core must be the one PowerPoint uses.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(112)]
        Microsoft.Office.Core.MsoLightRigType PresetLighting
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(112)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(112)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Bevel settings come as a type, an inset and a depth for the top (114 to 116) and then
        /// the bottom (117 to 119), each its own dispatch member, so setting the type does not
        /// write inset or depth here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(114)]
        Microsoft.Office.Core.MsoBevelType BevelTopType
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(114)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(114)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Float inset for the top bevel, dispatched by ID 115.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(115)]
        float BevelTopInset
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(115)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(115)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Float depth for the top bevel, dispatched by ID 116.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(116)]
        float BevelTopDepth
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(116)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(116)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Bottom-bevel counterpart of BevelTopType, using the same MsoBevelType enum under its own
        /// ID, 117.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(117)]
        Microsoft.Office.Core.MsoBevelType BevelBottomType
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(117)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(117)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Float inset for the bottom bevel, dispatched by ID 118.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(118)]
        float BevelBottomInset
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(118)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(118)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Float depth for the bottom bevel, dispatched by ID 119.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(119)]
        float BevelBottomDepth
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(119)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(119)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Getter only in this declaration, so PresetCamera can be read but not assigned through
        /// this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(120)]
        Microsoft.Office.Core.MsoPresetCamera PresetCamera
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(120)]
            get;
        }
        
        /// <summary>
        /// RotationZ takes ID 121, after PresetCamera's 120, although it is declared apart from
        /// RotationX and RotationY; the ID, not the position, decides which member is called.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(121)]
        float RotationZ
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(121)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(121)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Contour width is a float written straight through to PowerPoint; its color is read
        /// through ContourColor below.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(122)]
        float ContourWidth
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(122)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(122)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Like ExtrusionColor, this returns a ColorFormat interface object and has no setter in
        /// this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(123)]
        Microsoft.Office.Interop.PowerPoint.ColorFormat ContourColor
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(123)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Float field of view, dispatched by ID 124; it is declared separately from PresetCamera,
        /// so each is read on its own.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(124)]
        float FieldOfView
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(124)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(124)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Same MsoTriState caution as Perspective: compare with msoTrue instead of casting to a
        /// bool.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(125)]
        Microsoft.Office.Core.MsoTriState ProjectText
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(125)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(125)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The last declared member, ID 126; any member added later needs its own correct DispId,
        /// since declaration order plays no part in dispatch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(126)]
        float LightAngle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(126)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(126)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
