/*
 * Numeric result codes: three negative tier bases, general codes, a block of Revit-specific codes
 * and a block of extractor-program codes. Several names are aliases that share a value (NoError,
 * S_OK and RVT_CONVERSION_OK all equal OK), so Enum.ToString on such a value may return any of the
 * aliased names; compare codes by value, not by name.
 */
namespace Autodesk.ExtractorUtility
{
    public enum ErrorCodes
    {
        OK = 0,
        NoError = OK,
        /// <summary>
        /// Tier bases as multiples of 0x10000000: warning is -268435456, user-resolvable -536870912
        /// and fatal -1073741824. Most codes from Undefined to UserRequestedAbort sit a few units
        /// under one of these, e.g. ResourceNotAvailable is 3 below the warning base; BadPassword
        /// is the exception.
        /// </summary>
        LMV_ERROR_WARNING = -1 * 0x10000000,
        LMV_ERROR_USERRESOLVABLE = -2 * 0x10000000,
        LMV_ERROR_FATAL = -4 * 0x10000000,

        Undefined = -1073741852,
        
        InternalError = unchecked((int)-1073741831),
        InvalidArgument = -1073741832,
        NotImplemented = -1073741844,
        ReadError = -1073741829,//READ_ERROR
        WriteError = -1073741830,
        UnsupportedFileType = -536870935,
        UnsupportedFileType_rfa = -536870936,
        UnsupportedFileType_rte = -536870937,
        UnsupportedFileType_rft = -536870938,
        ResourceNotAvailable = -268435459,
        UnsupportedVersionOlder = -536870932,
        UnsupportedVersionLater = -536870931,
        BadPassword = -18,
        DRMFailure = -536870941,
        CertificateAuthenticationFailure = -536870942,
        InvalidVersion = -536870922,
        CorruptFile = -536870943,
        OutOfMemory = -1073741837,
        UserRequestedAbort = -268435478,

        /// <summary>
        /// Consecutive block that rises by one per entry from -1073742524 to ProcessCrashError at
        /// -1073742505; keep new values out of this range so each number still maps to a single
        /// name.
        /// </summary>
        RevitExtractor_SpecificCodes = -1073742524, //-1073742,524
        RevitInternalError = -1073742523, //-1073742,523  
        RequiredServiceNotAvailable = -1073742522, // -1073742522
        MissingLink = -1073742521, // -1073742521
        UpgradeError = -1073742520, // -1073742520
        UpgradeWarning = -1073742519, // -1073742519
        FileOpenError = -1073742518, // -1073742518
        DocumentCorruption = -1073742517, // staus=-1073742517
        Timeout = -1073742516, // staus=-1073742516
        MassVisibilitySettingFailure = -1073742515, // staus=-1073742515
        View3DExportError = -1073742514, // staus=-1073742514
        View2DExportError = -1073742513, // staus=-1073742513
        ThumbnailGenerationError = -1073742512, // staus=-1073742512
        MissingRevitCoreEngineError = -1073742511, // staus=-1073742,511
        ErrorMessageManagerLoadingError = -1073742510, // staus=-1073742,510
        MissingSeedRVTFileError = -1073742509, // staus=-1073742,509
        InvalidLink = -1073742508, // staus==-1073742508
        ExtensionError = -1073742507, // staus == -1073742507
        IPCError = -1073742506, // staus == -1073742506
        ProcessCrashError = -1073742505, // staus == -1073742505
        /// <summary>
        /// Not part of the block above: this is the Windows status 0xC0000409 read as a signed int,
        /// the same form used for the DLL codes further down.
        /// </summary>
        StatusStackBufferOverRun = -1073740791,  // -1073740791 STATUS_STACK_BUFFER_OVERRUN

        // Codes of the extractor programs (parts 049, 095): success and process exit codes by
        // their Windows names and values, the others each a number of its own below the block above.
        S_OK = OK,
        RVT_CONVERSION_OK = OK,
        /// <summary>
        /// Hex literals above int.MaxValue are uint constants, so the cast to int needs unchecked
        /// to compile; E_FAIL becomes -2147467259.
        /// </summary>
        E_FAIL = unchecked((int)0x80004005),
        E_ACCESSDENIED = unchecked((int)0x80070005),
        STATUS_DLL_NOT_FOUND = unchecked((int)0xC0000135),
        STATUS_DLL_INIT_FAILED = unchecked((int)0xC0000142),
        /// <summary>
        /// Alias, not a new value: both names hold -1073740791.
        /// </summary>
        STATUS_STACK_BUFFER_OVERRUN = StatusStackBufferOverRun,
        /// <summary>
        /// Descends by one per entry from -1073742525, just below RevitExtractor_SpecificCodes, to
        /// E_SERVICE_NOT_AVAILABLE at -1073742554; a code appended here continues with -1073742555.
        /// </summary>
        CANT_BE_READ = -1073742525,
        FILE_DOESN_T_EXISTS = -1073742526,
        FILE_WAS_NOT_EXTRACTED = -1073742527,
        WRONG_PARAMETERS = -1073742528,
        INVALID_REVITFILE_VERSION = -1073742529,
        INVALID_REVITFILE_VERSION_V2 = -1073742530,
        INVALID_REVITFILE_VERSION_2024 = -1073742531,
        UNSUPPORTED_FORMAT_TEMPLATE = -1073742532,
        UNSUPPORTED_FORMAT_FAMILYTEMPLATE = -1073742533,
        UNSUPPORTED_FORMAT_FAMILY = -1073742534,
        CorruptedModelError = -1073742535,
        FileCantBeOpened = -1073742536,
        FileEmptyError = -1073742537,
        FileMemoryError = -1073742538,
        FileNotFoundException = -1073742539,
        ExternalFileNotFound = -1073742540,
        LaterSavedVersionError = -1073742541,
        UpgradedRequiredError = -1073742542,
        EUGeneralException = -1073742543,
        ERROR_EXCEPTION_UNKNOWN = -1073742544,
        ERROR_NOSPECILIZEDCAUSE_WARNING_NOT_FIND_LINKFILE = -1073742545,
        ERROR_NOSPECILIZEDCAUSE_WARNING_RESOLVE_LINKFILE_FAIL = -1073742546,
        MESSAGE_RESULT_COMPACT_VIEW_HAS_ERROR = -1073742547,
        ModuleExceptionError_NullExceptionObject = -1073742548,
        V2SGeoNode_Error_RevitFailEcxeption = -1073742549,
        V2SGeoNode_HandleError_TimeOut = -1073742550,
        V2S_CONVERSION_UNKOWNERROR = -1073742551,
        Warning_FallBackToLOA = -1073742552,
        Warning_HideCategoriesFailed = -1073742553,
        E_SERVICE_NOT_AVAILABLE = -1073742554
    }
}
