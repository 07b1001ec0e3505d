using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Autodesk.ExtractorUtility;
using Xunit;

namespace Autodesk.RevitExtractor.Tests
{
    // Runs the extractor client (RevitExtractor_Client.exe) as its own process, as the main process
    // starts it (the job as -name="value" arguments), with this test as the main process's end of
    // the client's pipe.
    public class ClientTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "k049-" + Guid.NewGuid().ToString("N"));

        public ClientTests()
        {
            Directory.CreateDirectory(m_dir);
            File.WriteAllText(Path.Combine(m_dir, "index.json"), "{}");
            File.WriteAllLines(Path.Combine(m_dir, "model.rvt"), new[] { "# Format: 2023", "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0" });
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        private ConvertionOptions Job(string enginePath) => new ConvertionOptions
        {
            outdir = Path.Combine(m_dir, "output"),
            outdirRoot = m_dir,
            indexJsonFile = Path.Combine(m_dir, "index.json"),
            RvtPath = Path.Combine(m_dir, "model.rvt"),
            OriginalRvtPath = Path.Combine(m_dir, "model.rvt"),
            ProcessNum = 1,
            ClientType = 0,
            RCEPath = enginePath,
            LogPath = m_dir,
            TempRoot = m_dir,
        };

        // Starts the client with the arguments; the messages it sends over its pipe are collected
        // until the awaited one has been read (the pipe is read on a background task, which a
        // loaded machine may run after the client has exited).
        private static int Run(string arguments, ConcurrentQueue<string> messages, Func<string, bool> awaited)
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(FolderStructure).Assembly.Location), "RevitExtractor_Client.exe");
            using (var pipe = new IPCServer(string.Format(ConvertionOptions.IPC_PIPE_TEMPLATE, 0)))
            {
                pipe.OnMessageReceived += (sender, message) => messages.Enqueue(message);
                var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments) { UseShellExecute = false, RedirectStandardOutput = true };
                using (var p = Process.Start(start))
                {
                    p.StandardOutput.ReadToEnd();
                    Assert.True(p.WaitForExit(120000));
                    SpinWait.SpinUntil(() => messages.Any(awaited), 30000);
                    return p.ExitCode;
                }
            }
        }

        private static int Exit(ErrorCodes code) => (int)code & 0xFF;

        [Fact]
        public void TheEngineRefusesToStartForTheClientAndTheRefusalReachesTheMainProcess()
        {
            var messages = new ConcurrentQueue<string>();
            Func<string, bool> refused = m => m.Contains("not authorized");
            int exit = Run(Job(m_dir).ToString(), messages, refused);

            Assert.Equal(Exit(ErrorCodes.V2S_CONVERSION_UNKOWNERROR), exit);
            Assert.Contains(messages, m => refused(m));
            Assert.False(File.Exists(Path.Combine(m_dir, "output", "bubble.json")));
        }

        [Fact]
        public void AMissingEngineFolderIsReportedWithoutStartingTheEngine()
        {
            var messages = new ConcurrentQueue<string>();
            Func<string, bool> missingEngine = m => m.Contains(ErrorCodes.MissingRevitCoreEngineError.ToString()) || m.Contains(((int)ErrorCodes.MissingRevitCoreEngineError).ToString());
            int exit = Run(Job(Path.Combine(m_dir, "no-engine")).ToString(), messages, missingEngine);

            Assert.Equal(-3 & 0xFF, exit);
            Assert.Contains(messages, m => missingEngine(m));
            Assert.DoesNotContain(messages, m => m.Contains("not authorized"));
        }

        [Fact]
        public void WithoutArgumentsTheClientStopsBeforeConnecting()
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(FolderStructure).Assembly.Location), "RevitExtractor_Client.exe");
            using (var p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false }))
            {
                Assert.True(p.WaitForExit(60000));
                Assert.Equal(-2 & 0xFF, p.ExitCode);
            }
        }
    }
}
