using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace RaaSRevitAddin.Tests
{
    /// <summary>Runs the host stand-in's start with the cloud render add-in against the render service replacement.</summary>
    public class RenderInCloudTests : IDisposable
    {
        // The host loads the add-in once per process, and the add-in reads its settings file beside it: one
        // add-ins folder and one service for all tests.
        static readonly RenderService.Service service = new RenderService.Service(RenderService.Service.FreePort());
        static readonly string addins = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "raas-addins");
        readonly string dir = Path.Combine(Path.GetTempPath(), "raas082-" + Guid.NewGuid().ToString("N"));
        readonly TextWriter consoleOut = Console.Out;
        readonly StringWriter console = new StringWriter();

        const string Model =
            "1  | OST_Levels  | Level 1     |   | Elevation=0  | pt 0,0,0\n" +
            "40 | OST_Cameras | {3D}        |   |              | box 0,0,0 20,10,9\n" +
            "41 | OST_Cameras | Template 3D |   | IsTemplate=1 | box 0,0,0 20,10,9\n" +
            "30 | OST_Walls   | Wall        | 1 | Mark=W1      | line 0,0,0 20,0,0\n";

        public RenderInCloudTests()
        {
            WpfTypeShim.Resolver.Install();
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(dir);
            Directory.CreateDirectory(addins);
            foreach (string file in new[] { "Autodesk.RaaS.RevitAddin.dll", "082_AutodeskRaaSRevitAddin.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file), true);
            // the add-in reads its service address from the settings file beside it
            File.WriteAllText(Path.Combine(addins, "Autodesk.RaaS.RevitAddin.dll.config"),
                "<?xml version=\"1.0\"?><configuration><appSettings>" +
                "<add key=\"RenderServiceUrl\" value=\"" + service.BaseUrl + "\" />" +
                "<add key=\"AccountUrl\" value=\"" + service.BaseUrl + "\" />" +
                "<add key=\"NeonWebSiteUrl\" value=\"" + service.BaseUrl + "\" />" +
                "</appSettings></configuration>");
            lock (service) { service.Requests.Clear(); service.Jobs.Clear(); }
            Console.SetOut(console);
        }

        public void Dispose()
        {
            Console.SetOut(consoleOut);
            Autodesk.Revit.AdWebServicesBase.SignOut();
            Directory.Delete(dir, true);
        }

        int RunHost(string model, Action<Form> answer, params string[] options)
        {
            File.WriteAllText(Path.Combine(dir, "model.txt"), model);
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    answer(form);
            };
            timer.Start();
            var args = new System.Collections.Generic.List<string> { "--addins", addins, "--user-addins", Path.Combine(dir, "user"),
                "--journal", Path.Combine(dir, "journal.txt"), "--model", Path.Combine(dir, "model.txt") };
            args.AddRange(options);
            int failed = Host.Program.Main(args.ToArray());
            timer.Dispose();
            return failed;
        }

        static void RenderThe3DView(Form form)
        {
            if (form.Name == "OnlineRenderDialogFly")
            {
                var views = (CheckedListBox)form.Controls.Find("listViews", true).Single();
                views.SetItemChecked(views.Items.IndexOf("{3D}"), true);
                ((Button)form.Controls.Find("buttonRender", true).Single()).PerformClick();
            }
            else
            {
                form.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>The command submits the job; while the host idles, the add-in's dispatcher timer polls it (the
        /// service finishes a job at its second query, the add-in polls every 20 s) and shows the completion notice.</summary>
        [Fact]
        public void RenderInCloud_UploadsTheExportedViewsAndSubmitsOneJobPerView_PolledToCompletionWhileIdle()
        {
            Assert.Equal(0, RunHost(Model, RenderThe3DView, "--sign-in", "ann:token-1", "ID_PHOTO_RENDER_IN_CLOUD", "--idle", "25"));

            Assert.Contains("[Binding] ID_PHOTO_RENDER_IN_CLOUD", console.ToString());
            RenderService.Job job = Assert.Single(service.Jobs);
            Assert.Equal("{3D}", job.CameraName);
            Assert.True(service.Files.ContainsKey(job.SceneUri));
            Assert.DoesNotContain("Template 3D", service.Requests.Single());
            Assert.Equal(2, job.Queries);
            Assert.Contains("[Balloon] Render Complete: The rendering of {3D} is complete.", console.ToString());
        }

        /// <summary>A second render started while the first one's job is still polled: both jobs are polled to the end
        /// (one job a round, so the second finishes at the third round, 40 s after the first; the add-in keeps its last
        /// poll time for the process, so the idle also leaves 20 s after the last poll for the next test).</summary>
        [Fact]
        public void RenderInCloud_TwiceWhileTheFirstIsPolled_BothJobsArePolledToCompletion()
        {
            Assert.Equal(0, RunHost(Model, RenderThe3DView, "--sign-in", "ann:token-1", "ID_PHOTO_RENDER_IN_CLOUD", "ID_PHOTO_RENDER_IN_CLOUD", "--idle", "62"));

            Assert.Equal(2, service.Jobs.Count);
            Assert.All(service.Jobs, job => Assert.Equal(2, job.Queries));
        }

        [Fact]
        public void RenderInCloud_SignedOut_SendsNothing()
        {
            Assert.Equal(0, RunHost(Model, f => f.Close(), "ID_PHOTO_RENDER_IN_CLOUD"));

            Assert.Empty(service.Requests);
        }

        [Fact]
        public void RenderInCloud_WithoutA3DView_SaysSo()
        {
            Assert.Equal(0, RunHost("1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n", RenderThe3DView, "--sign-in", "ann:token-1", "ID_PHOTO_RENDER_IN_CLOUD"));

            Assert.Contains("The model has no 3D view that can be rendered.", console.ToString());
            Assert.Empty(service.Requests);
        }
    }
}
