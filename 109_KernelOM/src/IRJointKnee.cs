namespace KernelOM {
    /// <summary>
    /// Unmanaged Knee joint connection interface for working with Knee joint connection.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("90C71717-690C-49CB-A12B-AECB1EBEBA6C")]
    public interface IRJointKnee : IRJointConnection {
        /// <summary>
        /// Apply Knee joint connection to the robot. Throw an exception If an error occur.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743811)]
        void SetToRobot([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]RJointConnectionInfo info);
        /// <summary>
        /// Read Knee joint connection parameters from th robot to Connection class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743812)]
        void GetFromRobot([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]RJointConnectionInfo info);
    }
}
