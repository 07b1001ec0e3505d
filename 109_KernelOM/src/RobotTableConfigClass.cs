/*
 * Sends table settings to a COM object: SetFlag takes a flag enum and an int switch, and SetValue
 * takes a value enum and a double. Neither method returns anything, so settings cannot be read
 * back through this class.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
        [ComImport, ClassInterface(ClassInterfaceType.None), Guid("0A06E2F4-1396-4207-BBAD-52E8788761D3")]
        public class RobotTableConfigClass : IRobotTableConfig, RobotTableConfig
        {
            // Methods
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            public virtual extern void SetFlag([In] IRobotTableConfigFlag _flag, [In] int _set);
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            public virtual extern void SetValue([In] IRobotTableConfigValue value_id, [In] double val);
        }
}
