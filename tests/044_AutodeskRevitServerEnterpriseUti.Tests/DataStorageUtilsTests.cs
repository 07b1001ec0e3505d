/*
 * Tests of the storage helpers against a temporary root that the constructor builds and assigns to
 * the static DataStorageServiceSettings.StoragePath. Dispose resets that path to null before
 * deleting the tree. The root holds a plain folder, an ".rvt" folder with Model.rvt, an ".rvt"
 * folder without it, and a plain folder that does hold Model.rvt, so each rule is checked from
 * both sides. The host-name and URI helpers need no files.
 */
using System;
using System.IO;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Settings;
using Autodesk.RevitServer.Enterprise.Utility;
using Xunit;

namespace Autodesk.RevitServer.Enterprise.Utility.Tests
{
    /// <summary>
    /// The server's storage rules on a temp storage root: plain folders exist for clients, model
    /// folders (a "*.rvt" folder holding Model.rvt) do not count as folders.
    /// </summary>
    public class DataStorageUtilsTests : IDisposable
    {
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "dsu-" + Guid.NewGuid().ToString("N"));

        public DataStorageUtilsTests()
        {
            Directory.CreateDirectory(Path.Combine(m_root, "Projects"));
            Directory.CreateDirectory(Path.Combine(m_root, "Tower.rvt"));
            File.WriteAllText(Path.Combine(m_root, "Tower.rvt", "Model.rvt"), "data");
            Directory.CreateDirectory(Path.Combine(m_root, "Empty.rvt"));
            Directory.CreateDirectory(Path.Combine(m_root, "Plain"));
            File.WriteAllText(Path.Combine(m_root, "Plain", "Model.rvt"), "data");
            // The storage path is static and shared, so it is set only after the whole tree exists
            // and is cleared again in Dispose.
            DataStorageServiceSettings.StoragePath = m_root;
        }

        public void Dispose()
        {
            DataStorageServiceSettings.StoragePath = null;
            Directory.Delete(m_root, true);
        }

        [Fact]
        public void FolderExists_RootAndPlainFoldersOnly()
        {
            // An empty relative path is the storage root itself.
            Assert.True(DataStorageUtils.folderExists(null, ""));
            Assert.True(DataStorageUtils.folderExists(null, "Projects"));
            // Tower.rvt exists on disk, but as a model folder it is not reported as a folder.
            Assert.False(DataStorageUtils.folderExists(null, "Tower.rvt"));
            Assert.False(DataStorageUtils.folderExists(null, "Missing"));
        }

        [Fact]
        public void IsModelFolder_NeedsRvtNameAndModelFile()
        {
            Assert.True(DataStorageUtils.isModelFolder(Path.Combine(m_root, "Tower.rvt")));
            // Empty.rvt has the right name but no Model.rvt inside. Plain has the file but not the
            // ".rvt" name. Each therefore fails one of the two conditions.
            Assert.False(DataStorageUtils.isModelFolder(Path.Combine(m_root, "Empty.rvt")));
            Assert.False(DataStorageUtils.isModelFolder(Path.Combine(m_root, "Plain")));
        }

        [Fact]
        public void IsWellFormedServerName_RejectsUnparsableHost()
        {
            Assert.True(DataStorageUtils.isWellFormedServerName("127.0.0.1"));
            Assert.True(DataStorageUtils.isWellFormedServerName("::1"));
            // The space makes the host unparsable.
            Assert.False(DataStorageUtils.isWellFormedServerName("bad host"));
        }

        [Fact]
        public void UriString_BracketsBareIPv6AndTrims()
        {
            // Both arguments are trimmed and a bare IPv6 address is bracketed, while an address
            // that is already bracketed is not bracketed again.
            Assert.Equal("net.tcp://[::1]", DataStorageUtils.uriString(" net.tcp:// ", " ::1 "));
            Assert.Equal("net.tcp://[::1]", DataStorageUtils.uriString("net.tcp://", "[::1]"));
            Assert.Equal("http://server1", DataStorageUtils.uriString("http://", "server1"));
        }
    }
}
