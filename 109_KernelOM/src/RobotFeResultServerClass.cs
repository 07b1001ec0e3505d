/*
 * Declares a COM-imported server for finite element results. Detailed, Principal and Complex each
 * read results for a RobotFeResultParams object. Reinforcement, Reduced and ReducedEx address
 * results by panel or element number, cut position and case. MinValue and MaxValue search extremes
 * using RobotFeExtremeParams. MultiMinValue and MultiMaxValue also take a RobotFeMultiResultType
 * list and return a RobotFeMultiExtremeValue, whose entries are then read by result type or index.
 * Every call is forwarded by the runtime to the COM object.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("9374CABA-55F8-42B0-A463-4C645C4DC6D6"), ComImport]
    public class RobotFeResultServerClass : IRobotFeResultServer, RobotFeResultServer
    {
        /// <summary>
        /// Takes the parameter object as a COM interface pointer and returns a
        /// RobotFeResultDetailed wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610743808), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern RobotFeResultDetailed Detailed([In, MarshalAs(UnmanagedType.Interface)] RobotFeResultParams _param);
        /// <summary>
        /// Takes the same parameter type as Detailed but returns a RobotFeResultPrincipal.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610743809), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern RobotFeResultPrincipal Principal([In, MarshalAs(UnmanagedType.Interface)] RobotFeResultParams _param);
        /// <summary>
        /// Takes the same parameter type as Detailed but returns a RobotFeResultComplex.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610743810), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern RobotFeResultComplex Complex([In, MarshalAs(UnmanagedType.Interface)] RobotFeResultParams _param);
        /// <summary>
        /// _node is optional with a default of 0, so a C# call such as Reinforcement(12) passes 12
        /// and 0 to the COM object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743811)]
        public virtual extern RobotFeResultReinforcement Reinforcement([In] int _elem_or_panel, [In, Optional, DefaultParameterValue(0)] int _node);
        /// <summary>
        /// Takes a panel number, a cut position and a case number.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743812)]
        public virtual extern RobotFeResultReduced Reduced([In] int _panel, [In] IRobotFeResultReducedCutPosition _cut, [In] int _case);
        /// <summary>
        /// Returns one extreme as a RobotFeExtremeValue, whose GetDirX reports the direction the
        /// value refers to.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610743814), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern RobotFeExtremeValue MinValue([In, MarshalAs(UnmanagedType.Interface)] RobotFeExtremeParams _params);
        /// <summary>
        /// Mirrors MinValue, with the same parameter object and return type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743815)]
        public virtual extern RobotFeExtremeValue MaxValue([In, MarshalAs(UnmanagedType.Interface)] RobotFeExtremeParams _params);
        /// <summary>
        /// _result_ids is filled beforehand with RobotFeMultiResultType.Add. The returned
        /// collection holds one RobotFeExtremeValue per requested type, read through GetByResType
        /// or Get.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610743816), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern RobotFeMultiExtremeValue MultiMinValue([In, MarshalAs(UnmanagedType.Interface)] RobotFeExtremeParams _params, [In, MarshalAs(UnmanagedType.Interface)] RobotFeMultiResultType _result_ids);
        /// <summary>
        /// Mirrors MultiMinValue, with the same two arguments and return type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743817)]
        public virtual extern RobotFeMultiExtremeValue MultiMaxValue([In, MarshalAs(UnmanagedType.Interface)] RobotFeExtremeParams _params, [In, MarshalAs(UnmanagedType.Interface)] RobotFeMultiResultType _result_ids);
        /// <summary>
        /// Extends Reduced with a _part_idx argument and an optional _case_cmpnt that defaults to
        /// 1. For example, ReducedEx(5, 0, cut, 3) sends _case_cmpnt as 1.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743818)]
        public virtual extern RobotFeResultReduced ReducedEx([In] int _panel, [In] int _part_idx, [In] IRobotFeResultReducedCutPosition _cut_pos, [In] int _case, [In, Optional, DefaultParameterValue(1)] int _case_cmpnt);
    }
}
