// Stand-in for the structural modules' framework library (Autodesk.REX.Framework): its enums. Each holds every
// member name the parts use (the parts were written against several versions of the framework).
using System;

namespace Autodesk.REX.Framework
{
    public enum REXResultType
    {
        REX_R_OK = 0, OK = 0, eOK = 0, Completed = 0, Resolved = 0,
        REX_R_ERR_CMD = -1, Fail = -1,
        REX_R_ERR_NOT_FOUND = -2,
        REX_R_ERR_LOAD_FAIL = -3,
        REX_R_ERR_RUN_FAIL = -4,
        NotImplemented = -5,
        UserCancelled = -6, eCancel = -6,
        eRetry = -7
    }

    public enum REXControlMode
    {
        REX_CONTROLMODE_WINDOW = 0, Default = 0, InternalWindow = 0, crm_Modeless = 0,
        REX_CONTROLMODE_MODAL = 1, Modal = 1, crm_Modal = 1,
        REX_CONTROLMODE_CONTROL = 2, InternalControl = 2, UserControl = 2, crm_Embedded = 2,
        ExternalWindow = 3,
        Mono = 4
    }

    public enum REXMode
    {
        REX_MODE_NORMAL = 0, Default = 0,
        Manager = 1,
        API = 2
    }

    /// <summary>
    /// Message levels. The errors dialogs keep one image per level in this order (level - 1 = image index):
    /// information, warning, error, critical.
    /// </summary>
    public enum REXErrorLevel
    {
        Information = 1, Message = 1, RL_INFO = 1, BU_REX_INFO = 1,
        Warning = 2, RL_WARNING = 2, BU_REX_WARNING = 2,
        Error = 3, Fatal = 3, RL_ERROR = 3, BU_REX_FATAL_ERROR = 3,
        Critical = 4, RL_CRITICAL = 4, BU_REX_ERROR_CRITICAL = 4
    }

    public enum REXErrorContext
    {
        Create = 0,
        Calculation = 1,
        EventChange = 2
    }

    public enum REXInterfaceType
    {
        common = 0, None = 0, Unknown = 0,
        Revit = 1, RevitAPI = 1,
        robot = 2, Robot = 2, RobotOM = 2,
        rsa = 3,
        asd = 4, ASD = 4, SteelDesign = 4,
        autocad = 5,
        civil3d = 6, Civil3D = 6,
        dut = 7,
        UserInterface = 8,
        Utility = 9,
        eProductWindows = 10
    }

    public enum REXPresentationTechnologyType
    {
        Forms = 0, WinForms = 0,
        WPF = 1, Technology_WPF = 1
    }

    public enum REXLevel
    {
        REXLevelFree = 0, Low = 0,
        REXLevelHi = 1
    }

    public enum REXUnitsSystemType
    {
        Metric = 0, Default = 0,
        REX_uSystemEnglishIso = 1
    }

    public enum REXUnitsDisplayTypes
    {
        Decimal = 0,
        ImperialFractionalInches = 1,
        ImperialFractionalFeetInches = 2,
        Distance = 3,
        Size = 4,
        Text = 5,
        UnitText = 6,
        UnitPower = 7
    }

    public enum REXDialogResult
    {
        OK = 1, eOK = 1, OK_DIALOG = 1,
        Cancel = 2
    }

    public enum REXCommandType
    {
        // 1..8 and 20 are the loader's IRexExtensionCommand values, cast into this type.
        Apply = 1, OK = 2, Run = 3, Close = 4, Help = 5, About = 6, Command = 7, Query = 8, Status = 20, REX_CMD_STATUS = 20,
        REX_CMD_APPLICATION = 100,
        REX_CMD_USER = 101,
        REX_CMD_SHOW = 102,
        GetString = 103,
        WPFWindow = 104,
        eCommandMenu = 105,
        RunClick = 106, RunAndCloseClick = 107, RunWithContextClick = 108,
        CloseClick = 109, HelpClick = 110, AboutClick = 111
    }

    public enum REXEventType
    {
        // 1 and 2 are the loader's IRexExtensionEvent values, cast into this type.
        Code = 1,
        PreferencesChange = 2,
        REX_EVT_APPLICATION = 100
    }

    public enum REXRegionalSettingsCatalogueControlOptionsType
    {
        NOTHING = 0,
        DBA_ADD = 1,
        DBA_ADD_USER = 2,
        DBA_REMOVE = 4,
        DBA_PRIORITY = 8,
        DBA_SET_CURRENT = 16,
        DBA_CHECK_FAMILIES = 32
    }

    public enum REXRegionalSettingsCatalogueControlColumnsType
    {
        DBA_COLUMN_ALL = 0
    }
}
