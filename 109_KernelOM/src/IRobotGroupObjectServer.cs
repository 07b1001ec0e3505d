/*
 * Works with group objects by number. The code creates a group from the current selection or from
 * three selection strings (objects, finite elements, nodes). It enumerates groups with FindFirst,
 * then calls FindNext with the previous number. Explode takes a group number, and GetContents
 * reads a group's three selection strings back. GetContents returns the same three strings, in the
 * same order, that GroupGiven accepts.
 */
namespace KernelOM
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("28A8EB7E-AD32-4717-9BBD-6C95AF0C4D9D")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotGroupObjectServer
    {
        // Methods:
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        int GroupSelected();

        /// <summary>
        /// Takes three selection strings, marshalled as BSTRs. _auto_include may be omitted, in
        /// which case the compiler fills in true at the call site.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        int GroupGiven([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _object_sel, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _fe_sel, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _node_sel, [System.Runtime.InteropServices.In()] bool _auto_include = true);

        /// <summary>
        /// Starts an enumeration. Its int result is fed into FindNext for the next step.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        int FindFirst();

        /// <summary>
        /// Needs the number returned by the previous FindFirst or FindNext call, so enumeration
        /// state is carried by the caller rather than by the interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        int FindNext([System.Runtime.InteropServices.In()] int _prev_group_obj);

        /// <summary>
        /// Takes a group number of the kind returned by FindFirst, FindNext or the grouping
        /// methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        void Explode([System.Runtime.InteropServices.In()] int _group_obj);

        /// <summary>
        /// All three strings come back as BSTR out parameters. The marshaller converts each one to
        /// a managed string and frees the native copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        void GetContents([System.Runtime.InteropServices.In()] int _group_obj, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.Out()] out string _object_sel, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.Out()] out string _fe_sel, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.Out()] out string _node_sel);

    }
}
