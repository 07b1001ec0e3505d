/*
 * Stops and later restarts the RevitAccelerator process of the current session.
 * StopRevitAccelerator must run first, because its lookup stores the executable path in
 * _revitAcceleratorProcessFileName. StartRevitAccelerator starts a process only when that path was
 * found; otherwise it logs and returns.
 */
using System.Diagnostics;
using System.Linq;

namespace EnvironmentSwitcher.Helpers
{
    public class RevitAcceleratorHelper
    {
        private const string RevitAcceleratorProcessName = "RevitAccelerator";
        private readonly OutputFileAppender _outputFileAppender;
        /// <summary>
        /// Set by each GetRunningProcess call, to null when no process or module path is found, and
        /// read by StartRevitAccelerator.
        /// </summary>
        private string _revitAcceleratorProcessFileName;
        
        public RevitAcceleratorHelper(OutputFileAppender outputFileAppender)
        {
            _outputFileAppender = outputFileAppender;
        }

        public void StopRevitAccelerator()
        {
            var process = GetRunningProcess();
            if (process == null)
            {
                _outputFileAppender.Append("StopRevitAccelerator - PAC not running");
                return;
            }

            // GetRunningProcess has already stored the path, so a later StartRevitAccelerator can
            // start the same executable.
            process.Kill();
            _outputFileAppender.Append("StopRevitAccelerator - stopped PAC");
        }
        
        public void StartRevitAccelerator()
        {
            // This is empty when StopRevitAccelerator was not called or found no process, and then
            // nothing is started.
            if (string.IsNullOrEmpty(_revitAcceleratorProcessFileName))
            {
                _outputFileAppender.Append("StartRevitAccelerator - PAC not running");
                return;
            }

            Process.Start(_revitAcceleratorProcessFileName);
            _outputFileAppender.Append("StartRevitAccelerator - restarted PAC");
        }
        
        private Process GetRunningProcess()
        {
            // Only an instance in this process's session is taken, and only the first match if
            // several exist.
            var currentSessionId = Process.GetCurrentProcess().SessionId;

            var revitProcess = Process.GetProcessesByName(RevitAcceleratorProcessName)
                .FirstOrDefault(x => x.SessionId == currentSessionId);
            
            _revitAcceleratorProcessFileName = revitProcess?.MainModule?.FileName;
            _outputFileAppender.Append(
                $"PAC sessionid={currentSessionId}, filename = {(!string.IsNullOrEmpty(_revitAcceleratorProcessFileName) ? _revitAcceleratorProcessFileName : "missing")}");
            return revitProcess;
        }
    }
}
