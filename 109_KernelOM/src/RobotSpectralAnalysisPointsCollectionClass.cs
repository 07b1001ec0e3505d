/*
 * Gives managed access to a COM collection of (x, y) double pairs addressed by int position. Add
 * appends a pair and Set writes one at a position. Get reads a pair through out parameters, and
 * Remove takes only a position. Clear takes no input, and LoadFromFile and SaveToFile take a path
 * string. All the data lives in the native object.
 * RobotSpectralAnalysisSpectrum.AddFromTimeHistory takes such a collection as input.
 */
namespace KernelOM
{

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("BB208443-A267-45B7-AB38-4D915CD2788C")]
    public class RobotSpectralAnalysisPointsCollectionClass : IRobotSpectralAnalysisPointsCollection, RobotSpectralAnalysisPointsCollection
    {
        /// <summary>
        /// Takes only the pair, with no position, so where it lands is decided by the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743809)]
        public virtual extern void Add([System.Runtime.InteropServices.In] double _x, [System.Runtime.InteropServices.In] double _y);

        /// <summary>
        /// Position comes first, then x and y. The valid range of _pos is set by the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743810)]
        public virtual extern void Set([System.Runtime.InteropServices.In] int _pos, [System.Runtime.InteropServices.In] double _x, [System.Runtime.InteropServices.In] double _y);

        /// <summary>
        /// Both values come back through out parameters, so they are available only after the call
        /// returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743811)]
        public virtual extern void Get([System.Runtime.InteropServices.In] int _pos, out double _x, out double _y);

        /// <summary>
        /// The point is named by its position, not by its values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743812)]
        public virtual extern void Remove([System.Runtime.InteropServices.In] int _pos);

        /// <summary>
        /// The path crosses as a BSTR, and the file format belongs to the server. A failing HRESULT
        /// surfaces as a COMException, since the method is not marked PreserveSig.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743813)]
        public virtual extern void LoadFromFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _file_path);

        /// <summary>
        /// Same marshalling and failure behaviour as LoadFromFile.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743814)]
        public virtual extern void SaveToFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _file_path);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743815)]
        public virtual extern void Clear();
    }
}
