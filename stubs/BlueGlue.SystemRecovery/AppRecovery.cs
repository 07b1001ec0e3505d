// Stands in for Autodesk.BlueGlue.SystemRecovery.AppRecovery: registration of the process with the
// operating system's error reporting and restart service, which this machine does not have.
namespace Autodesk.BlueGlue.SystemRecovery
{
    public static class AppRecovery
    {
        public static bool IsRegistered { get; private set; }

        /// <summary>There is no error reporting service to attach to here: always false.</summary>
        public static bool Initialize() => false;

        public static void Register(bool restartOnCrash)
        {
            IsRegistered = true;
        }
    }
}
