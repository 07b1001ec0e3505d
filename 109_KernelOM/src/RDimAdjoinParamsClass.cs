/*
 * Holds parameters for members picked by an IRDimAdjoinMembNo value. User number, length, moment
 * of inertia, position and support condition each have a getter and a setter, all forwarded as
 * extern calls to the COM object. Two equivalent-inertia coordinates, one for the main member and
 * one for the adjoining member, travel as a double together with an int isRel flag, in both
 * directions. Clear takes no arguments, and Edit takes any object marshaled as IDispatch.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("C77431FA-53B2-44CF-B411-3505E6126225"), ClassInterface(ClassInterfaceType.None)]
    public class RDimAdjoinParamsClass : IRDimAdjoinParams, RDimAdjoinParams
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        public virtual extern void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001e)]
        public virtual extern void Edit([In, MarshalAs(UnmanagedType.IDispatch)] object @in);
        /// <summary>
        /// ret and isRel come back together, and SetAdjoinMembEqMInertiaCoord takes the same pair.
        /// A read-modify-write should therefore carry both values so that the flag is not reset by
        /// accident.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020016)]
        public virtual extern void GetAdjoinMembEqMInertiaCoord(out double ret, out int isRel);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020006)]
        public virtual extern double GetLength([In] IRDimAdjoinMembNo no);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
        public virtual extern double GetMomentOfInertia([In] IRDimAdjoinMembNo no);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
        public virtual extern void GetMainMembEqMInertiaCoord(out double ret, out int isRel);
        /// <summary>
        /// GetMemberUserNo and SetMemberUserNo exchange a plain int for the member picked by no.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
        public virtual extern int GetMemberUserNo([In] IRDimAdjoinMembNo no);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020008)]
        public virtual extern IRDimAdjoinMembPos GetMemberPosition([In] IRDimAdjoinMembNo no);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000a)]
        public virtual extern IRDimAdjoinMembSuppCond GetMemberSuppCond([In] IRDimAdjoinMembNo no);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
        public virtual extern void SetMemberUserNo([In] IRDimAdjoinMembNo no, [In] int usr_no);
        /// <summary>
        /// Unlike SetLength and SetMomentOfInertia, which take one double, this call takes an
        /// RDimStream marshaled as a COM interface pointer, so the component reads the values from
        /// that stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
        public virtual extern void SetMomLenByMembList([In] IRDimAdjoinMembNo no, [In, MarshalAs(UnmanagedType.Interface)] RDimStream @in);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020017)]
        public virtual extern void SetAdjoinMembEqMInertiaCoord([In] double val, [In] int isRel);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020007)]
        public virtual extern void SetLength([In] IRDimAdjoinMembNo no, [In] double val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)]
        public virtual extern void SetMomentOfInertia([In] IRDimAdjoinMembNo no, [In] double val);
        /// <summary>
        /// This is the main-member counterpart of SetAdjoinMembEqMInertiaCoord and takes the same
        /// value and isRel pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020011)]
        public virtual extern void SetMainMembEqMInertiaCoord([In] double val, [In] int isRel);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020009)]
        public virtual extern void SetMemberPosition([In] IRDimAdjoinMembNo no, [In] IRDimAdjoinMembPos pos);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000b)]
        public virtual extern void SetMemberSuppCond([In] IRDimAdjoinMembNo no, [In] IRDimAdjoinMembSuppCond suppcond);
    }
}
