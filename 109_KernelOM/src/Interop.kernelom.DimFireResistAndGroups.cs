/*
 * Declares enumerations and COM interfaces through which managed code reads and writes properties
 * whose names refer to fire resistance, member groups, group results and an editing service, all
 * implemented by a COM object. Every interface member carries a DispId. The dual type-library flag
 * lets a call go either through IDispatch by that id or through the interface's method table in
 * declaration order. Enum values cross the boundary as plain integers. Group and result data pass
 * as interface pointers to other objects of this namespace, not as copied structures.
 */
namespace KernelOM {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;

    /// <summary>
    /// Values are set explicitly because each one crosses the COM boundary as a plain integer.
    /// Renumbering or reordering a member changes what the component receives.
    /// </summary>
    public enum IRDimFireResistEncasementTypeE32 {
        I_DFRET_E32_TYPE_1 = 0,
        I_DFRET_E32_TYPE_2 = 1,
    }

    /// <summary>
    /// The member prefixes differ, but only the numeric value, 0 to 2, is passed through
    /// SectExposition, so the prefixes have no effect at the boundary.
    /// </summary>
    public enum IRDimFireResistSectExpositionE32 {
        I_DFRSE_E32_4_SIDED = 0,
        I_DTWSE_E32_3_SIDED = 1,
        I_DTWSE_E32_FLANGE_3_SIDED = 2,
    }

    public enum IRDimFireResistSteelMembProtE32 {
        I_DFRSMP_E32_UNPROTECTED = 0,
        I_DFRSMP_E32_PROTECTED = 1,
    }

    /// <summary>
    /// TempCurve reads and writes these four values. A C# enum does not restrict its range, so an
    /// int outside 0 to 3 can still be cast to this type and sent.
    /// </summary>
    public enum IRDimFireResistTempCurveE32 {
        I_DFRTC_E32_STANDARD_ISO_834 = 0,
        I_DTWFT_E32_EXTERNAL_FIRE = 1,
        I_DTWFT_E32_HYDROCARBON_FIRE = 2,
        I_DTWFT_E32_SMOLDERING_FIRE = 3,
    }

    /// <summary>
    /// The eight members are numbered 0 through 7 in the order listed, and the digits in their
    /// names are not their values. For example, I_DFTORR_E52_1 is 3 and I_DFTORR_E52_2 is 5. Code
    /// that stores or compares these should use the enum members, not the digits in the names.
    /// </summary>
    public enum IRDimFireTimeOfReqResistE52 {
        I_DFTORR_E52_1per4 = 0,
        I_DFTORR_E52_1per2 = 1,
        I_DFTORR_E52_3per4 = 2,
        I_DFTORR_E52_1 = 3,
        I_DFTORR_E52_3per2 = 4,
        I_DFTORR_E52_2 = 5,
        I_DFTORR_E52_3 = 6,
        I_DFTORR_E52_4 = 7,
    }

    /// <summary>
    /// Numbering starts at 1, so default(IRDimGrpResCurrProf), which is 0, matches no member. Pass
    /// one of the three named values to Check and Get on IRDimGrpRes.
    /// </summary>
    public enum IRDimGrpResCurrProf {
        I_DGRCP_PREVIOUS = 1,
        I_DGRCP_GOVERNING = 2,
        I_DGRCP_NEXT = 3,
    }

