/*
 * Gives access to one result row through a COM object. IsAvailable, GetValueType and GetValue all
 * take the same int _result_id, while GetParam reads by the IRobotResultParamType key that
 * RobotResultQueryParamsClass also uses.
 */
#pragma warning disable 1591

namespace KernelOM
{
    /// <summary>
    /// FCanCreate marks the coclass as creatable. Because the class is ComImport with a Guid, new
    /// RobotResultRowClass() asks COM to create an instance of that CLSID.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("43D2FE2A-23D5-4CC5-A409-72A15C637E45")]
    public class RobotResultRowClass : IRobotResultRow, RobotResultRow
    {
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsAvailable([System.Runtime.InteropServices.InAttribute()] int _result_id);
        
        /// <summary>
        /// Returns an IRobotUniversalResultType for _result_id, so a caller can inspect it before
        /// casting what GetValue returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern IRobotUniversalResultType GetValueType([System.Runtime.InteropServices.InAttribute()] int _result_id);
        
        /// <summary>
        /// The value crosses as a VARIANT and arrives as a boxed object whose runtime type follows
        /// the VARIANT type, so VT_R8 arrives as double and VT_I4 as int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetValue([System.Runtime.InteropServices.InAttribute()] int _result_id);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetParam([System.Runtime.InteropServices.InAttribute()] IRobotResultParamType _result_param_id);
    }
}
