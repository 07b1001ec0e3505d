/*
 * Wraps a COM coclass that works on string values keyed by a string name or by an
 * IRobotVariablePredefinedId. Every string crosses the boundary as a BSTR: it is converted on the
 * way in and released by the marshaler on the way out. AddExtension and RemoveExtension pass
 * IRobotVariableMngrExtension objects to native code as COM interface pointers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B017AF77-1D49-4FD0-9F17-4B94B4C0406D")]
    public partial class RobotVariableMngrClass : IRobotVariableMngr, RobotVariableMngr
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743808)]
        public virtual extern int Exist([In] [MarshalAs(UnmanagedType.BStr)] string var_name);

        /// <summary>
        /// The returned BSTR is copied into a managed string and the native string is released by
        /// the interop marshaler, so the caller holds only the managed copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetValue([In] [MarshalAs(UnmanagedType.BStr)] string var_name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        public virtual extern void SetValue([In] [MarshalAs(UnmanagedType.BStr)] string var_name, [In] [MarshalAs(UnmanagedType.BStr)] string var_value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        public virtual extern void Delete([In] [MarshalAs(UnmanagedType.BStr)] string var_name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPredefinedValue([In] IRobotVariablePredefinedId var_id);

        /// <summary>
        /// SetValue returns nothing, but this method returns an int from the native call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        public virtual extern int SetPredefinedValue([In] IRobotVariablePredefinedId var_id, [In] [MarshalAs(UnmanagedType.BStr)] string var_value);

        /// <summary>
        /// When the argument is a managed object, the runtime wraps it in a COM callable wrapper so
        /// native code can call back into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743814)]
        public virtual extern void AddExtension([In] [MarshalAs(UnmanagedType.Interface)] IRobotVariableMngrExtension _ext_obj);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743815)]
        public virtual extern void RemoveExtension([In] [MarshalAs(UnmanagedType.Interface)] IRobotVariableMngrExtension _ext_obj);
    }
}
