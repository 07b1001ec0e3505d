/*
 * Validates a directory path and optional PID, LANGUAGE and TIMEOUT switches, echoes the chosen
 * settings to the console and starts the host from that directory. The class is marked host-free,
 * so SetCancellability does not contact the host.
 */
namespace ATFRevitBroker.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using ATFRevitWCFInterface;

    [HostNotRequired]
    internal sealed class RceInitHostCommand : HostCommand
    {
        public RceInitHostCommand(List<String> args) : base(args)
        {
            if (Args.Count == 0)
                throw new ArgumentOutOfRangeException("Args", "path_to_RCE was expected for INIT command.");

            var pathToRce = Args[0];

            // Trailing characters from Path.GetInvalidPathChars are removed before the existence
            // check.
            pathToRce = pathToRce.TrimEnd(Path.GetInvalidPathChars());

            var dir = new DirectoryInfo(pathToRce);
            if (!dir.Exists)
                throw new DirectoryNotFoundException("Cannot find '" + pathToRce + "'");
            // Stored as an absolute path before the switches are read, because ValidateLanguage
            // looks the language up under RCEPath.
            RCEPath = dir.FullName;

            var optionals = ProcessOptionalArguments(Args, 1);
            String value;

            if(optionals.TryGetValue("PID", out value))
                this.HostPID = ValidatePid(value);

            if (optionals.TryGetValue("LANGUAGE", out value))
                LanguageId = ValidateLanguage(value);

            if (optionals.TryGetValue("TIMEOUT", out value))
                this.ProcessingTimeout = ValidateTimeout(value);
        }

        private static TimeSpan ValidateTimeout(String timeout)
        {
            TimeSpan result;

            // Example: "00:05" parses as five minutes and passes; "00:00:05" parses but is below
            // the ten-second floor and throws.
            if (!TimeSpan.TryParse(timeout, out result))
                throw new ArgumentOutOfRangeException("timeout", "Allowed format for timeout is 'hh:mm[:ss]]'");

            const Int32 minimalTimeoutSeconds = 10;

            if(result < TimeSpan.FromSeconds(minimalTimeoutSeconds))
                throw new ArgumentOutOfRangeException("timeout", String.Format("Minimal timeout, seconds: {0}", minimalTimeoutSeconds));

            return result;
        }

        private Int32? ValidateLanguage(String language)
        {
            Int32? result = Utilities.FindLanguage(RCEPath, language);

            if (!result.HasValue)
                throw new InvalidOperationException("Not supported language '" + language + "'.");

            return result;
        }

        private Int32? ValidatePid(String pid)
        {
            Int32? result = Utilities.FindProcess(pid);
            if (!result.HasValue)
                throw new InvalidOperationException("Process with id=" + pid + " is not running.");
            return result;
        }

        /// <summary>
        /// Unset nullable values reach StartHost as 0 through GetValueOrDefault, and an omitted
        /// TIMEOUT leaves TimeSpan.Zero, so 0 seconds is passed.
        /// </summary>
        private String RCEPath { get; set; }
        private Int32? HostPID { get; set; }
        private Int32? LanguageId { get; set; }
        private TimeSpan ProcessingTimeout { get; set; }

        public override void ExecuteCommand()
        {
            Console.WriteLine("Initializing RCE ...");
            using(TextColor.Yellow)
            {
                Console.WriteLine("Caller:   " + ExtractCaller());
                Console.WriteLine("Language: " + ExtractLanguage());
                Console.WriteLine("Timeout:  {0}", ProcessingTimeout);
            }
            // The cast truncates TotalSeconds, so a timeout of 00:00:10.7 is passed as 10.
            RceHostExe.StartHost(RCEPath, HostPID.GetValueOrDefault(), LanguageId.GetValueOrDefault(),
                                 (Int64)ProcessingTimeout.TotalSeconds);
        }

        private String ExtractCaller()
        {
            if (!HostPID.HasValue)
                return "Not specified";
            // The process is looked up again at execution time, and the caller shows "Unknown"
            // when that lookup or its name comes back null.
            var process = Utilities.FindProcess(HostPID.Value);
            return process?.ProcessName ?? "Unknown";
        }

        private String ExtractLanguage()
        {
            if (!LanguageId.HasValue)
                return "Not specified";

            // The language id is treated as a culture LCID, and the culture's native name is
            // printed.
            var info = new CultureInfo(LanguageId.Value);
            return info.NativeName;
        }
    }
}
