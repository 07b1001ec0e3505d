/*
 * Reads and writes single matrix entries on a COM object, each chosen by an
 * IRobotThicknessMatrixValue identifier. GetValue returns the double for that identifier and
 * SetValue stores one, so filling many entries takes one call per entry.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
        [ComImport, Guid("B0115F44-3283-4199-A54A-4C03C879FCF8"), ClassInterface(ClassInterfaceType.None)]
        public class RobotThicknessMatrixClass : IRobotThicknessMatrix, RobotThicknessMatrix
        {
            // Methods
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743808)]
            public virtual extern double GetValue([In] IRobotThicknessMatrixValue val_id);
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743809)]
            public virtual extern void SetValue([In] IRobotThicknessMatrixValue val_id, [In] double val);
        }
}
