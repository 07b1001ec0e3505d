/*
 * Declares a COM-imported design factor set with the same two loaders as the connection factors.
 * Its dispatch ids differ from theirs, so late-bound calls must use the values declared here.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("B96E7D0B-B075-485A-82E2-7988FEDB048F"), ComImport]
    public class RobotEurocodeSteelDesignFactorsClass : IRobotEurocodeSteelDesignFactors, RobotEurocodeSteelDesignFactors
    {
        /// <summary>
        /// Dispatch id 1610743816 belongs to this interface, while the connection factors use
        /// 1610743828 for the method of the same name.
        /// </summary>
        [DispId(1610743816), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool LoadFromCodeNumber([In] int _code_number);
        [DispId(1610743817), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool LoadFromCode([In, MarshalAs(UnmanagedType.BStr)] string _code_name);
    }
}
