/*
 * Controls a table held by a COM object. AddColumn adds columns by an int data type. Width, height
 * and data type are read or written per column or row index. MakeScreenCapture takes a parameters
 * object. Selection works in two steps: StoreSelection and StoreModeSelection record a choice, and
 * SelectFromStore, SelectAllFromStore and SelectModeFromStore use what was stored, so a store call
 * comes before its matching from-store call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    /// <summary>
    /// The earlier members carry DispIds 5 to 12 and the later ones larger numbers; late-bound
    /// callers must use the ids exactly as declared.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("60006005-4D9D-4C92-B2C1-4E4E57FE540B")]
    public class RobotTableClass : IRobotTable, RobotTable
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void AddColumn([In] int data_type);
        /// <summary>
        /// Select takes a selection type and a text as a BSTR; the format of the text is
        /// interpreted by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void Select([In] IRobotSelectionType sel_type, [In, MarshalAs(UnmanagedType.BStr)] string sel_text);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void StoreSelection([In] IRobotSelectionType sel_type, [In, MarshalAs(UnmanagedType.BStr)] string sel_text);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void SelectFromStore([In] IRobotSelectionType sel_type);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void SelectAllFromStore();
        /// <summary>
        /// SelectMode takes a mode-selection type, a BSTR and a combination type in that order;
        /// StoreModeSelection below takes the same three.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void SelectMode([In] IRobotModeSelectionType __MIDL__IRobotTable0004, [In, MarshalAs(UnmanagedType.BStr)] string __MIDL__IRobotTable0005, [In] IRobotModeCombinationType __MIDL__IRobotTable0006);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void StoreModeSelection([In] IRobotModeSelectionType __MIDL__IRobotTable0007, [In, MarshalAs(UnmanagedType.BStr)] string __MIDL__IRobotTable0008, [In] IRobotModeCombinationType __MIDL__IRobotTable0009);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void SelectModeFromStore();
        /// <summary>
        /// Column and row indexes are plain ints checked only by the COM object; SetColWidth and
        /// GetColWidth, and SetRowHeight and GetRowHeight, work on the same index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743827)]
        public virtual extern void SetColWidth([In] int _col_idx, [In] int _col_width);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743828)]
        public virtual extern int GetColWidth([In] int _col_idx);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743829)]
        public virtual extern void SetRowHeight([In] int _row_idx, [In] int _row_height);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743830)]
        public virtual extern int GetRowHeight([In] int _row_idx);
        /// <summary>
        /// GetDataType returns the column's type as the IRobotTableDataType enum, while AddColumn
        /// takes a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743831)]
        public virtual extern IRobotTableDataType GetDataType([In] int _col_idx);
        /// <summary>
        /// The capture parameters object is passed as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743832)]
        public virtual extern void MakeScreenCapture([In, MarshalAs(UnmanagedType.Interface)] RobotTableScreenCaptureParams _sc_params);
    }
}
