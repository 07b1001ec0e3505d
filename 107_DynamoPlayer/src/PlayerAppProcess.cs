/*
 * Tracks an external application process for the player and exposes its lifecycle as an AppState
 * value. A process is taken over by pid through AcquireProcess, which marks it Started and
 * subscribes to its exit so the state returns to None. Subclasses supply the process name and the
 * multiple-instance policy, which TestForMultipleInstancesRestriction uses to scan other
 * processes' command lines through WMI. PlayerServer.Start writes Port once the communicator is
 * listening. WakeUpHost posts an empty window message to the current process's main window.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Management;

namespace DynamoPlayer
{
    public class PlayerAppProcess
    {
        private Process playerProcess;

        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        static extern bool PostMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// The aliases share numeric values with the main names, so NotStarted and STOPPED compare
        /// equal to None, and Running compares equal to Started.
        /// </summary>
        public enum AppState { None, Starting, Started,
            // names the add-ins use for the same states
            NotStarted = None, Running = Started, STOPPED = None }

        public AppState State { get; private set; }
        public int Port { get; set; }
        public PlayerAppProcess()
        {
            State = AppState.None;
        }

        /// <summary>
        /// The state is cleared before Kill, so it already reads None while the process is exiting.
        /// The Exited handler then sets it to None again.
        /// </summary>
        public void Terminate()
        {
            if (playerProcess != null)
            {
                State = AppState.None;
                playerProcess.Kill();
            }
        }

        /// <summary>
        /// The base version returns an empty name, and that makes
        /// TestForMultipleInstancesRestriction report that a start is allowed.
        /// </summary>
        protected virtual string AppProcessName() {
            Logger.reportError("AppProcessName not configured");
            return "";
        }

        protected virtual bool MultipleInstancesAllowed() { return true; }

        /// <summary>
        /// Returns false only when a process with the configured name has a command line that
        /// contains commandLineArg, ignoring case. For example, the arg "-port" matches "app.exe
        /// -PORT 55001". In every other case it returns true.
        /// </summary>
        public bool TestForMultipleInstancesRestriction(string commandLineArg)
        {            
            if (MultipleInstancesAllowed() || String.IsNullOrEmpty(AppProcessName()))
            {
                return true;
            }            

            Process[] processes = Process.GetProcessesByName(AppProcessName());
            foreach (Process process in processes)
            {
                // WMI query for the full command line of one process, selected by its pid.
                var searcherString = $"select CommandLine from Win32_Process where ProcessId='{process.Id}'";
                var commandLine = "";
                try
                {
                    var searcher = new ManagementObjectSearcher(searcherString);
                    foreach (var searchResult in searcher.Get())
                    {
                        commandLine  += searchResult["CommandLine"]?.ToString();
                    }

                }
                catch (Exception)
                {
                    Logger.reportError($"Failed to retrieve command line for '{AppProcessName()}' process");
                    // When a process's command line cannot be read, that process is skipped, as
                    // though it did not match.
                    continue;
                }
                if (commandLine.ToLower().Contains(commandLineArg.ToLower()))
                {
                    return false;
                }
            }
            return true;
        }
        protected virtual void OnPlayerAppProcessExited(object sender, EventArgs e)
        {
            State = AppState.None;
        }

        /// <summary>
        /// EnableRaisingEvents must be set, or the Exited handler is never called and State would
        /// stay Started after the process ends.
        /// </summary>
        public void AcquireProcess(int pid)
        {
            playerProcess = Process.GetProcessById(pid);
            if (playerProcess != null)
            {
                State = AppState.Started;
                playerProcess.EnableRaisingEvents = true;
                playerProcess.Exited += new EventHandler(OnPlayerAppProcessExited);
            }
            else
            {
                State = AppState.None;
            }
        }
        protected void StartApp()
        {
            State = AppState.Starting;
        }

        /// <summary>
        /// With UseShellExecute, FileName is resolved through the shell, so it can be a name found
        /// on the path. A failed start is only logged, and the caller is not told.
        /// </summary>
        protected static void StartNewProcess(string appName, string startOptions)
        {
            try
            {
                Process.Start(new ProcessStartInfo()
                {
                    FileName = appName,
                    Arguments = startOptions ?? "",
                    UseShellExecute = true
                });
            }
            catch (Exception ex)
            {
                Logger.reportError("Failed to start " + appName + ex.Message);
            }
        }
        /// <summary>
        /// Posts message 0 (WM_NULL) to the main window of the current process, not of the tracked
        /// player process.
        /// </summary>
        public void WakeUpHost()
        {
            Process currentPro = Process.GetCurrentProcess();
            bool success = false;

            if (currentPro != null && !currentPro.HasExited)
            {
                try
                {
                    IntPtr mainWindowHandle = currentPro.MainWindowHandle;

                    // A zero handle means the process has no main window. The method returns right
                    // after posting, so the error log below runs only when there is no window or
                    // an exception was thrown.
                    if (mainWindowHandle.ToInt64() != 0)
                    {
                        success = PostMessage(mainWindowHandle, 0, 0, 0);
                        return;
                    }

                }
                catch
                {

                }
            }
            if (!success)
            {
                Logger.reportError("wake up Revit failed");
            }
        }
    }

}
