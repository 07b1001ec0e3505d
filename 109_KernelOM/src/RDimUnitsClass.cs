/*
 * Wraps a COM object for user units. ReadToUserCoef gives a double coefficient per IRDimUnitType,
 * ReadUserName gives that unit's name, and Format returns a string for a value of that unit type.
 * Refresh takes an int flag.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.InteropServices;
    
    
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("7C8C19A0-DA64-4074-900B-25EB8D984734")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ComImportAttribute()]
    public class RDimUnitsClass : IRDimUnits, RDimUnits
    {
        
        /// <summary>
        /// AreRobotUnits is declared as an int rather than a bool, so the flag crosses as a plain
        /// 32-bit integer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Refresh([In()] int AreRobotUnits);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern double ReadToUserCoef([In()] IRDimUnitType Type);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(4)]
        public virtual extern string ReadUserName([In()] IRDimUnitType Type);
        
        /// <summary>
        /// Both the unit type and the value are inputs, and the formatted result is returned as a
        /// BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(5)]
        public virtual extern string Format([In()] IRDimUnitType Type, [In()] double val);
    }
}
