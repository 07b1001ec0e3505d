/*
 * Gives one COM data object labels keyed by IRobotLabelType. Each label type can be set by name,
 * tested, read as a name or as a label object, or removed. GetLabels returns all labels as an
 * IRobotCollection whose Get yields untyped objects to cast.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("66D30A8A-2B85-4D92-ADC9-872C7BC97911")]
    public interface IRobotDataObject
    {
        /// <summary>
        /// Attaches the label named lab_name under lab_type; the name crosses COM as a BSTR.
        /// </summary>
        [DispId(1610743809)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetLabel([In] IRobotLabelType lab_type, [In] [MarshalAs(UnmanagedType.BStr)] string lab_name);

        /// <summary>
        /// Returns an int, not a bool, so C# callers must compare the result explicitly before
        /// using it as a condition.
        /// </summary>
        [DispId(1610743810)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int HasLabel([In] IRobotLabelType lab_type);

        [DispId(1610743811)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemoveLabel([In] IRobotLabelType lab_type);

        /// <summary>
        /// GetLabelName gives only the name, while GetLabel below returns the label itself as an
        /// IRobotLabel interface.
        /// </summary>
        [DispId(1610743812)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLabelName([In] IRobotLabelType lab_type);

        [DispId(1610743813)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRobotLabel GetLabel([In] IRobotLabelType lab_type);

        [DispId(1610743814)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRobotCollection GetLabels();
    }
}
