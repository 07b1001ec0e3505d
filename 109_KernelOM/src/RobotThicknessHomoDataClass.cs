/*
 * Stores three points and a reduction setting on a COM object through paired calls: SetP1 and
 * GetP1, SetP2 and GetP2, SetP3 and GetP3, and SetReduction and GetReduction. The getters return
 * values through out parameters, so a caller declares three doubles per point and reads them after
 * the call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
       [ComImport, ClassInterface(ClassInterfaceType.None), Guid("870DAB86-9214-4177-9A8B-B2A51716CCD8")]
        public class RobotThicknessHomoDataClass : IRobotThicknessHomoData, RobotThicknessHomoData
        {
            // Methods
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743818)]
            public virtual extern void SetP1([In] double _x, [In] double _y, [In] double _z);
            /// <summary>
            /// Out parameters are only written by the COM method; any values the caller held in
            /// them before the call are not sent.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743819)]
            public virtual extern void GetP1(out double _x, out double _y, out double _z);
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743820)]
            public virtual extern void SetP2([In] double _x, [In] double _y, [In] double _z);
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743821)]
            public virtual extern void GetP2(out double _x, out double _y, out double _z);
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743822)]
            public virtual extern void SetP3([In] double _x, [In] double _y, [In] double _z);
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743823)]
            public virtual extern void GetP3(out double _x, out double _y, out double _z);
            /// <summary>
            /// SetReduction takes a bool with the coefficient; GetReduction returns a bool and
            /// writes the coefficient to its out parameter.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743824)]
            public virtual extern void SetReduction([In] bool _set, [In] double _Ig_cf);
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743825)]
            public virtual extern bool GetReduction(out double _Ig_cf);
        }
}
