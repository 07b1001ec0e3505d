/*
 * Serves content from an HttpListener on a free loopback port through a background thread.
 * Loader.DownloadAllContent is given JSON package descriptions that name files on that server. The
 * tests check the primary file's path and the description on success. They also check that it
 * fails for a title leaving the download folder, no primary file, no file list, one unreachable
 * file and malformed JSON. One test loads family files into a host session. Dispose stops the
 * server and deletes whatever the success test downloaded.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ContentDeliveryBase;
using Xunit;

namespace ContentDeliveryBase.Tests
{
    /// <summary>Downloads a content package from a small file server on 127.0.0.1.</summary>
    public class LoaderTests : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string baseUrl;
        /// <summary>
        /// Set through out only by the success test; Dispose uses it to find and remove the
        /// download folder.
        /// </summary>
        string downloaded;

        public LoaderTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            baseUrl = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            // A background thread, so one still blocked in GetContext does not keep the process
            // alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // Closing the listener in Dispose makes GetContext throw, which ends the loop.
                try { context = listener.GetContext(); } catch { return; }
                string name = context.Request.Url.AbsolutePath.Trim('/');
                // Any path starting with missing gets a 404. Every other path gets "Type of
                // <name>\n"; for example, /door returns "Type of door\n".
                if (name.StartsWith("missing")) context.Response.StatusCode = 404;
                else
                {
                    byte[] body = Encoding.UTF8.GetBytes("Type of " + name + "\n");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
            if (downloaded != null) Loader.DeleteDownloadedContent(Path.GetDirectoryName(downloaded));
        }

        /// <summary>
        /// Wraps the given file entries in a package whose description is Doors.
        /// </summary>
        string Package(string files) => "{\"ContentId\":\"c1\",\"Description\":\"Doors\",\"Files\":[" + files + "]}";

        /// <summary>
        /// One file entry. The URL is taken relative to the test server, and the title is what the
        /// downloaded file is named.
        /// </summary>
        string File(string url, string title, bool primary) =>
            "{\"Url\":\"" + baseUrl + url + "\",\"Title\":\"" + title + "\",\"Primary\":" + (primary ? "true" : "false") + "}";

        [Fact]
        public void DownloadAllContent_FetchesEveryFileAndGivesThePrimaryFamily()
        {
            // A two-file package in which Door.rfa is the primary file.
            bool ok = Loader.DownloadAllContent(null, Package(File("door", "Door.rfa", true) + "," + File("catalog", "Door.txt", false)),
                                                out downloaded, out string description);

            Assert.True(ok);
            Assert.Equal("Doors", description);
            Assert.Equal("Door.rfa", Path.GetFileName(downloaded));
            Assert.Equal("Type of door\n", System.IO.File.ReadAllText(downloaded));
            Assert.True(System.IO.File.Exists(Path.Combine(Path.GetDirectoryName(downloaded), "Door.txt")));
            // The files land together in a folder whose name starts with laf-.
            Assert.StartsWith("laf-", Path.GetFileName(Path.GetDirectoryName(downloaded)));
        }

        [Fact]
        public void DownloadAllContent_RefusesATitleOutsideTheDownloadFolder()
        {
            Assert.False(Loader.DownloadAllContent(null, Package(File("door", "../Door.rfa", true)), out string path, out _));
            // On this failure the out path is an empty string, not null.
            Assert.Equal("", path);
        }

        [Fact]
        public void DownloadAllContent_FailsWithoutAPrimaryFile()
        {
            // The only file is marked non-primary, so the package has no primary file.
            Assert.False(Loader.DownloadAllContent(null, Package(File("door", "Door.rfa", false)), out _, out _));
        }

        [Fact]
        public void DownloadAllContent_FailsWithoutAFileList()
        {
            Assert.False(Loader.DownloadAllContent(null, "{\"ContentId\":\"c1\",\"Description\":\"Doors\"}", out string path, out _));
            Assert.Equal("", path);
        }

        [Fact]
        public void LoadFamily_OfAMissingFile_FailsAndLeavesNoTransactionOpen()
        {
            string folder = Path.Combine(Path.GetTempPath(), "loader041-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string model = Path.Combine(folder, "model.txt");
                System.IO.File.WriteAllText(model, "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n");
                string family = Path.Combine(folder, "Door.rfa");
                // A family file with text content, which the second load is expected to accept.
                System.IO.File.WriteAllText(family, "Single\n");
                var session = new Host.Session(Host.Options.Parse(new[]
                {
                    "--addins", Path.Combine(folder, "addins"), "--user-addins", Path.Combine(folder, "user"),
                    "--journal", Path.Combine(folder, "journal.txt")
                }));
                session.Start();
                // Opens the model so that session.Document exists.
                session.OpenModel(model);

                // The missing file is loaded first. The next load must still succeed, which shows
                // the failed load left no transaction open.
                bool missing = Loader.LoadFamily(session.Document, Path.Combine(folder, "Missing.rfa"));
                bool door = Loader.LoadFamily(session.Document, family);
                session.Shutdown();

                Assert.False(missing);
                Assert.True(door);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void DownloadAllContent_FailsWhenOneFileCannotBeFetched()
        {
            // The second file gets a 404, and that one failure fails the whole download.
            Assert.False(Loader.DownloadAllContent(null, Package(File("door", "Door.rfa", true) + "," + File("missing", "Extra.txt", false)), out _, out _));
        }

        [Fact]
        public void DownloadAllContent_FailsOnMalformedData()
        {
            Assert.False(Loader.DownloadAllContent(null, "{not json", out _, out string description));
            // The description also comes back empty on this failure.
            Assert.Equal("", description);
        }
    }
}
