/*
 * Provides the case server of a COM object model. It creates simple, combination and mobile cases
 * by number, and looks cases up one at a time, by selection or all at once. It also deletes cases
 * and reads per-case data such as unique ids, auxiliary flags, related values and component
 * counts. Each member is an extern call forwarded to the native object, so all state lives there.
 * BeginMultiOperation and EndMultiOperation come as a Begin/End pair to place around a batch of
 * calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	///<summary>
	/// Case server enables manipulation with cases 
	///</summary>
    [ComImport,
    Guid("595c0881-49b0-4c22-81ec-b4f320da2fcd"),
    ClassInterface(ClassInterfaceType.None)]
    public class RobotCaseServerClass : IRobotCaseServer, RobotCaseServer
    {
		///<summary>
		/// Creates a new simple case
		///</summary>
		///<param name="num"> 
		/// Case number
		///</param>
		///<param name="Name"> 
		/// Name of the case
		///</param>
		///<param name="Nature"> 
		/// Nature of the case
		///</param>
		///<param name="analize"> 
		/// Type of analysis
		///</param>
		///<returns>
		/// Returns handle to created simple case
		///</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x60120000)]
        public virtual extern RobotSimpleCase CreateSimple([In] int num, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] IRobotCaseNature Nature, [In] IRobotCaseAnalizeType analize);
        /// <summary>
        /// ctype picks the combination kind. The name crosses to native code as a BSTR, which the
        /// marshaller allocates and frees around the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120001)]
        public virtual extern RobotCaseCombination CreateCombination([In] int num, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] IRobotCombinationType ctype, [In] IRobotCaseNature Nature, [In] IRobotCaseAnalizeType analize);
        /// <summary>
        /// The result is an int, not a bool, so callers read presence from the native value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120002)]
        public virtual extern int Exist([In] int case_num);
        /// <summary>
        /// Returns the base IRobotCase interface, and callers cast it to the concrete case
        /// interface they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotCase Get([In] int num);
        /// <summary>
        /// case_sel decides which cases come back. Items are read from the returned collection
        /// through its IDispatch-typed Get.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x60120004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern RobotCaseCollection GetMany([In, MarshalAs(UnmanagedType.Interface)] RobotSelection case_sel);
        [DispId(0x60120005)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern RobotCaseCollection GetAll();
        /// <summary>
        /// Deletes one case by number, while DeleteMany below takes a selection instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120006)]
        public virtual extern void Delete([In] int num);
        [DispId(0x60120007)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteMany([In, MarshalAs(UnmanagedType.Interface)] RobotSelection case_sel);
        /// <summary>
        /// Goes from a unique id to an int result, while GetUniqueId below goes the other way, from
        /// case number to unique id.
        /// </summary>
        [DispId(0x60120009)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FindWithId([In] int unique_id);
        [DispId(0x6012000D)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotMobileCase CreateMobile([In] int _number, [In, MarshalAs(UnmanagedType.BStr)] string _name, [In] IRobotCaseNature _nature);
        /// <summary>
        /// IsAuxiliary reads the flag that SetAuxiliary writes for the same case number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120010)]
        public virtual extern bool IsAuxiliary([In] int _case_num);
        [DispId(0x60120011)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetAuxiliary([In] int _case_num, [In] bool _is_aux);
        [DispId(0x60120012)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetUniqueId([In] int _case_num);
        /// <summary>
        /// The VARIANT result arrives as an object whose runtime type depends on _val_type.
        /// Omitting _case_cmpnt passes 1.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(0x60120013)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetRelatedValue([In] IRobotCaseRelatedValueType _val_type, [In] int _case, [In] int _case_cmpnt = 1);
        [DispId(0x60120014)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetCmpntCount([In] int _case);
        /// <summary>
        /// Pair this with EndMultiOperation after the batch. Nothing in managed code checks that
        /// the two calls are balanced.
        /// </summary>
        [DispId(0x60120016)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void BeginMultiOperation();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120017)]
        public virtual extern void EndMultiOperation();
   }

}
