using Autodesk.Revit.DB;
using LMVTKInterop;
using SiteLinker.ADP;

namespace SiteLinker
{
    /// <summary>
    /// A class inherited from LMVFile class. For the topography file of .dwg format.
    /// </summary>
    public class LMVDwgFile : LMVFile
    {
        /// <summary>
        /// Created with the file, so Desktop Connector version and drive checks run at construction
        /// time.
        /// </summary>
        private AutodeskDriveWrapper drive;

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="fullPath"></param>
        public LMVDwgFile(string fullPath) : base(fullPath)
        {
            drive = new AutodeskDriveWrapper();
        }

        /// <summary>
        /// Handle work flow: first to download translated LMV, then to extract the information from LMV and store it.
        /// </summary>
        public override void Load()
        {
            // download LMV
            string outputPath = ExternalFileUtils.GetFileBasedTempFolder(FullPath);
            // Retrieval and parsing are timed separately, so each key covers only its own step.
            ADPWorker.Timer timer = new ADPWorker.Timer();
            // Translates the file through Desktop Connector into a temp folder based on this file
            // before parsing.
            drive.DownloadLMV(FullPath, outputPath);
            timer.Report(ADPWorker.Key.INFO_CLK_BUBBLE_RETRIEVE);

            timer = new ADPWorker.Timer();
            // parse LMV
            Load(outputPath);
            timer.Report(ADPWorker.Key.INFO_CLK_PARSE_LMV);
        }

        protected override void GetSize()
        {
            // The size comes from the connector property, not the local file. A missing property
            // throws from GetProperty.
            var size = drive.GetProperty(FullPath, AutodeskDriveWrapper.PropertyString.FileSize);
            this.Size = System.Double.Parse(size.ToString());
        }
    }
}
