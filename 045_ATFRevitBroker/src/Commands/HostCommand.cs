/*
 * Forms the shared base for console commands: a subclass constructor validates its arguments
 * through the Extract and Validate helpers and stores the results in protected properties, and
 * ExecuteCommand then works through a proxy created on first use. Optional switches are parsed
 * into a case-insensitive dictionary, and its PROGRESS entry picks the style that ConsoleWriteLine
 * follows. SetCancellability reads the class attributes to decide which process id, if any, is
 * sent to the host.
 */
namespace ATFRevitBroker.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using ATFRevitWCFInterface;

    internal abstract class HostCommand
    {
        protected HostCommand(List<String> args)
        {
            this.Args = args;
        }

        protected List<String> Args { get; }

        /// <summary>
        /// Created on first access, so a command that never touches it constructs no proxy; later
        /// accesses reuse the same instance.
        /// </summary>
        protected RceConnectorProxy RceProxy => this.m_rceConnectorProxy ?? (this.m_rceConnectorProxy = new RceConnectorProxy());

        protected String RevitFileName { get; set; }

        protected void ExtractRevitFileName(String fileName)
        {
            // Assigned before the existence check, so the property holds the name even when the
            // check throws; File.Exists resolves relative paths against the current directory.
            this.RevitFileName = fileName;

            if (!File.Exists(this.RevitFileName))
                throw new FileNotFoundException("Cannot find file '" + this.RevitFileName + "'.");
        }

        protected String OutputFileName { get; set; }

        protected void ExtractOutputFileName(String fileName, String desiredExtension)
        {
            OutputFileName = fileName;
            // Path.GetExtension keeps the dot, so desiredExtension must include it; "out.XML"
            // passes for ".xml", while "out" yields "" and throws.
            string extension = Path.GetExtension(OutputFileName);
            if (!string.Equals(extension, desiredExtension, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentOutOfRangeException("extension", "Expected " + desiredExtension + " extension.");
        }

        protected static void ValidateFileNameExtension(String fileName, HashSet<String> supportedExtensions)
        {
            string extension = Path.GetExtension(fileName);
            // Case sensitivity follows the comparer the caller built the set with.
            if (!supportedExtensions.Contains(extension))
                throw new ArgumentOutOfRangeException("extension", "Expected " + String.Join(", ", supportedExtensions) + " extension.");
        }

        protected Process CurrentProcess { get; } = Process.GetCurrentProcess();
        public abstract void ExecuteCommand();

        /// <summary>
        /// Starts as DEFAULT, and commands that never call ExtractProgress keep that value.
        /// </summary>
        protected ProgressStyle m_progressStyle { get; private set; } = ProgressStyle.DEFAULT;

        protected void ExtractProgress(IDictionary<String, String> optionals)
        {
            String progress;
            // Example: "/PROGRESS" gives an empty value and falls to DEFAULT, "/progress=Base64"
            // lowercases to BASE64_PROGRESS, "/PROGRESS=0" gives NO_PROGRESS, and no switch at all
            // also gives NO_PROGRESS.
            if (optionals.TryGetValue("PROGRESS", out progress))
            {
                progress = progress.ToLower();
                switch (progress)
                {
                    case "0":
                    case "false":
                        m_progressStyle = ProgressStyle.NO_PROGRESS;
                        break;
                    case "base64":
                        m_progressStyle = ProgressStyle.BASE64_PROGRESS;
                        break;
                    default:
                        m_progressStyle = ProgressStyle.DEFAULT;
                        break;
                }
            }
            else
                m_progressStyle = ProgressStyle.NO_PROGRESS;
        }

        public void SetCancellability()
        {
            // Host-free commands skip the call entirely; others send this process id when marked
            // cancellable and 0 otherwise.
            bool needsHost = !Attribute.IsDefined(GetType(), typeof(HostNotRequiredAttribute));

            if (needsHost)
            {
                bool cancellable = Attribute.IsDefined(GetType(), typeof(CancellableCommandAttribute));
                RceProxy.SetBrokerProcessId(cancellable ? CurrentProcess.Id : 0);
            }
        }

        protected static IDictionary<String, String> ProcessOptionalArguments(IList<String> args, Int32 startingAt)
        {
            // Keys compare ignoring case, and a repeated switch overwrites the earlier value, so
            // "/PID=1 /pid=2" leaves PID as "2".
            var optionals = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase);
            for (int ii = startingAt; ii < args.Count; ++ii)
            {
                String switchString = args[ii];

                String left;
                String right;

                // Throws on the first argument that is not a well-formed switch, so one bad switch
                // rejects the whole command.
                ExtractSwitch(switchString, out left, out right);

                optionals[left] = right;
            }
            return optionals;
        }

        protected static void ExtractSwitch(String arg, out String left, out String right)
        {
            // Example: " /TIMEOUT=00:05 " trims to "/TIMEOUT=00:05", loses its prefix and splits
            // into left "TIMEOUT" and right "00:05"; "/a=b=c" splits into three parts and throws.
            arg = arg.Trim();
            if (string.IsNullOrWhiteSpace(arg))
                throw new ArgumentOutOfRangeException();

            left = null;
            right = null;

            Char ch = arg[0];

            switch (ch)
            {
                case '-':
                case '/':
                    arg = arg.Substring(1);
                    var pair = arg.Split('=');

                    switch (pair.Length)
                    {
                        case 1:
                            right = string.Empty;
                            break;
                        case 2:
                            right = pair[1];
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("arg", "Command switch must contain single '='.");
                    }
                    left = pair[0];
                    break;
                default:
                    throw new ArgumentOutOfRangeException("arg", $"Command switch should start from '-' or '/', not '{ch}'.");
            }
        }

        protected static string ExtractViewId(string arg)
        {
            // Only null or "" returns early; a whitespace-only argument reaches ExtractSwitch and
            // throws there.
            if (String.IsNullOrEmpty(arg))
                return String.Empty;

            String left;
            String right;
            ExtractSwitch(arg, out left, out right);

            // The value is returned unchecked, so "/ViewId=" yields an empty string.
            if (!string.Equals(left, "ViewId", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentOutOfRangeException("arg", "'ViewId' expected, not '" + left + "'.");

            return right;
        }

        protected void ConsoleWriteLine(string message)
        {
            switch (m_progressStyle)
            {
                case ProgressStyle.NO_PROGRESS:
                    return;
                case ProgressStyle.BASE64_PROGRESS:
                    // Base64 output is plain ASCII, for example "ok" becomes "b2s=".
                    byte[] msgBytes = Encoding.UTF8.GetBytes(message);
                    message = Convert.ToBase64String(msgBytes);
                    break;
            }
            // Set on every call before writing, so non-ASCII text in DEFAULT mode goes out as
            // UTF-8.
            Console.OutputEncoding = Encoding.UTF8;
            Console.WriteLine(message);
        }

        private RceConnectorProxy m_rceConnectorProxy;
        /// <summary>
        /// Stays null unless a subclass assigns it.
        /// </summary>
        protected string m_ViewId;
    }
}
