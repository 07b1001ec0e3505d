namespace KernelOM {
    /// <summary>
    /// Unmanaged Gusset joint connection interface for working with simple Gusset joint connection.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("F6855213-10BF-446C-B925-50DDFAA36A8D")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRJointGussetSimple : IRJointConnection {
        /// <summary>
        /// Apply Gusset joint connection to the robot. Throw an exception If an error occur.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743811)]
        void SetToRobot([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]RJointConnectionInfo info);
        /// <summary>
        /// Read Gusset joint connection parameters from th robot to Connection class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743812)]
        void GetFromRobot([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]RJointConnectionInfo info);
    }
}
