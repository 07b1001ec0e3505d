// Stand-in for the central-model server library's shared helpers (Helper.Utils): named mutexes, host
// name checks, folder helpers, server paths of model data files, and the bundling of downloaded model
// data files into one local model file (here a plain zip archive of the files).
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Utils
{
    public static class SharedUtils
    {
        public static ISharedUtils Instance { get; } = new SharedUtilities();

        public static Mutex getMutexWithGivenName(string name)
        {
            return new Mutex(false, name);
        }

        /// <summary>True for an IPv6 address written without brackets or port.</summary>
        public static bool isPrimaryIPv6Address(string host)
        {
            IPAddress address;
            return host != null && IPAddress.TryParse(host.Trim(), out address) && address.AddressFamily == AddressFamily.InterNetworkV6;
        }

        public static bool isWellFormedServerName(string host)
        {
            if (string.IsNullOrWhiteSpace(host))
                return false;
            string name = host.Trim();
            if (isPrimaryIPv6Address(name))
                name = "[" + name + "]";
            Uri uri;
            return Uri.TryCreate("net.tcp://" + name, UriKind.Absolute, out uri);
        }
    }

    public interface ISharedUtils
    {
        bool createFolder(string folder);

        bool dumpFolder(string folder, bool recreate);

        bool GenerateRvtFileFromModelDataFolder(string modelDataFolder, DataFormatVersion formatVersion, string destinationPath, bool createLocal, bool overwrite, ModelIdentity modelIdentity, string userVisiblePath);
    }

    public class SharedUtilities : ISharedUtils
    {
        public bool createFolder(string folder)
        {
            try
            {
                Directory.CreateDirectory(folder);
                return Directory.Exists(folder);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool dumpFolder(string folder, bool recreate)
        {
            try
            {
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
                if (recreate)
                    Directory.CreateDirectory(folder);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Bundles every file of the folder into the destination file. An existing destination is
        /// replaced only with overwrite; else nothing is written and the result is false.
        /// </summary>
        public bool GenerateRvtFileFromModelDataFolder(string modelDataFolder, DataFormatVersion formatVersion, string destinationPath, bool createLocal, bool overwrite, ModelIdentity modelIdentity, string userVisiblePath)
        {
            if (!Directory.Exists(modelDataFolder) || formatVersion == DataFormatVersion.VER_ERROR)
                return false;
            if (File.Exists(destinationPath))
            {
                if (!overwrite)
                    return false;
                File.Delete(destinationPath);
            }
            string folder = Path.GetDirectoryName(Path.GetFullPath(destinationPath));
            Directory.CreateDirectory(folder);
            ZipFile.CreateFromDirectory(modelDataFolder, destinationPath);
            return true;
        }
    }

    public interface IModelPathUtils
    {
        string GetRelativeStreamPathWithModelIdentityFromModelIdentityAndStreamFileName(ModelIdentity modelIdentity, string streamFileName);
    }

    /// <summary>A data file's server path: "&lt;model GUID&gt;\&lt;file name&gt;".</summary>
    public class ModelPathUtils : IModelPathUtils
    {
        public const char Separator = '\\';

        public string GetRelativeStreamPathWithModelIdentityFromModelIdentityAndStreamFileName(ModelIdentity modelIdentity, string streamFileName)
        {
            return modelIdentity.IdentityGUID.GUID.ToString("D") + Separator + streamFileName;
        }
    }
}

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Utils
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;

    /// <summary>GZip of the data-contract form of permission data, as sent in the *_Data operations.</summary>
    public static class CompressionUtil
    {
        private static byte[] Compress<T>(T value)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(memory, CompressionMode.Compress, true))
                    new DataContractSerializer(typeof(T)).WriteObject(zip, value);
                return memory.ToArray();
            }
        }

        public static byte[] compressWorksetPermissionRecordCollection(List<PermissionRecord> records) { return Compress(records); }
        public static byte[] compressElementPermissionRecordCollection(List<PermissionRecord> records) { return Compress(records); }
        public static byte[] compressUserTable(UserTable userTable) { return Compress(userTable); }
        public static byte[] compressRequestsPack(RequestsPack requestsPack) { return Compress(requestsPack); }
    }
}
