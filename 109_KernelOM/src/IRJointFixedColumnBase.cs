namespace KernelOM {
    /// <summary>
    /// Unmanaged Fixed Column Base interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("FB8E92DD-395F-4451-8E6E-4BD896D07ED9")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRJointFixedColumnBase : IRJointConnection {
        /// <summary>
        /// Setup Fixed Column Base joint parameters to robot
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743811)]
        void SetToRobot([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]RJointConnectionInfo info);
        /// <summary>
        /// Read Fixed Column Base joint parameters from the robot to ByCon structure for all parameters in group.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743812)]
        void GetFromRobot([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]RJointConnectionInfo info);
        /// <summary>
        /// Get material of column base element
        /// </summary>
        /// <param name="Type">type of element</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809362)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetMaterialName([System.Runtime.InteropServices.In]IRJointColumnBElementType Type);
        /// <summary>
        /// Set material of element
        /// </summary>
        /// <param name="Type">type of element</param>
        /// <param name="input">material name</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809363)]
        void SetMaterialName([System.Runtime.InteropServices.In]IRJointColumnBElementType Type, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]string input);
        /// <summary>
        /// Get value of bolt dimension that depends on the bolts.size value.
        /// </summary>
        /// <param name="from_anchors_base">If True than values are got from Anchors database, otherwise from default Bolts database.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809375)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RobotNamesArray BoltsDimensionNamesVector([System.Runtime.InteropServices.In]int from_anchors_base);
        /// <summary>
        /// Get value of bolt class element that depends on the bolt size value.
        /// </summary>
        /// <param name="from_anchors_base">If True than values are got from Anchors database, otherwise from default Bolts database.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809376)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RobotNamesArray BoltsClassVector([System.Runtime.InteropServices.In]int from_anchors_base);
        /// <summary>
        /// Get value of bolt dimension that depends on the bolt size value.
        /// </summary>
        /// <param name="from_anchors_base">If True than values are got from Anchors database, otherwise from default Bolts database.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809377)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RobotValuesArray BoltsDimensionsVector([System.Runtime.InteropServices.In]int from_anchors_base);
        /// <summary>
        /// Use selected failure modes CEB
        /// </summary>
        /// <param name="Type">specified failure mode type</param>
        /// <param name="input"><code>true</code> the failure mode will be turned on during calculation and appear in calculation protocol</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809378)]
        void TurnedOnVerificationCEBFailure([System.Runtime.InteropServices.In]IRJointColumnBaseCEBFailureType Type, [System.Runtime.InteropServices.In]bool input);
        /// <summary>
        /// Is selected failure modes CEB used during calculation
        /// </summary>
        /// <param name="Type">specified concrete failure mode</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809379)]
        bool IsTurnedOnVerificationCEBFailure([System.Runtime.InteropServices.In]IRJointColumnBaseCEBFailureType Type);
    }
}
