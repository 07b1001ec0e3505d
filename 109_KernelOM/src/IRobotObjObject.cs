/*
 * Exposes a modeled object held by a native COM server. It covers label handling keyed by
 * IRobotLabelType, access to numbered parts, initialization and update, area and volume
 * computation, finite element data, and the set of hosted objects. Most results come back as
 * return values, but finite element data is written into a RobotFiniteElementDataSet the caller
 * passes in. Hosted objects are read and written as a RobotSelection. Any failing call surfaces as
 * an exception, since no member asks for PreserveSig.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    [ComImport, TypeLibType((short) 0x1040), Guid("2B2749B8-70B7-45BE-B02F-9C493A2EB358")]
    public interface IRobotObjObject : IRobotDataObject
    {
        [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetLabel([In] IRobotLabelType lab_type, [In, MarshalAs(UnmanagedType.BStr)] string lab_name);
        [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int HasLabel([In] IRobotLabelType lab_type);
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveLabel([In] IRobotLabelType lab_type);
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLabelName([In] IRobotLabelType lab_type);
        [DispId(0x60020005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRobotLabel GetLabel([In] IRobotLabelType lab_type);
        [DispId(0x60020006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRobotCollection GetLabels();
        /// <summary>
        /// GetPartType returns only the kind of the numbered part as an enum, while GetPart returns
        /// the part itself as an IRobotObjPart.
        /// </summary>
        [DispId(0x60030002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IRobotObjPartType GetPartType([In] int part_num);
        [DispId(0x60030003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRobotObjPart GetPart([In] int _part_num);
        [DispId(0x60030004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Initialize();
        /// <summary>
        /// Update lists MethodImpl before DispId. Attribute order has no effect, and 0x60030005
        /// still identifies it for late binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030005)]
        void Update();
        /// <summary>
        /// CalcArea and CalcVol take no arguments and return their figures as plain doubles.
        /// </summary>
        [DispId(0x6003000e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double CalcArea();
        [DispId(0x6003000f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double CalcVol();
        /// <summary>
        /// The data set is passed in rather than returned, so the caller must create it before the
        /// call.
        /// </summary>
        [DispId(0x60030013), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetFiniteElemsData([In, MarshalAs(UnmanagedType.Interface)] RobotFiniteElementDataSet _ret_data);
        [DispId(0x60030018), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotSelection GetHostedObjects();
        /// <summary>
        /// SetHostedObjects takes the same RobotSelection type that GetHostedObjects returns.
        /// </summary>
        [DispId(0x60030019), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetHostedObjects([In, MarshalAs(UnmanagedType.Interface)] RobotSelection _obj_sel);
    }
}