    /// <summary>
    /// ComImport with this Guid makes the runtime wrap an existing COM object instead of expecting
    /// a managed implementation. Members must keep their declaration order, because early-bound
    /// calls on a dual interface bind by slot position. Nearly every property here is read/write,
    /// with the getter and setter sharing one DispId.
    /// </summary>
    [Guid("7022BA1C-4AAB-4055-BE79-CCEBE4C9659D")]
    [TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))]
    [ComImport()]
    public interface IRDimFireResistE32 {

        /// <summary>
        /// Flag-like members such as this one are typed int rather than bool. Any 32-bit value
        /// passes through unchanged, and no managed conversion to or from bool takes place.
        /// </summary>
        [DispId(1610743808)]
        int Active {
            [DispId(1610743808)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743808)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743810)]
        int AutoMembTemp {
            [DispId(1610743810)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743810)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743812)]
        double UserDefMembTemp {
            [DispId(1610743812)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743812)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743814)]
        double treq {
            [DispId(1610743814)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743814)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// The enum is marshalled as its underlying int, so the getter can return whatever integer
        /// the component holds, whether or not it names a member.
        /// </summary>
        [DispId(1610743816)]
        IRDimFireResistTempCurveE32 TempCurve {
            [DispId(1610743816)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743816)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743818)]
        IRDimFireResistSteelMembProtE32 SteelMembProt {
            [DispId(1610743818)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743818)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743820)]
        IRDimFireResistSectExpositionE32 SectExposition {
            [DispId(1610743820)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743820)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743822)]
        double gnr {
            [DispId(1610743822)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743822)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743824)]
        double gnc {
            [DispId(1610743824)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743824)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743826)]
        double k_2 {
            [DispId(1610743826)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743826)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743828)]
        double roa {
            [DispId(1610743828)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743828)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743830)]
        double alfc {
            [DispId(1610743830)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743830)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743832)]
        double Fi {
            [DispId(1610743832)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743832)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743834)]
        double em {
            [DispId(1610743834)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743834)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743836)]
        double ef {
            [DispId(1610743836)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743836)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// Typed int like Active, so a caller testing it should compare against zero rather than
        /// cast it to bool.
        /// </summary>
        [DispId(1610743838)]
        int IgnoreShadowEffect {
            [DispId(1610743838)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743838)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743840)]
        IRDimFireResistEncasementTypeE32 EncasementType {
            [DispId(1610743840)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743840)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743842)]
        double dp {
            [DispId(1610743842)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743842)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// Group and name are sent together in one call, each marshalled as a BSTR. Material_Group
        /// and Material_Name below have only getters, so on this interface this method is the only
        /// way to change them. lang is a bare int with no enum to bound it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743844)]
        void Material_GroupAndName([In, MarshalAs(UnmanagedType.BStr)] string group, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] int lang);

        [DispId(1610743845)]
        string Material_Group {
            [DispId(1610743845)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(1610743846)]
        string Material_Name {
            [DispId(1610743846)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Unlike group and name, the three material values that follow each have their own setter
        /// and can be changed one at a time.
        /// </summary>
        [DispId(1610743847)]
        double Material_rop {
            [DispId(1610743847)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743847)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743849)]
        double Material_cp {
            [DispId(1610743849)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743849)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743851)]
        double Material_lap {
            [DispId(1610743851)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743851)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }
    }

    /// <summary>
    /// Every method takes one object as an [In] interface pointer and returns nothing. The Get
    /// methods therefore deliver their data by calling into an object the caller already holds,
    /// rather than handing back a new one.
    /// </summary>
    [Guid("2C996F8D-7D2B-4A23-BCF0-6CA610229F64")]
    [TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))]
    [ComImport()]
    public interface IRDimGroup {

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743813)]
        void GetMembList([In, MarshalAs(UnmanagedType.Interface)] RDimStream @in);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743814)]
        void SetMembList([In, MarshalAs(UnmanagedType.Interface)] RDimStream @in);

        /// <summary>
        /// GetProfs and SetProfs take an RDimGrpProfs, while the other two pairs take an
        /// RDimStream. Data from one pair cannot be passed through the object type used by another.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743815)]
        void GetProfs([In, MarshalAs(UnmanagedType.Interface)] RDimGrpProfs @in);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743816)]
        void SetProfs([In, MarshalAs(UnmanagedType.Interface)] RDimGrpProfs @in);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743817)]
        void GetParamProfs([In, MarshalAs(UnmanagedType.Interface)] RDimStream @in);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743818)]
        void SetParamProfs([In, MarshalAs(UnmanagedType.Interface)] RDimStream @in);
    }

    /// <summary>
    /// The signatures separate an index, taken by GetUserNo, from a number, taken by Get, New and
    /// Delete. GetUserNo's int result has the type those three methods accept.
    /// </summary>
    [Guid("63F0BEA1-42CC-4DF0-8C84-95EE9A192A10")]
    [TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))]
    [ComImport()]
    public interface IRDimGroups {

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743809)]
        int GetUserNo([In] int index);

        /// <summary>
        /// Returns the group as an interface pointer to a COM object, not a managed copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743810)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RDimGroup Get([In] int no);

        /// <summary>
        /// Save is the only member here that accepts a group object. It is the counterpart to Get
        /// and New, which return one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743811)]
        void Save([In, MarshalAs(UnmanagedType.Interface)] RDimGroup val);

        /// <summary>
        /// Takes two numbers, like_no and new_no, and returns the resulting group object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743812)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RDimGroup New([In] int like_no, [In] int new_no);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743813)]
        void Delete([In] int no);

        /// <summary>
        /// A parameter typed object and marshalled as IDispatch accepts any COM-visible object. The
        /// managed side performs no type check, so passing the wrong kind of object is not caught
        /// at compile time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743814)]
        void Generate([In(), MarshalAs(UnmanagedType.IDispatch)] object @in);

        /// <summary>
        /// Same late-bound parameter as Generate. This is a get/set pair whose argument is supplied
        /// by the caller in both directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743815)]
        void GetParamProfsPattern([In(), MarshalAs(UnmanagedType.IDispatch)] object @in);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743816)]
        void SetParamProfsPattern([In(), MarshalAs(UnmanagedType.IDispatch)] object @in);
    }

    /// <summary>
    /// Every member is read-only. Results are addressed by a family_index, which FamilyName, Check
    /// and Get all take, and Check and Get also take an IRDimGrpResCurrProf choice.
    /// </summary>
    [TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))]
    public interface IRDimGrpRes {

        [DispId(1610743808)]
        int UsrNo {
            [DispId(1610743808)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// FamiliesCount gives the number of families that family_index selects among.
        /// </summary>
        [DispId(1610743809)]
        int FamiliesCount {
            [DispId(1610743809)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743810)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FamilyName([In] int family_index);

        /// <summary>
        /// IsOptimization and OptFamilyIndex are plain ints with getters only. Neither can be
        /// changed through this interface.
        /// </summary>
        [DispId(1610743811)]
        int IsOptimization {
            [DispId(1610743811)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610743812)]
        int OptFamilyIndex {
            [DispId(1610743812)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Check returns an int for a family and a profile choice. Get takes the same two arguments
        /// and returns an IRDimDetailedRes interface pointer instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743813)]
        int Check([In] int family_index, [In] IRDimGrpResCurrProf val);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743814)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRDimDetailedRes Get([In] int family_index, [In] IRDimGrpResCurrProf val);
    }

    /// <summary>
    /// ComImport with this Guid again binds to an existing COM object. The schema number, schema
    /// count, picture output, coefficients and sway setting are each requested per
    /// IRDimMembDefIntPsDataType argument, so the same Type must be passed to read back what was
    /// set for it.
    /// </summary>
    [Guid("0FC70142-C213-4360-955D-57DF891D6E73")]
    [TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))]
    [ComImport()]
    public interface IRDimIntPsEditService {

        /// <summary>
        /// SetSchemaNo and GetSchemaNo form a pair keyed by Type. SchemasNum returns an int count
        /// for the same Type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743808)]
        void SetSchemaNo([In] IRDimMembDefIntPsDataType Type, [In] int no);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743809)]
        int GetSchemaNo([In] IRDimMembDefIntPsDataType Type);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743810)]
        int SchemasNum([In] IRDimMembDefIntPsDataType Type);

        /// <summary>
        /// Results come back through four out ints and nothing is returned. The caller must declare
        /// a variable for each of bOff, bOn, cx and cy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743811)]
        void SchemaBmpHandle([In] IRDimMembDefIntPsDataType Type, [In] int no, out int bOff, out int bOn, out int cx, out int cy);

        /// <summary>
        /// coeffBeg and coeffEnd are out doubles written by the call for the given Type and schema
        /// number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743812)]
        void SchemaCoefficients([In] IRDimMembDefIntPsDataType Type, [In] int no, out double coeffBeg, out double coeffEnd);

        /// <summary>
        /// TestMemberUsrNo has both a getter and a setter, so it can be written from managed code.
        /// IsWood below has only a getter.
        /// </summary>
        [DispId(1610743813)]
        int TestMemberUsrNo {
            [DispId(1610743813)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1610743813)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743815)]
        int IsWood {
            [DispId(1610743815)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Sway is written as an int is_sway and read back as an int from IsStructureSwayYZ, both
        /// per Type, with no bool conversion in either direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743816)]
        void SetStructureSwayYZ([In] IRDimMembDefIntPsDataType Type, [In] int is_sway);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743817)]
        int IsStructureSwayYZ([In] IRDimMembDefIntPsDataType Type);
    }
}
