/*
 * Wraps a COM coclass for native calls that set or read an x, y, z triple tagged with an
 * IRobotObjLocalXDirDefinitionType, and that read three result values.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [ComImport]
    [Guid("17CB4C18-6505-44E7-BD27-93603C1EC7E5")]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class RobotUniversalResultAccessClass : IRobotUniversalResultAccess, RobotUniversalResultAccess
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743842)]
        public virtual extern void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743843)]
        public virtual extern void SetDirX([In] IRobotObjLocalXDirDefinitionType _def_type, [In] double _x, [In] double _y, [In] double _z);

        /// <summary>
        /// The three coordinates come back through out parameters and the definition type as the
        /// return value, the reverse of how SetDirX takes them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743844)]
        public virtual extern IRobotObjLocalXDirDefinitionType GetDirX(out double _x, out double _y, out double _z);

        /// <summary>
        /// The native method writes all three values through out parameters, so callers read them
        /// only after it returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743848)]
        public virtual extern void ResultValue3D(out double _val1, out double _val2, out double _val3);
    }
}
