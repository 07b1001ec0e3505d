namespace KernelOM {
    /// <summary>
    /// Unmanaged interface for interacting with the Column Bracket object
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("B6528B80-B15C-4A86-8942-9AF1420F1705")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRJointColumnBracket {
        /// <summary>
        /// Is there a bracket of that member
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743818)]
        bool Exist();
    }
}
