/*
 * Tests DataStorageDataClient's static model calls against a ModelServerHost on loopback. The
 * server uses a free port and serves a temp root holding Project\Archive and a Tower.rvt model
 * folder. Each test writes the node ini file in the output folder with the node's address so the
 * client can find the server, and Dispose deletes that file, stops the server and removes the
 * root, in that order. Session tokens are built fresh for every call with a new GUID, and model
 * tokens carry a location on this node. The tests cover folder listing, lock contention between
 * two users, a missing model and a port with no listener.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;
using DataStorageClient.Exceptions;
using ModelServer;
using Xunit;

namespace DataStorageClient.Tests
{
    /// <summary>
    /// The host-side client's model calls against the model server replacement on 127.0.0.1,
    /// serving a temp folder with one model.
    /// </summary>
    public class DataStorageDataClientTests : IDisposable
    {
        /// <summary>
        /// The path is relative to the served root, with backslash separators, and names the model
        /// folder created below.
        /// </summary>
        private const string ModelPath = "Project\\Tower.rvt";
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "dsc-" + Guid.NewGuid().ToString("N"));
        private readonly ModelServerHost m_server;
        private readonly string m_node;

        public DataStorageDataClientTests()
        {
            Directory.CreateDirectory(Path.Combine(m_root, "Project", "Archive"));
            // The model is a folder holding Model.rvt, and the listing reports it among the
            // models, not among the subfolders.
            Directory.CreateDirectory(Path.Combine(m_root, "Project", "Tower.rvt"));
            File.WriteAllText(Path.Combine(m_root, "Project", "Tower.rvt", "Model.rvt"), "central model");
            int port = FreePort();
            m_node = "127.0.0.1:" + port;
            m_server = new ModelServerHost(m_root, "127.0.0.1", port);
            // The client finds the host of a model among the server nodes of its node ini file.
            File.WriteAllText(NodeIniFile, m_node + Environment.NewLine);
        }

        /// <summary>
        /// The file sits in the shared output folder and not in the temp root. Each constructor
        /// rewrites it with its own node, and Dispose deletes it.
        /// </summary>
        private static string NodeIniFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RSN.ini"); }
        }

        public void Dispose()
        {
            File.Delete(NodeIniFile);
            m_server.Dispose();
            Directory.Delete(m_root, true);
        }

        private static int FreePort()
        {
            // Binding to port 0 lets the OS pick an unused port. Stopping the listener releases
            // the port so the server, or a test expecting no listener, can use it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static ServiceSessionToken Token(string user)
        {
            // The second field is left empty, and the last field is a new GUID on every call, so
            // each call uses a separate session token.
            return new ServiceSessionToken(user, string.Empty, Environment.MachineName, Guid.NewGuid().ToString());
        }

        /// <summary>
        /// The model token names the model as a central model on this test's node at ModelPath, so
        /// lock calls reach this server.
        /// </summary>
        private ServiceModelSessionToken ModelToken(ModelIdentity identity, string user)
        {
            return new ServiceModelSessionToken(identity, user, string.Empty, Environment.MachineName, Guid.NewGuid().ToString())
            {
                ModelLocation = new ModelLocation(m_node, ModelPath, ModelLocationType.CentralServer)
            };
        }

        private static ModelVersion NoLocalVersion()
        {
            // Version number 0 with an invalid episode GUID is passed to every LockData call here.
            return new ModelVersion(new VersionNumber(0), new ModelHistoryCheckInfo(EpisodeGuid.Invalid));
        }

        [Fact]
        public void ListSubFoldersAndModels_ListsTheServersFolder()
        {
            ArrayList folders, models;

            // The call returns true and fills both ArrayLists with names only: "Archive" as the
            // subfolder and "Tower.rvt" as the model.
            Assert.True(DataStorageDataClient.ListSubFoldersAndModels(Token("ann"), m_node, "Project", out folders, out models));

            Assert.Equal(new object[] { "Archive" }, folders.ToArray());
            Assert.Equal(new object[] { "Tower.rvt" }, models.ToArray());
        }

        [Fact]
        public void LockData_AnotherUserWaitsUntilUnlocked()
        {
            ModelIdentity identity = DataStorageDataClient.IdentifyModel(Token("ann"), m_node, ModelPath, false);
            Assert.True(identity.isValid());
            EpisodeGuid creation;

            // After ann locks, bob's check sees the lock, and bob's own lock attempt returns
            // Contention instead of waiting or throwing.
            Assert.Equal(LockStatus.Success, DataStorageDataClient.LockData(ModelToken(identity, "ann"), 129, NoLocalVersion(), out creation));
            Assert.True(DataStorageDataClient.IsDataLocked(ModelToken(identity, "bob")));
            Assert.Equal(LockStatus.Contention, DataStorageDataClient.LockData(ModelToken(identity, "bob"), 129, NoLocalVersion(), out creation));

            // Once ann unlocks, bob's same call with the same arguments succeeds.
            Assert.Equal(LockStatus.Unlocked, DataStorageDataClient.UnlockData(ModelToken(identity, "ann")));
            Assert.Equal(LockStatus.Success, DataStorageDataClient.LockData(ModelToken(identity, "bob"), 129, NoLocalVersion(), out creation));
        }

        [Fact]
        public void IdentifyModel_MissingModelIsServerModelMissing()
        {
            // The server answers, but the model path does not exist, so the client throws
            // ServerModelMissingException instead of a communication error.
            Assert.Throws<ServerModelMissingException>(() => DataStorageDataClient.IdentifyModel(Token("ann"), m_node, "Project\\Garage.rvt", false));
        }

        [Fact]
        public void IdentifyModel_ServerThatDoesNotAnswerIsACommunicationError()
        {
            // A port that FreePort has just released has no server on it, so the connection fails,
            // and the client reports it as ServerCommunicationException.
            Assert.Throws<ServerCommunicationException>(() => DataStorageDataClient.IdentifyModel(Token("ann"), "127.0.0.1:" + FreePort(), ModelPath, false));
        }
    }
}
