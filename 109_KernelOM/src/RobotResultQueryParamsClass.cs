/*
 * Holds result-query parameters in a COM object keyed by IRobotResultParamType. SetParam stores a
 * value, IsParamSet tests a key, GetParam reads a value, and Reset takes no arguments. A prepared
 * instance is what RobotResultServerClass.Query takes as its _params argument.
 */
#pragma warning disable 1591

namespace KernelOM
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("1DB9D2FA-BE45-4242-8263-BC6CC68B1085")]
    public class RobotResultQueryParamsClass : IRobotResultQueryParams, RobotResultQueryParams
    {
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
        
        /// <summary>
        /// _param_value is marshalled as a VARIANT, so a boxed int is sent as VT_I4, a double as
        /// VT_R8 and a string as VT_BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetParam([System.Runtime.InteropServices.InAttribute()] IRobotResultParamType _param_id, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object _param_value);
        
        /// <summary>
        /// Takes the same key type as SetParam and GetParam, so a caller can test a key before
        /// reading it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsParamSet([System.Runtime.InteropServices.InAttribute()] IRobotResultParamType _param_id);
        
        /// <summary>
        /// The VARIANT comes back as a boxed managed object, so the caller must cast it to the
        /// expected type, for example with (double)GetParam(id).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetParam([System.Runtime.InteropServices.InAttribute()] IRobotResultParamType _param_id);
    }
}
