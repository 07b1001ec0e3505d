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

        // Behind the engine's gate, which refuses the client: the host stand-in's session gives the
        // application the started engine would, the client's exporter opens the model through it
        // (Application.OpenDocumentFile) and runs its task manager, whose 3D task writes the view's
        // package through 106's exporter; the main process's document structure (095) answers.
        [Fact]
        public void BehindTheGateTheTasksExportTheModelsViews()
        {
            File.WriteAllText(Path.Combine(m_dir, "index.json"), "{\"metadata\":{\"parameters\":{\"derivative_type\":{\"2dviewing\":{},\"3dviewing\":{}}}}}");
            File.WriteAllLines(Path.Combine(m_dir, "model.rvt"), new[] { "# Format: 2023",
                "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0", "2 | OST_Levels | Level 2 | | Elevation=10 | pt 0,0,10",
                "20 | OST_Rooms | Lobby | 1 | Number=101 | box 0,0,0 20,10,10", "30 | OST_Walls | Wall | 1 | Mark=W1 | line 0,0,0 20,0,0",
                "40 | OST_Cameras | {3D} | | | " });
            var session = new Host.Session(Host.Options.Parse(new[] { "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"), "--journal", Path.Combine(m_dir, "journal.txt") }));
            Config.ExecutorAssembly = typeof(FolderStructure).Assembly; // the client's program, as in its process
            session.Start();
            session.OpenModel(Path.Combine(m_dir, "model.rvt"));
            var options = Job(m_dir);
            using (var pipe = new IPCServer(string.Format(ConvertionOptions.IPC_PIPE_TEMPLATE, 0)))
            using (var client = new IPCClient(string.Format(ConvertionOptions.IPC_PIPE_TEMPLATE, 0)))
            {
                RvtExporter.RevitApplication = session.Document.Application;
                RvtExporter.IndexJson = IndexJson.LoadFrom(options.indexJsonFile);
                var exporter = new RvtExporter(options, new ExtractionStatus(options, client));
                exporter.OnPartStatusChanged += new DocumentStructureTask(options.RvtPath, m_dir, ErrorMessageManager.Load()).Receive;
                exporter.Convert();
            }
            session.Shutdown();

            string bubble = File.ReadAllText(Path.Combine(m_dir, "output", "Resource", "3D View", "40", "bubble.json"));
            Assert.Contains("\"name\":\"{3D}\",\"role\":\"3d\",\"status\":\"done\",\"urn\":\"output/Resource/3D View/40/{3D}.svf\"", bubble);
            string package = File.ReadAllText(Path.Combine(m_dir, "output", "Resource", "3D View", "40", "{3D}.svf"));
            Assert.Contains("\"bbox\":[-0.5,-0.5,0,20.5,10,10]", package); // the room's box and the wall's line widened to a box
            Assert.Contains("\"elementId\":20,", package);
            Assert.Contains("\"elementId\":30,", package);
            // the model's thumbnail, exported from the view, is in the initial manifest
            Assert.Contains("\"role\":\"thumbnail\",\"urn\":\"output/preview_100.png\"", File.ReadAllText(Path.Combine(m_dir, "output", "bubble.json")));
        }

        // 106's parameter definitions, as the property database export reads them: a project
        // parameter names no built-in parameter, so its English name is its own.
        [Fact]
        public void AProjectParameterKeepsItsOwnEnglishName()
        {
            File.WriteAllLines(Path.Combine(m_dir, "model.rvt"), new[] { "# Format: 2023",
                "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0", "30 | OST_Walls | Wall | 1 | Fire Rating=2h | line 0,0,0 20,0,0" });
            var session = new Host.Session(Host.Options.Parse(new[] { "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"), "--journal", Path.Combine(m_dir, "journal.txt") }));
            session.Start();
            session.OpenModel(Path.Combine(m_dir, "model.rvt"));
            var rating = session.Document.GetElement(new Autodesk.Revit.DB.ElementId(30L)).LookupParameter("Fire Rating");
            using (var manager = new RVT2LMV.ParamDefManager())
                Assert.Equal("Fire Rating", manager.GetEnglishName(rating.Id, manager.GetParamDef(rating)));
            session.Shutdown();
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
