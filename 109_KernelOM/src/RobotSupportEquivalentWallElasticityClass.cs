/*
 * Exposes a COM object whose only call, SetMaterial, passes a material name as a BSTR; it has the
 * same shape as the column variant but a different class identifier.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
        [ComImport, Guid("68A8CFF8-D383-46EB-BA82-6EA5A3A44930"), ClassInterface(ClassInterfaceType.None)]
        public class RobotSupportEquivalentWallElasticityClass : IRobotSupportEquivalentWallElasticity,RobotSupportEquivalentWallElasticity
        {
            // Methods
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743813)]
            public virtual extern void SetMaterial([In, MarshalAs(UnmanagedType.BStr)] string _material_name);
        }
}
