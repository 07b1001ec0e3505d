/*
 * Wraps a COM coclass whose members are keyed by an IRobotUnitEditionType argument plus an int
 * index or a string name. Get returns a RobotUnitEditionData interface pointer of the same type
 * that Set accepts. Find, New and Count return int values straight from native code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [ComImport]
    [Guid("5F3A24AE-25FA-4173-99EE-DD79AD3C7F88")]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class RobotUnitEditionServerClass : IRobotUnitEditionServer, RobotUnitEditionServer
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743808)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotUnitEditionData Get([In] IRobotUnitEditionType _type, [In] int _idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        public virtual extern void Set([In] [MarshalAs(UnmanagedType.Interface)] RobotUnitEditionData _data);

        /// <summary>
        /// The name is marshaled as a BSTR. The type argument carries no MarshalAs and is passed
        /// with its default marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        public virtual extern int Find([In] IRobotUnitEditionType _type, [In] [MarshalAs(UnmanagedType.BStr)] string _name);

        /// <summary>
        /// The unit string goes over as a BSTR and the coefficient as a double; the int result
        /// comes back directly from the native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        public virtual extern int New([In] IRobotUnitEditionType _type, [In] [MarshalAs(UnmanagedType.BStr)] string _unit, [In] double _coeff);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        public virtual extern void Delete([In] IRobotUnitEditionType _type, [In] int _idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        public virtual extern int Count([In] IRobotUnitEditionType _type);
    }
}
