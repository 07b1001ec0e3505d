using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RobotOM
{
    // Taken from part 109 (namespace KernelOM), which declares the same types.
    public enum IRConcrReinforceDirection
    {
        I_CRD_ALONG_X = 0,
        I_CRD_ALONG_Y = 1,
        I_CRD_ALONG_Z = 2,
        I_CRD_CARTESIAN_ALONG_VECTOR = 3,
        I_CRD_POLAR_POINT = 4,
        I_CRD_AUTOMATIC = 5
    }

    public enum IRConcrReinforceBarType
    {
        I_RBT_D1_TOP = 0,
        I_RBT_D1_BOTTOM = 1,
        I_RBT_D2_TOP = 2,
        I_RBT_D2_BOTTOM = 3
    }

    // The slab engine's event source, declared from the sink shapes of part 109. Its interface ID
    // and DispIds are not in these sources, so it is not ComImport.
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IRConcrSlabRequiredReinfEngineEvents
    {
        void CalcNotify([In, MarshalAs(UnmanagedType.BStr)] string Description, [In] int Percentage, ref bool Abort, ref int Cookie);
        void ProgressNotify([In, MarshalAs(UnmanagedType.BStr)] string ProgressTitle, [In] int Stage, [In] int Percentage, [In] int OperationIndex, ref int weAborted);
        void CalcNotifyEx([In] int Type, [In, MarshalAs(UnmanagedType.BStr)] string Filename, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In, MarshalAs(UnmanagedType.BStr)] string Identifier, [In] int Percentage, [In] int Cookie, [In, MarshalAs(UnmanagedType.BStr)] string ClassName, ref bool Abort, ref int Pause);
    }

    [ComVisible(false)]
    public delegate void _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyEventHandler(string Description, int Percentage, ref bool Abort, ref int Cookie);
    [ComVisible(false)]
    public delegate void _IRConcrSlabRequiredReinfEngineEvents_ProgressNotifyEventHandler(string ProgressTitle, int Stage, int Percentage, int OperationIndex, ref int weAborted);
    [ComVisible(false)]
    public delegate void _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyExEventHandler(int Type, string Filename, string Description, string Identifier, int Percentage, int Cookie, string ClassName, ref bool Abort, ref int Pause);

    // Bar sizes taken and returned by the ACI 318 reinforcement data; their members are named
    // nowhere in these sources, so the values pass as plain numbers.
    public enum IRConcr_ACI318_BarDim
    {
    }

    public enum IRConcr_ACI318_MetricBarDim
    {
    }
}
