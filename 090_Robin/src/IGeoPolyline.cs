/*
 * Declares the COM dual interface for a polyline: its vertices are reached as an IGeoPoints
 * collection, and a read-write flag marks whether it is closed.
 */
using System;
using System.Runtime.InteropServices;

namespace Robin
{
    [ComImport]
    [Guid("E0CCDB8A-E2BC-438F-9DCB-60991D07534C")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoPolyline
    {
        #region Points
        /// <summary>
        /// Collection of points.
        /// </summary>
        [DispId(2)]
        IGeoPoints Points { [return: MarshalAs(UnmanagedType.Interface)][DispId(2)]get; }
        #endregion
        #region Closed
        [DispId(3)]
        bool Closed { [DispId(3)]get; [DispId(3)]set; }
        #endregion
    }
}
