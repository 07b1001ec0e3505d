/*
 * Controls a mesh on a native COM object: Generate and Remove act on it, GetQuality reports
 * quality figures, and base points are set or read as an IRobotNumbersArray.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    [ComImport, TypeLibType((short) 0x1040), Guid("59D07B09-C09E-4178-A48A-AE6D6E498CB4")]
    public interface IRobotObjMesh
    {
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Generate();
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove();
        /// <summary>
        /// The two doubles and the string come back through out parameters. _in_precision defaults
        /// to 0.5 and _in_objs to an empty string, so GetQuality(out a, out b, out s) sends both
        /// defaults.
        /// </summary>
        [DispId(0x60020006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetQuality(out double _out_q1, out double _out_q2, [MarshalAs(UnmanagedType.BStr)] out string _out_fes, [Optional, DefaultParameterValue(0.5), In] double _in_precision, [Optional, DefaultParameterValue(""), In, MarshalAs(UnmanagedType.BStr)] string _in_objs);
        [DispId(0x60020007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetBasePoints([In, MarshalAs(UnmanagedType.Interface)] IRobotNumbersArray _model_points);
        [DispId(0x60020008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRobotNumbersArray GetBasePoints();
    }
}
