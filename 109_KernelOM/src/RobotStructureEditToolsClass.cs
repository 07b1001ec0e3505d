/*
 * Exposes a COM object for editing structure geometry: dividing a bar, translating a bar or a
 * node, and applying translate, rotate, scale or mirror operations. No method has a managed body.
 * Each is extern with InternalCall, so the runtime passes the call to the COM object whose class
 * identifier is in the Guid attribute. DispId gives the member's number for late-bound IDispatch
 * callers. The bar and node methods return an IRobotNumbersArray. The Sel methods return nothing
 * and take no element number, so what they act on is decided by the COM object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
        /// <summary>
        /// ClassInterfaceType.None means no class interface is generated, so members are reached
        /// through the implemented interfaces; a failed HRESULT from a call reaches the caller as
        /// an exception.
        /// </summary>
        [ComImport, Guid("7FCAE746-BD95-44B8-B451-A567AB1121D9"), ClassInterface(ClassInterfaceType.None)]
        public class RobotStructureEditToolsClass : IRobotStructureEditTools, RobotStructureEditTools
        {
            // Methods
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743808)]
            [return: MarshalAs(UnmanagedType.Interface)]
            public virtual extern IRobotNumbersArray DivideBar([In] int _bar_number, [In, MarshalAs(UnmanagedType.Interface)] RobotValuesArray _div_points, [In] bool _relative);
            /// <summary>
            /// TranslateBar declares _repetitions = 1, so a caller who leaves it out passes 1.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743809)]
            [return: MarshalAs(UnmanagedType.Interface)]
            public virtual extern IRobotNumbersArray TranslateBar([In] int _bar_number, [In] double _dx, [In] double _dy, [In] double _dz, [In] IRobotTranslateOptions _trans_option, [In] int _repetitions = 1);
            /// <summary>
            /// TranslateNode takes the same offset, options and count as TranslateBar, but for a
            /// node number, and gives no default for _repetitions, so the caller must supply it.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743810)]
            [return: MarshalAs(UnmanagedType.Interface)]
            public virtual extern IRobotNumbersArray TranslateNode([In] int _node_number, [In] double _dx, [In] double _dy, [In] double _dz, [In] IRobotTranslateOptions _trans_option, [In] int _repetitions);
            /// <summary>
            /// The offset is passed as three separate doubles in x, y, z order, not as a point
            /// object.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743811)]
            public virtual extern void SelTranslate([In] double _dx, [In] double _dy, [In] double _dz, [In] IRobotTranslateOptions _options, [In] int _repetitions);
            /// <summary>
            /// The two points go across as six doubles, p0 first and then p1, followed by the
            /// angle; arguments are matched by position, so their order must follow the signature.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743812)]
            public virtual extern void SelRotate([In] double _p0x, [In] double _p0y, [In] double _p0z, [In] double _p1x, [In] double _p1y, [In] double _p1z, [In] double _angle, [In] IRobotTranslateOptions _options, [In] int _repetitions);
            /// <summary>
            /// Scaling takes a single point as three doubles plus one factor.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743813)]
            public virtual extern void SelScale([In] double _p0x, [In] double _p0y, [In] double _p0z, [In] double _factor, [In] IRobotTranslateOptions _options, [In] int _repetitions);
            /// <summary>
            /// Mirroring takes three points as nine doubles in p0, p1, p2 order before the options
            /// and the count.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743814)]
            public virtual extern void SelMirror([In] double _p0x, [In] double _p0y, [In] double _p0z, [In] double _p1x, [In] double _p1y, [In] double _p1z, [In] double _p2x, [In] double _p2y, [In] double _p2z, [In] IRobotTranslateOptions _options, [In] int _repetitions);
        }
}
