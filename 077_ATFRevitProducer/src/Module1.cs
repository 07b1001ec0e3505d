/*
 * Adapts native ATF curve objects to Revit API geometry and manages the raw pointer slots and GC
 * handles that tie the two sides together. Each query method takes an impl pointer, gets the Revit
 * Curve for it through ppo, downcasts it to Line, NurbSpline or CylindricalHelix where needed,
 * writes the answer through caller-supplied output pointers and returns a DataReturnCodeEnum. Slot
 * helpers treat the first eight bytes of a holder as one stored address, which is zeroed, copied,
 * exchanged, or released through a Destroy*Impl call that also frees the memory. The GCHandle
 * helpers are meant to be used in order: Alloc stores a handle in a slot, Get reads its target,
 * and Free releases it and zeroes the slot.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

internal partial class Module1
{
    /// <summary>
    /// Releases one cylinder impl held by a slot: a null pointer does nothing, otherwise pqn is
    /// called with flag 1u, the same flag the Destroy*Impl methods use to free the object's memory.
    /// The holder b is not read.
    /// </summary>
    internal static unsafe void ReleaseCylinderHandle(NativeStd.lq* b, ATFRevitProducer.ATFPCylinderImpl* _Ptr)
    {
        ATFRevitProducer.ATFPCylinderImpl* cylinderImpl = _Ptr;
        void* ptr;
        if (cylinderImpl != null)
        {
            // The pointer returned by pqn is kept only in a local and never used.
            ptr = pqn(cylinderImpl, 1u);
        }
        else
        {
            ptr = null;
        }
    }

    /// <summary>
    /// Prepares a cylinder holder by zeroing its stored address; A_0 is ignored. Returns the same
    /// holder so the call can be chained.
    /// </summary>
    internal static unsafe NativeStd.AreaLink* ConstructEmptyIterator(NativeStd.AreaLink* b, void* A_0)
    {
        NativeStd._Zero_then_variadic_args_t zeroArgs = default(NativeStd._Zero_then_variadic_args_t);
        // The default tag value only selects this overload; zeroing the first eight bytes is what
        // leaves the holder empty.
        ZeroInitialize((NativeStd.lp*)b, zeroArgs);
        return b;
    }

    /// <summary>
    /// Reinterprets the holder through prr and returns that result unchanged.
    /// </summary>
    internal static unsafe NativeStd.lq* ToIteratorBase(NativeStd.AreaLink* b)
    {
        NativeStd.lq* ptr = prr((NativeStd.lp*)b);
        return ptr;
    }

    /// <summary>
    /// Writes a zero address into the slot's first eight bytes, which the Release*Iterator methods
    /// read as "nothing owned".
    /// </summary>
    internal static unsafe NativeStd.lp* ZeroInitialize(NativeStd.lp* b, NativeStd._Zero_then_variadic_args_t A_0)
    {
        *(long*)b = 0L;
        return b;
    }

    /// <summary>
    /// Identity helper: returns its argument so that call sites keep the shape of a forwarding
    /// call.
    /// </summary>
    internal static unsafe NativeStd.lq* ReturnArgument(NativeStd.lq* _Arg)
    {
        NativeStd.lq* b = _Arg;
        return b;
    }

    /// <summary>
    /// Fills slot b with the address stored at c. _Val1 is only passed through ReturnArgument, so
    /// the holder itself is not changed.
    /// </summary>
    internal static unsafe NativeStd.lp* CopyCylinderSlot(NativeStd.lp* b, NativeStd._One_then_variadic_args_t __unnamed000, NativeStd.lq* _Val1, ATFRevitProducer.ATFPCylinderImpl** c)
    {
        // The result of this call is discarded; it has no effect on b.
        ReturnArgument(_Val1);
        *(long*)b = *(long*)GetCylinderSlot(c);
        return b;
    }

    /// <summary>
    /// Same copy as CopyCylinderSlot but with no extra argument: b receives the eight-byte address
    /// read from c.
    /// </summary>
    internal static unsafe NativeStd.lp* CopyCylinderSlotEmpty(NativeStd.lp* b, NativeStd._Zero_then_variadic_args_t __unnamed000, ATFRevitProducer.ATFPCylinderImpl** c)
    {
        *(long*)b = *(long*)GetCylinderSlotConst(c);
        return b;
    }

    /// <summary>
    /// Swaps a new address into *_Val and returns the old one, so the caller takes over the
    /// previous object. For example, if *_Val holds P and *_New_val holds Q, *_Val becomes Q and P
    /// is returned.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPCylinderImpl* ExchangeCylinderPointer(ATFRevitProducer.ATFPCylinderImpl** _Val, void** _New_val)
    {
        ATFRevitProducer.ATFPCylinderImpl* result;
        // The old value must be read before the overwrite below, or it would be lost.
        ATFRevitProducer.ATFPCylinderImpl* ptr = (ATFRevitProducer.ATFPCylinderImpl*)*(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        result = ptr;
        return result;
    }

    /// <summary>
    /// Identity accessor for a cylinder slot; the const variant below behaves the same way.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPCylinderImpl** GetCylinderSlot(ATFRevitProducer.ATFPCylinderImpl** _Arg)
    {
        ATFRevitProducer.ATFPCylinderImpl** b = _Arg;
        return b;
    }

    internal static unsafe ATFRevitProducer.ATFPCylinderImpl** GetCylinderSlotConst(ATFRevitProducer.ATFPCylinderImpl** _Arg)
    {
        ATFRevitProducer.ATFPCylinderImpl** b = _Arg;
        return b;
    }

    /// <summary>
    /// Tears down a cylindrical-helix impl: always releases the curve base first, then frees the
    /// memory only when the low bit of A_0 is set. A_0 = 1 destroys and frees; A_0 = 0 only runs
    /// the base release and leaves the memory in place.
    /// </summary>
    internal static unsafe void* DestroyHelixImpl(ATFRevitProducer.ATFPCylindricalHelixImpl* b, uint A_0)
    {
        ReleaseHelixCurveBase(b);
        // Only bit 0 is tested, so any other bits in A_0 have no effect.
        if ((A_0 & 1u) != 0u)
        {
            // The size handed to delete is this type's allocation size and has to match the
            // object's layout.
            delete((void*)b, 32ul);
        }
        // The pointer is returned even after it has been freed, so the caller must not dereference
        // it.
        void* ptr = b;
        return ptr;
    }

    /// <summary>
    /// Hands the impl to ppn as its ATFPCurve base; the line, helix and NURBS impls share this
    /// teardown step.
    /// </summary>
    internal static unsafe void ReleaseHelixCurveBase(ATFRevitProducer.ATFPCylindricalHelixImpl* b)
    {
        ppn((ATFRevitProducer.ATFPCurve*)b);
    }

    /// <summary>
    /// Produces the ATFPCylindricalHelix view of this impl from psv, given the owning IBaseData.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPCylindricalHelix* WrapHelixImpl(ATFRevitProducer.ATFPCylindricalHelixImpl* b, ATF.IBaseData* owner)
    {
        ATFRevitProducer.ATFPCylindricalHelix* ptr = psv(owner, b);
        return ptr;
    }

    /// <summary>
    /// Writes the helix base point through x, y and z by passing BasePoint to yqu.
    /// </summary>
    internal static unsafe ATF.DataReturnCodeEnum GetHelixBasePoint(ATFRevitProducer.ATFPCylindricalHelixImpl* b, double* x, double* y, double* z)
    {
        // The code that yqu returns is discarded and Success is returned.
        yqu(GetCylindricalHelix(b).BasePoint, x, y, z);
        ATF.DataReturnCodeEnum result = ATF.DataReturnCodeEnum.Success;
        return result;
    }

    /// <summary>
    /// The pitch vector is the helix axis scaled by the pitch. With ZVector (0,0,1) and Pitch 2.5
    /// the output is (0,0,2.5).
    /// </summary>
    internal static unsafe ATF.DataReturnCodeEnum GetHelixPitchVector(ATFRevitProducer.ATFPCylindricalHelixImpl* b, double* i, double* j, double* k)
    {
        CylindricalHelix cylindricalHelix = GetCylindricalHelix(b);
        XYZ zvector = null;
        zvector = cylindricalHelix.ZVector;
        double pitch = cylindricalHelix.Pitch;
        // Multiply returns a new XYZ, so the helix's own ZVector is left as it was.
        zvector = zvector.Multiply(pitch);
        ATF.DataReturnCodeEnum result = yqu(zvector, i, j, k);
        return result;
    }

    /// <summary>
    /// The radial vector is XVector scaled by the radius. With XVector (1,0,0) and Radius 3 the
    /// output is (3,0,0).
    /// </summary>
    internal static unsafe ATF.DataReturnCodeEnum GetHelixRadialVector(ATFRevitProducer.ATFPCylindricalHelixImpl* b, double* i, double* j, double* k)
    {
        CylindricalHelix cylindricalHelix = GetCylindricalHelix(b);
        XYZ xvector = null;
        xvector = cylindricalHelix.XVector;
        // Multiplying by the radius turns the unit direction into a vector whose length is the
        // radius.
        xvector = xvector.Multiply(cylindricalHelix.Radius);
        ATF.DataReturnCodeEnum result = yqu(xvector, i, j, k);
        return result;
    }

    /// <summary>
    /// Like GetHelixRadialVector but scales YVector. With YVector (0,1,0) and Radius 3 it writes
    /// (0,3,0), which together with the radial vector spans the circle of the helix.
    /// </summary>
    internal static unsafe ATF.DataReturnCodeEnum GetHelixYVector(ATFRevitProducer.ATFPCylindricalHelixImpl* b, double* i, double* j, double* k)
    {
        CylindricalHelix cylindricalHelix = GetCylindricalHelix(b);
        XYZ yvector = null;
        yvector = cylindricalHelix.YVector;
        yvector = yvector.Multiply(cylindricalHelix.Radius);
        ATF.DataReturnCodeEnum result = yqu(yvector, i, j, k);
        return result;
    }

    /// <summary>
    /// A cylindrical helix has no taper, so 0 is always written and Success returned.
    /// </summary>
    internal static unsafe ATF.DataReturnCodeEnum GetHelixTaper(ATFRevitProducer.ATFPCylindricalHelixImpl* b, double* taper)
    {
        *taper = 0.0;
        ATF.DataReturnCodeEnum result = ATF.DataReturnCodeEnum.Success;
        return result;
    }

    /// <summary>
    /// Downcasts the Revit curve from ppo. The as cast yields null when that curve is not a
    /// CylindricalHelix.
    /// </summary>
    internal static unsafe CylindricalHelix GetCylindricalHelix(ATFRevitProducer.ATFPCylindricalHelixImpl* b)
    {
        // The helix getters above use this result without a null check.
        CylindricalHelix result = ppo((ATFRevitProducer.ATFPCurve*)b) as CylindricalHelix;
        return result;
    }

    /// <summary>
    /// Releases the helix impl whose address sits in the holder's first eight bytes, but only when
    /// that address is non-zero. The slot is not cleared afterwards, so the same holder must not be
    /// released twice.
    /// </summary>
    internal static unsafe void ReleaseHelixIterator(NativeStd.PlotLink* b)
    {
        // A zero slot means an empty holder, for example one set up by ZeroInitHelixIterator.
        if (*(long*)b != 0L)
        {
            NativeStd.lt* ptr = CastToHelixIterator((NativeStd.ls*)b);
            long ptr2 = *(long*)b;
            ReleaseHelixHandle(ptr, (ATFRevitProducer.ATFPCylindricalHelixImpl*)ptr2);
        }
    }

    /// <summary>
    /// Pointer reinterpretation only: the same address is returned typed as the iterator layout.
    /// </summary>
    internal static unsafe NativeStd.lt* CastToHelixIterator(NativeStd.ls* b)
    {
        NativeStd.lt* result = (NativeStd.lt*)b;
        return result;
    }

    /// <summary>
    /// Destroys the helix impl with flag 1u, so it is both released and deleted. A null pointer is
    /// skipped.
    /// </summary>
    internal static unsafe void ReleaseHelixHandle(NativeStd.lt* b, ATFRevitProducer.ATFPCylindricalHelixImpl* _Ptr)
    {
        ATFRevitProducer.ATFPCylindricalHelixImpl* cylindricalHelixImpl = _Ptr;
        void* ptr;
        if (cylindricalHelixImpl != null)
        {
            ptr = DestroyHelixImpl(cylindricalHelixImpl, 1u);
        }
        else
        {
            ptr = null;
        }
    }

    /// <summary>
    /// Empties a helix holder by zeroing its stored address; the second argument is not used.
    /// </summary>
    internal static unsafe NativeStd.PlotLink* ZeroInitHelixIterator(NativeStd.PlotLink* b, void* A_0)
    {
        NativeStd._Zero_then_variadic_args_t zeroArgs = default(NativeStd._Zero_then_variadic_args_t);
        ZeroInitHelixBase((NativeStd.ls*)b, zeroArgs);
        return b;
    }

    /// <summary>
    /// Zeroes the eight-byte address slot so that later release checks find nothing to free.
    /// </summary>
    internal static unsafe NativeStd.ls* ZeroInitHelixBase(NativeStd.ls* b, NativeStd._Zero_then_variadic_args_t A_0)
    {
        *(long*)b = 0L;
        return b;
    }

    /// <summary>
    /// Copies the impl address stored at c into holder b. No ownership transfer happens here, so
    /// only one of the two may later release it.
    /// </summary>
    internal static unsafe NativeStd.ls* CopyHelixSlot(NativeStd.ls* b, NativeStd._Zero_then_variadic_args_t __unnamed000, ATFRevitProducer.ATFPCylindricalHelixImpl** c)
    {
        *(long*)b = *(long*)GetHelixSlot(c);
        return b;
    }

    /// <summary>
    /// Identity accessor; returns the helix slot pointer unchanged.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPCylindricalHelixImpl** GetHelixSlot(ATFRevitProducer.ATFPCylindricalHelixImpl** _Arg)
    {
        ATFRevitProducer.ATFPCylindricalHelixImpl** b = _Arg;
        return b;
    }

    /// <summary>
    /// Always returns false; the edge argument is never read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEdgeEmpty(ATFRevitProducer.ATFPEdge* b)
    {
        bool result = false;
        return result;
    }

    /// <summary>
    /// Empties an int holder through piz with the zero-argument tag. A_0 is ignored.
    /// </summary>
    internal static unsafe NativeStd.RootLink* ZeroInitIntIterator(NativeStd.RootLink* b, void* A_0)
    {
        NativeStd._Zero_then_variadic_args_t zeroArgs = default(NativeStd._Zero_then_variadic_args_t);
        piz((NativeStd.ho*)b, zeroArgs);
        return b;
    }

    /// <summary>
    /// Reads the eight-byte value at b and returns it as an int pointer.
    /// </summary>
    internal static unsafe int* GetRawPointer(NativeStd.mb* b)
    {
        int* result = (int*)*(long*)b;
        return result;
    }

    /// <summary>
    /// Teardown for an ellipse impl: puu runs first, then the memory is freed when bit 0 of A_0 is
    /// set. The size passed to delete here differs from the line, helix and NURBS impls.
    /// </summary>
    internal static unsafe void* DestroyEllipseImpl(ATFRevitProducer.ATFPEllipseImpl* b, uint A_0)
    {
        puu(b);
        if ((A_0 & 1u) != 0u)
        {
            // Freeing happens only after puu has run, so the object is still valid while it is
            // being released.
            delete((void*)b, 64ul);
        }
        void* ptr = b;
        return ptr;
    }

    /// <summary>
    /// Produces the ATFPEllipse view of this impl from pvd and the owner.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPEllipse* WrapEllipseImpl(ATFRevitProducer.ATFPEllipseImpl* b, ATF.IBaseData* owner)
    {
        ATFRevitProducer.ATFPEllipse* ptr = pvd(owner, b);
        return ptr;
    }

    /// <summary>
    /// A bound ellipse counts as closed when its parameter span equals one full period within
    /// tolerance. With period 2π, end parameters 0 and 2π give closed, while 0 and π give open. An
    /// unbound curve is always reported closed.
    /// </summary>
    internal static unsafe ATF.DataReturnCodeEnum GetEllipseIsClosed(ATFRevitProducer.ATFPEllipseImpl* b, bool* isClosed)
    {
        // ppo is called again for each property; every call is made on the same impl.
        if (ppo((ATFRevitProducer.ATFPCurve*)b).IsBound)
        {
            Curve curve = ppo((ATFRevitProducer.ATFPCurve*)b);
            // The span is end parameter 1 minus end parameter 0; IsAlmostEqual absorbs rounding
            // error so that a full turn still matches Period.
            double endParameter = curve.GetEndParameter(1) - curve.GetEndParameter(0);
            *isClosed = MathComparisonUtils.IsAlmostEqual(endParameter, ppo((ATFRevitProducer.ATFPCurve*)b).Period);
        }
        else
        {
            *isClosed = true;
        }
        ATF.DataReturnCodeEnum result = ATF.DataReturnCodeEnum.Success;
        return result;
    }

    /// <summary>
    /// Periodic means unbound and cyclic together. A bound full ellipse is therefore closed but not
    /// periodic.
    /// </summary>
    internal static unsafe ATF.DataReturnCodeEnum GetEllipsePeriodic(ATFRevitProducer.ATFPEllipseImpl* b, bool* isPeriodic)
    {
        int num;
        // Both conditions must hold; a bound curve yields false even when it is cyclic.
        if (!ppo((ATFRevitProducer.ATFPCurve*)b).IsBound && ppo((ATFRevitProducer.ATFPCurve*)b).IsCyclic)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        *(sbyte*)isPeriodic = (sbyte)num;
        ATF.DataReturnCodeEnum result = ATF.DataReturnCodeEnum.Success;
        return result;
    }

    /// <summary>
    /// Frees the ellipse impl held in the holder when its address is non-zero; the address itself
    /// stays in the slot.
    /// </summary>
    internal static unsafe void ReleaseEllipseIterator(NativeStd.BoardLink* b)
    {
        // A zero slot is the empty state, so nothing is destroyed.
        if (*(long*)b != 0L)
        {
            NativeStd.mi* ptr = CastToEllipseIterator((NativeStd.mh*)b);
            long ptr2 = *(long*)b;
            ReleaseEllipseHandle(ptr, (ATFRevitProducer.ATFPEllipseImpl*)ptr2);
        }
    }

    /// <summary>
    /// Returns the XYZ that the GCHandle stored in slot b keeps reachable. The slot must hold a
    /// live handle made by AllocXyzHandle.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe XYZ GetXyzFromHandle(msclr.mg* b)
    {
        XYZ result;
        // The slot holds the handle's raw value; rebuilding the IntPtr is what allows the cast
        // back to a GCHandle.
        IntPtr intPtr = new IntPtr(*(long*)b);
        // Converting a zero IntPtr to GCHandle throws InvalidOperationException, so this fails on
        // a slot already zeroed by FreeXyzHandle.
        GCHandle handle = (GCHandle)intPtr;
        result = (XYZ)handle.Target;
        return result;
    }

    /// <summary>
    /// Frees the handle in slot b and zeroes the slot, so the XYZ is no longer held by it. Each
    /// handle must be freed exactly once.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeXyzHandle(msclr.mg* b)
    {
        // The handle must be read before the slot is zeroed, or it could not be freed.
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle handle = (GCHandle)intPtr;
        handle.Free();
        *(long*)b = 0L;
    }

    /// <summary>
    /// Allocates a normal, unpinned GCHandle to t and stores its raw value in slot b. The handle
    /// keeps t alive until FreeXyzHandle is called.
    /// </summary>
    internal static unsafe msclr.mg* AllocXyzHandle(msclr.mg* b, XYZ t)
    {
        // GCHandle.Alloc with no type argument makes a Normal handle, which keeps the object from
        // being collected but does not pin it.
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
        *(long*)b = (long)intPtr.ToPointer();
        return b;
    }

    /// <summary>
    /// Reinterprets the ellipse holder pointer; the address is unchanged.
    /// </summary>
    internal static unsafe NativeStd.mi* CastToEllipseIterator(NativeStd.mh* b)
    {
        NativeStd.mi* result = (NativeStd.mi*)b;
        return result;
    }

    /// <summary>
    /// A non-null ellipse impl is destroyed with flag 1u, which frees its memory; null is ignored.
    /// </summary>
    internal static unsafe void ReleaseEllipseHandle(NativeStd.mi* b, ATFRevitProducer.ATFPEllipseImpl* _Ptr)
    {
        ATFRevitProducer.ATFPEllipseImpl* ellipseImpl = _Ptr;
        void* ptr;
        if (ellipseImpl != null)
        {
            ptr = DestroyEllipseImpl(ellipseImpl, 1u);
        }
        else
        {
            ptr = null;
        }
    }

    /// <summary>
    /// Sets an ellipse holder to empty by zeroing its stored address.
    /// </summary>
    internal static unsafe NativeStd.BoardLink* ZeroInitEllipseIterator(NativeStd.BoardLink* b, void* A_0)
    {
        NativeStd._Zero_then_variadic_args_t zeroArgs = default(NativeStd._Zero_then_variadic_args_t);
        ZeroInitEllipseBase((NativeStd.mh*)b, zeroArgs);
        return b;
    }

    /// <summary>
    /// Zero in the first eight bytes is the state the release path checks for.
    /// </summary>
    internal static unsafe NativeStd.mh* ZeroInitEllipseBase(NativeStd.mh* b, NativeStd._Zero_then_variadic_args_t A_0)
    {
        *(long*)b = 0L;
        return b;
    }

    /// <summary>
    /// Stores the ellipse impl address read from c into holder b.
    /// </summary>
    internal static unsafe NativeStd.mh* CopyEllipseSlot(NativeStd.mh* b, NativeStd._Zero_then_variadic_args_t __unnamed000, ATFRevitProducer.ATFPEllipseImpl** c)
    {
        *(long*)b = *(long*)GetEllipseSlot(c);
        return b;
    }

    /// <summary>
    /// Identity accessor for an ellipse slot.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPEllipseImpl** GetEllipseSlot(ATFRevitProducer.ATFPEllipseImpl** _Arg)
    {
        ATFRevitProducer.ATFPEllipseImpl** b = _Arg;
        return b;
    }

    /// <summary>
    /// Returns the EdgeArrayArray kept alive by the handle in slot b; the slot must still hold a
    /// live handle.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe EdgeArrayArray GetEdgeArrayArrayFromHandle(msclr.mk* b)
    {
        EdgeArrayArray result;
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle handle = (GCHandle)intPtr;
        result = (EdgeArrayArray)handle.Target;
        return result;
    }

    /// <summary>
    /// Frees the EdgeArrayArray handle and zeroes the slot, which ends its hold on the array.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeEdgeArrayArrayHandle(msclr.mk* b)
    {
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle handle = (GCHandle)intPtr;
        handle.Free();
        *(long*)b = 0L;
    }

    /// <summary>
    /// Pins nothing: it makes a Normal GCHandle to t and stores its raw value in slot b.
    /// </summary>
    internal static unsafe msclr.mk* AllocEdgeArrayArrayHandle(msclr.mk* b, EdgeArrayArray t)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
        *(long*)b = (long)intPtr.ToPointer();
        return b;
    }

    /// <summary>
    /// Returns the Face that the handle in slot b keeps alive. A zero slot throws when it is cast
    /// to GCHandle.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe Face GetFaceFromHandle(msclr.hd* b)
    {
        Face result;
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle handle = (GCHandle)intPtr;
        result = ((Face)handle.Target);
        return result;
    }

    /// <summary>
    /// Produces the ATFPIntCurve view of this impl from pxj and the owner.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPIntCurve* WrapIntCurveImpl(ATFRevitProducer.ATFPIntCurveImpl* b, ATF.IBaseData* owner)
    {
        ATFRevitProducer.ATFPIntCurve* ptr = pxj(owner, b);
        return ptr;
    }

    /// <summary>
    /// Reads the iterator's first eight bytes as the current ATFPICurve address; zero gives null.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPICurve* GetCurveFromIterator(NativeStd.RevolvedComparand* b)
    {
        ATFRevitProducer.ATFPICurve* result = (ATFRevitProducer.ATFPICurve*)*(long*)b;
        return result;
    }

    /// <summary>
    /// Empties a curve iterator by zeroing its base slot; A_0 is ignored.
    /// </summary>
    internal static unsafe NativeStd.RevolvedComparand* ZeroInitCurveIterator(NativeStd.RevolvedComparand* b, void* A_0)
    {
        NativeStd._Zero_then_variadic_args_t zeroArgs = default(NativeStd._Zero_then_variadic_args_t);
        ZeroInitCurveBase((NativeStd.ie*)b, zeroArgs);
        return b;
    }

    /// <summary>
    /// Despite its name, this returns true exactly when _Right holds a zero address. The first
    /// argument is unused.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotNullIterator(void* __unnamed000, NativeStd.RevolvedComparand* _Right)
    {
        int num;
        // The result is the negation of HasCurveTarget.
        if (!HasCurveTarget(_Right))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = num != 0;
        return result;
    }

    /// <summary>
    /// Identity helper for curve iterators.
    /// </summary>
    internal static unsafe NativeStd.RevolvedComparand* ReturnIteratorArgument(NativeStd.RevolvedComparand* _Arg)
    {
        NativeStd.RevolvedComparand* b = _Arg;
        return b;
    }

    /// <summary>
    /// Assignment between curve iterators that skips self-assignment. When b and _Right differ, the
    /// content from pyb(_Right) goes into b through pya, and pcm is then called on both bases.
    /// </summary>
    internal static unsafe NativeStd.RevolvedComparand* AssignCurveIterator(NativeStd.RevolvedComparand* b, NativeStd.RevolvedComparand* _Right)
    {
        // ReturnCurveValue returns its argument unchanged, so this is a plain address comparison;
        // when b and _Right are the same, nothing is done.
        if (b != ReturnCurveValue(_Right))
        {
            // This runs before the pcm calls on both bases below.
            pya(b, pyb(_Right));
            ReturnCurveArgument(pcm((NativeStd.ie*)_Right));
            pcm((NativeStd.ie*)b);
        }
        return b;
    }

    /// <summary>
    /// True when the iterator's slot holds a non-zero address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasCurveTarget(NativeStd.RevolvedComparand* b)
    {
        byte b2;
        if (*(long*)b != 0L)
        {
            b2 = 1;
        }
        else
        {
            b2 = 0;
        }
        bool result = b2 != 0;
        return result;
    }

    /// <summary>
    /// Returns the result of pcm on the iterator's base.
    /// </summary>
    internal static unsafe NativeStd.ig* GetIteratorOwner(NativeStd.RevolvedComparand* b)
    {
        NativeStd.ig* result = pcm((NativeStd.ie*)b);
        return result;
    }

    /// <summary>
    /// Zeroes the curve base slot so that HasCurveTarget reports false.
    /// </summary>
    internal static unsafe NativeStd.ie* ZeroInitCurveBase(NativeStd.ie* b, NativeStd._Zero_then_variadic_args_t A_0)
    {
        *(long*)b = 0L;
        return b;
    }

    /// <summary>
    /// Identity helper; returns its argument.
    /// </summary>
    internal static unsafe NativeStd.ig* ReturnCurveArgument(NativeStd.ig* _Arg)
    {
        NativeStd.ig* b = _Arg;
        return b;
    }

    /// <summary>
    /// Copies the ATFPICurve address at c into b. _Val1 goes only through an identity helper, so b
    /// receives nothing else.
    /// </summary>
    internal static unsafe NativeStd.ie* CopyCurveSlot(NativeStd.ie* b, NativeStd._One_then_variadic_args_t __unnamed000, NativeStd.ig* _Val1, ATFRevitProducer.ATFPICurve** c)
    {
        ReturnCurveArgument(_Val1);
        *(long*)b = *(long*)GetCurveSlot(c);
        return b;
    }

    /// <summary>
    /// Copies the int-curve impl address at c into holder b.
    /// </summary>
    internal static unsafe NativeStd.ho* CopyIntCurveSlot(NativeStd.ho* b, NativeStd._Zero_then_variadic_args_t __unnamed000, ATFRevitProducer.ATFPIntCurveImpl** c)
    {
        *(long*)b = *(long*)GetIntCurveSlot(c);
        return b;
    }

    /// <summary>
    /// Identity helper used by AssignCurveIterator for its self-assignment check.
    /// </summary>
    internal static unsafe NativeStd.RevolvedComparand* ReturnCurveValue(NativeStd.RevolvedComparand* _Val)
    {
        NativeStd.RevolvedComparand* b = _Val;
        return b;
    }

    /// <summary>
    /// Puts the address at _New_val into *_Val and returns the previous address. The caller becomes
    /// responsible for the returned curve.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPICurve* ExchangeCurvePointer(ATFRevitProducer.ATFPICurve** _Val, ATFRevitProducer.ATFPICurve** _New_val)
    {
        ATFRevitProducer.ATFPICurve* result;
        ATFRevitProducer.ATFPICurve* ptr = (ATFRevitProducer.ATFPICurve*)*(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        result = ptr;
        return result;
    }

    /// <summary>
    /// Same exchange as ExchangeCurvePointer, but the new value comes through an untyped pointer.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPICurve* ExchangeCurvePointerVoid(ATFRevitProducer.ATFPICurve** _Val, void** _New_val)
    {
        ATFRevitProducer.ATFPICurve* result;
        ATFRevitProducer.ATFPICurve* ptr = (ATFRevitProducer.ATFPICurve*)*(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        result = ptr;
        return result;
    }

    /// <summary>
    /// Identity accessor for a curve slot.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPICurve** GetCurveSlot(ATFRevitProducer.ATFPICurve** _Arg)
    {
        ATFRevitProducer.ATFPICurve** b = _Arg;
        return b;
    }

    /// <summary>
    /// Identity accessor for an int-curve slot.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPIntCurveImpl** GetIntCurveSlot(ATFRevitProducer.ATFPIntCurveImpl** _Arg)
    {
        ATFRevitProducer.ATFPIntCurveImpl** b = _Arg;
        return b;
    }

    /// <summary>
    /// Placement form of new: returns _Where unchanged and ignores the size, so the storage must
    /// already exist and be large enough.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, u.__clr_placement_new_t __unnamed002)
    {
        void* ptr = _Where;
        return ptr;
    }

    /// <summary>
    /// Line impl teardown: releases the curve base through ReleaseLineBase, then deletes when bit 0
    /// of A_0 is set.
    /// </summary>
    internal static unsafe void* DestroyLineImpl(ATFRevitProducer.ATFPLineImpl* b, uint A_0)
    {
        ReleaseLineBase(b);
        if ((A_0 & 1u) != 0u)
        {
            // Reached only with the delete flag, which every ReleaseLineHandle call passes as 1u.
            delete((void*)b, 32ul);
        }
        void* ptr = b;
        return ptr;
    }

    /// <summary>
    /// Passes the line impl to ppn as its ATFPCurve base.
    /// </summary>
    internal static unsafe void ReleaseLineBase(ATFRevitProducer.ATFPLineImpl* b)
    {
        ppn((ATFRevitProducer.ATFPCurve*)b);
    }

    /// <summary>
    /// Produces the ATFPLine view of this impl from pzc and the owner.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPLine* WrapLineImpl(ATFRevitProducer.ATFPLineImpl* b, ATF.IBaseData* owner)
    {
        ATFRevitProducer.ATFPLine* ptr = pzc(owner, b);
        return ptr;
    }

    /// <summary>
    /// Writes the line origin through x, y and z. When the curve is not a Line it returns Failure
    /// and leaves the outputs untouched.
    /// </summary>
    internal static unsafe ATF.DataReturnCodeEnum GetLineOrigin(ATFRevitProducer.ATFPLineImpl* b, double* x, double* y, double* z)
    {
        Line line = null;
        line = GetLine(b);
        ATF.DataReturnCodeEnum result;
        // GetLine returns null for any curve that is not a Line, for example an arc.
        if ((GeometryObject)null == (GeometryObject)line)
        {
            result = ATF.DataReturnCodeEnum.Failure;
        }
        else
        {
            result = yqu(line.Origin, x, y, z);
        }
        return result;
    }

    /// <summary>
    /// Writes the line's unit direction through yqu, or returns Failure with the outputs unchanged
    /// when the curve is not a Line.
    /// </summary>
    internal static unsafe ATF.DataReturnCodeEnum GetLineDirection(ATFRevitProducer.ATFPLineImpl* b, double* i, double* j, double* k)
    {
        Line line = null;
        line = GetLine(b);
        ATF.DataReturnCodeEnum result;
        if ((GeometryObject)null == (GeometryObject)line)
        {
            result = ATF.DataReturnCodeEnum.Failure;
        }
        else
        {
            result = yqu(line.Direction, i, j, k);
        }
        return result;
    }

    /// <summary>
    /// Downcasts the ppo curve to Line; any other curve type gives null.
    /// </summary>
    internal static unsafe Line GetLine(ATFRevitProducer.ATFPLineImpl* b)
    {
        Line result = ppo((ATFRevitProducer.ATFPCurve*)b) as Line;
        return result;
    }

    /// <summary>
    /// Destroys and frees the line impl held in the holder when its address is non-zero.
    /// </summary>
    internal static unsafe void ReleaseLineIterator(NativeStd.GlyphMark* b)
    {
        // An empty holder, whose address is zero, is skipped.
        if (*(long*)b != 0L)
        {
            NativeStd.mn* ptr = CastToLineIterator((NativeStd.mm*)b);
            long ptr2 = *(long*)b;
            ReleaseLineHandle(ptr, (ATFRevitProducer.ATFPLineImpl*)ptr2);
        }
    }

    /// <summary>
    /// Reinterprets the line holder pointer without changing the address.
    /// </summary>
    internal static unsafe NativeStd.mn* CastToLineIterator(NativeStd.mm* b)
    {
        NativeStd.mn* result = (NativeStd.mn*)b;
        return result;
    }

    /// <summary>
    /// A non-null line impl is destroyed with flag 1u, which frees it; null is ignored.
    /// </summary>
    internal static unsafe void ReleaseLineHandle(NativeStd.mn* b, ATFRevitProducer.ATFPLineImpl* _Ptr)
    {
        ATFRevitProducer.ATFPLineImpl* lineImpl = _Ptr;
        void* ptr;
        if (lineImpl != null)
        {
            ptr = DestroyLineImpl(lineImpl, 1u);
        }
        else
        {
            ptr = null;
        }
    }

    /// <summary>
    /// Empties a line holder by zeroing its stored address.
    /// </summary>
    internal static unsafe NativeStd.GlyphMark* ZeroInitLineIterator(NativeStd.GlyphMark* b, void* A_0)
    {
        NativeStd._Zero_then_variadic_args_t zeroArgs = default(NativeStd._Zero_then_variadic_args_t);
        ZeroInitLineBase((NativeStd.mm*)b, zeroArgs);
        return b;
    }

    /// <summary>
    /// Writes the zero address that ReleaseLineIterator treats as empty.
    /// </summary>
    internal static unsafe NativeStd.mm* ZeroInitLineBase(NativeStd.mm* b, NativeStd._Zero_then_variadic_args_t A_0)
    {
        *(long*)b = 0L;
        return b;
    }

    /// <summary>
    /// Copies the line impl address at c into holder b without transferring ownership.
    /// </summary>
    internal static unsafe NativeStd.mm* CopyLineSlot(NativeStd.mm* b, NativeStd._Zero_then_variadic_args_t __unnamed000, ATFRevitProducer.ATFPLineImpl** c)
    {
        *(long*)b = *(long*)GetLineSlot(c);
        return b;
    }

    /// <summary>
    /// Identity accessor for a line slot.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPLineImpl** GetLineSlot(ATFRevitProducer.ATFPLineImpl** _Arg)
    {
        ATFRevitProducer.ATFPLineImpl** b = _Arg;
        return b;
    }

    /// <summary>
    /// Returns the EdgeArray kept alive by the GCHandle in slot b.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe EdgeArray GetEdgeArrayFromHandle(msclr.mo* b)
    {
        EdgeArray result;
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle handle = (GCHandle)intPtr;
        result = (EdgeArray)handle.Target;
        return result;
    }

    /// <summary>
    /// Frees the EdgeArray handle and then zeroes the slot; a second call would fail on the zero
    /// value.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeEdgeArrayHandle(msclr.mo* b)
    {
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle handle = (GCHandle)intPtr;
        handle.Free();
        *(long*)b = 0L;
    }

    /// <summary>
    /// Stores a new Normal GCHandle to t in slot b; this must be paired with FreeEdgeArrayHandle.
    /// </summary>
    internal static unsafe msclr.mo* AllocEdgeArrayHandle(msclr.mo* b, EdgeArray t)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
        *(long*)b = (long)intPtr.ToPointer();
        return b;
    }

    /// <summary>
    /// Returns the lump info object referenced by the handle in slot b.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe ATFRevitProducer.ATFPRevitLumpInfo GetRevitLumpInfoFromHandle(msclr.mp* b)
    {
        ATFRevitProducer.ATFPRevitLumpInfo result;
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle handle = (GCHandle)intPtr;
        result = (ATFRevitProducer.ATFPRevitLumpInfo)handle.Target;
        return result;
    }

    /// <summary>
    /// Reads the same handle target as GetRevitLumpInfoFromHandle, through the same cast.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe ATFRevitProducer.ATFPRevitLumpInfo GetRevitLumpInfoCopy(msclr.mp* b)
    {
        ATFRevitProducer.ATFPRevitLumpInfo result;
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle handle = (GCHandle)intPtr;
        result = (ATFRevitProducer.ATFPRevitLumpInfo)handle.Target;
        return result;
    }

    /// <summary>
    /// Frees the lump info handle and zeroes slot b.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeRevitLumpInfoHandle(msclr.mp* b)
    {
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle handle = (GCHandle)intPtr;
        handle.Free();
        *(long*)b = 0L;
    }

    /// <summary>
    /// Allocates a Normal GCHandle to t and writes its raw value into slot b.
    /// </summary>
    internal static unsafe msclr.mp* AllocRevitLumpInfoHandle(msclr.mp* b, ATFRevitProducer.ATFPRevitLumpInfo t)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
        *(long*)b = (long)intPtr.ToPointer();
        return b;
    }

    /// <summary>
    /// NURBS impl teardown: releases the curve base, then deletes the memory when bit 0 of A_0 is
    /// set.
    /// </summary>
    internal static unsafe void* DestroyNurbsCurveImpl(ATFRevitProducer.ATFPNurbsCurveImpl* b, uint A_0)
    {
        ReleaseNurbsCurveBase(b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 32ul);
        }
        void* ptr = b;
        return ptr;
    }

    /// <summary>
    /// Passes the NURBS impl to ppn as its ATFPCurve base.
    /// </summary>
    internal static unsafe void ReleaseNurbsCurveBase(ATFRevitProducer.ATFPNurbsCurveImpl* b)
    {
        ppn((ATFRevitProducer.ATFPCurve*)b);
    }

    /// <summary>
    /// Produces the ATFPNurbsCurve view of this impl from qbk and the owner.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPNurbsCurve* WrapNurbsCurveImpl(ATFRevitProducer.ATFPNurbsCurveImpl* b, ATF.IBaseData* owner)
    {
        ATFRevitProducer.ATFPNurbsCurve* ptr = qbk(owner, b);
        return ptr;
    }

    /// <summary>
    /// A bound spline is closed when its two end points lie closer together than the value from
    /// yrf(). An unbound spline takes its IsCyclic flag. For example, end points 1e-9 apart are
    /// closed if yrf() returns a larger value.
    /// </summary>
    internal static unsafe ATF.DataReturnCodeEnum GetNurbsIsClosed(ATFRevitProducer.ATFPNurbsCurveImpl* b, bool* isClosed)
    {
        int num;
        if (ppo((ATFRevitProducer.ATFPCurve*)b).IsBound)
        {
            XYZ endPoint = ppo((ATFRevitProducer.ATFPCurve*)b).GetEndPoint(0);
            XYZ endPoint2 = ppo((ATFRevitProducer.ATFPCurve*)b).GetEndPoint(1);
            double num2 = endPoint.DistanceTo(endPoint2);
            // This is a strict comparison: a distance exactly equal to the threshold counts as
            // open.
            if (num2 < yrf())
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            *(sbyte*)isClosed = (sbyte)num;
        }
        else
        {
            *isClosed = ppo((ATFRevitProducer.ATFPCurve*)b).IsCyclic;
        }
        ATF.DataReturnCodeEnum result = ATF.DataReturnCodeEnum.Success;
        return result;
    }

    /// <summary>
    /// Starts from IsCyclic. A cyclic spline is then checked again with the closed test, which
    /// writes into the same output. A bound cyclic spline whose end points are far apart therefore
    /// ends up not periodic.
    /// </summary>
    internal static unsafe ATF.DataReturnCodeEnum GetNurbsIsPeriodic(ATFRevitProducer.ATFPNurbsCurveImpl* b, bool* isPeriodic)
    {
        *isPeriodic = ppo((ATFRevitProducer.ATFPCurve*)b).IsCyclic;
        ATF.DataReturnCodeEnum result;
        // A non-cyclic spline stops here with false and Success.
        if (!*isPeriodic)
        {
            result = ATF.DataReturnCodeEnum.Success;
        }
        else
        {
            // GetNurbsIsClosed overwrites *isPeriodic, and its return code becomes the result.
            result = GetNurbsIsClosed(b, isPeriodic);
        }
        return result;
    }

    /// <summary>
    /// Reports the spline degree. GetNurbSpline yields null for curves that are not NurbSpline.
    /// </summary>
    internal static unsafe ATF.DataReturnCodeEnum GetNurbsDegree(ATFRevitProducer.ATFPNurbsCurveImpl* b, int* degree)
    {
        *degree = GetNurbSpline(b).Degree;
        ATF.DataReturnCodeEnum result = ATF.DataReturnCodeEnum.Success;
        return result;
    }

    /// <summary>
    /// Reports the number of entries in the knot array.
    /// </summary>
    internal static unsafe ATF.DataReturnCodeEnum GetNurbsKnotCount(ATFRevitProducer.ATFPNurbsCurveImpl* b, int* numberOfKnots)
    {
        *numberOfKnots = GetNurbSpline(b).Knots.Size;
        ATF.DataReturnCodeEnum result = ATF.DataReturnCodeEnum.Success;
        return result;
    }

    /// <summary>
    /// Reports the number of control points.
    /// </summary>
    internal static unsafe ATF.DataReturnCodeEnum GetNurbsControlPointCount(ATFRevitProducer.ATFPNurbsCurveImpl* b, int* numberOfControlPts)
    {
        *numberOfControlPts = GetNurbSpline(b).CtrlPoints.Count;
        ATF.DataReturnCodeEnum result = ATF.DataReturnCodeEnum.Success;
        return result;
    }

    /// <summary>
    /// Reports whether the spline carries weights; GetNurbsControlPoint uses the same flag to
    /// choose between the stored weight and 1.0.
    /// </summary>
    internal static unsafe ATF.DataReturnCodeEnum GetNurbsIsRational(ATFRevitProducer.ATFPNurbsCurveImpl* b, bool* isRational)
    {
        *isRational = GetNurbSpline(b).isRational;
        ATF.DataReturnCodeEnum result = ATF.DataReturnCodeEnum.Success;
        return result;
    }

    /// <summary>
    /// Returns one knot by zero-based index. With 8 knots, index 7 succeeds while 8 or -1 returns
    /// Failure and leaves *knot untouched.
    /// </summary>
    internal static unsafe ATF.DataReturnCodeEnum GetNurbsKnot(ATFRevitProducer.ATFPNurbsCurveImpl* b, int index, double* knot)
    {
        NurbSpline nurbSpline = null;
        nurbSpline = GetNurbSpline(b);
        ATF.DataReturnCodeEnum result;
        // Valid indices run from 0 to Knots.Size minus 1.
        if (index < 0 || index >= nurbSpline.Knots.Size)
        {
            result = ATF.DataReturnCodeEnum.Failure;
        }
        else
        {
            DoubleArray knots = nurbSpline.Knots;
            *knot = knots[index];
            result = ATF.DataReturnCodeEnum.Success;
        }
        return result;
    }

    /// <summary>
    /// Returns one control point and its weight. A missing spline or an index outside 0 to
    /// CtrlPoints.Count minus 1 posts a debug warning and returns Failure without writing any
    /// output.
    /// </summary>
    internal static unsafe ATF.DataReturnCodeEnum GetNurbsControlPoint(ATFRevitProducer.ATFPNurbsCurveImpl* b, int index, double* x, double* y, double* z, double* weight)
    {
        NurbSpline nurbSpline = null;
        nurbSpline = GetNurbSpline(b);
        ATF.DataReturnCodeEnum result;
        double weight2;
        // This is true only when the curve is not a NurbSpline.
        if ((GeometryObject)null == (GeometryObject)nurbSpline && !((GeometryObject)null != (GeometryObject)nurbSpline))
        {
            Application.PostInHouseDbgWarn("ATFPNurbsCurveImpl::ControlPoint: null Revit NurbSpline.", "Team Protractors.", "May 2019", 116, "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\atf\\BRep\\ATFPNurbsCurve.cpp");
            result = ATF.DataReturnCodeEnum.Failure;
        }
        else if (index < 0 || index >= nurbSpline.CtrlPoints.Count)
        {
            // Out-of-range indices are rejected before Weights or CtrlPoints are read.
            Application.PostInHouseDbgWarn("ATFPNurbsCurveImpl::ControlPoint: invalid input.", "Team Protractors.", "May 2019", 122, "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\atf\\BRep\\ATFPNurbsCurve.cpp");
            result = ATF.DataReturnCodeEnum.Failure;
        }
        else
        {
            // Non-rational splines have no weights array to read, so the weight is fixed at 1.0.
            if (nurbSpline.isRational)
            {
                weight2 = nurbSpline.Weights[index];
            }
            else
            {
                weight2 = 1.0;
            }
            *weight = weight2;
            // The weight has already been written when yqu runs, and yqu's code becomes the
            // result.
            result = yqu(nurbSpline.CtrlPoints[index], x, y, z);
        }
        return result;
    }

    /// <summary>
    /// Always reports a knot tolerance of 0 with Success.
    /// </summary>
    internal static unsafe ATF.DataReturnCodeEnum GetNurbsKnotTolerance(ATFRevitProducer.ATFPNurbsCurveImpl* b, double* knotTol)
    {
        *knotTol = 0.0;
        ATF.DataReturnCodeEnum result = ATF.DataReturnCodeEnum.Success;
        return result;
    }

    /// <summary>
    /// Downcasts the ppo curve to NurbSpline. The result is null for other curve types, and the
    /// count and degree getters do not check for that.
    /// </summary>
    internal static unsafe NurbSpline GetNurbSpline(ATFRevitProducer.ATFPNurbsCurveImpl* b)
    {
        NurbSpline result = ppo((ATFRevitProducer.ATFPCurve*)b) as NurbSpline;
        return result;
    }

    /// <summary>
    /// Destroys and frees the NURBS impl held in the holder when its address is non-zero; the slot
    /// keeps its old value.
    /// </summary>
    internal static unsafe void ReleaseNurbsIterator(NativeStd.SymbolMark* b)
    {
        if (*(long*)b != 0L)
        {
            NativeStd.ms* ptr = CastToNurbsIterator((NativeStd.mr*)b);
            long ptr2 = *(long*)b;
            ReleaseNurbsHandle(ptr, (ATFRevitProducer.ATFPNurbsCurveImpl*)ptr2);
        }
    }

    /// <summary>
    /// Reinterprets the NURBS holder pointer without changing the address.
    /// </summary>
    internal static unsafe NativeStd.ms* CastToNurbsIterator(NativeStd.mr* b)
    {
        NativeStd.ms* result = (NativeStd.ms*)b;
        return result;
    }

    /// <summary>
    /// A non-null NURBS impl is destroyed with flag 1u, which releases and frees it.
    /// </summary>
    internal static unsafe void ReleaseNurbsHandle(NativeStd.ms* b, ATFRevitProducer.ATFPNurbsCurveImpl* _Ptr)
    {
        ATFRevitProducer.ATFPNurbsCurveImpl* nurbsCurveImpl = _Ptr;
        void* ptr;
        if (nurbsCurveImpl != null)
        {
            ptr = DestroyNurbsCurveImpl(nurbsCurveImpl, 1u);
        }
        else
        {
            ptr = null;
        }
    }

    /// <summary>
    /// Empties a NURBS holder by zeroing its stored address; A_0 is ignored.
    /// </summary>
    internal static unsafe NativeStd.SymbolMark* ZeroInitNurbsIterator(NativeStd.SymbolMark* b, void* A_0)
    {
        NativeStd._Zero_then_variadic_args_t zeroArgs = default(NativeStd._Zero_then_variadic_args_t);
        ZeroInitNurbsBase((NativeStd.mr*)b, zeroArgs);
        return b;
    }

    /// <summary>
    /// Zero in the slot is the empty state that ReleaseNurbsIterator skips.
    /// </summary>
    internal static unsafe NativeStd.mr* ZeroInitNurbsBase(NativeStd.mr* b, NativeStd._Zero_then_variadic_args_t A_0)
    {
        *(long*)b = 0L;
        return b;
    }

    /// <summary>
    /// Copies the NURBS impl address at c into holder b.
    /// </summary>
    internal static unsafe NativeStd.mr* CopyNurbsSlot(NativeStd.mr* b, NativeStd._Zero_then_variadic_args_t __unnamed000, ATFRevitProducer.ATFPNurbsCurveImpl** c)
    {
        *(long*)b = *(long*)GetNurbsSlot(c);
        return b;
    }

    /// <summary>
    /// Identity accessor for a NURBS slot.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPNurbsCurveImpl** GetNurbsSlot(ATFRevitProducer.ATFPNurbsCurveImpl** _Arg)
    {
        ATFRevitProducer.ATFPNurbsCurveImpl** b = _Arg;
        return b;
    }
}
