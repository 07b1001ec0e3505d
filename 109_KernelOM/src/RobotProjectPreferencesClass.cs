/*
 * Wraps a COM object that holds per-project settings: which code is active for each
 * IRobotCodeType, by name or by number, which database is current for each IRobotDatabaseType, and
 * a Save call. Each method is an extern InternalCall with no managed body, so the runtime forwards
 * every call to the COM object whose class is given by the Guid, and strings cross as BSTRs.
 * Getters and setters come in pairs keyed by the same argument type, so a value passed to
 * SetActiveCode or SetCurrentDatabase is read through the matching getter with the same key. The
 * class names _IRobotProjectPreferencesEvents as its source interface and implements the matching
 * _Event interface, so managed handlers can subscribe to events the COM object raises.
 */
#pragma warning disable 1591

namespace KernelOM
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("KernelOM._IRobotProjectPreferencesEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("D487D5FC-15EA-4AB0-966C-20D01FECDCC9")]
    public partial class RobotProjectPreferencesClass : IRobotProjectPreferences, RobotProjectPreferences, _IRobotProjectPreferencesEvents_Event
    {
        
        /// <summary>
        /// The code_type argument picks which kind of code is asked about, and the name comes back
        /// converted from a COM BSTR into a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetActiveCode([System.Runtime.InteropServices.InAttribute()] IRobotCodeType code_type);
        
        /// <summary>
        /// Returns an int, while SetActiveCodeNumber returns a bool, so callers cannot check the
        /// results of the two setters the same way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int SetActiveCode([System.Runtime.InteropServices.InAttribute()] IRobotCodeType code_type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string code_name);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save();
        
        /// <summary>
        /// Number-based twin of GetActiveCode, keyed by the same IRobotCodeType.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetActiveCodeNumber([System.Runtime.InteropServices.InAttribute()] IRobotCodeType _code_type);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743821)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SetActiveCodeNumber([System.Runtime.InteropServices.InAttribute()] IRobotCodeType _code_type, [System.Runtime.InteropServices.InAttribute()] int _code_number);
        
        /// <summary>
        /// The database name is sent as a BSTR, and GetCurrentDatabase with the same _db_type reads
        /// the current name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SetCurrentDatabase([System.Runtime.InteropServices.InAttribute()] IRobotDatabaseType _db_type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _db_name);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetCurrentDatabase([System.Runtime.InteropServices.InAttribute()] IRobotDatabaseType _db_type);
    }
}
