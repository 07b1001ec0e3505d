/*
 * Declares COM-imported classes that let managed code call objects from a COM type library, each
 * class bound by its Guid attribute to one COM class. No method has a managed body: each is extern
 * with InternalCall, so the runtime's COM interop layer forwards the call to the wrapped object
 * and converts arguments and results as the MarshalAs and In attributes direct. Strings cross as
 * BSTR and object arguments and results as interface pointers. The classes keep no managed state;
 * whatever state exists lives in the COM objects. ClassInterfaceType.None means no class interface
 * is generated, so members are reached through the interfaces each class lists.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Wrapper class for COM object
    /// </summary>
    [ComImport()]
    [Guid("7DA5C053-9556-4003-A30B-02157D7CE113")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class RobotRtfViewClass : IRobotRtfView, RobotRtfView
    {
        
        /// <summary>
        /// file_path is marshaled in only, as a BSTR; the int result comes back from the COM method
        /// as is, with no managed check, so callers must interpret it themselves.
        /// </summary>
        [DispIdAttribute(1610743809)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int LoadFromFile([MarshalAs(UnmanagedType.BStr), In()] string file_path);
        /// <summary>
        /// as_template is declared int rather than bool, so whatever integer the caller passes
        /// reaches the COM side without any bool conversion.
        /// </summary>
        [DispIdAttribute(1610743810)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int SaveToFile([MarshalAs(UnmanagedType.BStr), In()] string file_path, [In()] int as_template);
        /// <summary>
        /// Marshals like LoadFromFile: the path goes in as a BSTR and the int result is handed back
        /// unchanged.
        /// </summary>
        [DispIdAttribute(1610743811)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int AppendFromFile([MarshalAs(UnmanagedType.BStr), In()] string file_path);
        /// <summary>
        /// Takes and returns nothing, so a failure on the COM side can reach the caller only as an
        /// exception raised by the interop layer, not as a return value.
        /// </summary>
        [DispIdAttribute(1610743812)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Evaluate();
    }
    
    /// <summary>
    /// Wrapper class for COM object
    /// </summary>
    [ComImport()]
    [Guid("E9D8A689-625C-4351-AD10-831910E79551")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class RobotSELFSeismicAnalysisParamsClass : IRobotSELFSeismicAnalysisParams, RobotSELFSeismicAnalysisParams
    {
        
        /// <summary>
        /// The result is marshaled as an interface pointer and wrapped as
        /// RobotDynamicAnalysisExcitationDirection, so the caller holds a reference to a COM object
        /// rather than a managed value.
        /// </summary>
        [DispIdAttribute(1610743814)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern RobotDynamicAnalysisExcitationDirection GetExcitationDir();
    }
    
    /// <summary>
    /// Wrapper class for COM object
    /// </summary>
    [ComImport()]
    [Guid("7A291A36-021B-4647-992D-DD77D166649C")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class RobotSELFSeismicEngineClass : IRobotSELFSeismicEngine, RobotSELFSeismicEngine
    {
        
        /// <summary>
        /// This dispatch ID also appears in other classes here; dispatch IDs only have to be
        /// distinct within one interface, so the repeat is not a clash.
        /// </summary>
        [DispIdAttribute(1610743809)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int GenerateLoadCases();
    }
    
    /// <summary>
    /// Wrapper class for COM object
    /// </summary>
    [ComImport()]
    [Guid("EAD08BAA-6F53-4BCA-A750-7BD2D16F0875")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class RobotSELFSeismic_EC_8_ParamsClass : IRobotSELFSeismic_EC_8_Params, RobotSELFSeismic_EC_8_Params
    {
        
        /// <summary>
        /// Takes the site class and a bool. The same _siteClass type is the key that
        /// SiteClassEnvelopeIsChecked accepts, so the two methods act on the same per-site-class
        /// setting.
        /// </summary>
        [DispIdAttribute(1610743822)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SiteClassEnvelopeCheck([In()] IRobotSELFSeismic_EC_8_SiteClass _siteClass, [In()] bool _check);
        /// <summary>
        /// Query counterpart of SiteClassEnvelopeCheck; the bool result is converted back from its
        /// COM form by the marshaler.
        /// </summary>
        [DispIdAttribute(1610743823)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool SiteClassEnvelopeIsChecked([In()] IRobotSELFSeismic_EC_8_SiteClass _siteClass);
    }
    
    /// <summary>
    /// Wrapper class for COM object
    /// </summary>
    [ComImport()]
    [Guid("1C351644-F6A9-48D7-B60D-06815FB3A346")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class RobotSWCodeECParamsClass : IRobotSWCodeECParams, RobotSWCodeECParams
    {
        
        /// <summary>
        /// Reads a double keyed by an int bar number; the number is passed by value and the double
        /// is returned as is.
        /// </summary>
        [DispIdAttribute(1610743898)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern double WindBarCoeffGet([In()] int _bar_num);
        /// <summary>
        /// Writes the value that WindBarCoeffGet reads for the same _bar_num; nothing comes back to
        /// the caller.
        /// </summary>
        [DispIdAttribute(1610743899)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void WindBarCoeffSet([In()] int _bar_num, [In()] double _coeff);
        /// <summary>
        /// Same shape as WindBarCoeffGet but a separate dispatch ID, so the snow and wind values
        /// are reached through different COM members.
        /// </summary>
        [DispIdAttribute(1610743900)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern double SnowBarCoeffGet([In()] int _bar_num);
        /// <summary>
        /// Setter paired with SnowBarCoeffGet, taking the bar number first and the coefficient
        /// second.
        /// </summary>
        [DispIdAttribute(1610743901)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SnowBarCoeffSet([In()] int _bar_num, [In()] double _coeff);
    }
    
    /// <summary>
    /// Wrapper class for COM object
    /// </summary>
    [ComImport()]
    [Guid("AE5B1C58-BF9E-4E5E-B174-8CAF6E768912")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class RobotSWCodeFRParamsClass : IRobotSWCodeFRParams, RobotSWCodeFRParams
    {
        
        /// <summary>
        /// Same four coefficient members as the EC class but under a distinct Guid and distinct
        /// dispatch IDs, so calls are not interchangeable by DispId.
        /// </summary>
        [DispIdAttribute(1610743909)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern double WindBarCoeffGet([In()] int bar_num);
        /// <summary>
        /// Setter paired with WindBarCoeffGet above; the bar number comes first and the coefficient
        /// second.
        /// </summary>
        [DispIdAttribute(1610743910)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void WindBarCoeffSet([In()] int bar_num, [In()] double _coeff);
        /// <summary>
        /// Snow counterpart of WindBarCoeffGet; only the dispatch ID differs in shape.
        /// </summary>
        [DispIdAttribute(1610743911)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern double SnowBarCoeffGet([In()] int bar_num);
        /// <summary>
        /// Setter paired with SnowBarCoeffGet, with the same argument order as WindBarCoeffSet.
        /// </summary>
        [DispIdAttribute(1610743912)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SnowBarCoeffSet([In()] int bar_num, [In()] double _coeff);
        /// <summary>
        /// Takes a bar number and a bool flag; in IsolatedRoofSetLocation the double location sits
        /// between those two arguments.
        /// </summary>
        [DispIdAttribute(1610743913)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern double IsolatedRoofGetLocation([In()] int bar_num, [In()] bool _relative);
        /// <summary>
        /// Location is passed as a double alongside the same kind of bool flag that
        /// IsolatedRoofGetLocation takes.
        /// </summary>
        [DispIdAttribute(1610743914)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IsolatedRoofSetLocation([In()] int bar_num, [In()] double _location, [In()] bool _relative);
    }
    
    /// <summary>
    /// Wrapper class for COM object
    /// </summary>
    [ComImport()]
    [Guid("72A5FAB4-D640-4111-8A17-4E6C0BC180B5")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class RobotSWCodePLParamsClass : IRobotSWCodePLParams, RobotSWCodePLParams
    {
        
        /// <summary>
        /// Parameter names differ from the EC and FR classes, but types and order match, so calling
        /// code written for one shape lines up with the others.
        /// </summary>
        [DispIdAttribute(1610743853)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern double WindBarCoeffGet([In()] int bar_num);
        /// <summary>
        /// Setter paired with WindBarCoeffGet, taking the bar number and then the value.
        /// </summary>
        [DispIdAttribute(1610743854)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void WindBarCoeffSet([In()] int bar_num, [In()] double bar_coeff);
        [DispIdAttribute(1610743855)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern double SnowBarCoeffGet([In()] int bar_num);
        /// <summary>
        /// Setter paired with SnowBarCoeffGet, with the same argument order as WindBarCoeffSet.
        /// </summary>
        [DispIdAttribute(1610743856)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SnowBarCoeffSet([In()] int bar_num, [In()] double bar_coef);
        /// <summary>
        /// Set is declared before Get here; the declaration order has no effect on dispatch, which
        /// goes by each member's DispId.
        /// </summary>
        [DispIdAttribute(1610743857)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IsolatedRoofSetLocation([In()] int bar_num, [In()] double loc, [In()] bool _relative);
        /// <summary>
        /// The flag is named Relative here and _relative in the setter; marshaling depends only on
        /// type and position, not on the name.
        /// </summary>
        [DispIdAttribute(1610743858)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern double IsolatedRoofGetLocation([In()] int bar_num, [In()] bool Relative);
    }
    
    /// <summary>
    /// Wrapper class for COM object
    /// </summary>
    [ComImport()]
    [Guid("39307E25-5524-4B56-BEB5-44F66D241933")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RobotSWStruct3DClass : IRobotSWStruct3D, RobotSWStruct3D
    {
        
        /// <summary>
        /// This class carries TypeLibTypeFlags.FCanCreate, marking the COM class as creatable.
        /// GetFrame returns the frame as an interface reference for the given index.
        /// </summary>
        [DispIdAttribute(1610743811)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern RobotSWStruct3DFrame GetFrame([In()] int _frame_idx);
        /// <summary>
        /// _frame is passed as an interface pointer, so the COM side receives a reference to the
        /// caller's frame object.
        /// </summary>
        [DispIdAttribute(1610743812)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetFrame([In()] int _frame_idx, [In()] [MarshalAs(UnmanagedType.Interface)] RobotSWStruct3DFrame _frame);
    }
    
    /// <summary>
    /// Wrapper class for COM object
    /// </summary>
    [ComImport()]
    [Guid("23947659-D478-4C43-8BAB-C9E4BD9E0C1E")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class RobotSWStruct3DFrameClass : IRobotSWStruct3DFrame, RobotSWStruct3DFrame
    {
        
        /// <summary>
        /// Argument order (index, then object) mirrors SetFrame in the struct class, and the
        /// element crosses as an interface pointer.
        /// </summary>
        [DispIdAttribute(1610743809)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetElem([In()] int _elem_idx, [In()] [MarshalAs(UnmanagedType.Interface)] RobotSWStruct3DElement _elem);
        /// <summary>
        /// Returns the element for the index as an interface reference, the read side of SetElem.
        /// </summary>
        [DispIdAttribute(1610743810)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern RobotSWStruct3DElement GetElem([In()] int _elem_idx);
    }
    
    /// <summary>
    /// Wrapper class for COM object
    /// </summary>
    [ComImport()]
    [Guid("EFF8413B-3172-4071-A321-910776565D7E")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RobotSWStruct3DGenParamsClass : IRobotSWStruct3DGenParams, RobotSWStruct3DGenParams
    {
        
        /// <summary>
        /// Also marked FCanCreate. Purlin parameters are stored against an int bar number and
        /// passed as an interface pointer.
        /// </summary>
        [DispIdAttribute(1610743819)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetPurlins([In()] int _bar_num, [In()] [MarshalAs(UnmanagedType.Interface)] RobotSWStruct3DPurlinGenParams _purlins_def);
        /// <summary>
        /// Reads the purlin parameters for the same _bar_num key that SetPurlins writes.
        /// </summary>
        [DispIdAttribute(1610743820)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern RobotSWStruct3DPurlinGenParams GetPurlins([In()] int _bar_num);
    }
    
    /// <summary>
    /// Wrapper class for COM object
    /// </summary>
    [ComImport()]
    [Guid("CBDB801D-0995-4E48-863C-9564933D18A7")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class RobotScreenCaptureMngrClass : IRobotScreenCaptureMngr, RobotScreenCaptureMngr
    {
        
        /// <summary>
        /// The BSTR returned by COM is turned into a managed string by the marshaler, which takes
        /// care of releasing the BSTR.
        /// </summary>
        [DispIdAttribute(1610743809)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern string Get([In()] int idx);
        /// <summary>
        /// Removes by name rather than by index.
        /// </summary>
        [DispIdAttribute(1610743810)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.BStr), In()] string sc_name);
        /// <summary>
        /// Looks up by name and returns an int, which pairs with Get's int index parameter.
        /// </summary>
        [DispIdAttribute(1610743811)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int Find([MarshalAs(UnmanagedType.BStr), In()] string sc_name);
    }
    
    /// <summary>
    /// Wrapper class for COM object
    /// </summary>
    [ComImport()]
    [Guid("445548D3-7692-46B3-A49C-5E705BE3C665")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class RobotSectionDatabaseClass : IRobotSectionDatabase, RobotSectionDatabase
    {
        
        /// <summary>
        /// Returns the names as a RobotNamesArray interface reference rather than a managed array.
        /// </summary>
        [DispIdAttribute(1610743809)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern RobotNamesArray GetAll();
        /// <summary>
        /// Loads by name, while LoadFromFile below takes a file path; both return the int from COM
        /// unchanged.
        /// </summary>
        [DispIdAttribute(1610743810)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int Load([MarshalAs(UnmanagedType.BStr), In()] string db_name);
        /// <summary>
        /// Path goes in as a BSTR, the same way as db_name does in Load.
        /// </summary>
        [DispIdAttribute(1610743811)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int LoadFromFile([MarshalAs(UnmanagedType.BStr), In()] string file_path);
    }
    
    /// <summary>
    /// Wrapper class for COM object
    /// </summary>
    [ComImport()]
    [Guid("729F2B8F-D8AA-4F83-949E-1CE9400C9EE2")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class RobotSectionDatabaseListClass : IRobotSectionDatabaseList, RobotSectionDatabaseList
    {
        
        /// <summary>
        /// Index-based read returning a managed string converted from the BSTR.
        /// </summary>
        [DispIdAttribute(1610743809)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern string Get([In()] int idx);
        /// <summary>
        /// Looks up by name and returns an int, the same type that Get, Remove and GetDatabase take
        /// as their index.
        /// </summary>
        [DispIdAttribute(1610743810)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int Find([MarshalAs(UnmanagedType.BStr), In()] string db_name);
        /// <summary>
        /// Takes two ints: the current index and the new one.
        /// </summary>
        [DispIdAttribute(1610743811)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ChangeIndex([In()] int cur_idx, [In()] int new_idx);
        /// <summary>
        /// Adds by name and returns an int from COM, unchecked on the managed side.
        /// </summary>
        [DispIdAttribute(1610743812)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int Add([MarshalAs(UnmanagedType.BStr), In()] string db_name);
        /// <summary>
        /// Adds from a file path; the int result is passed back as is.
        /// </summary>
        [DispIdAttribute(1610743813)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int AddFromFile([MarshalAs(UnmanagedType.BStr), In()] string file_path);
        /// <summary>
        /// Removes by index, unlike RobotScreenCaptureMngrClass.Remove, which takes a name.
        /// </summary>
        [DispIdAttribute(1610743814)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In()] int idx);
        /// <summary>
        /// Returns the database at the index as a RobotSectionDatabase interface reference.
        /// </summary>
        [DispIdAttribute(1610743815)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern RobotSectionDatabase GetDatabase([In()] int idx);
    }
    
    /// <summary>
    /// Wrapper class for COM object
    /// </summary>
    [ComImport()]
    [Guid("F48DCE8F-C1BB-4C0B-AD68-5EBC677A421A")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class RobotSeismicAnalysis_PS_92_2008_SiteEnvelopeClass : IRobotSeismicAnalysis_PS_92_2008_SiteEnvelope, RobotSeismicAnalysis_PS_92_2008_SiteEnvelope
    {
        
        /// <summary>
        /// The default of true is compiled into each C# call site, so callers that leave out
        /// _is_active pass true.
        /// </summary>
        [DispIdAttribute(1610743808)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetActive([In()] IRobotSeismicAnalysis_PS_92_2008_SiteType _site, [In()] bool _is_active = true);
        /// <summary>
        /// Query counterpart of SetActive for the same site-type argument.
        /// </summary>
        [DispIdAttribute(1610743809)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool IsActive([In()] IRobotSeismicAnalysis_PS_92_2008_SiteType _site);
    }
    
    /// <summary>
    /// Wrapper class for COM object
    /// </summary>
    [ComImport()]
    [Guid("B5CE7845-C80F-4123-9D17-6C55727DB662")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class RobotSeismicAnalysis_PS_92_SiteEnvelopeClass : IRobotSeismicAnalysis_PS_92_SiteEnvelope, RobotSeismicAnalysis_PS_92_SiteEnvelope
    {
        
        /// <summary>
        /// Same shape as the PS_92_2008 envelope class but typed on its own site-type argument and
        /// bound to a different Guid.
        /// </summary>
        [DispIdAttribute(1610743808)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetActive([In()] IRobotSeismicAnalysis_PS_92_SiteType _site, [In()] bool _is_active = true);
        /// <summary>
        /// Query counterpart of SetActive above, returning a bool for the given site.
        /// </summary>
        [DispIdAttribute(1610743809)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool IsActive([In()] IRobotSeismicAnalysis_PS_92_SiteType _site);
    }
    
    /// <summary>
    /// Wrapper class for COM object
    /// </summary>
    [ComImport()]
    [Guid("361D562C-FD9F-4CBA-8328-2304375371D3")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class RobotSelectionClass : IRobotSelection, RobotSelection
    {
        
        /// <summary>
        /// Text is passed in as a BSTR; ToText returns the text form back as a managed string.
        /// </summary>
        [DispIdAttribute(1610743809)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void FromText([MarshalAs(UnmanagedType.BStr), In()] string sel_text);
        [DispIdAttribute(1610743810)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern string ToText();
        /// <summary>
        /// Takes no arguments; nothing is returned.
        /// </summary>
        [DispIdAttribute(1610743811)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        /// <summary>
        /// Add, Exclude and And each take another RobotSelection passed as an interface pointer, so
        /// the argument is a reference to a live COM object.
        /// </summary>
        [DispIdAttribute(1610743812)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In(), MarshalAs(UnmanagedType.Interface)] RobotSelection sel);
        [DispIdAttribute(1610743813)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Exclude([In(), MarshalAs(UnmanagedType.Interface)] RobotSelection sel);
        [DispIdAttribute(1610743814)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void And([In(), MarshalAs(UnmanagedType.Interface)] RobotSelection sel);
        /// <summary>
        /// AddOne, ExcludeOne and Contains each take a single int object number.
        /// </summary>
        [DispIdAttribute(1610743816)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AddOne([In()] int _obj_num);
        [DispIdAttribute(1610743817)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ExcludeOne([In()] int _obj_num);
        /// <summary>
        /// The bool result is converted from its COM form by the marshaler.
        /// </summary>
        [DispIdAttribute(1610743818)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool Contains([In()] int _obj_num);
        /// <summary>
        /// Takes an int index and returns an int.
        /// </summary>
        [DispIdAttribute(1610743819)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int Get([In()] int _idx);
        /// <summary>
        /// AddText, ExcludeText and AndText take text passed in as a BSTR, alongside the methods
        /// above that take a RobotSelection.
        /// </summary>
        [DispIdAttribute(1610743820)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AddText([MarshalAs(UnmanagedType.BStr), In()] string _sel_text);
        [DispIdAttribute(1610743821)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ExcludeText([MarshalAs(UnmanagedType.BStr), In()] string _sel_text);
        [DispIdAttribute(1610743822)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AndText([MarshalAs(UnmanagedType.BStr), In()] string _sel_text);
    }
}
