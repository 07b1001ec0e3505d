/*
 * Queries quantities from a COM object. GetName returns a name for an integer index. The unit
 * weight, weight, volume and area getters each take an object marshalled as a VARIANT, so that one
 * parameter can carry an int or a string. Which kinds are accepted is decided by the COM object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
        [ComImport, Guid("8198DDFE-2BDF-4758-A85B-267C2849DBCF"), ClassInterface(ClassInterfaceType.None)]
        public class RobotThicknessQuantitySurveyClass : IRobotThicknessQuantitySurvey, RobotThicknessQuantitySurvey
        {
            // Methods
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743809)]
            [return: MarshalAs(UnmanagedType.BStr)]
            public virtual extern string GetName([In] int _idx);
            /// <summary>
            /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT: a boxed int
            /// becomes VT_I4 and a string VT_BSTR.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743810)]
            public virtual extern double GetUnitWeight([In, MarshalAs(UnmanagedType.Struct)] object _idx_or_name);
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743811)]
            public virtual extern double GetWeight([In, MarshalAs(UnmanagedType.Struct)] object _idx_or_name);
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743812)]
            public virtual extern double GetVolume([In, MarshalAs(UnmanagedType.Struct)] object _idx_or_name);
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743813)]
            public virtual extern double GetArea([In, MarshalAs(UnmanagedType.Struct)] object _idx_or_name);
        }
}
