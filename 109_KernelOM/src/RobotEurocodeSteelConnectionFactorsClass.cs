/*
 * Declares a COM-imported factor set for connections that can be loaded in two ways.
 * LoadFromCodeNumber takes an int code number and LoadFromCode takes a BSTR code name, and each
 * returns a bool.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("93926C32-E44A-43C1-B57E-7F361B104B34"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class RobotEurocodeSteelConnectionFactorsClass : IRobotEurocodeSteelConnectionFactors, RobotEurocodeSteelConnectionFactors
    {
        [DispId(1610743828), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool LoadFromCodeNumber([In] int _code_number);
        /// <summary>
        /// _code_name is marshaled as a BSTR, and the bool result crosses COM as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743829)]
        public virtual extern bool LoadFromCode([In, MarshalAs(UnmanagedType.BStr)] string _code_name);
    }
}
