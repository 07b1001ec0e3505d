/*
 * Wraps a COM concrete-column joint object with the SetToRobot and GetFromRobot pair, each taking
 * an RJointConnectionInfo as an interface pointer.
 */
namespace KernelOM
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// No FCanCreate flag is set, so the type library does not mark this class as creatable.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("B6B0ECC1-59AE-40C8-8EB8-419F5AE1EEAC")]
    [ComImportAttribute()]
    public class RJointConcreteColumnClass : IRJointConcreteColumn, RJointConcreteColumn
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        public virtual extern void SetToRobot([In()] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        public virtual extern void GetFromRobot([In()] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
    }
}
