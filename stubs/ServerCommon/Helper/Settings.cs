// Stand-in for the central-model server library's service settings (Helper.Settings): where the server
// keeps its models. StoragePath (set by the server replacement from its arguments) wins, then the
// appSettings key DefaultStoragePath, then <common application data>/ModelServer/Projects.
using System;
using System.Configuration;
using System.IO;

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Settings
{
    public interface IDataStorageServiceSettings
    {
        string GetDefaultStoragePath();
    }

    public class DataStorageServiceSettings : IDataStorageServiceSettings
    {
        public static string StoragePath { get; set; }

        public string GetDefaultStoragePath()
        {
            if (!string.IsNullOrEmpty(StoragePath))
                return StoragePath;
            string setting = ConfigurationManager.AppSettings["DefaultStoragePath"];
            if (!string.IsNullOrEmpty(setting))
                return setting;
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ModelServer", "Projects");
        }
    }
}
