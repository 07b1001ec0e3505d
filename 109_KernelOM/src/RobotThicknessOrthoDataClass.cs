/*
 * Sets and reads a three-component vector on a COM object; GetVector returns the components
 * through out parameters in the same x, y, z order that SetVector takes them.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
        [ComImport, ClassInterface(ClassInterfaceType.None), Guid("EC76D18D-FE90-4460-804F-E7606C19576A")]
        public class RobotThicknessOrthoDataClass : IRobotThicknessOrthoData , RobotThicknessOrthoData
        {
            // Methods
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743843)]
            public virtual extern void SetVector([In] double _x, [In] double _y, [In] double _z);
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743844)]
            public virtual extern void GetVector(out double _x, out double _y, out double _z);
        }
}
