/*
 * Sends text to a COM report object through three extern calls, each adding one string as an
 * error, a message or a warning. Each string is marshaled as a BSTR.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Unlike RBestResultsClass, this class has no FCanCreate flag.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("8BE7BAA0-AA0D-4A66-8592-F785D195F5CF")]
    public class RConcrCodeReportClass : IRConcrCodeReport, RConcrCodeReport
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
        public virtual extern void AddError([In, MarshalAs(UnmanagedType.BStr)] string _text);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        public virtual extern void AddMessage([In, MarshalAs(UnmanagedType.BStr)] string _message);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
        public virtual extern void AddWarning([In, MarshalAs(UnmanagedType.BStr)] string _warning);
    }
}
