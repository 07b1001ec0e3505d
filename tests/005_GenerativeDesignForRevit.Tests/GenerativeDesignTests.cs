/*
 * Each test copies the engine's host add-in, the player and the generative design add-in with
 * their manifests into a temp addins folder. It points ProgramW6432 at a temp programs folder,
 * where the add-in is expected to find GenerativeDesign.exe, writes a one-line model file and
 * captures the console. RunHost calls Host.Program.Main in the same process with those paths and
 * any command ids, so bindings, windows and startup results are checked through the captured text
 * and the journal. Dispose restores the console and the variable and deletes the folder.
 */
using System;
using System.IO;
using Xunit;

namespace GenerativeDesignForRevit.Tests
{
    /// <summary>Runs the host stand-in's start with the engine's host add-in and the generative design add-in.</summary>
    public class GenerativeDesignTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "gd005-" + Guid.NewGuid().ToString("N"));
        readonly string addins, client;
        readonly TextWriter consoleOut = Console.Out;
        readonly StringWriter console = new StringWriter();
        /// <summary>
        /// The previous value is kept so Dispose can restore it; the constructor overrides it for
        /// this test.
        /// </summary>
        readonly string oldProgramFiles = Environment.GetEnvironmentVariable("ProgramW6432");

        public GenerativeDesignTests()
        {
            // WpfTypeShim lets WPF-based types load under Mono; it is installed here, before
            // RunHost loads any add-in.
            WpfTypeShim.Resolver.Install();
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            addins = Path.Combine(dir, "addins");
            Directory.CreateDirectory(addins);
            // Files under engine/ in the output folder are copied flat, by file name only, into
            // the addins folder.
            foreach (string file in new[] { "engine/DynamoRevitDS.dll", "engine/000_DynamoRevit.addin", "DynamoPlayerForRevit.dll", "GenerativeDesignForRevit.dll", "005_GenerativeDesignForRevit.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, Path.GetFileName(file)));
            Environment.SetEnvironmentVariable("ProgramW6432", Path.Combine(dir, "programs"));
            // This path is only computed here; just the first test creates it, so the second runs
            // without the client program.
            client = Path.Combine(dir, "programs", "ExampleVendor", "GARDENIAGenerativeDesign 2025", "GenerativeDesignClient");
            File.WriteAllText(Path.Combine(dir, "model.txt"), "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n");
            Console.SetOut(console);
        }

        public void Dispose()
        {
            Console.SetOut(consoleOut);
            Environment.SetEnvironmentVariable("ProgramW6432", oldProgramFiles);
            Directory.Delete(dir, true);
        }

        int RunHost(params string[] commands)
        {
            var args = new System.Collections.Generic.List<string> { "--addins", addins, "--user-addins", Path.Combine(dir, "user"),
                "--journal", Path.Combine(dir, "journal.txt"), "--model", Path.Combine(dir, "model.txt") };
            args.AddRange(commands);
            // Main runs in this process, so its console lines go into the captured writer; its
            // return value is the exit code.
            return Host.Program.Main(args.ToArray());
        }

        [Fact]
        public void CreateStudy_WithoutLicence_EndsInTheNotASubscriberWindow()
        {
            Directory.CreateDirectory(client);
            // Only the client program is put in place and nothing provides a licence, so the
            // create study command is expected to end at the not-a-subscriber window.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GenerativeDesign.exe"), Path.Combine(client, "GenerativeDesign.exe"));

            Assert.Equal(0, RunHost("ID_GENERATIVE_DESIGN_CREATE_STUDY"));

            string output = console.ToString();
            Assert.Contains("[Binding] ID_GENERATIVE_DESIGN_CREATE_STUDY", output);
            Assert.Contains("[Binding] ID_GENERATIVE_DESIGN_EXPLORE_OUTCOMES", output);
            Assert.Contains("[NotASubscriberWindow] Generative Design For Revit Window Title", output);
            Assert.Contains("Generative Design For Revit Subscription Message", output);
        }

        [Fact]
        public void Startup_WithoutTheClientProgram_FailsAndBindsNothing()
        {
            // Without the client folder the add-in's startup fails; the exit code is not checked.
            RunHost();

            string output = console.ToString();
            Assert.Contains("GenerativeDesignForRevitApplication) Application: OnStartup -> Failed", output);
            Assert.DoesNotContain("[Binding] ID_GENERATIVE_DESIGN", output);
            // The journal names the full path where the program was expected, built from the
            // overridden ProgramW6432.
            Assert.Contains("Missing Generative Design Application expected at : " + Path.Combine(client, "GenerativeDesign.exe"), File.ReadAllText(Path.Combine(dir, "journal.txt")));
        }
    }
}
