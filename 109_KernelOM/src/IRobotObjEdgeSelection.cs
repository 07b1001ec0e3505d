/*
 * Exposes a native COM selection of edges. Each edge is read by position as an object number and
 * an edge index through out parameters, and the whole selection converts to or from a text form
 * with ToText and FromText.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    [ComImport, Guid("2EEE2396-D5DC-491A-BE9E-3B4F0338E500"), TypeLibType((short) 0x1040)]
    public interface IRobotObjEdgeSelection
    {
        [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Get([In] int _idx, out int _obj_num, out int _edge_idx);
        [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ToText();
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FromText([In, MarshalAs(UnmanagedType.BStr)] string _sel_text);
    }
}
