/*
 * Manages named groups per object type. Every member takes an IRobotObjectType, so counts, indices
 * and names are scoped to that type. The code reads groups by count and index, finds them by name,
 * deletes them by index, and creates them with an optional selection list and color.
 */
namespace KernelOM
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("64F31F82-C432-4F7E-829C-97E9E3A1FE05")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotGroupServer
    {
        // Methods:
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        int GetCount([System.Runtime.InteropServices.In()] KernelOM.IRobotObjectType _obj_type);

        /// <summary>
        /// Takes the object type together with an index. Valid indices depend on GetCount for the
        /// same type, and the result comes back as a RobotGroup interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        KernelOM.RobotGroup Get([System.Runtime.InteropServices.In()] KernelOM.IRobotObjectType _obj_type, [System.Runtime.InteropServices.In()] int _idx);

        /// <summary>
        /// Looks a group up by its BSTR name within one object type. The int result is an index,
        /// the kind Get and Delete take.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        int Find([System.Runtime.InteropServices.In()] KernelOM.IRobotObjectType _obj_type, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _grp_name);

        /// <summary>
        /// Deletes by type and index, the same pair Get uses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        void Delete([System.Runtime.InteropServices.In()] KernelOM.IRobotObjectType _obj_type, [System.Runtime.InteropServices.In()] int _idx);

        /// <summary>
        /// _sel_list and _color may be omitted. The compiler then supplies the defaults written
        /// here at each call site, so changing them requires recompiling callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        int Create([System.Runtime.InteropServices.In()] KernelOM.IRobotObjectType _obj_type, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _name, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _sel_list = "", [System.Runtime.InteropServices.In()] int _color = 0);

    }
}
