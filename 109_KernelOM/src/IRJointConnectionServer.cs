namespace KernelOM {
    /// <summary>
    /// Unmanaged Joint Server BY_CON interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("871C9AC0-DD91-40A7-912C-4025B795AB4A")]
    public interface IRJointConnectionServer {
        /// <summary>
        /// Create information about Joint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743809)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RJointConnectionInfo CreateInfo();
        /// <summary>
        /// Create specific type of connection.
        /// </summary>
        /// <param name="joint_type">Type of joint.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743810)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IRJointConnection Create([System.Runtime.InteropServices.In]IRJointConnectionType joint_type);
        /// <summary>
        /// Get information about joint.
        /// </summary>
        /// <param name="num">Number of joint.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RJointConnectionInfo GetInfo([System.Runtime.InteropServices.In]int num);
        /// <summary>
        /// Get the Connection class for joint.
        /// </summary>
        /// <param name="num">Number of joint.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743812)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IRJointConnection Get([System.Runtime.InteropServices.In]int num);
        /// <summary>
        /// Remove joint from the list of joints.
        /// </summary>
        /// <param name="num">Number of joint.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743813)]
        void Delete([System.Runtime.InteropServices.In]int num);
        /// <summary>
        /// Find id of joint by tags
        /// </summary>
        /// <param name="sel_text">Text string like: MC-{x};MM-{x}.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743814)]
        int Find([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]string sel_text);
        /// <summary>
        /// Get object with all numbers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743815)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IRobotNumbersArray GetAllNumbers();
        /// <summary>
        /// Perform calculation with loads from the input array and return utilization ratio.
        /// </summary>
        /// <param name="num">Number of the joint.</param>
        /// <param name="joint_loads">Array of the loads for analisys.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743816)]
        double Calculate([System.Runtime.InteropServices.In]int num, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]RJointLoad joint_loads);
        /// <summary>
        /// Perform calculation with loads from the input array with notation and return utilization ratio.
        /// </summary>
        /// <param name="num">Number of the joint.</param>
        /// <param name="joint_loads">Array of the loads for analisys.</param>
        /// <param name="file_path">Path to save notation.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743817)]
        double CalculateNote([System.Runtime.InteropServices.In]int num, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]RJointLoad joint_loads, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]string file_path);
        /// <summary>
        /// Check is joint exist.
        /// </summary>
        /// <param name="num">Number of joint.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743818)]
        int Exist([System.Runtime.InteropServices.In]int num);
        /// <summary>
        /// Find id of joint by unique number
        /// </summary>
        /// <param name="unique_id">Unique number.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743819)]
        int FindWithId([System.Runtime.InteropServices.In]int unique_id);
        /// <summary>
        /// Set external auto-connection configuration.
        /// </summary>
        /// <param name="ext">External selected with which limitation will be calculated.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743820)]
        void SetExt([System.Runtime.InteropServices.In]IRJointExtType ext);
    }
}
