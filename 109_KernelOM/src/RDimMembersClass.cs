/*
 * Exposes a COM collection object to managed code. Each extern method is forwarded by the runtime
 * to the COM object, so no logic runs in C#. Members are addressed by number: Get returns a member
 * interface, Save passes one back, New takes a like_no and a new_no, and Delete takes a number and
 * returns an int. GetUserNo returns an int for a given index.
 */
namespace KernelOM
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The GUID is the COM class identifier used when the object is created. FCanCreate marks the
    /// class as creatable, and ClassInterfaceType.None means callers reach it only through its
    /// interfaces.
    /// </summary>
    [GuidAttribute("A058171B-A226-4CFA-BB55-E0D69068E665")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ComImportAttribute()]
    public class RDimMembersClass : IRDimMembers, RDimMembers
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        public virtual extern int GetUserNo([In()] int index);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610743810)]
        public virtual extern RDimMember Get([In()] int no);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        public virtual extern void Save([In()] [MarshalAs(UnmanagedType.Interface)] RDimMember val);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610743812)]
        public virtual extern RDimMember New([In()] int like_no, [In()] int new_no);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        public virtual extern int Delete([In()] int no);
        
        /// <summary>
        /// The argument is marshaled as an IDispatch pointer, so the managed signature accepts any
        /// object and checks nothing about it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743814)]
        public virtual extern void Generate([In()] [MarshalAs(UnmanagedType.IDispatch)] object @in);
    }
}
