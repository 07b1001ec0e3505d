/*
 * Wraps a COM server object that manages joint connections by number. CreateInfo and Create build
 * an info object and a connection of a given IRJointConnectionType. GetInfo, Get, Delete and Exist
 * act on a given number, while Find and FindWithId take a selection text or a unique id and return
 * an int. Calculate and CalculateNote take a connection number and an RJointLoad and return a
 * double; the second also takes a file path. GetAllNumbers returns the numbers as an
 * IRobotNumbersArray.
 */
namespace KernelOM
{
    using System.Runtime.InteropServices;
    
    
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("93CB1371-03F1-4913-961D-75462005B562")]
    [ComImportAttribute()]
    public class RJointConnectionServerClass : IRJointConnectionServer, RJointConnectionServer
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610743809)]
        public virtual extern RJointConnectionInfo CreateInfo();
        
        /// <summary>
        /// Create returns the general IRJointConnection interface rather than one of the specific
        /// joint classes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610743810)]
        public virtual extern IRJointConnection Create([In()] IRJointConnectionType joint_type);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610743811)]
        public virtual extern RJointConnectionInfo GetInfo([In()] int num);
        
        /// <summary>
        /// Get and GetInfo take the same int num, returning the connection and its info object
        /// respectively.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610743812)]
        public virtual extern IRJointConnection Get([In()] int num);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        public virtual extern void Delete([In()] int num);
        
        /// <summary>
        /// sel_text crosses as a BSTR, and the int result is passed back with no managed check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743814)]
        public virtual extern int Find([In()] [MarshalAs(UnmanagedType.BStr)] string sel_text);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610743815)]
        public virtual extern IRobotNumbersArray GetAllNumbers();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743816)]
        public virtual extern double Calculate([In()] int num, [In()] [MarshalAs(UnmanagedType.Interface)] RJointLoad joint_loads);
        
        /// <summary>
        /// file_path crosses as a BSTR; apart from it, the signature matches Calculate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743817)]
        public virtual extern double CalculateNote([In()] int num, [In()] [MarshalAs(UnmanagedType.Interface)] RJointLoad joint_loads, [In()] [MarshalAs(UnmanagedType.BStr)] string file_path);
        
        /// <summary>
        /// Exist returns an int here, unlike the bool Exist of the column-bracket class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743818)]
        public virtual extern int Exist([In()] int num);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743819)]
        public virtual extern int FindWithId([In()] int unique_id);
        
        /// <summary>
        /// SetExt takes an IRJointExtType value and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610743820)]
        public virtual extern void SetExt([In()] IRJointExtType ext);
    }
}
