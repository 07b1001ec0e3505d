/*
 * Gives managed access to a COM cache that gathers nodes and bars. AddNode takes an explicit
 * number and coordinates, while EnsureNodeExist takes only coordinates and returns an int. AddBar
 * links two node numbers with a section name and a material name. SetBarLabel and SetBarName act
 * on a bar by its number. RobotStructure.CreateCache returns such a cache, and
 * RobotStructure.ApplyCache takes it back. So the flow through these types is: create, fill, then
 * apply.
 */
namespace KernelOM
{

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("C034067E-0C91-4E3F-B100-A2F68E693D74")]
    public class RobotStructureCacheClass : IRobotStructureCache, RobotStructureCache
    {
        /// <summary>
        /// The caller chooses the node number, and AddBar later refers to nodes by these numbers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743808)]
        public virtual extern void AddNode([System.Runtime.InteropServices.In] int _number, [System.Runtime.InteropServices.In] double _x, [System.Runtime.InteropServices.In] double _y, [System.Runtime.InteropServices.In] double _z);

        /// <summary>
        /// _start_node and _end_node are node numbers as given to AddNode. _gamma is optional with
        /// default 0.0, so AddBar(1, 1, 2, sect, mat) passes 0.0. Both names cross as BSTRs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743809)]
        public virtual extern void AddBar([System.Runtime.InteropServices.In] int _number, [System.Runtime.InteropServices.In] int _start_node, [System.Runtime.InteropServices.In] int _end_node, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _sect_name, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _mater_name, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(0.0)] double _gamma);

        /// <summary>
        /// _ext_par is optional with default 0. The bar is addressed by the number it was given in
        /// AddBar.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743810)]
        public virtual extern void SetBarLabel([System.Runtime.InteropServices.In] int _bar, [System.Runtime.InteropServices.In] IRobotLabelType _lab_type, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _lab_name, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(0)] int _ext_par);

        /// <summary>
        /// Takes only coordinates and returns an int, the same form AddBar uses for its node
        /// parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743811)]
        public virtual extern int EnsureNodeExist([System.Runtime.InteropServices.In] double _x, [System.Runtime.InteropServices.In] double _y, [System.Runtime.InteropServices.In] double _z);

        /// <summary>
        /// The template string crosses as a BSTR, and the server defines how it is expanded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743812)]
        public virtual extern void SetBarName([System.Runtime.InteropServices.In] int _bar_num, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _name_tmpl);
    }
}
