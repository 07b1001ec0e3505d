/*
 * Builds a temporary add-ins folder holding the engine's host add-in and the player add-in, a
 * program-files tree holding the player client, a zipped sample graph and a one-level model. It
 * then runs the host program's main entry with the player command and checks both the console
 * output and the files the player wrote. The constructor redirects ProgramW6432, XDG_DATA_HOME and
 * the console. Dispose restores all three and deletes the temporary folder, so each run leaves the
 * process as it found it.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

namespace DynamoPlayerForRevit.Tests
{
    /// <summary>Runs the host stand-in's start with the engine's host add-in and the player add-in, and runs the bound player command.</summary>
    public class PlayerCommandTests : IDisposable
    {
        /// <summary>
        /// A minimal graph: an integer slider set to 4 is wired to a watch node. The slider is
        /// marked as an input named Count and the watch as an output named Shown, which is the name
        /// the answer check at the end looks for.
        /// </summary>
        const string Graph = @"{ ""Name"": ""count"",
  ""Nodes"": [
    { ""ConcreteType"": ""CoreNodeModels.Input.IntegerSlider, CoreNodeModels"", ""Id"": ""c0000000000000000000000000000001"", ""InputValue"": 4,
      ""MinimumValue"": 0, ""MaximumValue"": 10, ""StepValue"": 1, ""Inputs"": [], ""Outputs"": [ { ""Id"": ""d0000000000000000000000000000001"" } ] },
    { ""ConcreteType"": ""CoreNodeModels.Watch, CoreNodeModels"", ""Id"": ""c0000000000000000000000000000002"",
      ""Inputs"": [ { ""Id"": ""d0000000000000000000000000000002"" } ], ""Outputs"": [] } ],
  ""Connectors"": [ { ""Start"": ""d0000000000000000000000000000001"", ""End"": ""d0000000000000000000000000000002"" } ],
  ""View"": { ""NodeViews"": [ { ""Id"": ""c0000000000000000000000000000001"", ""Name"": ""Count"", ""IsSetAsInput"": true },
                              { ""Id"": ""c0000000000000000000000000000002"", ""Name"": ""Shown"", ""IsSetAsOutput"": true } ] } }";

        /// <summary>
        /// A new GUID per test instance gives every run its own folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "player035-" + Guid.NewGuid().ToString("N"));
        readonly string addins, samples;
        /// <summary>
        /// Captured before the constructor redirects the console, so Dispose can put the real
        /// writer back.
        /// </summary>
        readonly TextWriter consoleOut = Console.Out;
        readonly StringWriter console = new StringWriter();
        /// <summary>
        /// Read before they are overwritten so Dispose can restore them; when a variable was unset,
        /// setting it back to null removes it again.
        /// </summary>
        readonly string oldProgramFiles = Environment.GetEnvironmentVariable("ProgramW6432");
        readonly string oldDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public PlayerCommandTests()
        {
            // Installed first, before the host program loads any add-in types.
            WpfTypeShim.Resolver.Install();
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            addins = Path.Combine(dir, "addins");
            Directory.CreateDirectory(addins);
            // The engine files sit in an engine subfolder of the output. Path.GetFileName drops
            // that folder, so every file lands directly in addins.
            foreach (string file in new[] { "engine/DynamoRevitDS.dll", "engine/000_DynamoRevit.addin", "DynamoPlayerForRevit.dll", "035_DynamoPlayerForRevit.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, Path.GetFileName(file)));

            // the player application, where the add-in looks for it
            Environment.SetEnvironmentVariable("ProgramW6432", Path.Combine(dir, "programs"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(dir, "data"));
            // The client folder sits under the redirected program-files root. The player client
            // and its JSON library are copied there.
            string client = Path.Combine(dir, "programs", "Autodesk", "GARDENIAGenerativeDesign 2025", "GenerativeDesignClient");
            Directory.CreateDirectory(client);
            foreach (string file in new[] { "GenerativeDesign.exe", "Newtonsoft.Json.dll" })
                File.Copy(Path.Combine(bin, file), Path.Combine(client, file));

            // the engine's samples for the player command, packed as the product ships them
            samples = Path.Combine(addins, "samples", "Revit\\DynamoPlayer-5");
            Directory.CreateDirectory(samples);
            // Both usings close before the constructor goes on, so the archive is complete on disk
            // before the host opens it.
            using (var zip = ZipFile.Open(Path.Combine(samples, "Samples.zip"), ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("count.dyn").Open()))
                writer.Write(Graph);

            // A model with a single level, enough for the host to open a document; the player is
            // expected to receive its file name, model.txt.
            File.WriteAllText(Path.Combine(dir, "model.txt"), "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n");
            // Redirected last, so a failure earlier in setup still reaches the real console.
            Console.SetOut(console);
        }

        public void Dispose()
        {
            Console.SetOut(consoleOut);
            Environment.SetEnvironmentVariable("ProgramW6432", oldProgramFiles);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldDataHome);
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        [Fact]
        public void PlayerCommand_StartsServerAndPlayer_PlayerRunsASampleGraphThroughTheHost()
        {
            // Runs the whole host in this process. The last argument is the command to run. The
            // exit code must be 0, and the captured output serves as the failure message.
            int failed = Host.Program.Main(new[]
            {
                "--addins", addins, "--user-addins", Path.Combine(dir, "user"), "--journal", Path.Combine(dir, "journal.txt"),
                "--model", Path.Combine(dir, "model.txt"), "--idle", "8", "ID_PLAYLIST_DYNAMO"
            });
            string output = console.ToString();
            Assert.True(failed == 0, output);
            Assert.Contains("[Binding] ID_PLAYLIST_DYNAMO", output);
            Assert.Contains("[Binding] ID_STEEL_PLAYLIST_DYNAMO", output);
            Assert.Contains("[Binding] ID_ANALYTICAL_AUTOMATION_PLAYLIST_DYNAMO", output);

            // the samples archive is unpacked for the player
            Assert.False(File.Exists(Path.Combine(samples, "Samples.zip")));
            // The archive is gone and the graph it held is present, so it was extracted in place.
            Assert.True(File.Exists(Path.Combine(samples, "count.dyn")));

            // the player got the server's port, title, language and samples, and its request was run by the host
            string data = Path.Combine(dir, "data", "dynamoplayer-5", "2025", "User data", "dplayer");
            // The player writes its launch arguments and its answer under the redirected data
            // home.
            string[] args = File.ReadAllLines(Path.Combine(data, "args.txt"));
            // The port is picked at run time, so only its leading digits are checked.
            Assert.Contains(args, a => a.StartsWith("--port=55") || a.StartsWith("--port=56"));
            Assert.Contains("--title=Dynamo Player", args);
            Assert.Contains("--docname=model.txt", args);
            Assert.Contains("--lang=en-US", args);
            Assert.Contains("--samples=" + samples, args);
            string answer = File.ReadAllText(Path.Combine(data, "answer.json"));
            // A success result that names the output Shown shows that the graph's run came back
            // through the host.
            Assert.Contains("\"result\":\"success\"", answer);
            Assert.Contains("Shown", answer);
        }
    }
}
