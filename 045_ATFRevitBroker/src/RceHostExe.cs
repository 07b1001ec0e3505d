/*
 * Starts or finds the host process that serves the broker. StartHost first looks for a live
 * process of the same executable name running from this broker's own directory; if one exists it
 * is only signature-checked, otherwise the executable beside this assembly is checked, launched
 * hidden with redirected output, and StartHost blocks until the host prints READY. or exits. The
 * static Instance and the initialization flag are shared by the output handler and the wait loop.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using ATFRevitWCFInterface;

namespace ATFRevitBroker
{
    internal sealed class RceHostExe : Process
    {
        private RceHostExe()
        {
        }

        private RceHostExe(string exe, string rcePath, int hostPID, int lcid, long totalSeconds)
        {
            // Command syntax: ATFRevitRCEHost rcePath BrokerProcessId Lcid RceCommunicationTimeoutS
            string arguments = $"\"{rcePath}\" {hostPID} {lcid} {totalSeconds}";
            StartInfo = new ProcessStartInfo(exe, arguments)
            {
                UseShellExecute = false,
                WindowStyle = ProcessWindowStyle.Hidden,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                CreateNoWindow = true,
            };
        }

        private static RceHostExe Instance { get; set; }

        /// <summary>
        /// HasExited throws when no process was started through the object, as with the empty
        /// instance made for an already running host, and that case is reported as exited.
        /// </summary>
        private static bool InstanceHasExited
        {
            get
            {
                try
                {
                    return Instance.HasExited;
                }
                catch
                {
                    return true;
                }
            }
        }

        internal static void StartHost(string rcePath, int hostPID, int lcid, long totalSeconds)
        {
            Process process = ConnectToRunningHost();

            if (process == null)
            {
                string exe = FindExe();
                SignatureValidator.Check(exe);

                Instance = new RceHostExe(exe, rcePath, hostPID, lcid, totalSeconds);
                Instance.Start();
                // Handlers are attached before BeginOutputReadLine and BeginErrorReadLine start
                // the asynchronous reads, so the READY. line cannot arrive with no handler in
                // place.
                Instance.OutputDataReceived += OnConsoleOutput;
                Instance.ErrorDataReceived += OnErrorOutput;
                Instance.BeginOutputReadLine();
                Instance.BeginErrorReadLine();

                m_bProcessInitialized = false;
                WaitInitializationDone();
            }
            else
            {
                SignatureValidator.Check(process);
                Instance = new RceHostExe();
            }
        }

        private static void WaitInitializationDone()
        {
            // Polls in 200 ms steps: WaitForExit(200) acts as a sleep that ends early if the host
            // dies; there is no overall limit, so the loop runs until READY. arrives or the
            // process exits.
            while (!m_bProcessInitialized)
            {
                if (InstanceHasExited)
                    break;
                Instance.WaitForExit(200);
            }
        }

        private static bool m_bProcessInitialized;

        private static void OnConsoleOutput(object sender, DataReceivedEventArgs e)
        {
            var str = e.Data;
            switch (str)
            {
                // A null line marks the end of the redirected stream and is ignored.
                case null:
                    break;
                case "READY.":
                    m_bProcessInitialized = true;
                    Console.WriteLine(str);
                    break;
                default:
                    Console.WriteLine("RCEHost> " + str);
                    break;
            }
        }

        private static void OnErrorOutput(object sender, DataReceivedEventArgs e)
        {
            var str = e.Data;
            if (str != null)
            {
                using (TextColor.Red)
                    Console.Error.WriteLine("RCEHost> " + str);
            }
        }

        private static Process ConnectToRunningHost()
        {
            var targetName = Path.GetFileNameWithoutExtension(FindExe());
            var processes = Process.GetProcessesByName(targetName);
            var thisExePath = Process.GetCurrentProcess().MainModule.FileName;
            var myDir = Path.GetDirectoryName(thisExePath);
            foreach (var alive in processes.Where(p => !p.HasExited))
            {
                var path = alive.MainModule.FileName;
                var dir = Path.GetDirectoryName(path);
                if (String.Equals(dir, myDir, StringComparison.OrdinalIgnoreCase))
                    return alive;
            }
            return null;
        }

        private static string FindExe()
        {
            var thisDll = Assembly.GetExecutingAssembly();
            var thisDir = Path.GetDirectoryName(thisDll.Location);
            return Path.Combine(thisDir, "ATFRevitRCEHost.exe");
        }
    }
}
