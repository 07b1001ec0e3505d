/*
 * SwitcherHelper is built from the same helpers as in NewSwitcher and run against a temp folder,
 * with no WPF involved. The constructor points XDG_CONFIG_HOME at that folder, derives the
 * Revit.ini path from it, and writes two executable shell scripts named after the environments'
 * .bat files into an idm folder. It then registers that folder under the identity manager's
 * registry key. A switch is judged by its exit code, by the file a script writes beside itself and
 * by the rewritten ini. Dispose removes the key, restores the variable and deletes the folder and
 * the log file.
 */
using System;
using System.Diagnostics;
using System.IO;
using EnvironmentSwitcher.Constants;
using EnvironmentSwitcher.Helpers;
using Microsoft.Win32;
using Xunit;

namespace EnvironmentSwitcherTests
{
    // The switch is followed through the helpers the view model joins (WPF does not run here).
    // The ini lives under XDG_CONFIG_HOME (Mono's ApplicationData), the identity manager's
    // folder comes from Mono's file registry: both are pointed at a temp folder.
    public class SwitcherTests : IDisposable
    {
        const string IdentityKey = @"SOFTWARE\Autodesk\JalranixIdentityManager";
        readonly string temp = Path.Combine(Path.GetTempPath(), "envswitch-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The previous value is kept for Dispose; if it was unset this is null, and setting null
        /// there removes the variable again.
        /// </summary>
        readonly string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        readonly string scripts;
        readonly string ini;

        public SwitcherTests()
        {
            scripts = Directory.CreateDirectory(Path.Combine(temp, "idm")).FullName;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", temp);
            // The log goes to the system temp folder rather than the test folder, so Dispose
            // deletes its file separately through OutputFileLocation.
            OutputFileAppender.Instance.OutputFilePath = Path.GetTempPath();
            // This runs after XDG_CONFIG_HOME is changed, so the ini path lies inside the temp
            // folder; the file itself is not created here.
            ini = Path.Combine(RevitHelper.GetRevitIniFileLocation(), "Revit.ini");
            WriteScript("environment_federal_us.bat", "1");
            WriteScript("environment_commercial.bat", "0");
            using (var key = Registry.LocalMachine.CreateSubKey(IdentityKey))
            {
                // The highest version wins: 2.10 over 2.9.
                key.CreateSubKey("2.9").SetValue("Location", Path.Combine(temp, "old"));
                // Both versions are registered so the lookup has to choose; only 2.10 points at
                // the folder that holds the scripts.
                key.CreateSubKey("2.10").SetValue("Location", scripts);
            }
        }

        public void Dispose()
        {
            // With false, a missing key does not throw, so cleanup also works if the constructor
            // stopped partway.
            Registry.LocalMachine.DeleteSubKeyTree(IdentityKey, false);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            Directory.Delete(temp, true);
            File.Delete(OutputFileAppender.Instance.OutputFileLocation);
        }

        void WriteScript(string name, string environment)
        {
            var path = Path.Combine(scripts, name);
            // The script writes its argument into a file named environment in its own folder, so
            // for example the federal script leaves "1" in scripts/environment.
            File.WriteAllText(path, "#!/bin/sh\necho " + environment + " > \"$(dirname \"$0\")/environment\"\n");
            // The scripts are run directly, so they must be executable; waiting makes sure chmod
            // has finished before any test starts.
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
        }

        static SwitcherHelper NewSwitcher()
        {
            var log = OutputFileAppender.Instance;
            return new SwitcherHelper(log, new RevitHelper(log), new RevitAcceleratorHelper(log),
                new BatchScriptHelper(log, new JalranixIdentityManagerHelper(log)));
        }

        [Fact]
        public void SwitchRunsTheTargetEnvironmentsScriptAndRewritesTheIni()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ini));
            File.WriteAllLines(ini, new[] { "[System]", "UseIdSDK=0", "[Recent File List]", "File1=/m/a.rvt", "[Other]", "X=1" });

            // With Commercial, the test expects "1" in the environment file below, which is the
            // value environment_federal_us.bat writes.
            var result = NewSwitcher().SwitchEnvironment(AutodeskEnvironments.Commercial);

            Assert.Equal(SwitcherExitCodes.ScriptSuccess, result);
            Assert.Equal("1", File.ReadAllText(Path.Combine(scripts, "environment")).Trim());
            // The rewrite turns UseIdSDK=0 into UseIdSDK=1 and drops the whole Recent File List
            // section with its File1 line, while [System] and [Other] stay in their order.
            Assert.Equal(new[] { "[System]", "UseIdSDK=1", "[Other]", "X=1" }, File.ReadAllLines(ini));
        }

        [Fact]
        public void MissingIniIsRefusedBeforeAnyScriptRuns()
        {
            // No ini was written for this test, so the switch has to stop at that check.
            var result = NewSwitcher().SwitchEnvironment(AutodeskEnvironments.FedRamp);

            Assert.Equal(SwitcherExitCodes.RevitIniFileDoesNotExist, result);
            // If any script had run, it would have created this file.
            Assert.False(File.Exists(Path.Combine(scripts, "environment")));
        }
    }
}
