/*
 * Declares a COM-imported factory with two creation methods. Create selects the component by an
 * interface-typed component type. CreateExt selects it by a BSTR name plus an int type. Both
 * return the new object through IDispatch.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("79C28C17-E1B3-4610-9E6D-16C38956151D"), ComImport]
    public class RobotComponentFactoryClass : IRobotComponentFactory, RobotComponentFactory
    {
        /// <summary>
        /// The result is typed object and marshaled as IDispatch, so callers must cast it to a
        /// concrete interface or use late binding.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(1610743808), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object Create([In] IRobotComponentType _cmpnt_type);
        /// <summary>
        /// _cmpnt_type is a plain int here, not the IRobotComponentType used by Create.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(1610743809), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object CreateExt([In, MarshalAs(UnmanagedType.BStr)] string _extmdl_name, [In] int _cmpnt_type);
    }
}
