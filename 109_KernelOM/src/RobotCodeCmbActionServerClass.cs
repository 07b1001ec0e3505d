/*
 * Manages combination actions on a COM object. New adds an action from a case nature and a name
 * and returns an int index. The other calls take that index as idx to read or change the action's
 * coefficients, nature and name, or to remove it. No state is kept in managed code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	///<summary>
	/// Server for combination actions
	///</summary>
    [ComImport,
    Guid("a722ccb8-5d14-4bf8-a383-2a90298f9b9d"),
    ClassInterface(ClassInterfaceType.None)]
    public class RobotCodeCmbActionServerClass : IRobotCodeCmbActionServer, RobotCodeCmbActionServer
    {
        /// <summary>
        /// Each action holds several coefficients told apart by coeff_type. GetCoeff reads back the
        /// slot picked by the same idx and coeff_type.
        /// </summary>
        [DispId(0x60120001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCoeff([In] int idx, [In] IRobotCodeCmbActionCoeffType coeff_type, [In] double coeff_val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120002)]
        public virtual extern double GetCoeff([In] int idx, [In] IRobotCodeCmbActionCoeffType coeff_type);
        [DispId(0x60120003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int New([In] IRobotCaseNature case_nature, [In, MarshalAs(UnmanagedType.BStr)] string _name);
        [DispId(0x60120004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In] int idx);
        /// <summary>
        /// GetNature and SetNature read and write the same nature that New set at creation.
        /// </summary>
        [DispId(0x60120005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IRobotCaseNature GetNature([In] int idx);
        [DispId(0x60120006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetNature([In] int idx, [In] IRobotCaseNature case_nat);
        /// <summary>
        /// The name comes back as a BSTR, which the marshaller turns into a managed string and
        /// frees.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60120007)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetName([In] int idx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120008)]
        public virtual extern void SetName([In] int idx, [In, MarshalAs(UnmanagedType.BStr)] string _name);
   }

}
