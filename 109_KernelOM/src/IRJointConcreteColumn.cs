namespace KernelOM {
    /// <summary>
    /// Unmanaged Concrete-Column joint interface. Use it to work with Concrete-Column joint.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("F2407568-87A3-4ECF-BD85-741D7BFDF260")]
    public interface IRJointConcreteColumn : IRJointConnection {
        /// <summary>
        /// Setup the joint parameters to the robot.
        /// </summary>
        /// <param name="info">joint info</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743811)]
        void SetToRobot([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]RJointConnectionInfo info);
        /// <summary>
        /// Read the joint parameters from robot to the Connection class
        /// </summary>
        /// <param name="info">joint info</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743812)]
        void GetFromRobot([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]RJointConnectionInfo info);
    }
}
