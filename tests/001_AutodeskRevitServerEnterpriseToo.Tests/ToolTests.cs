using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

namespace Autodesk.RevitServer.Enterprise.ToolCommand.Tests
{
    // Each class is its own test collection, so the slow runs (the tool waits 0-9 s before it starts,
    // and retries a failed copy five times over 92 s) go side by side.

    public class UsageTests
    {
        [Fact]
        public void NoArguments_PrintsUsage()
        {
            using (ToolRun run = new ToolRun())
            {
                // Tool returns standard output followed by standard error, so these checks pass
                // whichever stream the usage text is written to.
                string output = run.Tool();
                Assert.Contains("Usage: RevitServerTool <command> [arguments]", output);
                Assert.Contains("createLocalRvt", output);
            }
        }

        [Fact]
        public void UnknownCommand_PrintsErrorAndUsage()
        {
            using (ToolRun run = new ToolRun())
            {
                string output = run.Tool("copyEverything");
                Assert.Contains("Unexpected argument(s). copyEverything", output);
                Assert.Contains("Usage: RevitServerTool", output);
            }
        }
    }

    public class CreateLocalTests
    {
        [Fact]
        public void CreateLocalRvt_BundlesTheCentralModelsDataFiles()
        {
            using (ToolRun run = new ToolRun())
            {
                int port = run.StartServer();
                // The central model is a folder under the server root named like the model file,
                // and it holds the two files given as name and text pairs: Model.rvt and Data.dat.
                run.AddModel("Project/Tower.rvt", "Model.rvt", "central model", "Data.dat", "element data");

                // The destination is relative, so it resolves against run.Dir, the tool's working
                // folder; that is why the zip is opened under run.Dir below.
                string output = run.Tool("createLocalRvt", "-modelPath", "Project/Tower.rvt", "-server", "127.0.0.1:" + port, "-destination", "local/Tower.rvt");

                Assert.Contains("The local model local/Tower.rvt was created.", output);
                using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(run.Dir, "local", "Tower.rvt")))
                {
                    // The local model is read as a zip archive whose entry names must be exactly
                    // the model folder's files; sorting them first makes the check independent of
                    // entry order.
                    Assert.Equal(new[] { "Data.dat", "Model.rvt" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n).ToArray());
                    using (StreamReader reader = new StreamReader(zip.GetEntry("Model.rvt").Open()))
                        Assert.Equal("central model", reader.ReadToEnd());
                }
                // The lock taken for the download is given back, and the tool keeps one user id per
                // exe location in its ini file.
                Assert.Empty(Directory.GetFiles(Path.Combine(run.Root, ".locks")));
                // Single fails unless there is exactly one ini file in the tool's data folder
                // under its working folder.
                string ini = Directory.GetFiles(Path.Combine(run.Dir, "RevitServerToolData"), "*.ini").Single();
                // The file must hold exactly one line, made of two non-empty fields without
                // colons, then ":1=" and anything after it; "a:b:1=x" matches, while "a:b:c:1=x"
                // does not.
                Assert.Matches(@"^[^:]+:[^:]+:1=", File.ReadAllLines(ini).Single());
            }
        }
    }

    public class MissingModelTests
    {
        [Fact]
        public void CreateLocalRvt_MissingModelGivesTheToolsMessage()
        {
            using (ToolRun run = new ToolRun())
            {
                int port = run.StartServer();
                run.AddModel("Project/Tower.rvt", "Model.rvt", "central model");

                // Only Project/Tower.rvt exists on the server, so this path names a model it does
                // not have.
                string output = run.Tool("createLocalRvt", "-modelPath", "Project/Garage.rvt", "-server", "127.0.0.1:" + port, "-destination", "local/Garage.rvt");

                Assert.Contains("The model Project\\Garage.rvt does not exist on the server 127.0.0.1:" + port + ".", output);
                Assert.False(File.Exists(Path.Combine(run.Dir, "local", "Garage.rvt")));
            }
        }
    }

    public class ServerDownTests
    {
        [Fact]
        public void CreateLocalRvt_ServerThatDoesNotAnswerGivesTheToolsMessage()
        {
            using (ToolRun run = new ToolRun())
            {
                // FreePort stops its listener at once and no server is started here, so nothing
                // listens on this port when the tool connects.
                int port = ToolRun.FreePort();

                string output = run.Tool("createLocalRvt", "-modelPath", "Project/Tower.rvt", "-server", "127.0.0.1:" + port, "-destination", "local/Tower.rvt");

                Assert.Contains("The server 127.0.0.1:" + port + " could not be reached for the model Project\\Tower.rvt.", output);
            }
        }
    }

    public class LockedModelTests
    {
        [Fact]
        public void CreateLocalRvt_ModelLockedByAnotherUserGivesTheToolsMessage()
        {
            using (ToolRun run = new ToolRun())
            {
                int port = run.StartServer();
                run.AddModel("Project/Tower.rvt", "Model.rvt", "central model");
                string locks = Path.Combine(run.Root, ".locks");
                Directory.CreateDirectory(locks);
                // The lock is placed where the server keeps its locks: a file in .locks named by
                // ModelStore.ModelGuid of the backslash form of the path, in hyphenated "D"
                // format, with a .lock extension and a different owner as its text.
                File.WriteAllText(Path.Combine(locks, ModelServer.ModelStore.ModelGuid("Project\\Tower.rvt").ToString("D") + ".lock"), "someone-else");

                string output = run.Tool("createLocalRvt", "-modelPath", "Project/Tower.rvt", "-server", "127.0.0.1:" + port, "-destination", "local/Tower.rvt");

                Assert.Contains("The model Project\\Tower.rvt is in use on the server. Try again later.", output);
                // A refused lock must leave nothing at the destination.
                Assert.False(File.Exists(Path.Combine(run.Dir, "local", "Tower.rvt")));
            }
        }
    }
}
