/*
 * Gives managed access to a COM load-case object. Callers can read its analysis parameters as a
 * late-bound IDispatch object and pass one back. They can also read a seismic code string and pass
 * an int to SetNatureExt. Each call goes straight to the native object.
 */
namespace KernelOM
{

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("E7E736AD-ACC6-47B4-BA55-AD627108B77B")]
    public class RobotSimpleCaseClass : IRobotSimpleCase, RobotSimpleCase
    {
        /// <summary>
        /// The result is marshalled as IDispatch and typed as object. Callers need a cast to a
        /// concrete interface, or dynamic, to use its members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809350)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetAnalysisParams();

        /// <summary>
        /// _params crosses as an IDispatch pointer, so the marshaller accepts any COM object
        /// exposing IDispatch. The bool is whatever the server reports.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809351)]
        public virtual extern bool SetAnalysisParams([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object _params);

        /// <summary>
        /// The BSTR returned by the server is converted to a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809352)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetSeismicCode();

        /// <summary>
        /// The int is passed as is, and its meaning is defined by the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809356)]
        public virtual extern void SetNatureExt([System.Runtime.InteropServices.In] int _rgl_action);
    }
}
