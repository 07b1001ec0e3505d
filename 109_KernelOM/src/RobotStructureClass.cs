/*
 * Gives managed access to a COM structure object and its event source. The class also implements
 * _IRobotStructureEvents_Event. ComSourceInterfaces names _IRobotStructureEvents as the source
 * interface, so handlers added to those events are hooked up through COM connection points. The
 * attribute string ends in two null characters, which terminate its list of interface names.
 * CreateCache and ApplyCache form a pair: the first returns a RobotStructureCache to fill, and the
 * second takes it back and returns a RobotStructureApplyInfo.
 */
namespace KernelOM
{

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("KernelOM._IRobotStructureEvents\0\0")]
    [System.Runtime.InteropServices.Guid("F794A48D-0276-42E0-9576-3450F99CF5DA")]
    public partial class RobotStructureClass : IRobotStructure, RobotStructure, _IRobotStructureEvents_Event
    {
        /// <summary>
        /// Returns a new interface pointer to a cache. The cache is meant to be filled and then
        /// handed to ApplyCache.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743818)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotStructureCache CreateCache();

        /// <summary>
        /// The cache crosses as an interface pointer. The returned apply-info object reflects what
        /// the server reports about the apply step.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743819)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotStructureApplyInfo ApplyCache([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotStructureCache _struct_cache);

        /// <summary>
        /// Takes two BSTR strings, input first and output second. Whether they hold paths or XML
        /// text is defined by the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743822)]
        public virtual extern void ExportXml([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _input_xml, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _output_xml);

        /// <summary>
        /// Takes no input and returns nothing, so a failure shows up only as a COMException raised
        /// from a failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743824)]
        public virtual extern void Clear();

        /// <summary>
        /// _data goes as a RobotStructureMergeData interface. _params is marshalled as IUnknown, so
        /// any COM-visible object gets past the marshaller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743827)]
        public virtual extern void Merge([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotStructureMergeData _data, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object _params);
    }
}
