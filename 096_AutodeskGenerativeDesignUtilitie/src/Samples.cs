using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.GenerativeDesign.Utilities
{
    public static class Samples
    {
        // This function takes care of user scripts which were auto-generated.
        public static void InitializeSamplesAndRegistry(string languageFlag)
        {
            // Move auto-generated user scripts to localized
            // archive directories if needed (e.g. app upgrade).
            var userScriptsDir = Path.GenerativeDesignScriptsDirectory;
            var userScriptDirExists = Directory.Exists(userScriptsDir);

            // This folder will also exist in programdata regardless of whether localization
            // is done or not, because the default folder "en-US" will be created anyway.
            var commonSamplesDirectory = Path.CommonSamplesDirectory;
            var productVersion = Registry.InstalledVersion;
            var userVersion = Registry.UserVersion;

            var versionStatus = Registry.IsUpgradedVersion(userVersion, productVersion);
            // Seeds the notification flag as false on first run so later reads find a stored value
            // instead of an empty string.
            if (Registry.UserNotification == String.Empty)
            {
                Registry.SetUserNotification(false);
            }

            // A downgrade is handled like an upgrade: the stored user version is overwritten and
            // user copies are archived.
            if (versionStatus != Registry.VersionStatus.Unchanged)
            {
                Registry.SetUserVersion(productVersion);
                if (userScriptDirExists)
                {
                    Registry.SetUserNotification(true);
                }
            }

            if ((versionStatus != Registry.VersionStatus.Unchanged) && userScriptDirExists)
            {
                var scriptCommonSamples = new List<string>();

                // Only the language subfolders are searched, one level deep; files directly in the
                // common samples folder are not matched.
                foreach (string directory in Directory.GetDirectories(commonSamplesDirectory))
                {
                    scriptCommonSamples.AddRange(Directory.GetFiles(directory, @"*.dyn", SearchOption.TopDirectoryOnly).Select(System.IO.Path.GetFileName));
                }

                var scriptUserScripts = Directory.GetFiles(userScriptsDir, @"*.dyn", SearchOption.TopDirectoryOnly).Select(System.IO.Path.GetFileName).ToArray();

                // Archive directory creates a versioned directory to ensure we don't overwrite an archive
                var archiveDirectory = Path.GetArchiveDirectory(System.IO.Path.Combine(Path.UserRoamingDataDirectory, "backup"), userVersion);

                // Copy matching sample studies found in user studies directory
                // to archive directory.
                ArchiveMatchingSamples(userScriptsDir, archiveDirectory,
                    scriptCommonSamples.Intersect(scriptUserScripts).GetEnumerator());
            }

            // Delete the user auto-generated scripts dir if it exists & is empty
            if (userScriptDirExists && !Directory.EnumerateFileSystemEntries(userScriptsDir).Any())
            {
                // Only removed when nothing is left, so folders holding user files or
                // failed-to-archive samples stay.
                File.DeleteDirectory(userScriptsDir, false);
            }
        }

        /// <summary>
        /// A sample's file and its ".Dependencies" folder move as a pair; the originals are only
        /// deleted once both copies succeed.
        /// </summary>
        private static void ArchiveMatchingSamples(string userStudiesDirectory, string archiveDirectory, IEnumerator<string> matchingSampleFileNames)
        {
            while (matchingSampleFileNames.MoveNext())
            {
                var fileName = matchingSampleFileNames.Current;
                var sourceFilePath = System.IO.Path.Combine(userStudiesDirectory, fileName);
                var dependenciesDirName = System.IO.Path.GetFileNameWithoutExtension(sourceFilePath) + ".Dependencies";
                var sourceFileDependenciesDirPath = System.IO.Path.Combine(userStudiesDirectory, dependenciesDirName);

                var destinationFilePath = System.IO.Path.Combine(archiveDirectory, fileName);
                var destinationDependenciesDirPath = System.IO.Path.Combine(archiveDirectory, dependenciesDirName);
                // Copy the file to the archive folder and delete the original obsolete copy.
                if (File.CopyFile(sourceFilePath, destinationFilePath)
                    && File.CopyDirectory(sourceFileDependenciesDirPath, destinationDependenciesDirPath, false))
                {
                    var deletedFile = File.DeleteFile(sourceFilePath);
                    // The dependencies folder is only deleted after the graph file is, so a failed
                    // file delete never leaves a graph without its dependencies.
                    var deletedDir = deletedFile && File.DeleteDirectory(sourceFileDependenciesDirPath, false);
                }
            }
        }
    }
}
