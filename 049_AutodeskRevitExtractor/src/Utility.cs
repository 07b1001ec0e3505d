using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.Revit;
using Autodesk.Revit.DB;

namespace Autodesk.ExtractorUtility
{
    /// <summary>
    /// Helpers of the extractor client: memory and duration logging, file names, file sizes, the
    /// document's project information, view types and export option tweaks.
    /// </summary>
    public static class Utility
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(Utility));

        public static string PeakMemoryUsageString(Process process)
        {
            process.Refresh();
            return string.Format(CultureInfo.InvariantCulture, "Peak physical memory usage: {0} MB, peak paged memory: {1} MB",
                process.PeakWorkingSet64 / (1024 * 1024), process.PeakPagedMemorySize64 / (1024 * 1024));
        }

        /// <summary>Logs how long the block took and the peak memory when disposed.</summary>
        public sealed class LogDurationAndPeakMemory : IDisposable
        {
            private readonly string m_what;
            private readonly Stopwatch m_watch = Stopwatch.StartNew();

            public LogDurationAndPeakMemory(string what) { m_what = what; }

            public void Dispose()
            {
                m_watch.Stop();
                Log.InfoFormat("{0} in {1}. {2}", m_what, m_watch.Elapsed, PeakMemoryUsageString(Process.GetCurrentProcess()));
            }
        }

        /// <summary>Characters not allowed in a file name are replaced by '_'.</summary>
        public static string ReplaceProhibitedChars(string name)
        {
            if (string.IsNullOrEmpty(name)) return name;
            var invalid = new HashSet<char>(Path.GetInvalidFileNameChars()) { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };
            var sb = new StringBuilder(name.Length);
            foreach (char c in name) sb.Append(invalid.Contains(c) ? '_' : c);
            return sb.ToString();
        }

        /// <summary>A view name made safe as a file name.</summary>
        public static string encodeFileName(string name) => ReplaceProhibitedChars(name)?.Trim();

        /// <summary>The file's size in MB with two decimals, e.g. "1.50" or "1.50 MB".</summary>
        public static string FileSizeInMBUnit(string filePath, bool includingUnit = true)
        {
            double mb = File.Exists(filePath) ? new FileInfo(filePath).Length / (1024.0 * 1024.0) : 0.0;
            string text = mb.ToString("0.00", CultureInfo.InvariantCulture);
            return includingUnit ? text + " MB" : text;
        }

        /// <summary>The project information parameters with a value, as name/value pairs.</summary>
        public static IList<KeyValuePair<string, string>> GetDocumentInformation(ProjectInfo projectInfo)
        {
            var result = new List<KeyValuePair<string, string>>();
            if (projectInfo == null) return result;
            foreach (Parameter parameter in projectInfo.Parameters)
            {
                string value = parameter.AsValueString();
                if (!string.IsNullOrEmpty(value))
                    result.Add(new KeyValuePair<string, string>(parameter.Definition.Name, value));
            }
            return result;
        }

        public static ExtractorToolkitInterop.ViewType ConverTo(Autodesk.Revit.DB.ViewType viewType)
            => Enum.TryParse(viewType.ToString(), out ExtractorToolkitInterop.ViewType converted) ? converted : ExtractorToolkitInterop.ViewType.Undefined;

        /// <summary>Sets the raster quality of the document's print settings used by the 2D export.</summary>
        public static bool ForceToExportWithImageQuality(Document document, RasterQualityType quality, out string error)
        {
            error = null;
            try
            {
                document.PrintManager.PrintSetup.CurrentPrintSetting.PrintParameters.RasterQuality = quality;
                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                Log.Warn("Can't set the raster quality.", ex);
                return false;
            }
        }

        /// <summary>Makes the DWFx export write the element ids of the objects it draws.</summary>
        public static void SetObjectIdFlagOfDwfExportOptions(DWFXExportOptions options, bool exportObjectIds)
        {
            options.ExportObjectData = options.ExportObjectData || exportObjectIds;
            options.ExportObjectIds = exportObjectIds;
        }

        /// <summary>For an engine without its own journal path setter: makes sure the journal folder exists.</summary>
        public static void SwitchJournalFolder(Product product, string journalFolder)
        {
            if (string.IsNullOrEmpty(journalFolder)) return;
            Directory.CreateDirectory(journalFolder);
            Log.InfoFormat("Journal folder: {0}", journalFolder);
        }
    }
}
