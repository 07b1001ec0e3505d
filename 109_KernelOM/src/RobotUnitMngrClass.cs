/*
 * Wraps a COM coclass that answers queries keyed by IRobotUnitType and also raises events.
 * ComSourceInterfaces names _IRobotUnitMngrEvents as its source interface. Implementing
 * _IRobotUnitMngrEvents_Event lets .NET code subscribe with ordinary event handlers, which the
 * runtime connects through COM connection points.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("KernelOM._IRobotUnitMngrEvents\0\0")]
    [Guid("AB96A205-B9C9-4E69-B21C-6C894BC0ECD4")]
    public partial class RobotUnitMngrClass : IRobotUnitMngr, RobotUnitMngr, _IRobotUnitMngrEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        public virtual extern int Count([In] IRobotUnitType _type);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        public virtual extern void Set([In] IRobotUnitType _type, [In] [MarshalAs(UnmanagedType.Interface)] RobotUnitData _data);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotUnitData Get([In] IRobotUnitType _type);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName([In] IRobotUnitType _type, [In] int _idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        public virtual extern double GetCoeff([In] IRobotUnitType _type);

        /// <summary>
        /// Refresh takes no arguments and returns nothing, so any effect it has stays inside the
        /// native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743814)]
        public virtual extern void Refresh();

        /// <summary>
        /// Unlike GetCoeff, which takes only the type, GetCoeff2 also takes an int index. Both
        /// return a double from the native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743817)]
        public virtual extern double GetCoeff2([In] IRobotUnitType _unit_type, [In] int _unit_idx);
    }
}
