namespace KernelOM {
    /// <summary>
    ///  Unmanaged interface for managing Beam-Girder joints.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("CE46F0FD-4E4D-4236-9B34-5A51ABC3F300")]
    public interface IRJointBeamGirder : IRJointConnection {
        /// <summary>
        /// Setup Beam-Girder joint parameters to robot
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743811)]
        void SetToRobot([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]RJointConnectionInfo info);
        /// <summary>
        /// Read Beam-Girder joint parameters from the robot to ByCon structure for all parameters in group.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743812)]
        void GetFromRobot([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]RJointConnectionInfo info);
    }
}
