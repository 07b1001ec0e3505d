/*
 * Exposes reaction results from a COM object through a family of extern methods that all return a
 * RobotReactionData interface. The groups differ only in their arguments. Plain methods take a
 * node and a case number, Sum forms drop the node, Ex forms add a case_cmpnt that defaults to 1,
 * Dyn forms add a mode number, and DynComb forms take an IRobotModeCombinationType instead of the
 * mode number. Within each group the Value, Local, DDC and DDCLocal forms share one signature, so
 * switching between them changes only which member is called. The runtime forwards every call to
 * the COM object, and nothing is computed in managed code.
 */
#pragma warning disable 1591

namespace KernelOM
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM callers see only
    /// IRobotReactionServer and RobotReactionServer, and the Guid is the CLSID used to locate the
    /// COM class.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("CBA5679E-C18D-4AA7-B532-C3429754817F")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RobotReactionServerClass : IRobotReactionServer, RobotReactionServer
    {

        /// <summary>
        /// node_num and case_num are passed through unchanged as 32-bit ints with no range check in
        /// managed code, so how an unknown node or case is handled is left to the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData Value([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int case_num);
        
        /// <summary>
        /// Has the same arguments as Value, so switching a call from Value to Local needs no other
        /// change at the call site.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData Local([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int case_num);
        
        /// <summary>
        /// Takes the same node and case pair as Value and Local and returns the same
        /// RobotReactionData interface, so code that reads the result stays the same.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData DDC([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int case_num);
        
        /// <summary>
        /// Uses the same node and case signature as DDC and completes the node-level group of four.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData DDCLocal([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int case_num);
        
        /// <summary>
        /// Drops node_num, so the case number is the only input, yet the result still comes back as
        /// a RobotReactionData like the node-level methods.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData Sum([System.Runtime.InteropServices.InAttribute()] int case_num);
        
        /// <summary>
        /// Case-only counterpart of DDC, taking the single case_num argument that Sum takes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData DDCSum([System.Runtime.InteropServices.InAttribute()] int case_num);
        
        /// <summary>
        /// Also takes only the case. Sum, DDCSum and SumForce are the three case-level members that
        /// the Ex, Dyn and DynComb groups repeat with their extra argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData SumForce([System.Runtime.InteropServices.InAttribute()] int case_num);
        
        /// <summary>
        /// case_cmpnt is a C# optional parameter with default 1, so ValueEx(5, 2) compiles as
        /// ValueEx(5, 2, 1). The default is built into each calling assembly at compile time, so
        /// changing it here takes effect only after callers are rebuilt.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData ValueEx([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] int case_cmpnt=1);
        
        /// <summary>
        /// The case argument is named _case here but case_num in ValueEx, so a call that uses the
        /// named argument case_num: 2 compiles against ValueEx only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData LocalEx([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] int case_cmpnt=1);
        
        /// <summary>
        /// Takes the same three ints as LocalEx with case_cmpnt defaulting to 1, so DDCEx(n, c)
        /// sends component 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData DDCEx([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] int case_cmpnt=1);
        
        /// <summary>
        /// Completes the node-level Ex group. As with the others, passing case_cmpnt explicitly is
        /// the only way to send a component other than 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData DDCLocalEx([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] int case_cmpnt=1);
        
        /// <summary>
        /// Case-level Ex form taking only _case and case_cmpnt, so SumEx(3) sends _case 3 with
        /// case_cmpnt 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData SumEx([System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] int case_cmpnt=1);
        
        /// <summary>
        /// Has the same signature and the same default of 1 as SumEx.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData DDCSumEx([System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] int case_cmpnt=1);
        
        /// <summary>
        /// Has the same signature and default as SumEx. The three case-level Ex members differ from
        /// Sum, DDCSum and SumForce only by the extra case_cmpnt.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743821)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData SumForceEx([System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] int case_cmpnt=1);
        
        /// <summary>
        /// Dyn forms take mode_num as a required third int with no default, unlike case_cmpnt in
        /// the Ex forms, so every call must supply the mode.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData DynValue([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] int mode_num);
        
        /// <summary>
        /// Takes the same node, case and mode arguments as DynValue.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData DynLocal([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] int mode_num);
        
        /// <summary>
        /// Has the same signature as DynValue and mirrors DDC with the mode number added.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData DynDDC([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] int mode_num);
        
        /// <summary>
        /// Mirrors DDCLocal with the mode number added, keeping the DynValue signature.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData DynDDCLocal([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] int mode_num);
        
        /// <summary>
        /// Case-level Dyn form that drops node_num, leaving _case and mode_num.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743826)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData DynSum([System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] int mode_num);
        
        /// <summary>
        /// Takes the same _case and mode_num pair as DynSum.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743827)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData DynDDCSum([System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] int mode_num);
        
        /// <summary>
        /// Takes the same _case and mode_num pair as DynSum and mirrors SumForce with the mode
        /// added.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743828)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData DynSumForce([System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] int mode_num);
        
        /// <summary>
        /// DynComb forms take an IRobotModeCombinationType in place of the int mode number, so
        /// choosing between one mode and a combination means choosing between DynValue and
        /// DynCombValue.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743829)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData DynCombValue([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType mode_cmb);
        
        /// <summary>
        /// Takes the same node, case and combination arguments as DynCombValue.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743830)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData DynCombLocal([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType mode_cmb);
        
        /// <summary>
        /// Mirrors DynDDC with the combination type in place of mode_num.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743831)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData DynCombDDC([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType mode_cmb);
        
        /// <summary>
        /// Mirrors DynDDCLocal with the combination type in place of mode_num.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743832)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData DynCombDDCLocal([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType mode_cmb);
        
        /// <summary>
        /// Case-level DynComb form taking only _case and the combination type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743833)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData DynCombSum([System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType mode_cmb);
        
        /// <summary>
        /// Takes the same arguments as DynCombSum.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743834)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData DynCombDDCSum([System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType mode_cmb);
        
        /// <summary>
        /// Takes the same arguments as DynCombSum and mirrors SumForce for a mode combination.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743835)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReactionData DynCombSumForce([System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType mode_cmb);
    }
}
