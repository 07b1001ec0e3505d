#pragma warning disable 1591

namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// IRConcrFooting Interface
    /// </summary>
    [ComImport()]
    [Guid("8B7F3B4C-8003-4A26-BB48-2F7C6B887EB9")]
    [TypeLibType((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    public interface IRConcrFooting
    {
        /// <summary>
        /// Geometry has only a getter, which returns an interface pointer that the marshaler wraps
        /// for .NET. The geometry is changed through the returned object's members, such as SetDim,
        /// rather than by assigning a new object here.
        /// </summary>
        [DispId(0x60020000)]
        IRConcrFootingGeometry Geometry
        {
            // InternalCall on a ComImport member means the runtime's COM interop layer supplies
            // the body and forwards each call to the server. No managed implementation exists, and
            // a failing HRESULT from the server is raised as a COMException.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0x60020000)]
            get;
        }
        
        [DispId(0x60020001)]
        IRConcrFootingGround Ground
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0x60020001)]
            get;
        }
        
        [DispId(0x60020002)]
        IRConcrFootingLoads Loads
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0x60020002)]
            get;
        }
        
        /// <summary>
        /// Results is read-only like the other sub-objects. The figures themselves are read and
        /// written on the returned object, through AX, AY and its indexer keyed by
        /// IRConcrFootResultType.
        /// </summary>
        [DispId(0x60020003)]
        IRConcrFootingResults Results
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0x60020003)]
            get;
        }
        
        [DispId(0x60020004)]
        IRConcrReinforcement Reinforcement
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0x60020004)]
            get;
        }
        
        [DispId(0x60020005)]
        IRConcrSteel Steel
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0x60020005)]
            get;
        }
        
        [DispId(0x60020006)]
        IRConcrConcrete Concrete
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0x60020006)]
            get;
        }
        
        [DispId(0x60020007)]
        IRConcrFootingCalculationOptions CalculationOptions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0x60020007)]
            get;
        }
        
        [DispId(0x60020008)]
        IRConcrFootingPattern Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0x60020008)]
            get;
        }
        
        /// <summary>
        /// StructureUserNoCount is read-write and typed short, like the index of the
        /// StructureUserNo indexer below. Neither can carry a value above 32767.
        /// </summary>
        [DispId(0x60020009)]
        short StructureUserNoCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020009)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020009)]
            [param: In()]
            set;
        }

        /// <summary>
        /// IndexerName makes this indexer appear to reflection and other .NET languages as a
        /// property named StructureUserNo, while C# callers write footing[idx]. It takes a short
        /// index and gets or sets an int.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("StructureUserNo")]
        [DispId(0x6002000B)]
        int this[[In()] short nIdx]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002000B)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002000B)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Name is marshaled as a BSTR. The interop marshaler copies it into a managed string and
        /// frees the native copy, so the caller receives an ordinary string and has nothing to
        /// release.
        /// </summary>
        [DispId(0x6002000D)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x6002000D)]
            get;
        }

        /// <summary>
        /// A bool on a COM interface with no MarshalAs is marshaled as VARIANT_BOOL, the two-byte
        /// COM boolean in which true is -1. The same holds for every bool parameter and return in
        /// this document. IsActive is read-only and is changed through Activate.
        /// </summary>
        [DispId(0x6002000E)]
        bool IsActive
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002000E)]
            get;
        }

        [DispId(0x6002000F)]
        int UniqueId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002000F)]
            get;
        }
        
        /// <summary>
        /// The file name goes to the server as a BSTR. The bool return is the server's own result,
        /// while a failing HRESULT surfaces as a COMException, so callers handle both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020010)]
        bool CreateCalculationNoteRtf([In()] [MarshalAs(UnmanagedType.BStr)] string _fileName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020011)]
        void DisplayDrawing();
        
        /// <summary>
        /// Save, CreateReinforcement and Activate take no arguments and return void. Their outcome
        /// shows only as a COMException on failure, or in state read afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020012)]
        void Save();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020013)]
        void CreateReinforcement();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020014)]
        void Activate();
        
        /// <summary>
        /// Verify takes a flag for whether errors are shown and returns an int, not a bool. The
        /// meaning of the integer is decided by the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020015)]
        int Verify([In()] bool _showErrors);
        
        /// <summary>
        /// The argument asks the server to create reinforcement in the same call. The bool return
        /// is the server's success flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020016)]
        bool Calculate([In()] bool _createReinforcement);
        
        /// <summary>
        /// The selection is passed as text in a BSTR, and the bool return reports the server's
        /// result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020017)]
        bool CreateFromNodes([In()] [MarshalAs(UnmanagedType.BStr)] string _selText);

        /// <summary>
        /// NumberOfElements is a read-write int whose value is stored and checked by the server,
        /// not by this interface.
        /// </summary>
        [DispId(0x60020018)]
        int NumberOfElements
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020018)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020018)]
            [param: In()]
            set;
        }

        [DispId(0x6002001A)]
        double FootRotation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002001A)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002001A)]
            [param: In()]
            set;
        }

        /// <summary>
        /// IsSelected can be set directly, unlike IsActive, which can only be read.
        /// </summary>
        [DispId(0x6002001C)]
        bool IsSelected
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002001C)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002001C)]
            [param: In()]
            set;
        }
    }
    
    /// <summary>
    /// IRConcrFootingCalculationOptions Interface
    /// </summary>
    [ComImport()]
    [Guid("7024BFDF-1755-471E-9AD6-D652FBFCDB73")]
    [TypeLibType((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    public interface IRConcrFootingCalculationOptions
    {
        /// <summary>
        /// Cover and PierCover are read-write, while NominalCover and NominalPierCover below have
        /// only getters and can only be read.
        /// </summary>
        [DispId(0x60020000)]
        double Cover
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020000)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020000)]
            [param: In()]
            set;
        }

        [DispId(0x60020002)]
        double PierCover
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020002)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020002)]
            [param: In()]
            set;
        }

        [DispId(0x60020004)]
        double NominalCover
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020004)]
            get;
        }

        [DispId(0x60020005)]
        double NominalPierCover
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020005)]
            get;
        }
    }
    
    /// <summary>
    /// Selects which dimension GetDim and SetDim address. The values run from 1 to 13 with no
    /// member for 0, so default(IRConcrFootingDimType) names no dimension.
    /// </summary>
    public enum IRConcrFootingDimType
    {
        I_CFDT_FOOT_DIM_A = 1,
        I_CFDT_FOOT_DIM_B = 2,
        I_CFDT_FOOT_DIM_H1 = 3,
        I_CFDT_FOOT_DIM_H2 = 4,
        I_CFDT_FOOT_DIM_H3 = 5,
        I_CFDT_FOOT_DIM_H4 = 6,
        I_CFDT_FOOT_DIM_EX = 7,
        I_CFDT_FOOT_DIM_EY = 8,
        I_CFDT_FOOT_DIM_AP = 9,
        I_CFDT_FOOT_DIM_BP = 10,
        I_CFDT_FOOT_DIM_L = 11,
        I_CFDT_FOOT_DIM_COL_A = 12,
        I_CFDT_FOOT_DIM_COL_B = 13
    }
    
    /// <summary>
    /// IRConcrFootingGeometry Interface
    /// </summary>
    [ComImport()]
    [TypeLibType((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [Guid("B4A2B686-8FD3-46E3-9C63-2FA027334BA5")]
    public interface IRConcrFootingGeometry
    {
        /// <summary>
        /// Shape and Type are set by enum code, and both enums start at 1. An unassigned enum value
        /// of 0 therefore matches no defined member.
        /// </summary>
        [DispId(0x60020000)]
        IRConcrFootingShapeType Shape
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020000)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020000)]
            [param: In()]
            set;
        }

        [DispId(0x60020002)]
        IRConcrFootingType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020002)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020002)]
            [param: In()]
            set;
        }

        /// <summary>
        /// ShutteringArea and ConcreteVolume are get-only doubles, read from the server.
        /// </summary>
        [DispId(0x60020004)]
        double ShutteringArea
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020004)]
            get;
        }

        [DispId(0x60020005)]
        double ConcreteVolume
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020005)]
            get;
        }
        
        /// <summary>
        /// GetDim and SetDim cover all thirteen dimensions through two entry points instead of one
        /// property each. For example, SetDim(I_CFDT_FOOT_DIM_A, 1.5) sends code 1 with 1.5, and
        /// GetDim(I_CFDT_FOOT_DIM_A) asks for the same code 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020006)]
        double GetDim([In()] IRConcrFootingDimType _dimType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020007)]
        void SetDim([In()] IRConcrFootingDimType _dimType, [In()] double _val);

        /// <summary>
        /// PierType is read-write and takes a code from IRConcrFootingPierType, which runs from 1
        /// to 6.
        /// </summary>
        [DispId(0x60020008)]
        IRConcrFootingPierType PierType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020008)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020008)]
            [param: In()]
            set;
        }
    }
    
    /// <summary>
    /// IRConcrFootingGround Interface
    /// </summary>
    [ComImport()]
    [TypeLibType((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [Guid("5980DF17-C335-4EDA-8626-CDA3322E8093")]
    public interface IRConcrFootingGround
    {
        /// <summary>
        /// SoilLevel and ColumnPierLevel are plain read-write doubles passed straight to the
        /// server.
        /// </summary>
        [DispId(0x60020000)]
        double SoilLevel
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020000)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020000)]
            [param: In()]
            set;
        }

        [DispId(0x60020002)]
        double ColumnPierLevel
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020002)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020002)]
            [param: In()]
            set;
        }
    }
    
    /// <summary>
    /// IRConcrFootingPattern Interface
    /// </summary>
    [ComImport()]
    [TypeLibType((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [Guid("7C8E6CC0-528A-4323-8EB8-8AB6CEC38BCF")]
    public interface IRConcrFootingPattern
    {
        /// <summary>
        /// The bar pattern holds two numbered groups, each with a diameter and a minimum and
        /// maximum spacing. Nothing on this side checks that a minimum is at most its maximum,
        /// because each assignment goes straight to the server.
        /// </summary>
        [DispId(0x60020000)]
        double Diameter1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020000)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020000)]
            [param: In()]
            set;
        }

        [DispId(0x60020002)]
        double Diameter2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020002)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020002)]
            [param: In()]
            set;
        }

        [DispId(0x60020004)]
        double Spacing1Min
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020004)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020004)]
            [param: In()]
            set;
        }

        [DispId(0x60020006)]
        double Spacing2Min
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020006)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020006)]
            [param: In()]
            set;
        }

        [DispId(0x60020008)]
        double Spacing1Max
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020008)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020008)]
            [param: In()]
            set;
        }

        [DispId(0x6002000A)]
        double Spacing2Max
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002000A)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002000A)]
            [param: In()]
            set;
        }
    }
    
    /// <summary>
    /// Codes for PierType start at 1. Values outside 1 to 6 still compile when cast from an int,
    /// and the server decides how to treat them.
    /// </summary>
    public enum IRConcrFootingPierType
    {
        I_CFT_FOOT_PIER_TYPE_PLAIN = 1,
        I_CFT_FOOT_PIER_TYPE_DOWELED = 2,
        I_CFT_FOOT_PIER_TYPE_BOLTED = 3,
        I_CFT_FOOT_PIER_TYPE_HINGE_1 = 4,
        I_CFT_FOOT_PIER_TYPE_HINGE_2 = 5,
        I_CFT_FOOT_PIER_TYPE_SOCKETED = 6
    }
    
    /// <summary>
    /// IRConcrFootingResults Interface
    /// </summary>
    [ComImport()]
    [TypeLibType((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [Guid("3DE5D420-C7B8-46D3-ABFD-57FA4C9B4BF6")]
    public interface IRConcrFootingResults
    {
        /// <summary>
        /// AX and AY are read-write doubles on the results object, separate from the values held by
        /// the indexer below.
        /// </summary>
        [DispId(0x60020000)]
        double AX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020000)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020000)]
            [param: In()]
            set;
        }

        [DispId(0x60020002)]
        double AY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020002)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020002)]
            [param: In()]
            set;
        }

        /// <summary>
        /// IndexerName exposes this indexer as a property named val, while C# callers write
        /// results[type]. It both reads and writes a double for the result kind given.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("val")]
        [DispId(0x60020004)]
        double this[[In()] IRConcrFootResultType _type]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020004)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020004)]
            [param: In()]
            set;
        }
    }
    
    /// <summary>
    /// Shape codes for IRConcrFootingGeometry.Shape run from 1 to 3.
    /// </summary>
    public enum IRConcrFootingShapeType
    {
        I_CFST_FOOT_SHAPE_RECT = 1,
        I_CFST_FOOT_SHAPE_TRAPEZOIDAL = 2,
        I_CFST_FOOT_SHAPE_TWO_CL = 3
    }
    
    /// <summary>
    /// Type codes for IRConcrFootingGeometry.Type are 1 and 2.
    /// </summary>
    public enum IRConcrFootingType
    {
        I_CFT_FOOT_TYPE_FOOTING = 1,
        I_CFT_FOOT_TYPE_WALL = 2
    }
}

namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// IRConcrMemberRequiredReinfEngine Interface
    /// </summary>
    [ComImport()]
    [TypeLibType((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [Guid("D2A23206-DB19-48BC-AE0D-1767E3148930")]
    public interface IRConcrMemberRequiredReinfEngine
    {
        /// <summary>
        /// The engine exposes only these two calls, and its DispIds begin at 0x60020001. Calculate
        /// returns the server's success flag as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020001)]
        bool Calculate();
        
        /// <summary>
        /// The returned RobotSelection arrives as an interface pointer, marshaled as
        /// UnmanagedType.Interface and wrapped for .NET.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotSelection GetCalculatedMembers();
    }

    /// <summary>
    /// Unlike the footing enums, this one has a member for 0, so an unassigned value means
    /// I_CMRT_NONE.
    /// </summary>
    public enum IRConcrMinimumReinforcementType
    {
        I_CMRT_NONE = 0,
        I_CMRT_FOR_NONZERO_AS = 1,
        I_CMRT_FOR_WHOLE_PANEL = 2
    }
    
    /// <summary>
    /// IRConcrPlateCodeService2 Interface
    /// </summary>
    [ComImport()]
    [TypeLibType((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [Guid("BF07F700-4A28-41C7-BBEF-C8754B60DDDC")]
    public interface IRConcrPlateCodeService2
    {
        /// <summary>
        /// Both members have only getters. RobotVersion arrives as a BSTR that the marshaler turns
        /// into a managed string.
        /// </summary>
        [DispId(0x60020000)]
        string RobotVersion
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x60020000)]
            get;
        }

        [DispId(0x60020001)]
        bool ShowLongTermCracking
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020001)]
            get;
        }
    }
}

namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The values pack layer and face together: value = 2 × (layer number − 1) + (1 for bottom, 0
    /// for top). For I_RBT_D2_BOTTOM, that gives 2 × 1 + 1 = 3.
    /// </summary>
    public enum IRConcrReinforceBarType
    {
        I_RBT_D1_TOP = 0,
        I_RBT_D1_BOTTOM = 1,
        I_RBT_D2_TOP = 2,
        I_RBT_D2_BOTTOM = 3
    }

    /// <summary>
    /// Calculation type codes run from 1 to 3, with no member for 0.
    /// </summary>
    public enum IRConcrReinforceCalcType
    {
        I_CRCT_SIMPLE_BENDING = 1,
        I_CRCT_BENDING_COMPRESSION_TENSION = 2,
        I_CRCT_COMPRESSION_TENSION = 3
    }
    
    /// <summary>
    /// IRConcrReinforceData Interface
    /// </summary>
    [ComImport()]
    [TypeLibType((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [Guid("78F0E1D2-C42C-4516-AB2C-93DFC8476577")]
    public interface IRConcrReinforceData
    {
        /// <summary>
        /// The direction mode comes back as the return value, and the three vector components come
        /// back through out parameters, so a caller needs three double variables for each call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6002000F)]
        IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);
        
        /// <summary>
        /// The mode goes first, followed by the x, y and z components. All four are inputs only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020010)]
        void SetMainDirection([In()] IRConcrReinforceDirection dir_type, [In()] double _x, [In()] double _y, [In()] double _z);
    }
    
    /// <summary>
    /// IRConcrReinforceData2 Interface
    /// </summary>
    [ComImport()]
    [TypeLibType((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [Guid("56EC079C-8233-4A4E-871F-59D66BDBD463")]
    public interface IRConcrReinforceData2 : IRConcrReinforceData
    {
        /// <summary>
        /// A ComImport interface does not take its base interface's vtable slots from .NET
        /// inheritance. The derived interface therefore redeclares the inherited members with new,
        /// in the same order and with the same DispIds, so that they occupy the first slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6002000F)]
        new IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020010)]
        new void SetMainDirection([In()] IRConcrReinforceDirection dir_type, [In()] double _x, [In()] double _y, [In()] double _z);
    }
    
    /// <summary>
    /// IRConcrReinforceDataMain Interface
    /// </summary>
    [ComImport()]
    [TypeLibType((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [Guid("3DFE9AAC-03FC-4C4D-8A9F-731C06CB038D")]
    public interface IRConcrReinforceDataMain : IRConcrReinforceData
    {
        /// <summary>
        /// As in IRConcrReinforceData2, the inherited members are redeclared with new to keep their
        /// vtable slots and DispIds at the start of this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6002000F)]
        new IRConcrReinforceDirection GetMainDirection(out double _x, out double _y, out double _z);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020010)]
        new void SetMainDirection([In()] IRConcrReinforceDirection dir_type, [In()] double _x, [In()] double _y, [In()] double _z);
    }

    /// <summary>
    /// Direction codes run from 0 to 5. GetMainDirection returns one of them, and SetMainDirection
    /// takes one as its first argument.
    /// </summary>
    public enum IRConcrReinforceDirection
    {
        I_CRD_ALONG_X = 0,
        I_CRD_ALONG_Y = 1,
        I_CRD_ALONG_Z = 2,
        I_CRD_CARTESIAN_ALONG_VECTOR = 3,
        I_CRD_POLAR_POINT = 4,
        I_CRD_AUTOMATIC = 5
    }
}
