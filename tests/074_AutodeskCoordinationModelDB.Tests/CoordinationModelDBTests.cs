/*
 * Each test builds a temp folder holding an add-ins folder, with the coordination-model assembly
 * and its manifest copied from the test output, and a cloud folder of canned JSON files served
 * over HTTP by a local CloudDocsServer on a random port from 18000 to 18899. The constructor
 * points the application at that server's URL and turns on the LinkCloudSvf debug mode through
 * environment variables before any host session starts, and captures console output so tests can
 * assert on the host's log lines. Model writes a text model whose element 7 is an external-data
 * link naming project p1, item i1 and version 1, optionally followed by extra elements; Start
 * opens a session on the test's add-in, user and journal paths. Dispose restores the console,
 * clears both variables, signs out, stops the server and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.CoordinationModelDB;
using Autodesk.Revit.DB;
using CloudDocsService;
using Xunit;

namespace CoordinationModelDB.Tests
{
    /// <summary>
    /// Runs the host stand-in's start with the part's manifest; with the debug mode LinkCloudSvf the
    /// application adds its cloud model server, which answers through the host's external data views and
    /// asks the cloud services' replacement on 127.0.0.1 for newer versions.
    /// </summary>
    public class CoordinationModelDBTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance, so concurrent or repeated runs do not collide.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "cmdb-" + Guid.NewGuid().ToString("N"));
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();
        private readonly CloudDocsServer m_cloud;

        public CoordinationModelDBTests()
        {
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Copied into the test's own add-ins folder so the host loads the application from
            // there.
            foreach (string file in new[] { "Autodesk.CoordinationModelDB.dll", "074_AutodeskCoordinationModelDB.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            // The item's version list: version 3, with display label 7, is listed before version
            // 1, and each points at its own derivative id.
            Write("cloud/data/v1/projects/p1/items/i1/versions.json",
                "{\"data\":[" +
                "{\"type\":\"versions\",\"id\":\"urn:v3\",\"attributes\":{\"versionNumber\":3,\"extension\":{\"data\":{\"revisionDisplayLabel\":7}}}," +
                "\"relationships\":{\"derivatives\":{\"data\":{\"type\":\"derivatives\",\"id\":\"dXJuOnYz\"}}}}," +
                "{\"type\":\"versions\",\"id\":\"urn:v1\",\"attributes\":{\"versionNumber\":1,\"extension\":{\"data\":{}}}," +
                "\"relationships\":{\"derivatives\":{\"data\":{\"type\":\"derivatives\",\"id\":\"dXJuOnYx\"}}}}]}");
            // Manifest for version 3's derivative: a property database resource and a 3D geometry
            // node whose graphics child is Tower.svf, the view name the model's link uses.
            Write("cloud/modelderivative/v2/designdata/dXJuOnYz/manifest.json",
                "{\"urn\":\"dXJuOnYz\",\"derivatives\":[{\"outputType\":\"svf\",\"children\":[" +
                "{\"type\":\"resource\",\"role\":\"Autodesk.CloudPlatform.PropertyDatabase\",\"urn\":\"urn:fs:dXJuOnYz/output/1/properties.db\"}," +
                "{\"type\":\"geometry\",\"role\":\"3d\",\"children\":[{\"urn\":\"urn:fs:dXJuOnYz/output/1/Tower.svf\",\"role\":\"graphics\"}]}]}]}");
            // The view's drawing: a bounding box and one object with id 5, external id "w-1" and
            // an Item/Material property.
            Write("cloud/views/Tower.svf",
                "{\"bbox\":[0,0,0,30,20,12],\"objects\":[{\"id\":5,\"externalId\":\"w-1\",\"name\":\"Wall 1\",\"properties\":{\"Item\":{\"Material\":\"Concrete\"}}}]}");
            // A random port in 18000–18899 lowers the chance of two runs binding the same one.
            m_cloud = new CloudDocsServer(Path.Combine(m_dir, "cloud"), 18000 + new Random().Next(900));
            Environment.SetEnvironmentVariable("COORDINATION_MODEL_CLOUD_URL", m_cloud.BaseUrl);
            Environment.SetEnvironmentVariable("HOST_DEBUG_MODES", "LinkCloudSvf");
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            Console.SetOut(m_out);
            Environment.SetEnvironmentVariable("COORDINATION_MODEL_CLOUD_URL", null);
            Environment.SetEnvironmentVariable("HOST_DEBUG_MODES", null);
            // Sign-in is static state and some tests pass --sign-in, so signing out keeps it from
            // leaking into the next test.
            Autodesk.Revit.AdWebServicesBase.SignOut();
            m_cloud.Dispose();
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// Creates any missing parent folders and returns the full path, which Model passes to the
        /// host as the model file.
        /// </summary>
        private string Write(string name, string text)
        {
            string path = Path.Combine(m_dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Each call rewrites model.txt; the extra elements follow element 7.
        /// </summary>
        private string Model(string extra = "") => Write("model.txt",
            "7 | ExternalData | Tower 3D | | Server=" + BIM360ExternalDataTypeServer.Id + ";InstanceId=5e6f7a8b-9c0d-4e1f-a2b3-c4d5e6f7a809;" +
            "DataSource=" + m_cloud.BaseUrl + "views/Tower.svf;ModelName=Tower;ViewName=Tower.svf;Status=Loaded;Path=Site/Tower;" +
            "Version=1;DisplayVersion=1;ProjectId=p1;ItemId=i1 | \n" + extra);

        /// <summary>
        /// Extra options such as --sign-in are appended after the fixed folder options.
        /// </summary>
        private Host.Session Start(params string[] options)
        {
            Host.Session session = new Host.Session(Host.Options.Parse(new[]
            {
                "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user", "Addins"),
                "--journal", Path.Combine(m_dir, "journal.txt")
            }.Concat(options).ToArray()));
            session.Start();
            return session;
        }

        [Fact]
        public void HostStart_AddsTheCloudModelServer_TheHostsExternalDataViewListsItsLink()
        {
            // Runs the whole host program on the model with the HOST_EXTERNAL_DATA argument; 0
            // means no step failed.
            int failed = Host.Program.Main(new[]
            {
                "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user", "Addins"),
                "--journal", Path.Combine(m_dir, "journal.txt"), "--model", Model(), "HOST_EXTERNAL_DATA"
            });

            string console = m_console.ToString();
            Assert.Equal(0, failed);
            Assert.Contains("[Service] ExternalDataTypeService: server added: BIM 360 Docs", console);
            Assert.Contains("DBApplication: OnStartup -> Succeeded", console);
            Assert.Contains("[ExternalData] BIM 360 Docs: properties ModelName (Model), ViewName (Transform), Status (Status), Path (Path), DisplayVersion (Version)", console);
            Assert.Contains("  7 'Tower 3D' " + m_cloud.BaseUrl + "views/Tower.svf: LOADED; ModelName=Tower; ViewName=Tower.svf; Status=Loaded; Path=Site/Tower; DisplayVersion=1", console);
            // Startup creates the application's file cache under the user AddinsData folder.
            Assert.True(Directory.Exists(Path.Combine(m_dir, "user", "AddinsData", "CoordinationModel", "FileCache")));
        }

        [Fact]
        public void OpenedModel_GetsAServerForEachLinkHandle_AMissingFileIsNotFound()
        {
            // A 10-byte file, which becomes the link's FileSizeBytes.
            Write("Site.nwd", "0123456789");
            Host.Session session = Start();
            // Element 8 is the link handle with a relative path; 9 and 10 refer to it through
            // Type=8 as its instances; 11 points at a file that does not exist.
            session.OpenModel(Model(
                "8 | OST_Coordination_Model | Site.nwd | | Path=Site.nwd | \n" +
                "9 | OST_Coordination_Model | Site.nwd | | Type=8 | \n" +
                "10 | OST_Coordination_Model | Site.nwd | | Type=8 | \n" +
                "11 | OST_Coordination_Model | Gone.nwd | | Path=" + Path.Combine(m_dir, "Gone.nwd") + " | \n"));

            List<NavisworksServer> servers = NavisworksServerManagement.GetListOfServers(session.Document);
            Assert.Equal(NavisworksLinkStatusType.Loaded, servers.Single(s => s.HandleId.IntegerValue == 8).Status);
            // The instances are grouped under their handle in element order.
            Assert.Equal(new[] { 9, 10 }, servers.Single(s => s.HandleId.IntegerValue == 8).InstanceIds.Select(i => i.IntegerValue));
            Assert.Equal(10, servers.Single(s => s.HandleId.IntegerValue == 8).FileSizeBytes);
            // A missing file yields a server with NotFound status rather than an error.
            Assert.Equal(NavisworksLinkStatusType.NotFound, servers.Single(s => s.HandleId.IntegerValue == 11).Status);
            Assert.Contains("[Service] DirectContext3DService: server added: Coordination model Site.nwd", m_console.ToString());

            // Kept so the server list can be read after shutdown, when every server must have been
            // removed.
            Document document = session.Document;
            session.CloseModel();
            session.Shutdown();
            Assert.Empty(NavisworksServerManagement.GetListOfServers(document));
        }

        [Fact]
        public void LatestVersion_SignedIn_IsTheFirstNewerVersionWithTheSameView()
        {
            // Signs in as user "ann" with token-1, so the cloud calls are authorised.
            Host.Session session = Start("--sign-in", "ann:token-1");
            session.OpenModel(Model());
            ExternalDataInstance current = ExternalDataTypeManager.GetExternalDataInstances(session.Document, BIM360ExternalDataTypeServer.Id).Values.Single();

            // Version 3 is newer than the model's Version=1 and its manifest holds a view named
            // Tower.svf, so it is returned; its DataSource joins the derivative manifest URL with
            // that view's urn.
            ExternalDataInstance latest = BIM360ExternalDataTypeServer.GetBIM360ExternalDataTypeServer().GetLatestVersion(current);
            session.Shutdown();

            IDictionary<string, string> properties = latest.GetPropertiesInformation();
            // Version comes from versionNumber and DisplayVersion from revisionDisplayLabel.
            Assert.Equal("3", properties["Version"]);
            Assert.Equal("7", properties["DisplayVersion"]);
            Assert.Equal("urn:v3", properties["VersionUrn"]);
            Assert.Equal("Tower 3D", latest.DisplayName);
            Assert.Equal(m_cloud.BaseUrl + "modelderivative/v2/designdata/dXJuOnYz/manifest/urn:fs:dXJuOnYz/output/1/Tower.svf", latest.DataSource);
            // The server's log shows the versions request was answered with 200.
            Assert.Contains("GET /data/v1/projects/p1/items/i1/versions 200", m_cloud.Log.ToString());
        }

        [Fact]
        public void LatestVersion_SignedOut_TheServiceRefusesAndThereIsNone()
        {
            Host.Session session = Start();
            session.OpenModel(Model());
            ExternalDataInstance current = ExternalDataTypeManager.GetExternalDataInstances(session.Document, BIM360ExternalDataTypeServer.Id).Values.Single();

            // Without sign-in the server answers 401; GetLatestVersion logs the exception and
            // returns null instead of throwing.
            ExternalDataInstance latest = BIM360ExternalDataTypeServer.GetBIM360ExternalDataTypeServer().GetLatestVersion(current);
            session.Shutdown();

            Assert.Null(latest);
            Assert.Contains("GET /data/v1/projects/p1/items/i1/versions 401", m_cloud.Log.ToString());
            Assert.Contains("exception on GetLatestVersion", m_console.ToString());
        }

        [Fact]
        public void ObjectProperties_LoadTheViewFromItsDataSource_AndMapExternalIds()
        {
            Host.Session session = Start("--sign-in", "ann:token-1");
            session.OpenModel(Model());
            ExternalDataInstance data = ExternalDataTypeManager.GetExternalDataInstances(session.Document, BIM360ExternalDataTypeServer.Id).Values.Single();
            BIM360ExternalDataTypeServer server = BIM360ExternalDataTypeServer.GetBIM360ExternalDataTypeServer();

            // Parameters are the element name under "Element Name" plus each category/key found in
            // the view's object properties.
            IList<ExternalDataPropertyInfo> all = server.GetAllParameters(data);
            int key = server.GetObjectKey(data, "w-1");
            string material = server.GetParameterValue(data, key, "Item", "Material");
            int unknown = server.GetObjectKey(data, "no-such-id");
            session.Shutdown();

            Assert.Equal(new[] { "Element Name/Name", "Item/Material" }, all.Select(p => p.CategoryName + "/" + p.KeyName));
            // The key is 0, the object's position, not its id 5; an unknown external id gives -1.
            Assert.Equal(0, key);
            Assert.Equal("Concrete", material);
            Assert.Equal(-1, unknown);
        }

        [Fact]
        public void ObjectKey_OfAViewWhoseDrawingFailsToLoad_IsNotFound()
        {
            // Removing the view's file makes loading its drawing fail.
            File.Delete(Path.Combine(m_dir, "cloud", "views", "Tower.svf"));
            Host.Session session = Start("--sign-in", "ann:token-1");
            session.OpenModel(Model());
            ExternalDataInstance data = ExternalDataTypeManager.GetExternalDataInstances(session.Document, BIM360ExternalDataTypeServer.Id).Values.Single();
            BIM360ExternalDataTypeServer server = BIM360ExternalDataTypeServer.GetBIM360ExternalDataTypeServer();

            // Called as in the previous test before the key lookup; its result is not checked.
            server.GetAllParameters(data);
            int key = server.GetObjectKey(data, "w-1");
            session.Shutdown();

            // With no drawing loaded, even the known external id "w-1" has no key.
            Assert.Equal(-1, key);
        }
    }
}
