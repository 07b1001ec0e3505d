/*
 * Declares managed wrappers for COM classes covering modal analysis settings, multi-selections,
 * name arrays and node-level servers for labels, displacements, buckling eigenvectors,
 * compatibility and rigid link definitions. Each class is marked ComImport with a Guid, so
 * constructing one with new asks COM to create the object registered under that CLSID. Calls to
 * its extern methods are forwarded to the native object instead of running managed code.
 * ClassInterfaceType.None means no class interface is generated, so callers reach members through
 * the interfaces each class lists. The classes declare no fields, so any state lives in the COM
 * objects.
 */
using System;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [ComImport, Guid("FE461C5D-86A7-4E5E-A61D-0889E141E951"), ClassInterface(ClassInterfaceType.None)]
    public class RobotModalAnalysisBaseClass : IRobotModalAnalysisBase, RobotModalAnalysisBase
    {
        /// <summary>
        /// The node list is converted to a BSTR for the duration of the call and freed by the
        /// marshaller afterwards, while the three flags go by value as bools.
        /// </summary>
        [DispId(1610743808)]
        public virtual extern int Add([In][MarshalAs(UnmanagedType.BStr)] string _nodes, [In] bool _ux, [In] bool _uy, [In] bool _uz);
        [DispId(1610743809)]
        public virtual extern bool Delete([In] int _idx);
        /// <summary>
        /// Results come back only through out parameters: the node list arrives as a BSTR that the
        /// marshaller copies into a managed string and frees, and the three values arrive as ints,
        /// whereas Add takes the same three as bools.
        /// </summary>
        [DispId(1610743810)]
        public virtual extern void Get([In] int _idx, [MarshalAs(UnmanagedType.BStr)] out string _nodes, out int _ux, out int _uy, out int _uz);
        [DispId(1610743811)]
        public virtual extern int Count();
    }

    [ComImport, Guid("D7625470-E18E-4A38-93A5-94415F5BD794"), ClassInterface(ClassInterfaceType.None)]
    public class RobotModalAnalysisLimitsClass : IRobotModalAnalysisLimits, RobotModalAnalysisLimits
    {
        /// <summary>
        /// Sets one limit per call, pairing the limit kind with a double value, so defining several
        /// limits takes several calls.
        /// </summary>
        [DispId(1610743811)]
        public virtual extern void DefineLimits([In] IRobotModalAnalysisLimitType _limit_type, [In] double _value);
    }

    [ComImport, Guid("59F6DAFA-EF0B-4065-944A-95B4D1E291DA"), ClassInterface(ClassInterfaceType.None)]
    public class RobotModalAnalysisShiftsClass : IRobotModalAnalysisShifts, RobotModalAnalysisShifts
    {
        /// <summary>
        /// SetDefault takes no arguments and returns nothing, so its effect can only be observed
        /// through other members of the COM object.
        /// </summary>
        [DispId(1610743810)]
        public virtual extern void SetDefault();
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("75D4AFD8-C441-46AB-BA7C-8DCC8CE214D0")]
    public class RobotModalWithStaticForcesAnalysisParamsClass : IRobotModalWithStaticForcesAnalysisParams, RobotModalWithStaticForcesAnalysisParams
    {
        /// <summary>
        /// The returned parameters object is a COM interface pointer that the runtime wraps in a
        /// callable wrapper, and the setter hands the same interface type back as a pointer.
        /// </summary>
        [DispId(1610809346)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotNonlinearAnalysisParams GetStaticStateParams();
        [DispId(1610809347)]
        public virtual extern void SetStaticStateParams([In][MarshalAs(UnmanagedType.Interface)] RobotNonlinearAnalysisParams _params);
        /// <summary>
        /// Takes a static case number and reports its outcome as a bool rather than throwing.
        /// </summary>
        [DispId(1610809348)]
        public virtual extern bool CreateFromStatic([In] int _static_case_num);
    }

    [ComImport, Guid("1AB2A1A0-D086-4382-A06F-9F1717FFF650"), ClassInterface(ClassInterfaceType.None)]
    public class RobotMultiSelectionClass : IRobotMultiSelection, RobotMultiSelection
    {
        /// <summary>
        /// Exist, Set and Get all use the object type as their key, and the selection crosses the
        /// boundary as an interface pointer in both directions.
        /// </summary>
        [DispId(1610743808)]
        public virtual extern int Exist([In] IRobotObjectType obj_type);
        [DispId(1610743809)]
        public virtual extern void Set([In] IRobotObjectType obj_type, [In][MarshalAs(UnmanagedType.Interface)] RobotSelection sel);
        [DispId(1610743810)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotSelection Get([In] IRobotObjectType obj_type);
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("9D2C9719-2B0A-4815-9367-65A42ED06517")]
    public class RobotMultiViewClass : IRobotCollection, RobotMultiView
    {
        /// <summary>
        /// The element is marshalled as IDispatch and typed object, so callers must cast it or use
        /// late binding; a cast is a QueryInterface on the wrapper and throws InvalidCastException
        /// if the object lacks that interface.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Get([In] int idx);
    }

    [ComImport, Guid("BBE9B3C1-DCD8-4B7E-8113-86CC4ED8FBF9"), ClassInterface(ClassInterfaceType.None)]
    public class RobotNamesArrayClass : IRobotNamesArray, RobotNamesArray
    {
        /// <summary>
        /// SetSize fixes how many entries Get and Set can address by index.
        /// </summary>
        [DispId(1610743809)]
        public virtual extern void SetSize([In] int Count);
        [DispId(1610743810)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Get([In] int idx);
        [DispId(1610743811)]
        public virtual extern void Set([In] int idx, [In][MarshalAs(UnmanagedType.BStr)] string text);
        /// <summary>
        /// The search starts at _start_idx, so repeated calls can move past an earlier hit by
        /// passing a later start.
        /// </summary>
        [DispId(1610743812)]
        public virtual extern int Find([In][MarshalAs(UnmanagedType.BStr)] string _to_find, [In] int _start_idx);
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("C5A0A1C6-7D20-4519-9CB4-AB056F7860A6")]
    public class RobotNodeBucklingServerClass : IRobotNodeBucklingServer, RobotNodeBucklingServer
    {
        /// <summary>
        /// EigenVector selects one mode by number, while EigenVectorCmb replaces the mode number
        /// with a mode combination type for the same node and case.
        /// </summary>
        [DispId(1610743808)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotDisplacementData EigenVector([In] int node_num, [In] int case_num, [In] int mode_num);
        [DispId(1610743809)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotDisplacementData EigenVectorCmb([In] int node_num, [In] int _case, [In] IRobotModeCombinationType mode_cmb);
    }

    [ComImport, Guid("08AB6DCD-03A1-4661-A20C-16185A5FDE68"), ClassInterface(ClassInterfaceType.None)]
    public class RobotNodeClass : IRobotNode, RobotNode
    {
        /// <summary>
        /// The label members are keyed by IRobotLabelType: HasLabel reports with an int rather than
        /// a bool, and GetLabelName returns a BSTR while GetLabel returns an interface.
        /// </summary>
        [DispId(1610743809)]
        public virtual extern void SetLabel([In] IRobotLabelType lab_type, [In][MarshalAs(UnmanagedType.BStr)] string lab_name);
        [DispId(1610743810)]
        public virtual extern int HasLabel([In] IRobotLabelType lab_type);
        [DispId(1610743811)]
        public virtual extern void RemoveLabel([In] IRobotLabelType lab_type);
        [DispId(1610743812)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLabelName([In] IRobotLabelType lab_type);
        [DispId(1610743813)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotLabel GetLabel([In] IRobotLabelType lab_type);
        /// <summary>
        /// The labels come back as an IRobotCollection whose Get yields IDispatch objects that
        /// callers must cast.
        /// </summary>
        [DispId(1610743814)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotCollection GetLabels();
        /// <summary>
        /// SetEmitter, GetEmitter and RemoveEmitter exchange the emitter as a COM interface
        /// pointer.
        /// </summary>
        [DispId(1610809352)]
        public virtual extern void SetEmitter([In][MarshalAs(UnmanagedType.Interface)] RobotEmitter emit);
        [DispId(1610809353)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotEmitter GetEmitter();
        [DispId(1610809354)]
        public virtual extern void RemoveEmitter();
        [DispId(1610809359)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotNodeSupportData GetCalcSupport();
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("8353405F-83DB-4E55-B441-1FE5576E6D10")]
    public class RobotNodeCollectionClass : IRobotCollection, RobotNodeCollection
    {
        /// <summary>
        /// As with the view collection, each element is typed object, so callers cast it to the
        /// node interface they need.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Get([In] int idx);
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("DE949BED-DE07-419A-B381-EA8AF065B90C")]
    public class RobotNodeCompatibilityServerClass : IRobotNodeCompatibilityServer, RobotNodeCompatibilityServer
    {
        /// <summary>
        /// The default start index is a C# optional parameter filled in at the call site, so
        /// FindMain(5) compiles as FindMain(5, 1); Find and FindLabel behave the same way.
        /// </summary>
        [DispId(1610743809)]
        public virtual extern int FindMain([In] int _main_node, [In] int _start_def_idx = 1);
        /// <summary>
        /// The bar list and label name both travel as BSTRs, and the bool result reports whether
        /// the definition was accepted.
        /// </summary>
        [DispId(1610743810)]
        public virtual extern bool Set([In] int _node, [In][MarshalAs(UnmanagedType.BStr)] string _bar_list, [In][MarshalAs(UnmanagedType.BStr)] string _label_name);
        [DispId(1610743811)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotNodeCompatibilityDef Get([In] int _def_idx);
        [DispId(1610743812)]
        public virtual extern void Remove([In] int _def_idx);
        [DispId(1610743813)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotLabel GetLabel([In] int _def_idx);
        [DispId(1610743814)]
        public virtual extern int FindCompatible([In] int _compatible_node);
        [DispId(1610743815)]
        public virtual extern int Find([In] int _node, [In] int _start_def_idx = 1);
        [DispId(1610743816)]
        public virtual extern int FindLabel([In][MarshalAs(UnmanagedType.BStr)] string _label_name, [In] int _start_def_idx = 1);
    }

    [ComImport, Guid("21C75CC8-751C-4B17-82E5-BBAC4CD5C670"), ClassInterface(ClassInterfaceType.None)]
    public class RobotNodeDisplacementServerClass : IRobotNodeDisplacementServer, RobotNodeDisplacementServer
    {
        /// <summary>
        /// Value reads by node and case, ValueEx adds a case component that defaults to 1, so
        /// ValueEx(3, 2) is sent as ValueEx(3, 2, 1), and DynValue and DynCombValue select a single
        /// mode or a mode combination.
        /// </summary>
        [DispId(1610743808)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotDisplacementData Value([In] int node_num, [In] int case_num);
        [DispId(1610743809)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotDisplacementData ValueEx([In] int node_num, [In] int _case, [In] int case_cmpnt = 1);
        [DispId(1610743810)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotDisplacementData DynValue([In] int node_num, [In] int case_num, [In] int _mode);
        [DispId(1610743811)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotDisplacementData DynCombValue([In] int node_num, [In] int case_num, [In] IRobotModeCombinationType mode_cmb);
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("00919DA6-80D2-4936-A9C3-EFD6EE54039C")]
    public class RobotNodeRigidLinkServerClass : IRobotNodeRigidLinkServer, RobotNodeRigidLinkServer
    {
        /// <summary>
        /// The master is a node number and the slaves are passed as one BSTR list, with the label
        /// name attached to the definition and a bool result.
        /// </summary>
        [DispId(1610743809)]
        public virtual extern bool Set([In] int _master, [In][MarshalAs(UnmanagedType.BStr)] string _slaves, [In][MarshalAs(UnmanagedType.BStr)] string _label_name);
        [DispId(1610743810)]
        public virtual extern void RemoveSlave([In] int _slave);
        [DispId(1610743811)]
        public virtual extern int FindMaster([In] int _master);
        [DispId(1610743812)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotNodeRigidLinkDef Get([In] int _def_idx);
        [DispId(1610743813)]
        public virtual extern void Remove([In] int _def_idx);
        [DispId(1610743814)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotLabel GetLabel([In] int _def_idx);
        /// <summary>
        /// FindSlave, Find and FindMaster take a node number with no start index, unlike FindLabel,
        /// whose start index defaults to 1.
        /// </summary>
        [DispId(1610743815)]
        public virtual extern int FindSlave([In] int _slave_node);
        [DispId(1610743816)]
        public virtual extern int Find([In] int _node_num);
        [DispId(1610743817)]
        public virtual extern int FindLabel([In][MarshalAs(UnmanagedType.BStr)] string _label_name, [In] int _start_def_idx = 1);
    }
}
