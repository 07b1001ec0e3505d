/*
 * Builds a .collaboration archive from a folder's output subfolder. GenerateCollaborationFile
 * copies sourceFolder\output into sourceFolder\collaboration\output. The native
 * SimpleShareDataWrapper.dll then zips the collaboration folder into a file beside it. Any error
 * is journaled and rethrown.
 */
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;

namespace SharedViews
{
    public static class SimpleShareDataWrapper
    {
        [DllImport("SimpleShareDataWrapper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void SimpleShareDataWrapper_Zip(string sourceDirectoryPath, string destinationFilePath);

        public static string GenerateCollaborationFile(string sourceFolder, string fileName)
        {
            try
            {

                // Example: sourceFolder C:\work and fileName View1 give
                // C:\work\View1.collaboration, zipped from C:\work\collaboration.
                var destinationFile = Path.Combine(sourceFolder, fileName + ".collaboration");

                var destinationFolder = Path.Combine(sourceFolder, "collaboration");

                var destinationSubFolder = Path.Combine(destinationFolder, "output");

                var sourceSubFolder = Path.Combine(sourceFolder, "output");

                if (!Directory.Exists(destinationFolder))
                {
                    Directory.CreateDirectory(destinationFolder);
                }


                if (!Directory.Exists(destinationSubFolder))
                {
                    Directory.CreateDirectory(destinationSubFolder);
                }


                if (!Directory.Exists(sourceSubFolder))
                {

                    throw new DirectoryNotFoundException("Output folder not found: " + sourceSubFolder);
                }

                // Files already in the collaboration folder are kept and same-named ones
                // overwritten, so leftovers from an earlier run are archived too.
                CopyDirectory(sourceSubFolder, destinationSubFolder);


                SimpleShareDataWrapper_Zip(destinationFolder, destinationFile);


                return destinationFile;
            }
            catch (System.Exception e)
            {
                Utility.LogJournal("Exception happened when generating collaboration file: " + e.Message);
                // A bare throw keeps the original stack trace after journaling.
                throw;
            }
        }

        /// <summary>
        /// Recursive copy that handles files first and then each subdirectory, depth-first.
        /// CreateDirectory does nothing when the folder already exists.
        /// </summary>
        private static void CopyDirectory(string sourceDir, string destDir)
        {
            Directory.CreateDirectory(destDir);
            foreach (var file in Directory.GetFiles(sourceDir))
            {
                var fileName = Path.GetFileName(file);
                var destFile = Path.Combine(destDir, fileName);
                File.Copy(file, destFile, true);
            }

            foreach (var dir in Directory.GetDirectories(sourceDir))
            {
                var dirName = Path.GetFileName(dir);
                var destSubDir = Path.Combine(destDir, dirName);
                CopyDirectory(dir, destSubDir);
            }
        }
    }
}
