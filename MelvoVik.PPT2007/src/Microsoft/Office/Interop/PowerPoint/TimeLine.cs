/*
 * Declares a COM interface for a timeline with two getters, one for the main sequence and one for
 * the interactive sequences collection. Both are read through IDispatch by DispId and returned as
 * COM interface references, and neither has a setter in this interface.
 */
namespace Microsoft.Office.Interop.PowerPoint
{
    #pragma warning disable 1591
    
    /// <summary>
    /// As with ThreeDFormat, the GUID plus TypeIdentifier let a PowerPoint object be cast to this
    /// declaration; a different GUID makes that cast fail.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("914934DC-5A91-11CF-8700-00AA0060263B")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface TimeLine
    {
        /// <summary>
        /// DispIds 2003 and 2004 must match PowerPoint's values for these two members, or the
        /// getters call a different member or fail.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2003)]
        Microsoft.Office.Interop.PowerPoint.Sequence MainSequence
        {
            // MarshalAs Interface returns the sequence as a COM interface pointer wrapped for use
            // as Sequence.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2003)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Returns the Sequences collection as a COM interface object, by the same dispatch route
        /// as MainSequence.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2004)]
        Microsoft.Office.Interop.PowerPoint.Sequences InteractiveSequences
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2004)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
}
