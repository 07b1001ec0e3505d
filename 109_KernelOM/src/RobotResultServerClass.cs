/*
 * Runs result queries on a COM object. Query takes a prepared RobotResultQueryParams and a
 * caller-supplied RobotResultRowSet and returns an IRobotResultQueryReturnType value.
 */
#pragma warning disable 1591

namespace KernelOM
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("7C1EED65-9CF2-4205-B3EA-1450C3877E80")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RobotResultServerClass : IRobotResultServer, RobotResultServer
    {

        /// <summary>
        /// Both arguments are marshalled as COM interface pointers, so instances of
        /// RobotResultQueryParamsClass and RobotResultRowSetClass can be passed directly. The
        /// caller supplies the row set instead of receiving it as the return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern IRobotResultQueryReturnType Query([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotResultQueryParams _params, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotResultRowSet _ret_results);
    }
}
