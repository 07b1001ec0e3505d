/*
 * Runs the host's Main with the content add-in copied into a temp add-ins folder and a model of
 * one level, then checks what ID_FAMILY_LOAD_CLOUD printed. Console output is captured from the
 * constructor on. Dispose restores the console, signs out of the web services so a sign-in from
 * one test does not carry into the next, and deletes the folder.
 */
using System;
using System.IO;
using Xunit;

namespace ContentDeliveryUI.Tests
{
    /// <summary>Runs the host stand-in's start with the family content add-in.</summary>
    public class ContentDeliveryTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "cd047-" + Guid.NewGuid().ToString("N"));
        readonly string addins;
        readonly TextWriter consoleOut = Console.Out;
        readonly StringWriter console = new StringWriter();

        public ContentDeliveryTests()
        {
            // Installed before the host loads the add-in, whose windows are WPF types.
            WpfTypeShim.Resolver.Install();
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            addins = Path.Combine(dir, "addins");
            Directory.CreateDirectory(addins);
            foreach (string file in new[] { "ContentDeliveryUI.dll", "047_ContentDeliveryUI.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            File.WriteAllText(Path.Combine(dir, "model.txt"), "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n");
            Console.SetOut(console);
        }

        public void Dispose()
        {
            Console.SetOut(consoleOut);
            Autodesk.Revit.AdWebServicesBase.SignOut();
            Directory.Delete(dir, true);
        }

        int RunHost(params string[] options)
        {
            // The fixed options come first and each test's options are appended, so the command id
            // goes last.
            var args = new System.Collections.Generic.List<string> { "--addins", addins, "--user-addins", Path.Combine(dir, "user"),
                "--journal", Path.Combine(dir, "journal.txt"), "--model", Path.Combine(dir, "model.txt") };
            args.AddRange(options);
            return Host.Program.Main(args.ToArray());
        }

        [Fact]
        public void LoadCloudFamily_SignedIn_WithoutSubscription_EndsInTheNotASubscriberWindow()
        {
            // Main exits with 0 even though the command ends in the not-a-subscriber window.
            Assert.Equal(0, RunHost("--sign-in", "ann:token", "ID_FAMILY_LOAD_CLOUD"));

            string output = console.ToString();
            Assert.Contains("[Binding] ID_FAMILY_LOAD_CLOUD", output);
            Assert.Contains("[NotASubscriberWindow] Content Browser Window Title", output);
            Assert.Contains("Content Browser Subscription Message", output);
        }

        [Fact]
        public void LoadCloudFamily_SignedOut_StopsAtTheSignIn()
        {
            // Without a sign-in, the command exits normally and never reaches the subscriber
            // window.
            Assert.Equal(0, RunHost("ID_FAMILY_LOAD_CLOUD"));

            Assert.DoesNotContain("[NotASubscriberWindow]", console.ToString());
        }
    }
}
