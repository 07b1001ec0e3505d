/*
 * Declares managed wrappers for COM classes that cover joint connections, bars, add-in
 * registration and several result servers, so .NET code can create them and call into the native
 * model. Each class is marked ComImport with no class interface. Constructing one with new asks
 * COM to create the object registered under its Guid. Every method is an extern InternalCall stub
 * that the runtime forwards to the matching member of an implemented COM interface. Arguments are
 * marshaled as their attributes say: strings as BSTRs, object arguments and results as interface
 * pointers. The wrappers hold no managed fields, so all state and any required call order live in
 * the COM objects.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// The Guid is the CLSID that new passes to COM. ClassInterfaceType.None means callers reach
    /// members through the two listed interfaces rather than a generated class interface, so
    /// signatures and DispIds here must match those interfaces.
    /// </summary>
    [ComImport, Guid("EC2CBD56-6D24-4526-A18E-19BFDD03EF22"), ClassInterface(ClassInterfaceType.None)]
    public class RJointGussetSimpleClass : IRJointGussetSimple, RJointGussetSimple
    {
        /// <summary>
        /// The connection-info object goes in as an interface pointer. [In] means the caller's
        /// reference is not replaced on return, though the COM object may still change the object
        /// it points to.
        /// </summary>
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetToRobot([In, MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
        /// <summary>
        /// Returns void and takes the same info object, so any data it produces can only come back
        /// through changes to that object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020004)]
        public virtual extern void GetFromRobot([In, MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
    }

    /// <summary>
    /// This class has the same two-member shape as the gusset wrapper and the same DispIds
    /// 0x60020003 and 0x60020004; only the CLSID and interfaces differ. The tie, tube and angles
    /// wrappers below repeat this pattern.
    /// </summary>
    [ComImport, Guid("44675CF2-CE14-4175-BAF7-8ED3BFDA844C"), ClassInterface(ClassInterfaceType.None)]
    public class RJointKneeClass : IRJointKnee, RJointKnee
    {
        /// <summary>
        /// Uses the same connection-info handoff as the other joint wrappers, so one
        /// RJointConnectionInfo can be handed to any of them.
        /// </summary>
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetToRobot([In, MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020004)]
        public virtual extern void GetFromRobot([In, MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
    }

    /// <summary>
    /// This joint wrapper extends the shared Set/Get pair with per-element material names, bolt
    /// lists and switches for individual checks.
    /// </summary>
    [ComImport, Guid("A63A724E-D892-470B-8B83-8D6F9A5E8FDC"), ClassInterface(ClassInterfaceType.None)]
    public class RJointPinnedColumnBaseClass : IRJointPinnedColumnBase, RJointPinnedColumnBase
    {
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetToRobot([In, MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020004)]
        public virtual extern void GetFromRobot([In, MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
        /// <summary>
        /// The element-type enum picks which part's material is read. The BSTR result is turned
        /// into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030015)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetMaterialName([In] IRJointColumnBElementType Type);
        /// <summary>
        /// Write counterpart of GetMaterialName, keyed by the same enum. The managed string is
        /// marshaled as a BSTR for the duration of the call.
        /// </summary>
        [DispId(0x60030016), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetMaterialName([In] IRJointColumnBElementType Type, [In, MarshalAs(UnmanagedType.BStr)] string input);
        /// <summary>
        /// Takes an int instead of a bool and returns a names collection as an interface pointer;
        /// the collection's contents come entirely from the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030020)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotNamesArray BoltsDimensionNamesVector([In] int from_anchors_base);
        /// <summary>
        /// Takes the same int argument as the dimension-names call and returns a separate names
        /// collection, so both lists can be requested with one value.
        /// </summary>
        [DispId(0x60030021), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotNamesArray BoltsClassVector([In] int from_anchors_base);
        /// <summary>
        /// Returns numeric values instead of names. It takes the same int argument, so it can be
        /// requested alongside the two name lists.
        /// </summary>
        [DispId(0x60030022), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotValuesArray BoltsDimensionsVector([In] int from_anchors_base);
        /// <summary>
        /// With no MarshalAs, the bool crosses the COM boundary as VARIANT_BOOL. The enum picks
        /// which check is switched.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030023)]
        public virtual extern void TurnedOnVerificationCEBFailure([In] IRJointColumnBaseCEBFailureType Type, [In] bool input);
        /// <summary>
        /// Read side of TurnedOnVerificationCEBFailure for the same enum value, returned as a
        /// managed bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030024)]
        public virtual extern bool IsTurnedOnVerificationCEBFailure([In] IRJointColumnBaseCEBFailureType Type);
    }

    /// <summary>
    /// Unlike the other joint wrappers, this one exposes no Set/Get pair, only two edit entry
    /// points that are selected by enum.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("E754D271-84B8-4ABE-88FE-9A82AE555F4A")]
    public class RJointProfileClass : IRJointProfile, RJointProfile
    {
        /// <summary>
        /// Picks the connection to edit by an IRJointConnectionType value; the method returns
        /// nothing.
        /// </summary>
        [DispId(0x60020008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Edit([In] IRJointConnectionType ctype);
        /// <summary>
        /// Companion to Edit that is keyed by component type instead of connection type.
        /// </summary>
        [DispId(0x6002000b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EditComponent([In] IRJointComponentType ctype);
    }

    /// <summary>
    /// The splice wrapper adds two indexed accessors to the shared Set/Get pair.
    /// </summary>
    [ComImport, Guid("EF28EAF0-0785-402E-AF8F-BC9FCF4B150A"), ClassInterface(ClassInterfaceType.None)]
    public class RJointSpliceClass : IRJointSplice, RJointSplice
    {
        /// <summary>
        /// Same signature and DispId as the other joint wrappers' SetToRobot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020003)]
        public virtual extern void SetToRobot([In, MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetFromRobot([In, MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);

        /// <summary>
        /// SpecialName together with the get_ prefix makes this the getter of an indexed property,
        /// since C# cannot declare one with an argument. The plate-type enum is the index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x60030016)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RJointSplicePlate get_Plate([In] IRJointSplicePlateType plateType);
        /// <summary>
        /// Second indexed getter, indexed by bolt-set type. It returns an interface pointer to the
        /// selected bolt set.
        /// </summary>
        [DispId(0x60030017), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RJointSpliceBolts get_Bolts([In] IRJointSpliceBoltsSetType boltsSetType);
    }

    /// <summary>
    /// Tie joint wrapper with only the shared Set/Get pair.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, Guid("B492EC46-83AD-4038-926D-9B2DFD4DC2F3")]
    public class RJointTieClass : IRJointTie, RJointTie
    {
        /// <summary>
        /// Same DispId and marshaling as the other SetToRobot stubs in this file.
        /// </summary>
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetToRobot([In, MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetFromRobot([In, MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
    }

    /// <summary>
    /// Tube joint wrapper with the same two members.
    /// </summary>
    [Guid("ACA73333-F3F7-441A-AE3A-133BB7CC4483"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class RJointTubeClass : IRJointTube, RJointTube
    {
        /// <summary>
        /// Takes the shared connection-info object like the other joint wrappers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020003)]
        public virtual extern void SetToRobot([In, MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetFromRobot([In, MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
    }

    /// <summary>
    /// Joint wrapper for the angles variant, again limited to the Set/Get pair.
    /// </summary>
    [Guid("8CF24D91-9D9E-46CF-B69C-04E5ED2B6E75"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class RJointWithAnglesClass : IRJointWithAngles, RJointWithAngles
    {
        /// <summary>
        /// Same DispId as the other SetToRobot stubs, so calls through either interface reach the
        /// same member.
        /// </summary>
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetToRobot([In, MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetFromRobot([In, MarshalAs(UnmanagedType.Interface)] RJointConnectionInfo info);
    }

    /// <summary>
    /// Add-in manager wrapper with a single member.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, Guid("12782AB3-1C02-4698-B995-F70A44F77AB6")]
    public class RobotAddInMngrClass : IRobotAddInMngr, RobotAddInMngr
    {
        /// <summary>
        /// Takes two int identifiers and returns an int from the COM object; no managed checks are
        /// done on either argument.
        /// </summary>
        [DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int InstallCommand([In] int add_in_id, [In] int cmd_id);
    }

    /// <summary>
    /// TypeLibFlags.FCanCreate marks this as a creatable class in the type library; it is the only
    /// class in this file that carries that flag.
    /// </summary>
    [Guid("00810F5A-6234-4621-95F9-AE4D55A0794F"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class RobotAddInRegistrarClass : IRobotAddInRegistrar, RobotAddInRegistrar
    {
        /// <summary>
        /// Returns a bool, so the caller can see whether registration succeeded; it takes no
        /// arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020008)]
        public virtual extern bool Register();
        /// <summary>
        /// Returns nothing, so an unregister failure can only surface as a COM exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020009)]
        public virtual extern void Unregister();
        /// <summary>
        /// Takes the menu name as a BSTR and the command list as an interface pointer, and returns
        /// a bool result.
        /// </summary>
        [DispId(0x6002000a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool InstallMenu([In, MarshalAs(UnmanagedType.BStr)] string menu_name, [In, MarshalAs(UnmanagedType.Interface)] RobotCmdList options);
    }

    /// <summary>
    /// Result server wrapper exposing one query.
    /// </summary>
    [Guid("61FFAEA1-7B29-4811-8336-08B86A9ED39C"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class RobotAdvancedResultServerClass : IRobotAdvancedResultServer, RobotAdvancedResultServer
    {
        /// <summary>
        /// The query is keyed by node number and case number, and the result comes back as a
        /// RobotFootfallResults interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020006)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotFootfallResults FootfallValue([In] int _node, [In] int _case);
    }

    /// <summary>
    /// Buckling result server with a per-case coefficient and per-bar data.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, Guid("EB009DC3-9CF2-4AD9-9690-6E22DEEDCED0")]
    public class RobotBarBucklingServerClass : IRobotBarBucklingServer, RobotBarBucklingServer
    {
        /// <summary>
        /// Returns a plain double for a case and mode pair, with no per-bar argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020000)]
        public virtual extern double CriticalCoef([In] int case_num, [In] int mode_num);
        /// <summary>
        /// Adds a bar number to the case and mode pair and returns a data object instead of a
        /// scalar.
        /// </summary>
        [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotBarBucklingData EigenValue([In] int bar_num, [In] int case_num, [In] int mode_num);
    }

    /// <summary>
    /// Bar wrapper. Its first six members handle labels by IRobotLabelType; the rest handle
    /// section, offset, orientation and local geometry.
    /// </summary>
    [ComImport, Guid("A1A37063-B2F1-4AE2-A51C-CAFC0BE0E393"), ClassInterface(ClassInterfaceType.None)]
    public class RobotBarClass : IRobotBar, RobotBar
    {
        /// <summary>
        /// Attaches a label by type and name; the name is passed as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020001)]
        public virtual extern void SetLabel([In] IRobotLabelType lab_type, [In, MarshalAs(UnmanagedType.BStr)] string lab_name);
        /// <summary>
        /// Reports an int, not a bool, for whether a label of the given type is present.
        /// </summary>
        [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int HasLabel([In] IRobotLabelType lab_type);
        /// <summary>
        /// Removes the label of the given type.
        /// </summary>
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveLabel([In] IRobotLabelType lab_type);
        /// <summary>
        /// Returns only the name of the label of the given type, as a BSTR turned into a managed
        /// string.
        /// </summary>
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLabelName([In] IRobotLabelType lab_type);
        /// <summary>
        /// Returns the label object itself instead of its name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020005)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotLabel GetLabel([In] IRobotLabelType lab_type);
        /// <summary>
        /// Returns every label as an IRobotCollection, which is read through Get like the bar
        /// collection below.
        /// </summary>
        [DispId(0x60020006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotCollection GetLabels();

        /// <summary>
        /// Sets the section by name; _reverse is a second argument passed along as a bool.
        /// </summary>
        [DispId(0x60030010), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetSection([In, MarshalAs(UnmanagedType.BStr)] string _section_name, [In] bool _reverse);
        /// <summary>
        /// Returns a RobotSelection rather than a collection.
        /// </summary>
        [DispId(0x60030017), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotSelection GetSimpleBars();
        /// <summary>
        /// Same name-plus-reverse signature as SetSection, applied to the offset.
        /// </summary>
        [DispId(0x6003001a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetOffset([In, MarshalAs(UnmanagedType.BStr)] string _offset_name, [In] bool _reverse);
        /// <summary>
        /// Takes no arguments, so the new orientation is worked out entirely on the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003001b)]
        public virtual extern void ChangeOrientation();
        /// <summary>
        /// Takes an explicit axis-sense enum, as opposed to ChangeOrientation.
        /// </summary>
        [DispId(0x6003001c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetOrientation([In] IRobotGeoCoordinateAxisSense _dir);
        /// <summary>
        /// FHidden hides this from type-library browsers. The nine out doubles are marshaled as
        /// pointers that the COM object fills, named _m00 to _m22 in row-column order.
        /// </summary>
        [DispId(0x6003001f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetLocalMtx(out double _m00, out double _m01, out double _m02, out double _m10, out double _m11, out double _m12, out double _m20, out double _m21, out double _m22);
        /// <summary>
        /// Takes the three components of a local Z vector and returns one double.
        /// </summary>
        [DispId(0x60030020), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double CalcGamma([In] double _local_Z_x, [In] double _local_Z_y, [In] double _local_Z_z);
        /// <summary>
        /// Fills the caller-supplied data set instead of returning a new one, so the caller must
        /// create that object before the call.
        /// </summary>
        [DispId(0x60030024), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetElemsData([In, MarshalAs(UnmanagedType.Interface)] RobotBarElementDataSet _ret_data);
        /// <summary>
        /// Fills three caller-supplied points, one for each local axis, so all three must exist
        /// before the call.
        /// </summary>
        [DispId(0x6003002b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetLCS([In, MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D _x, [In, MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D _y, [In, MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D _z);
    }

    /// <summary>
    /// This collection wrapper exposes Get with DispId 2.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("6DB992EC-E795-4025-93D3-5D12F4077634"), ComImport]
    public class RobotBarCollectionClass : IRobotCollection, RobotBarCollection
    {
        /// <summary>
        /// The item is marshaled as IDispatch and typed as object, so callers must cast it to the
        /// bar interface they need; idx is passed through unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Get([In] int idx);
    }

    /// <summary>
    /// Deflection result server. Every query returns a RobotBarDeflectionData interface and is
    /// keyed by bar number and case number.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("5DF4D1CD-B3AF-4FCC-ABA5-42054EDB9587")]
    public class RobotBarDeflectionServerClass : IRobotBarDeflectionServer, RobotBarDeflectionServer
    {
        /// <summary>
        /// Reads one value at position pos along the bar.
        /// </summary>
        [DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotBarDeflectionData Value([In] int bar_num, [In] int case_num, [In] double pos);
        /// <summary>
        /// Same keys as Value but without a position, giving one result for the whole bar.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020001)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotBarDeflectionData MaxValue([In] int bar_num, [In] int case_num);
        /// <summary>
        /// Dynamic variant of Value that adds a mode number before the position.
        /// </summary>
        [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotBarDeflectionData DynValue([In] int bar_num, [In] int case_num, [In] int mode_num, [In] double pos);
        /// <summary>
        /// Replaces the mode number with a mode-combination enum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotBarDeflectionData DynCombValue([In] int bar_num, [In] int case_num, [In] double pos, [In] IRobotModeCombinationType cmb);
        /// <summary>
        /// Maximum over the bar for one mode, with no position argument.
        /// </summary>
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotBarDeflectionData DynMaxValue([In] int bar_num, [In] int case_num, [In] int mode_num);
        /// <summary>
        /// Maximum over the bar using a mode combination instead of a single mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020005)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotBarDeflectionData DynCombMaxValue([In] int bar_num, [In] int case_num, [In] IRobotModeCombinationType cmb);
        /// <summary>
        /// Like Value but with an extra case_cmpnt int placed before the position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020006)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotBarDeflectionData ValueEx([In] int bar_num, [In] int case_num, [In] int case_cmpnt, [In] double pos);
        /// <summary>
        /// Maximum over the bar with the same case_cmpnt argument as ValueEx.
        /// </summary>
        [DispId(0x60020007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotBarDeflectionData MaxValueEx([In] int bar_num, [In] int case_num, [In] int case_cmpnt);
    }
}
