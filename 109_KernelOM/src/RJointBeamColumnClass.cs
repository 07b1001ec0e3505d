/*
 * Wraps a COM beam-column joint object whose two methods each take an RJointConnectionInfo
 * supplied by the caller.
 */
namespace KernelOM
{
    using System.Runtime.InteropServices;
    
    
    [GuidAttribute("81298B18-9A43-460E-B47C-1510ECD7E837")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    public class RJointBeamColumnClass : IRJointBeamColumn, RJointBeamColumn
    {
        
        /// <summary>
        /// The info object is passed as an interface pointer. Both methods return nothing, so the
        /// caller keeps working with the info object it passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        public virtual extern void SetToRobot([In()] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        public virtual extern void GetFromRobot([In()] [MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
    }
}
