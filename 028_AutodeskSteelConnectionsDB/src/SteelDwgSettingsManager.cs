/*
 * A process-wide settings singleton, created once by the static field initializer and shared
 * through Instance. The constructor first sets defaults: CAD entities drawn, audit and error
 * messages off, out-of-process delayed calculation on. Debug flags can then turn the
 * out-of-process mechanism off and turn audit or error messages on. RegenUsingAModeler is not set
 * here, so it starts false.
 */
using Autodesk.SteelConnectionsDB.Utils;

namespace Autodesk.SteelConnectionsDB
{
    internal class SteelDwgSettingsManager
    {
        private SteelDwgSettingsManager()
        {
            // Defaults Values
            DrawCADEntities = true;
            EnableAudit = false;
            EnableErrorMessages = false;

            // SteelAttDocument reads the same debug flag to build an in-process task queue.
            if (ApplicationUtilities.IsDebugModeEnabled("SteelConnectionsDisableWorkerProcess"))
            {
                UsingOutOfProcessMechanismForDelayedCalculation = false;
            }
            else
            {
                UsingOutOfProcessMechanismForDelayedCalculation = true;
            }
            if (ApplicationUtilities.IsDebugModeEnabled("SteelConnectionsEnableAudit"))
            {
                EnableAudit = true;
            }
            if (ApplicationUtilities.IsDebugModeEnabled("SteelConnectionsEnableErrorMessages"))
            {
                EnableErrorMessages = true;
            }
        }

        static SteelDwgSettingsManager _Instance = new SteelDwgSettingsManager();

        internal static SteelDwgSettingsManager Instance
        {
            get
            {
                return _Instance;
            }
        }

        internal bool DrawCADEntities
        {
            get;
            set;
        }

        internal bool EnableAudit
        {
            get;
            set;
        }

        internal bool RegenUsingAModeler
        {
            get;
            set;
        }

        internal bool EnableErrorMessages
        {
            get;
            set;
        }

        internal bool UsingOutOfProcessMechanismForDelayedCalculation
        {
            get;
            set;
        }

    }
}
