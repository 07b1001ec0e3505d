/*
 * Gives managed access to a COM load-generation engine. Generate and Generate3D return
 * RobotNumbersCollection results. GenerateStruct3D turns a RobotSWStruct3DGenParams into a
 * RobotSWStruct3D, the very type Generate3D takes. So the 3D path is GenerateStruct3D first, then
 * Generate3D. ShowParamsDlg returns an int from the server.
 */
namespace KernelOM
{


    /// <summary>
    /// The Guid selects the COM class to activate. With no class interface, callers use
    /// IRobotSnowWindEngine or RobotSnowWindEngine.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("AA09174A-6F6D-462E-92FE-01CCF16FB4FB")]
    public class RobotSnowWindEngineClass : IRobotSnowWindEngine, RobotSnowWindEngine
    {
        /// <summary>
        /// Takes no input, so the result depends only on state already held by the native engine.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743810)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotNumbersCollection Generate();

        /// <summary>
        /// Both the parameter and the result cross as interface pointers. The returned structure is
        /// the input Generate3D expects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotSWStruct3D GenerateStruct3D([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSWStruct3DGenParams _gen_params);

        /// <summary>
        /// Takes a structure, typically the one returned by GenerateStruct3D, and returns a numbers
        /// collection like Generate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743812)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotNumbersCollection Generate3D([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSWStruct3D _struct_3d);

        /// <summary>
        /// The int result comes from the server, and its values are defined there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743813)]
        public virtual extern int ShowParamsDlg();
    }
}
