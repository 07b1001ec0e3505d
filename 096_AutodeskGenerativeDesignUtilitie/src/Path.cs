using System;
using System.IO;

namespace Autodesk.GenerativeDesign.Utilities
{
    // Path utility functions
    public static class Path
    {
        /// <summary>
        /// This method returns the scripts directory path and creates it if it doesn't exist.
        /// </summary>
        public static string GetGenerativeDesignScriptsDirectory(bool createDirectory)
        {
            // The folder name comes from the registry via Registry.UserDocuments, so this path can
            // change per install; with the default it is Documents\GARDENIA Generative Design.
            var userDocPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Autodesk.GenerativeDesign.Utilities.Registry.UserDocuments);
            if (createDirectory && !Directory.Exists(userDocPath))
            {
                Directory.CreateDirectory(userDocPath);
            }
            return userDocPath;
        }

        /// <summary>
        /// The directory where generative design puts user scripts in a machine.
        /// </summary>
        public static string GenerativeDesignScriptsDirectory => GetGenerativeDesignScriptsDirectory(false);

        /// <summary>
        /// The directory where generative design puts sample scripts in a machine.
        /// </summary>
        public static string CommonSamplesDirectory
        {
            get
            {
                var commonDocPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                var path = System.IO.Path.Combine(commonDocPath, "Autodesk", "AECGD", "Revit", Autodesk.GenerativeDesign.Utilities.Registry.Samples);
                return path;
            }
        }

        /// <summary>
        /// Where GD stores non-graph files - e.g., migration log, feedback panel/manager cache etc.
        /// </summary>
        public static string UserRoamingDataDirectory => System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Autodesk.GenerativeDesign.Utilities.Registry.ProductNameShort);

        /// <summary>
        /// Gets the complete path for the localized system directory
        /// These are created by the installer.
        /// </summary>
        /// <param name="commonSamplesDirectory">The directory that contains the base resource files</param>
        /// <param name="languageFlag">The user language</param>
        /// <returns>Return the path for the localized resources</returns>
        public static string GetLocalizedSampleDirectory(string commonSamplesDirectory, string languageFlag)
        {
            var localizedPath = System.IO.Path.Combine(commonSamplesDirectory, languageFlag);
            // en-US is the fallback because that folder is always created with the samples; an
            // empty string means neither folder exists.
            var defaultPath = System.IO.Path.Combine(commonSamplesDirectory, "en-US");

            if (Directory.Exists(localizedPath))
            {
                return localizedPath;
            }
            else if (Directory.Exists(defaultPath))
            {
                return defaultPath;
            }

            return string.Empty;
        }

        // Dependencies folder corresponding to the given graph path
        public static string GetDependenciesDirectory(string graphPath)
        {
            var studyDir = GenerativeDesignScriptsDirectory;
            // A graph path "C:\x\Study.dyn" gives "<scripts dir>\Study.Dependencies", always under
            // the user scripts folder rather than beside the graph.
            var fileName = System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetFileName(graphPath));
            if (fileName == null)
                return "";
            var dependencyDir = System.IO.Path.Combine(studyDir, fileName) + ".Dependencies";

            return dependencyDir;
        }

        public static string GetFileDirectoryFromPath(string filePath)
        {
            if (!System.IO.File.Exists(filePath))
            {
                return "";
            }

            return System.IO.Path.GetDirectoryName(filePath);
        }

        public static string GetArchiveDirectory(string rootDir, string oldVersion)
        {
            var archiveDirectory = "";

            try
            {
                // Create the root dir i.e. where backup dirs for each version will be created
                if (!Directory.Exists(rootDir))
                {
                    Directory.CreateDirectory(rootDir);
                }

                // Only ids 1 to 19 are tried; if all exist, the last candidate path (".19") is
                // returned without being newly created, and archives then land in that existing
                // folder.
                for (int backupId = 1; backupId < MaxBackupVersions; backupId++)
                {
                    archiveDirectory = System.IO.Path.Combine(rootDir, oldVersion + "_Backup." + backupId);

                    // Create and return the archive directory path
                    if (!Directory.Exists(archiveDirectory))
                    {
                        Directory.CreateDirectory(archiveDirectory);
                        break;
                    }
                }
            }
            catch (Exception exception) when (exception is ArgumentException
            || exception is IOException
            || exception is UnauthorizedAccessException
            || exception is NotSupportedException)
            {
                // Return the empty string as path in case creation fails
                archiveDirectory = "";
            }

            // An empty string means creation failed; callers combining it with file names then
            // write relative to the working directory.
            return archiveDirectory;
        }

        #region Utility methods independent of ProductInfo

        private const int MaxBackupVersions = 20;

        /// <summary>
        /// The GENERATIVE_DESIGN_BINARIES_DIR environment variable, when set, overrides the Program
        /// Files location of the client executable.
        /// </summary>
        public static string ClientPath => System.IO.Path.Combine(System.IO.Path.Combine(System.Environment.GetEnvironmentVariable("GENERATIVE_DESIGN_BINARIES_DIR") ?? System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles), "Autodesk", Autodesk.GenerativeDesign.Utilities.Registry.ProductNameBase), "GenerativeDesignClient"), "GenerativeDesign.exe");

        #endregion Utility methods independent of ProductInfo
    }
}
