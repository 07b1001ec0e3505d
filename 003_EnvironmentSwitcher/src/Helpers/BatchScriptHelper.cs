/*
 * Runs one of two batch scripts from the JalranixIdentityManager folder, chosen by environment,
 * and turns the script's exit code into a SwitcherExitCodes value. The folder is looked up through
 * JalranixIdentityManagerHelper on every run. The script's console output and each step are logged
 * through the shared OutputFileAppender.
 */
using EnvironmentSwitcher.Constants;
using System;
using System.Diagnostics;
using System.IO;

namespace EnvironmentSwitcher.Helpers
{
    public class BatchScriptHelper
    {
        private readonly OutputFileAppender _outputFileAppender;
        private readonly JalranixIdentityManagerHelper _jalranixIdentityManagerHelper;

        public BatchScriptHelper(OutputFileAppender outputFileAppender, JalranixIdentityManagerHelper jalranixIdentityManagerHelper)
        {
            _outputFileAppender = outputFileAppender;
            _jalranixIdentityManagerHelper = jalranixIdentityManagerHelper;
        }

        /// <summary>
        /// Blocks until the script exits. Exceptions from locating the folder or starting the
        /// process reach the caller.
        /// </summary>
        public SwitcherExitCodes RunBatchFile(AutodeskEnvironments environment)
        {
            var batchFileName = GetBatchFileName(environment);
            var process = new Process();
            process.StartInfo.FileName = Path.Combine(_jalranixIdentityManagerHelper.GetJalranixIdentityManagerLocation(), batchFileName);
            process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            // Shell execution must be off for standard output to be redirected.
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.CreateNoWindow = true;

            _outputFileAppender.Append($"Running '{process.StartInfo.FileName}'.");

            process.Start();
            // Output is read to the end before WaitForExit, so the script cannot stall on a full
            // output pipe while this thread waits for it.
            var processOutput = process.StandardOutput.ReadToEnd();
            _outputFileAppender.Append($"{Environment.NewLine}{processOutput}");
            process.WaitForExit();
            
            SwitcherExitCodes switcherExitCode;
            // Only 0 and 1 carry a meaning here: 0 gives ScriptSuccess, 1 gives ScriptError, and
            // any other code, such as 2, gives ScriptUnknown.
            switch (process.ExitCode)
            {
                case 0:
                    switcherExitCode = SwitcherExitCodes.ScriptSuccess;
                    break;
                case 1:
                    switcherExitCode = SwitcherExitCodes.ScriptError;
                    break;
                default:
                    switcherExitCode = SwitcherExitCodes.ScriptUnknown;
                    break;
            }
            
            _outputFileAppender.Append($"Ran '{batchFileName}' script with exit code '{process.ExitCode}' and SwitcherExitCodes = '{switcherExitCode}'");

            return switcherExitCode;
        }

        /// <summary>
        /// Each environment maps to the script named for the other one: Commercial runs the federal
        /// script and FedRamp runs the commercial one. Any other value throws ArgumentException
        /// before a process is created.
        /// </summary>
        private string GetBatchFileName(AutodeskEnvironments environment)
        {
            string batchFileName;
            switch (environment)
            {
                case AutodeskEnvironments.Commercial:
                    batchFileName = "environment_federal_us.bat";
                    break;
                case AutodeskEnvironments.FedRamp:
                    batchFileName = "environment_commercial.bat";
                    break;
                default:
                    throw new ArgumentException($"Invalid environment = '{environment}'");
            }
            
            return batchFileName;
        }
    }
}
