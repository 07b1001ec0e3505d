/*
 * Reads values for a case number from a COM object. Each getter takes the case number and returns
 * either a double or a RobotGeoPoint3D interface. No state is kept in managed code, so reading
 * several values for one case makes one COM call per getter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
        [ComImport, ClassInterface(ClassInterfaceType.None), Guid("445B61AA-199A-4EE1-B980-5786C525A66D")]
        public class RobotStructureValuesClass : IRobotStructureValues, RobotStructureValues
        {
            // Methods
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743808)]
            public virtual extern double GetMass([In] int _case_num);
            /// <summary>
            /// GetG and GetT return their point as an interface reference (MarshalAs Interface)
            /// rather than as three doubles.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743809)]
            [return: MarshalAs(UnmanagedType.Interface)]
            public virtual extern RobotGeoPoint3D GetG([In] int _case_num);
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743810)]
            [return: MarshalAs(UnmanagedType.Interface)]
            public virtual extern RobotGeoPoint3D GetT([In] int _case_num);
            /// <summary>
            /// The remaining getters share one shape, an int case number in and a double out, and
            /// differ only by DispId.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743811)]
            public virtual extern double GetIx([In] int _case_num);
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743812)]
            public virtual extern double GetIy([In] int _case_num);
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743813)]
            public virtual extern double GetIz([In] int _case_num);
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743814)]
            public virtual extern double GetEx2([In] int _case_num);
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743815)]
            public virtual extern double GetEy2([In] int _case_num);
        }
}
