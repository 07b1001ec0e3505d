/*
 * Tests the shared views add-in from inside the host process. Each test gets a fresh temp folder
 * with the add-in copied into an addins subfolder, captures the console and a journal file, and
 * starts a host session from command-line style options. Page calls go straight to a new
 * HostObject, and its answers come back through a recording callback, so the assertions read what
 * the page would have received. Dispose shuts the session down, signs the static web services user
 * out, restores the console and deletes the folder, so sign-in state does not carry over to the
 * next test.
 */
extern alias shim;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using CefSharp;
using SharedViews;
using Xunit;

namespace SharedViews.Tests
{
    /// <summary>
    /// Starts the host stand-in with the shared views add-in. Its panel is a WPF page holding the embedded
    /// browser, which Mono can't make (its WPF base types come from the test shim), so the start stops there; the page's script reaches the add-in through
    /// the object the panel binds (HostObject), whose calls run here. The licence and subscription checks
    /// refuse: that refusal is the run. Behind it, the share pipeline's upload step shares through the sharing
    /// service's replacement on 127.0.0.1 (setting SIMPLESHARE_URL).
    /// </summary>
    public class SharedViewsTests : IDisposable
    {
        /// <summary>
        /// A GUID suffix gives each test instance its own folder, so repeated runs don't collide;
        /// the constructor creates it and Dispose deletes it recursively.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "sv-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can restore the real console after the constructor redirects output into
        /// m_console.
        /// </summary>
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();
        private readonly string m_journal;
        /// <summary>
        /// Null until Start runs; Dispose uses ?. so a test that never starts the host still cleans
        /// up.
        /// </summary>
        private Host.Session m_session;

        /// <summary>
        /// Records the arguments of each ExecuteAsync call in order and always reports success. A
        /// test can then check how many answers the page got and their values: Calls[0][0] is the
        /// first argument of the first answer.
        /// </summary>
        private class Callback : IJavascriptCallback
        {
            public readonly List<object[]> Calls = new List<object[]>();

            public Task<JavascriptResponse> ExecuteAsync(params object[] parms)
            {
                Calls.Add(parms);
                return Task.FromResult(new JavascriptResponse { Success = true });
            }

            public void Dispose() { }
        }

