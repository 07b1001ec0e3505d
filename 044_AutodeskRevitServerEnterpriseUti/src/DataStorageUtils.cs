/*
 * Static helpers for the server's data storage area and host names. folderExists resolves a
 * slash-separated path under the default storage root and accepts either the root itself or an
 * existing directory that is not a model folder. isModelFolder treats a directory as a model when
 * its name ends in .rvt and it contains Model.rvt. isWellFormedServerName builds a net.tcp URI
 * through uriString and checks that it parses.
 */
using System;
using System.IO;

using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Settings;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.DataServiceHelper;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Utils;


namespace Autodesk.RevitServer.Enterprise.Utility
{
    public static class DataStorageUtils
    {
        public static string CompressedFileExtension
        {
            get { return ".gz"; }
        }

        public static string elementPermissionsTempFilePrefix()
        {
            return "ElementPermissions";
        }

        public static bool folderExists(ServiceSessionToken sessionToken, string strFolderPath)
        {
            try
            {
                IDataStorageServiceSettings dataStorageServiceSettings = new DataStorageServiceSettings();
                // Forward slashes become backslashes so the relative path joins the storage root
                // in Windows form.
                string strRelativePath = strFolderPath.Replace('/', '\\');
                string strAbsPath = Path.Combine(
                    dataStorageServiceSettings.GetDefaultStoragePath(), strRelativePath);
                // The case-insensitive compare lets a path that resolves to the root itself count
                // as an existing folder without a directory check.
                if (String.Compare(dataStorageServiceSettings.GetDefaultStoragePath(),
                    strAbsPath, true) == 0 || (Directory.Exists(strAbsPath) && !isModelFolder(strAbsPath)))
                {
                    return true;
                }

            }
            catch (Exception)
            {
                throw;
            }
            return false;
        }

        public static bool isModelFolder(string strDir)
        {
            // Returns false unless the directory exists and its name ends in .rvt in any case,
            // such as Project.RVT.
            if ((!Directory.Exists(strDir)) || (Path.GetExtension(strDir).Equals(
                ".rvt", StringComparison.InvariantCultureIgnoreCase)) == false)
            {
                return false;
            }

            string strMdlPath = Path.Combine(strDir, "Model.rvt");
            return File.Exists(strMdlPath);
        }

        //Check whether the given host is a well-formed server name
        public static bool isWellFormedServerName(string host)
        {
            string uri = uriString("net.tcp://", host);
            try
            {
                // Only the parse matters: any exception from constructing the Uri means the name
                // is not well formed.
                Uri u = new Uri(uri);
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        }

        public static string uriString(string scheme, string host)
        {
            host = host.Trim();
            if (SharedUtils.isPrimaryIPv6Address(host) && host.StartsWith("[") == false)
            {
                host = "[" + host + "]";
            }
            return scheme.Trim() + host;
        }
    }
}
