/*
 * Wraps a COM column-bracket joint object that exposes only Exist.
 */
namespace KernelOM
{
    using System.Runtime.InteropServices;
    
    
    [GuidAttribute("3ABB0F40-EA38-4A8B-A8BA-D53119C39914")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    public class RJointColumnBracketClass : IRJointColumnBracket, RJointColumnBracket
    {
        
        /// <summary>
        /// The bool return uses the default COM interop marshaling for bool, a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743818)]
        public virtual extern bool Exist();
    }
}