        public SharedViewsTests()
        {
            // Installed before anything loads the add-in, so its WPF base types resolve to the
            // shim's.
            shim::WpfTypeShim.Resolver.Install();
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Only the add-in assembly and its manifest are copied; the host finds the add-in
            // through the addins folder passed in Start.
            foreach (string file in new[] { "SharedViews.dll", "076_SharedViews.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            m_journal = Path.Combine(m_dir, "journal.txt");
            // Redirected last, so m_console holds only the host's own lines, such as the manifest
            // name and binding entries.
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            m_session?.Shutdown();
            // Sign-in lives in static state, so without this a signed-in test would leave the next
            // one signed in.
            Autodesk.Revit.AdWebServicesBase.SignOut();
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        private void Start(params string[] extra)
        {
            // Extra options such as --sign-in user:token are appended after the fixed folder and
            // journal options.
            List<string> args = new List<string> { "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"), "--journal", m_journal };
            args.AddRange(extra);
            m_session = new Host.Session(Host.Options.Parse(args.ToArray()));
            m_session.Start();
        }

        /// <summary>
        /// Builds the object the page script calls, without the browser page around it.
        /// </summary>
        private static HostObject PageObject() => new HostObject(new AdWebServieceObserver(), new SharedViewController());

        [Fact]
        public void Entitlement_IsRefused_UserCountsAsMaintenanceUser()
        {
            Start("--sign-in", "local.user:token-1");
            Callback entitled = new Callback();

            PageObject().GetIsEntitled(entitled);

            Assert.Contains("076_SharedViews.addin", m_console.ToString());
            Assert.DoesNotContain("[Binding] ID_SHARED_VIEWS", m_console.ToString());
            // The status reaches the callback as its int value, so the enum is cast before
            // comparing; Assert.Single also proves that exactly one answer came.
            Assert.Equal((int)EntitlementStatus.MaintenanceUser, Assert.Single(entitled.Calls)[0]);
            string journal = File.ReadAllText(m_journal);
            Assert.Contains("Checking entitlement for shared views.", journal);
            Assert.Contains("User is NOT entitled to shared views.", journal);
        }

        [Fact]
        public void Upload_BehindTheRefusedLicence_SharesTwoViews_AndTheirLinksAreFound()
        {
            Start("--sign-in", "local.user:token-1");
            Callback entitled = new Callback();
            PageObject().GetIsEntitled(entitled);
            Assert.Equal((int)EntitlementStatus.MaintenanceUser, Assert.Single(entitled.Calls)[0]);   // the check stays in force

            using (var service = new SimpleShareService.Service(SimpleShareService.Service.FreePort()))
            {
                // Points the upload at the local service; the finally block clears the variable so
                // later tests see it unset.
                Environment.SetEnvironmentVariable("SIMPLESHARE_URL", service.BaseUrl);
                try
                {
                    var links = new List<string>();
                    foreach (string view in new[] { "{3D}", "Sheet A" })   // a share holds the one active view
                    {
                        string file = Path.Combine(m_dir, view + ".collaboration");
                        File.WriteAllText(file, "extracted " + view);
                        // .Result blocks until the upload finishes and yields the share link; the
                        // token source is never cancelled.
                        links.Add(UploadHelper.UploadWithRetry(file, view, new CancellationTokenSource()).Result);
                    }

                    Assert.Equal(2, service.Shares.Count);
                    foreach (SimpleShareService.Share share in service.Shares.Values)
                    {
                        // Each stored share must match one returned link of the form BaseUrl/s/Id,
                        // and its bytes must be the text written above, which ties each upload to
                        // its view through the display name.
                        Assert.Contains(service.BaseUrl + "/s/" + share.Id, links);
                        Assert.Equal("extracted " + share.DisplayName, System.Text.Encoding.UTF8.GetString(share.File));
                        Assert.Equal("production", share.OssEnv);
                    }
                    // links[1] is the Sheet A link from the last upload, so this proves the
                    // journaled success line carries the returned URL.
                    Assert.Contains("Shared view was created successfully:" + links[1], File.ReadAllText(m_journal));
                    // An unknown id must come back from the same service as HTTP 404.
                    Assert.Equal(HttpStatusCode.NotFound, new SimpleShareClient().SyncGetTinyUrl("no-such-share").StatusCode);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("SIMPLESHARE_URL", null);
                }
            }
        }

        [Fact]
        public void SignIn_SignedInUserGetsTheToken_SignedOutUserGetsNoAnswer()
        {
            Start();
            Callback signedOut = new Callback(), loggedIn = new Callback();
            HostObject page = PageObject();
            page.SignIn(signedOut);
            page.GetIsLoggedIn(loggedIn);
            // While signed out, SignIn never invokes its callback, whereas GetIsLoggedIn answers
            // false.
            Assert.Empty(signedOut.Calls);
            Assert.Equal(false, loggedIn.Calls[0][0]);

            // Signing in through the static class after the page object exists shows that SignIn
            // reads the token at call time.
            Autodesk.Revit.AdWebServicesBase.SignIn("local.user", "token-2");
            Callback signedIn = new Callback();
            page.SignIn(signedIn);
            Assert.Equal("token-2", Assert.Single(signedIn.Calls)[0]);
        }

        [Fact]
        public void LaunchBrowser_RefusesAnythingButHttp()
        {
            Start();
            // Only the journal is checked, so the refusal is observed without any browser being
            // opened.
            PageObject().LaunchBrowser("file:///etc/passwd", false);
            Assert.Contains("Cannot launch browser for unsupported url: file:///etc/passwd", File.ReadAllText(m_journal));
        }

        [Fact]
        public void CollaborationFile_WithoutExtractedOutput_Throws()
        {
            Start();
            string folder = Path.Combine(m_dir, "share");
            Directory.CreateDirectory(folder);
            // The folder exists but holds no extracted output, so generation throws
            // DirectoryNotFoundException and also journals the cause.
            Assert.Throws<DirectoryNotFoundException>(() => SimpleShareDataWrapper.GenerateCollaborationFile(folder, "View 1"));
            Assert.Contains("Exception happened when generating collaboration file: Output folder not found", File.ReadAllText(m_journal));
        }
    }
}
