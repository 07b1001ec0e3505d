/*
 * Runs a full environment switch and a reverse sync of Revit.ini. SwitchEnvironment stops early
 * with a negative code if Revit is running or Revit.ini is missing. It then stops the accelerator,
 * runs the batch script, restarts the accelerator, rewrites UseIdSDK and clears recent files, and
 * returns the script's code. Any exception becomes GenericError, and the log buffer is flushed on
 * every exit path. The Environment alias here means AutodeskEnvironments, not System.Environment.
 */
using EnvironmentSwitcher.Constants;
using System;
using Environment = EnvironmentSwitcher.Constants.AutodeskEnvironments;

namespace EnvironmentSwitcher.Helpers
{
    public class SwitcherHelper
    {
        private readonly OutputFileAppender _outputFileAppender;
        private readonly RevitHelper _revitHelper;
        private readonly RevitAcceleratorHelper _revitAcceleratorHelper;
        private readonly BatchScriptHelper _batchScriptHelper;

        public SwitcherHelper(OutputFileAppender outputFileAppender, RevitHelper revitHelper,
                              RevitAcceleratorHelper revitAcceleratorHelper, BatchScriptHelper batchScriptHelper)
        {
            _outputFileAppender = outputFileAppender;
            _revitHelper = revitHelper;
            _revitAcceleratorHelper = revitAcceleratorHelper;
            _batchScriptHelper = batchScriptHelper;
        }

        public SwitcherExitCodes SwitchEnvironment(Environment environment)
        {
            try
            {
                if (_revitHelper.RevitIsRunning())
                {
                    _outputFileAppender.Append("Revit is running. Need to close Revit in order to continue.");
                    return SwitcherExitCodes.RevitIsRunning;
                }

                if (!_revitHelper.RevitIniFileExists())
                {
                    _outputFileAppender.Append("Revit.ini file does not exists. Need to run Revit once in order to create it.");
                    return SwitcherExitCodes.RevitIniFileDoesNotExist;
                }

                // An exception in any step skips the steps after it. For example, if RunBatchFile
                // throws, StartRevitAccelerator is not reached.
                _revitAcceleratorHelper.StopRevitAccelerator();
                var exitCode = _batchScriptHelper.RunBatchFile(environment);
                _revitAcceleratorHelper.StartRevitAccelerator();
                // The ini update and recent-file removal run whatever exit code the batch script
                // returned.
                _revitHelper.UpdateRevitIniFile(environment);
                _revitHelper.RemoveRecentFiles();
                return exitCode;
            }
            catch (Exception ex)
            {
                // System.Environment is written out in full because Environment is aliased to
                // AutodeskEnvironments in this file.
                _outputFileAppender.Append(ex.Message + System.Environment.NewLine + ex.StackTrace);
                return SwitcherExitCodes.GenericError;
            }
            finally
            {
                // This runs after every return above, including the early RevitIsRunning and
                // missing-ini returns, so their log lines reach the file.
                _outputFileAppender.Flush();
            }
        }

        /// <summary>
        /// Syncs Revit.ini with the state managed by idsdk. Opposite of <see cref="SwitchEnvironment"/>.
        /// </summary>
        /// <param name="environment"></param>
        public void SyncIdSdkWithRevitIni(AutodeskEnvironments environment)
        {
            var revitIniFileExists = _revitHelper.RevitIniFileExists();
            if (!revitIniFileExists)
            {
                return;
            }

            // The environment is swapped before checking and writing. FedRamp leads to UseIdSDK=1
            // (Commercial), and Commercial leads to UseIdSDK=0 (FedRamp).
            var convertedEnvironment = environment == AutodeskEnvironments.FedRamp ? AutodeskEnvironments.Commercial : AutodeskEnvironments.FedRamp;
            var revitIniIsInSync = _revitHelper.IsRevitIniInSync(convertedEnvironment);
            if (revitIniIsInSync)
            {
                return;
            }

            _outputFileAppender.Append($"Revit.ini is out of sync with the Environment = '{environment}' specified from idsdk. Syncing environments by updating Revit.ini to '{environment}'.");
            // Nothing here flushes the log, so the line appended above stays buffered until a
            // later Flush.
            _revitHelper.UpdateRevitIniFile(convertedEnvironment);
        }
    }
}
