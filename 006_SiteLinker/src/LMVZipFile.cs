using System.IO;
using System.IO.Compression;
using LMVTKInterop;

namespace SiteLinker
{
    /// <summary>
    /// A class inherited from LMVFile class. For the topography file of .lmvzip format.
    /// </summary>
    public class LMVZipFile : LMVFile
    {
        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="fullPath"></param>
        public LMVZipFile(string fullPath) : base(fullPath)
        {
            
        }

        /// <summary>
        /// Handle work flow: first to unzip the file if .lmvzip is given, then to extract information from LMV and store it.
        /// </summary>
        public override void Load()
        {
            // unzip file
            string outputPath = System.IO.Path.GetTempPath() + System.IO.Path.GetFileNameWithoutExtension(FullPath);
            // The folder is named after the file without its extension under the temp path, so two
            // files with the same name share one folder.
            UnzipFile(outputPath);

            // parse LMV
            Load(outputPath);
        }

        /// <summary>
        /// Unzip .lmvzip file, output to the given path.
        /// </summary>
        /// <param name="outputPath">The folder path to store the unzip file.</param>
        private void UnzipFile(string outputPath)
        {
            try
            {
                using (ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(FullPath))
                {
                    // need to override it because dc python block will unzip it and save it in % temp folder and then copy files one by one
                    // and the only reason DC does this is because it can't handle long path (> 256)
                    if (Directory.Exists(outputPath))
                    {
                        Directory.Delete(outputPath, true);
                    }
                    Directory.CreateDirectory(outputPath);
                    archive.ExtractToDirectory(outputPath);
                }

            }
            catch (PathTooLongException e)
            {
                ErrorHandlingUtils errorHandler = ErrorHandlingUtils.GetInstance();
                errorHandler.ShowLinkError(ErrorType.PathTooLong, e.Message);
                throw new AbortSiteLinkException(e.Message);
            }

        }
    }
}
