/*
 * Wraps a COM flange-gusset joint object with SetToRobot and GetFromRobot, each passing an
 * RJointConnectionInfo as an interface pointer.
 */
namespace KernelOM
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// No FCanCreate flag is set, so the type library does not mark this class as creatable.
    /// </summary>
    [GuidAttribute("A555A964-7B30-45D5-B3BD-920B4CB221DE")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    public class RJointGussetFlangeClass : IRJointGussetFlange, RJointGussetFlange
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        public virtual extern void SetToRobot([In()] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        public virtual extern void GetFromRobot([In()] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
    }
}
