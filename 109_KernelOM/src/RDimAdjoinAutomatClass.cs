/*
 * Wraps a COM object that takes a buckling data type and a member number through Select. GetTree_A
 * and GetTree_B each take a branch number and return an RDimAdjoinBranch interface.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Constructing it with new activates the COM class named by the Guid, and FCanCreate marks it
    /// as creatable in the type library.
    /// </summary>
    [ComImport, Guid("CC7F039A-0ED2-4E78-9D72-FFE112939E0A"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RDimAdjoinAutomatClass : IRDimAdjoinAutomat, RDimAdjoinAutomat
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000e)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RDimAdjoinBranch GetTree_A([In] int BranchNo);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
        public virtual extern RDimAdjoinBranch GetTree_B([In] int BranchNo);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        public virtual extern void Select([In] IRDimMembDefBucklingDataType Type, [In] int membNo);
    }
}
