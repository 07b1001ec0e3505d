/*
 * Declares a COM-imported group server whose four methods have no managed body: the runtime
 * forwards each call to the COM object created from this class's Guid. New takes a case nature, an
 * operator and a case list, and returns an int. Get and GetCount take a case nature, and
 * FindByCase takes only a case number.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("ABD8F831-C8A5-430A-88BC-0E5DADEB8677"), ComImport]
    public class RobotCodeCmbGroupServerClass : IRobotCodeCmbGroupServer, RobotCodeCmbGroupServer
    {
        /// <summary>
        /// case_list is marshaled as a BSTR, so the managed string is converted to a COM string for
        /// the call.
        /// </summary>
        [DispId(1610743808), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int New([In] IRobotCaseNature grp_nature, [In] IRobotCodeCmbOperator oper, [MarshalAs(UnmanagedType.BStr), In] string case_list);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610743809), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern RobotCodeCmbGroup Get([In] IRobotCaseNature grp_nature, [In] int grp_number);
        [DispId(1610743810), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int FindByCase([In] int case_num);
        /// <summary>
        /// 0x60020003 is 1610743811, the next dispatch id after FindByCase's 1610743810.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020003)]
        public virtual extern int GetCount([In] IRobotCaseNature grp_nature);
    }
}
