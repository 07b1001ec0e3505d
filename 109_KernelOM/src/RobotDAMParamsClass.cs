/*
 * Declares a COM-imported parameter set whose nonlinear parameters are read through GetNLPDParams
 * and written through SetNLPDParams. Update is a separate parameterless call on the same object.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("EC7E24A1-E18C-4137-BBF3-1DE65490CECA"), ComImport]
    public class RobotDAMParamsClass : IRobotDAMParams, RobotDAMParams
    {
        /// <summary>
        /// Returns a RobotNonlinearAnalysisParams interface pointer, wrapped by the runtime in a
        /// managed COM wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743812)]
        public virtual extern RobotNonlinearAnalysisParams GetNLPDParams();
        /// <summary>
        /// The argument is passed as a COM interface pointer in one direction only, from caller to
        /// COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743813)]
        public virtual extern void SetNLPDParams([In, MarshalAs(UnmanagedType.Interface)] RobotNonlinearAnalysisParams ret);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743814)]
        public virtual extern void Update();
    }
}
