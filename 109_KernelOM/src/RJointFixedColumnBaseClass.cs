/*
 * Wraps a COM fixed-column-base joint object. Besides the SetToRobot/GetFromRobot pair over
 * RJointConnectionInfo, it reads and writes material names per IRJointColumnBElementType and
 * returns bolt name and value arrays. It also switches verification checks on or off per
 * IRJointColumnBaseCEBFailureType. Each bolt method takes an int from_anchors_base flag. The
 * verification switch is set with TurnedOnVerificationCEBFailure and read with
 * IsTurnedOnVerificationCEBFailure, using the same key.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.InteropServices;
    
    
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("6B7D4887-8845-46FB-A04F-A42A9AB4194A")]
    [ComImportAttribute()]
    public class RJointFixedColumnBaseClass : IRJointFixedColumnBase, RJointFixedColumnBase
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        public virtual extern void SetToRobot([In()] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        public virtual extern void GetFromRobot([In()] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
        
        /// <summary>
        /// These DispIds lie in a separate numeric range from the first two, which share their
        /// values with the other joint classes. Material names cross as BSTRs and are keyed by
        /// element type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809362)]
        public virtual extern string GetMaterialName([In()] IRJointColumnBElementType Type);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610809363)]
        public virtual extern void SetMaterialName([In()] IRJointColumnBElementType Type, [In()] [MarshalAs(UnmanagedType.BStr)] string input);
        
        /// <summary>
        /// The three bolt methods return COM array interfaces: two give a RobotNamesArray and one a
        /// RobotValuesArray, each selected by the same int flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610809375)]
        public virtual extern RobotNamesArray BoltsDimensionNamesVector([In()] int from_anchors_base);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610809376)]
        public virtual extern RobotNamesArray BoltsClassVector([In()] int from_anchors_base);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610809377)]
        public virtual extern RobotValuesArray BoltsDimensionsVector([In()] int from_anchors_base);
        
        /// <summary>
        /// The bool input, like the bool result of the matching getter, uses the default COM
        /// interop marshaling for bool, a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610809378)]
        public virtual extern void TurnedOnVerificationCEBFailure([In()] IRJointColumnBaseCEBFailureType Type, [In()] bool input);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610809379)]
        public virtual extern bool IsTurnedOnVerificationCEBFailure([In()] IRJointColumnBaseCEBFailureType Type);
    }
}
