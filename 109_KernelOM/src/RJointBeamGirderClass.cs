/*
 * Wraps a COM beam-girder joint object with the same SetToRobot/GetFromRobot pair over
 * RJointConnectionInfo. It also declares the RJointCoeffPunchingMethodType enum.
 */
namespace KernelOM
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Unlike the RDim classes, this class carries no FCanCreate flag among its type library
    /// attributes.
    /// </summary>
    [GuidAttribute("CB876554-2F3A-4C3E-94A3-4422A20E4A66")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    public class RJointBeamGirderClass : IRJointBeamGirder, RJointBeamGirder
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        public virtual extern void SetToRobot([In()] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        public virtual extern void GetFromRobot([In()] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
    }
    
    /// <summary>
    /// The two members take the default values 0 and 1 in declaration order, so reordering them
    /// changes the numbers passed across COM.
    /// </summary>
    public enum RJointCoeffPunchingMethodType
    {
        
        I_JCPMT_LESCOURAC_METHOD,
        
        I_JCPMT_BAEL_METHOD,
    }
}
