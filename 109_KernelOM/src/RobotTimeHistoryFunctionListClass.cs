/*
 * Declares a COM coclass, identified by the CLSID in its Guid attribute, whose members all run
 * inside the native COM object. Each method is extern with InternalCall, so the runtime supplies
 * the body and forwards the call through the implemented interface. Several members pass
 * RobotTimeHistoryPointsCollection interface pointers, so a collection returned by Create, Get or
 * CreateSum can be passed back to Store along with a string name.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("90293BCA-A1CE-4240-BA79-881B57CAC0D3")]
    public partial class RobotTimeHistoryFunctionListClass : IRobotTimeHistoryFunctionList, RobotTimeHistoryFunctionList
    {
        /// <summary>
        /// ClassInterface None means no class interface is generated, so late-bound IDispatch
        /// callers reach this method by this DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotTimeHistoryPointsCollection Get([In] int _idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        public virtual extern void Delete([In] int _idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotTimeHistoryPointsCollection Create();

        /// <summary>
        /// Both arguments are converted before the call: the string to a BSTR and the collection to
        /// a COM interface pointer. The int result comes back directly from the native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        public virtual extern int Store([In] [MarshalAs(UnmanagedType.BStr)] string _function_name, [In] [MarshalAs(UnmanagedType.Interface)] RobotTimeHistoryPointsCollection _points);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        public virtual extern int Find([In] [MarshalAs(UnmanagedType.BStr)] string _function_name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743814)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName([In] int _idx);

        /// <summary>
        /// Takes two pairs, each an int index and a double coefficient, and returns an interface
        /// pointer that the runtime wraps in a runtime callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743815)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotTimeHistoryPointsCollection CreateSum([In] int _fun1_idx, [In] double _fun1_coeff, [In] int _fun2_idx, [In] double _fun2_coeff);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743816)]
        public virtual extern void AddFromFile([In] [MarshalAs(UnmanagedType.BStr)] string _file_path);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743817)]
        public virtual extern void SaveToFile([In] [MarshalAs(UnmanagedType.BStr)] string _file_path);
    }
}
