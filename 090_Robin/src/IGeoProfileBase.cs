/*
 * Declares the COM dual interface for a profile entry: read-only name, full name and description,
 * a read-write check flag, and two parameterless calls, MoveUp and MoveDown, that each return a
 * bool.
 */
using System;
using System.Runtime.InteropServices;

namespace Robin
{
    [ComImport]
    [Guid("17A7BEAE-78DE-4907-8636-D5D4C15A3BAB")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoProfileBase
    {
        #region Name
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)][DispId(1)]get; }
        #endregion
        #region IsChecked
        /// <summary>
        /// The only writable member of this interface.
        /// </summary>
        [DispId(2)]
        bool IsChecked { [DispId(2)]get; [DispId(2)]set; }
        #endregion
        #region FullName
        [DispId(3)]
        string FullName { [return: MarshalAs(UnmanagedType.BStr)][DispId(3)]get; }
        #endregion
        #region Description
        [DispId(4)]
        string Description { [return: MarshalAs(UnmanagedType.BStr)][DispId(4)]get; }
        #endregion
        #region MoveUp
        [DispId(5)]
        bool MoveUp();
        #endregion
        #region MoveDown
        [DispId(6)]
        bool MoveDown();
        #endregion
    }
}
