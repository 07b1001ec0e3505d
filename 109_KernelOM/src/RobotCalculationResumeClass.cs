/*
 * Declares a COM-imported class whose two extern methods each take a load case number and return a
 * double. The runtime forwards every call to the native object, so no state is kept on the managed
 * side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	///<summary>
	/// Robot calculation resume 
	///</summary>
    [ComImport,
    Guid("7861809c-8614-409e-aa3e-1560e00c9423"),
    ClassInterface(ClassInterfaceType.None)]
    public class RobotCalculationResumeClass : IRobotCalculationResume, RobotCalculationResume
    {
		/// <summary>
		/// The DispId lets late-bound callers reach this method by its dispatch number rather than
		/// by name.
		/// </summary>
		[DispId(0x60120003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetEnergyPrecision([In] int _load_case);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120004)]
        public virtual extern double GetEnergy([In] int _load_case);
   }

}
