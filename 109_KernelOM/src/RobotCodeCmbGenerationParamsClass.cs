using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	///<summary>
	/// Code combination generation parameters
	///</summary>
    [ComImport,
    Guid("5d10a955-7b3f-4d5c-8b04-05ded06db84e"),
    ClassInterface(ClassInterfaceType.None)]
    public class RobotCodeCmbGenerationParamsClass : IRobotCodeCmbGenerationParams, RobotCodeCmbGenerationParams
    {
		///<summary>
		/// Selects given Deciding Value to control combinations generating  
		///</summary>
		///<param name="dvalue"> 
		/// Deciding value type
		///</param>
		///<param name="_select"> 
		/// Indicator that says Deciding Values are selected (TRUE) or unselected (FALSE)
		///</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120012)]
        public virtual extern void SelectDecidingValue([In] IRobotCodeCmbDecidingValueType dvalue, [In] bool _select);
		///<summary>
		/// Is given Deciding Value type selected  
		///</summary>
		///<param name="dvalue"> 
		/// Deciding value type
		///</param>
		///<returns>
		/// Returns TRUE when Deciding Values are selected and FALSE when Deciding Values are unselected
		///</returns>
        [DispId(0x60120013)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsDecidingValueSelected([In] IRobotCodeCmbDecidingValueType dvalue);
		///<summary>
		/// Selects given combination index to control generation of combinations
		///</summary>
		///<param name="cmb_idx"> 
		/// Index of combination
		///</param>
		///<param name="_select"> 
		/// Indicator that combination selected (TRUE) or unselected (FALSE)
		///</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120014)]
        public virtual extern void SelectCombination([In] int cmb_idx, [In] bool _select);
		///<summary>
		/// Is given combination index selected  
		///</summary>
		///<param name="cmd_idx"> 
		/// Index of combination
		///</param>
		///<returns>
		/// Returns TRUE when combination is selected and FALSE when combination is not selected
		///</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120015)]
        public virtual extern bool IsCombinationSelected([In] int cmd_idx);
        /// <summary>
        /// Selects or clears a whole combination type. This works alongside the per-index selection
        /// made by SelectCombination.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120018)]
        public virtual extern void SelectCombinationType([In] IRobotCombinationType _cmb_type, [In] bool _select);
        /// <summary>
        /// Reports only the type-level flag that SelectCombinationType sets.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120019)]
        public virtual extern bool IsCombinationTypeSelected([In] IRobotCombinationType _cmb_type);
   }

}
