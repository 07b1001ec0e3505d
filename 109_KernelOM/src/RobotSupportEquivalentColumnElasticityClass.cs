/*
 * Exposes a COM object with a single call, SetMaterial, which sends a material name across as a
 * BSTR; which names are accepted is decided entirely by the COM object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
        [ComImport, Guid("B05E9047-2443-4394-8F99-74397E77AC91"), ClassInterface(ClassInterfaceType.None)]
        public class RobotSupportEquivalentColumnElasticityClass : IRobotSupportEquivalentColumnElasticity, RobotSupportEquivalentColumnElasticity
        {
            // Methods
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743813)]
            public virtual extern void SetMaterial([In, MarshalAs(UnmanagedType.BStr)] string _material_name);
        }
}
