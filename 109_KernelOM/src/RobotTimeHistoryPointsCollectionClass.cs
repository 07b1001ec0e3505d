/*
 * Wraps a COM coclass whose extern methods work on pairs of double values in native code. Add
 * sends an x and y pair, and Get returns one pair for an int index through out parameters. Find
 * maps a double x to an int, and LoadFromFile and SaveToFile pass a path string.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [ComImport]
    [Guid("208C9E1E-86EF-4FE2-8404-BD8D39AD5B71")]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class RobotTimeHistoryPointsCollectionClass : IRobotTimeHistoryPointsCollection, RobotTimeHistoryPointsCollection
    {
        /// <summary>
        /// Both arguments are plain doubles passed by value, so the marshaler does no conversion
        /// for this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        public virtual extern void Add([In] double _x, [In] double _y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        public virtual extern void Clear();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        public virtual extern int Find([In] double _x);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        public virtual extern void Get([In] int _idx, out double _x, out double _y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        public virtual extern void Delete([In] int _idx);

        /// <summary>
        /// The path is converted to a BSTR for the call. A failing HRESULT from the native side
        /// surfaces as a .NET exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743814)]
        public virtual extern void LoadFromFile([In] [MarshalAs(UnmanagedType.BStr)] string _file_path);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743815)]
        public virtual extern void SaveToFile([In] [MarshalAs(UnmanagedType.BStr)] string _file_path);
    }
}
