/*
 * Declares a COM-imported combination class with one method, FindByFlag. The runtime forwards it
 * to the COM object, and it returns an int for the flag passed in.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("D8CF9A1C-85D9-4466-B43B-C4A9E9495B9E"), ComImport]
    public class RobotCodeCombinationClass : IRobotCodeCombination, RobotCodeCombination
    {
        [DispId(1610809349), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int FindByFlag([In] IRobotCodeCmbFlag cmb_flag);
    }
}
