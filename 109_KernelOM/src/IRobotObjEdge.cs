/*
 * Exposes one edge of a native COM object. It offers label handling keyed by IRobotLabelType and
 * three ways to split the edge: by a count, at a position, or by a plane along a coordinate axis.
 * Every split call ends with optional bool flags that default to false, so C# callers may leave
 * them out.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [ComImport, Guid("23008906-E305-4A28-BEFA-C145F58B0174"), TypeLibType((short) 0x1040)]
    public interface IRobotObjEdge
    {
        [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int HasLabel([In] IRobotLabelType lab_type);
        [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetLabel([In] IRobotLabelType lab_type, [In, MarshalAs(UnmanagedType.BStr)] string lab_name);
        /// <summary>
        /// GetLabel returns the label as an IRobotLabel interface, while GetLabelName returns only
        /// its name as a BSTR.
        /// </summary>
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRobotLabel GetLabel([In] IRobotLabelType lab_type);
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLabelName([In] IRobotLabelType lab_type);
        [DispId(0x60020005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveLabel([In] IRobotLabelType lab_type);
        [DispId(0x60020006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRobotCollection GetLabels();
        /// <summary>
        /// DivideN(4) sends _n = 4 with _only_gen_nodes = false, since the flag is optional.
        /// </summary>
        [DispId(0x60020007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DivideN([In] int _n, [In, Optional, DefaultParameterValue(false)] bool _only_gen_nodes);
        /// <summary>
        /// _relative and _only_gen_node default to false when omitted, so Divide(2.5) sends 2.5
        /// with both flags false.
        /// </summary>
        [DispId(0x60020008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Divide([In] double _x, [In, Optional, DefaultParameterValue(false)] bool _relative, [In, Optional, DefaultParameterValue(false)] bool _only_gen_node);
        /// <summary>
        /// DivideByPlane takes a coordinate value and an IRobotGeoCoordinateAxis; as in the other
        /// split calls, the trailing flag may be left out.
        /// </summary>
        [DispId(0x60020009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DivideByPlane([In] double _val, [In] IRobotGeoCoordinateAxis _axis, [In, Optional, DefaultParameterValue(false)] bool _only_gen_node);
    }
}
