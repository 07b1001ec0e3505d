using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	///<summary>
	/// Class encapsulates relation between relative code combinations
	///</summary>
    [ComImport,
    Guid("62570b29-d906-487a-a948-565198555836"),
    ClassInterface(ClassInterfaceType.None)]
    public class RobotCodeCmbGroupRelationClass : IRobotCodeCmbGroupRelation, RobotCodeCmbGroupRelation
    {
		///<summary>
		/// Return count of groups in row
		///</summary>
		///<param name="row_idx"> 
		/// Index of row
		///</param>
		///<returns>
		/// Group count
		///</returns>
        [DispId(0x60120002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetGroupCount([In] int row_idx);
		///<summary>
		/// Return group number from given row
		///</summary>
		///<param name="row_idx"> 
		/// Index of row
		///</param>
		///<param name="grp_idx"> 
		/// Index of group
		///</param>
		///<returns>
		/// Group number
		///</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120003)]
        public virtual extern int GetGroup([In] int row_idx, [In] int grp_idx);
		///<summary>
		/// Sets group number to given row
		///</summary>
		///<param name="row_idx"> 
		/// Index of row
		///</param>
		///<param name="grp_idx"> 
		/// Index of group
		///</param>
		///<param name="grp_number"> 
		/// Group number
		///</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120004)]
        public virtual extern void SetGroup([In] int row_idx, [In] int grp_idx, [In] int grp_number);
		///<summary>
		/// Adds group number to given row
		///</summary>
		///<param name="row_idx"> 
		/// Index of row
		///</param>
		///<param name="grp_number"> 
		/// Group number
		///</param>
        [DispId(0x60120005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddGroup([In] int row_idx, [In] int grp_number);
		///<summary>
		/// Sets given operator to given row
		///</summary>
		///<param name="row_idx"> 
		/// Index of row
		///</param>
		///<param name="oper_id"> 
		/// Operator identificator
		///</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120006)]
        public virtual extern void SetOperator([In] int row_idx, [In] IRobotCodeCmbOperator oper_id);
		///<summary>
		/// Return operator from given row
		///</summary>
		///<param name="row_idx"> 
		/// Index of row
		///</param>
		///<returns>
		/// Operator
		///</returns>
        [DispId(0x60120007)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IRobotCodeCmbOperator GetOperator([In] int row_idx);
		///<summary>
		/// Creates new row
		///</summary>
		///<param name="oper_id"> 
		/// Operator index
		///</param>
		///<returns>
		/// Row index
		///</returns>
        [DispId(0x60120008)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int NewRow([In] IRobotCodeCmbOperator oper_id);
		///<summary>
		/// Removes row
		///</summary>
		///<param name="row_idx"> 
		/// Index of row
		///</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120009)]
        public virtual extern void RemoveRow([In] int row_idx);
        /// <summary>
        /// Removes all rows, so the row indices returned earlier by NewRow are no longer valid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6012000a)]
        public virtual extern void Clear();
   }

}
