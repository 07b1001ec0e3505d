/*
 * Gives indexed access to the tables in a COM-held frame. Get returns a RobotTable interface for
 * an index, and GetName and SetName read and write that table's name as a BSTR.
 */
using System;

using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("D403E830-55AA-4415-955D-5108379BDC57")]
    public class RobotTableFrameClass : IRobotTableFrame, RobotTableFrame
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743812)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotTable Get([In] int _idx);
        /// <summary>
        /// The returned BSTR is converted into a managed string by the marshaller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743813)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName([In] int _table_idx);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743814)]
        public virtual extern void SetName([In] int _table_idx, [In, MarshalAs(UnmanagedType.BStr)] string _name);
    }
}
