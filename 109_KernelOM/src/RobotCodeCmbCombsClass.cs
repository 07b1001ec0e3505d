using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	///<summary>
	/// Class encapsulates combinations
	///</summary>
    [ComImport,
    Guid("527be1d4-bcdd-4107-af29-4aa38f1e8c55"),
    ClassInterface(ClassInterfaceType.None)]
    public class RobotCodeCmbCombsClass : IRobotCodeCmbCombs, RobotCodeCmbCombs
    {
		///<summary>
		/// Adds a new combination  
		///</summary>
		///<param name="lim_state"> 
		/// Limit state type
		///</param>
		///<param name="cmb_type">
		/// Code combination type
		///</param>
		///<param name="_name">
		/// Name of combination
		///</param>
		///<param name="dead_coeff">
		/// Coefficient of Dead load cases
		///</param>
		///<param name="live_coeff">
		/// Coefficient of Live load cases
		///</param>
		///<param name="acc_coeff">
		/// Coefficient of Acceleration load cases
		///</param>
		///<param name="seis_coeff">
		/// Coefficient of Seismicity load cases
		///</param>
		///<returns>
		/// Combination index
		///</returns>
        [DispId(0x60120001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int New([In] IRobotLimitState lim_state, [In] IRobotCodeCmbCombType cmb_type, [In, MarshalAs(UnmanagedType.BStr)] string _name, [In] short dead_coeff, [In] short live_coeff, [In] short acc_coeff, [In] short seis_coeff);
        /// <summary>
        /// Returns through out parameters the same fields that New and Set take. The name is
        /// marshalled as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120002)]
        public virtual extern void Get([In] int idx, [Out] out IRobotLimitState limit_state, [Out] out IRobotCodeCmbCombType cmb_type, [MarshalAs(UnmanagedType.BStr)] out string _name, [Out] out short dead_coef, [Out] out short live_coef, [Out] out short acc_coef, [Out] out short seis_coef);
        /// <summary>
        /// Overwrites every field of the combination at idx. Read the current values with Get first
        /// to change only one of them.
        /// </summary>
        [DispId(0x60120003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Set([In] int idx, [In] IRobotLimitState limit_state, [In] IRobotCodeCmbCombType cmb_type, [In, MarshalAs(UnmanagedType.BStr)] string _name, [In] short dead_coef, [In] short live_coef, [In] short acc_coef, [In] short seis_coef);
        /// <summary>
        /// Later combination indices may shift after a removal.
        /// </summary>
        [DispId(0x60120004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In] int idx);
   }

}
