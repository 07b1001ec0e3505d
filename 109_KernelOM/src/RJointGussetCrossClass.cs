/*
 * Wraps a COM cross-gusset joint object with SetToRobot and GetFromRobot, each passing an
 * RJointConnectionInfo as an interface pointer.
 */
namespace KernelOM
{
    using System.Runtime.InteropServices;
    
    
    [GuidAttribute("EEDB2FBB-2432-4978-A9AB-342AB0BA0A89")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    public class RJointGussetCrossClass : IRJointGussetCross, RJointGussetCross
    {
        
        /// <summary>
        /// These DispIds match the SetToRobot/GetFromRobot pair of the other joint classes, so
        /// late-bound calls by ID resolve the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        public virtual extern void SetToRobot([In()] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        public virtual extern void GetFromRobot([In()] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
    }
}
