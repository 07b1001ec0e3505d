/*
 * Tests of the broker's command line, run in-process. Run invokes the broker assembly's entry
 * point by reflection and swaps Console.Out and Console.Error for string writers, restoring them
 * in finally, so each test reads the exit code and both outputs. Error exit codes are compared
 * with the HResult of a freshly constructed exception of the expected type. Each instance gets its
 * own temp folder for input files and language folders, which Dispose deletes. Report captures a
 * single progress message under one style.
 */
using System;
using System.IO;
using System.Security;
using ATFRevitBroker;
using ATFRevitBroker.Commands;
using ATFRevitWCFInterface;
using Xunit;

namespace ATFRevitBroker.Tests
{
    public class BrokerTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public BrokerTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        // Runs the broker's own entry point and returns its exit code with what it printed.
        private static int Run(out string output, out string error, params string[] args)
        {
            TextWriter oldOut = Console.Out, oldErr = Console.Error;
            var o = new StringWriter();
            var e = new StringWriter();
            Console.SetOut(o);
            Console.SetError(e);
            try
            {
                // Invoke takes null as the target because the entry point is static. The args
                // array is wrapped in an object array so that it is passed as Main's single
                // string[] argument.
                return (int)typeof(HostCommand).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(oldOut);
                Console.SetError(oldErr);
                // Assigned in finally so that both outputs are set even when the entry point
                // throws.
                output = o.ToString();
                error = e.ToString();
            }
        }

        [Fact]
        public void NoArgumentsAndUnknownVerbPrintUsage()
        {
            // With no arguments the broker prints usage to standard output, writes nothing to the
            // error stream and exits with 0.
            Assert.Equal(0, Run(out string output, out string error));
            Assert.Contains("Usage:", output);
            Assert.Contains("* INIT path_to_RCE", output);
            Assert.Equal("", error);

            // An unknown verb also prints usage and still exits with 0.
            Assert.Equal(0, Run(out output, out error, "frobnicate", "x.rvt"));
            Assert.Contains("Usage:", output);
        }

        [Fact]
        public void TranslateWithBadOutputExtensionPrintsItsError()
        {
            string rvt = Path.Combine(m_dir, "a.rvt");
            // An empty .rvt file is enough, because the check fails on the output extension.
            File.WriteAllText(rvt, "");
            int code = Run(out _, out string error, "TRANSLATE", rvt, Path.Combine(m_dir, "out.txt"));
            Assert.Equal(new ArgumentOutOfRangeException().HResult, code);
            Assert.Contains("Expected .atfx, .atfxz, .sat, .sab, .smt, .smb extension.", error);
        }

        [Fact]
        public void InitRejectsTimeoutUnderTenSeconds()
        {
            // The lowercase verb is accepted. A nine-second timeout is rejected before
            // "Initializing" is printed, because the minimum is ten seconds.
            int code = Run(out string output, out string error, "init", m_dir, "/TIMEOUT=00:00:09");
            Assert.Equal(new ArgumentOutOfRangeException().HResult, code);
            Assert.Contains("Minimal timeout, seconds: 10", error);
            Assert.DoesNotContain("Initializing", output);
        }

        [Fact]
        public void InitRejectsLanguageNotInstalledInRceFolder()
        {
            // The de-DE subfolder in the engine folder is the only installed language, so fr-FR is
            // refused.
            Directory.CreateDirectory(Path.Combine(m_dir, "de-DE"));
            int code = Run(out _, out string error, "INIT", m_dir, "/LANGUAGE=fr-FR");
            Assert.Equal(new InvalidOperationException().HResult, code);
            Assert.Contains("Not supported language 'fr-FR'.", error);
        }

        [Fact]
        public void InitEndsInSignatureRefusalOfUnsignedHost()
        {
            Directory.CreateDirectory(Path.Combine(m_dir, "de-DE"));
            // "de-de" matches the de-DE folder despite its case, and 90 seconds passes the timeout
            // check, so init gets as far as the host's signature check and stops there.
            int code = Run(out string output, out string error, "INIT", m_dir, "/LANGUAGE=de-de", "/TIMEOUT=00:01:30");
            Assert.Contains("Timeout:  00:01:30", output);
            Assert.Equal(new VerificationException().HResult, code);
            // The error stream holds only the exception's type name.
            Assert.Equal("CryptographicException", error.Trim());
            Assert.DoesNotContain("READY.", output);
        }

        [Fact]
        public void SwitchWithTwoEqualSignsIsRejected()
        {
            string rvt = Path.Combine(m_dir, "a.rvt");
            File.WriteAllText(rvt, "");
            // "a=b" gives the switch two '=' signs.
            int code = Run(out _, out string error, "open", rvt, "/PROGRESS=a=b");
            Assert.Equal(new ArgumentOutOfRangeException().HResult, code);
            Assert.Contains("Command switch must contain single '='.", error);
        }

        [Fact]
        public void HostReportsAreDroppedOrBase64EncodedByStyle()
        {
            Assert.Equal("", Report("hidden", ProgressStyle.NO_PROGRESS));
            // BASE64_PROGRESS prints the Base64 form of the message, NO_PROGRESS prints nothing
            // and DEFAULT prints the text unchanged.
            Assert.Equal("QQ==", Report("A", ProgressStyle.BASE64_PROGRESS));
            Assert.Equal("plain", Report("plain", ProgressStyle.DEFAULT));
        }

        // Setting Console.OutputEncoding (as Report does) resets Console.Out under Mono, so each
        // report is captured on its own.
        private static string Report(string message, ProgressStyle style)
        {
            TextWriter oldOut = Console.Out;
            var o = new StringWriter();
            Console.SetOut(o);
            try
            {
                new RceHostMessaging().ReportProgress(message, style);
            }
            finally
            {
                Console.SetOut(oldOut);
            }
            // Trim drops the newline written after the message.
            return o.ToString().Trim();
        }
    }
}
