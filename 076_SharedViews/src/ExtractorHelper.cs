/*
 * Runs the external RevitExtractor executable to produce shared view data for a set of 2D and 3D
 * views. ExtractData writes index.json into the working folder, starts the process and polls it
 * every five seconds for exit or cancellation. A non-zero exit code becomes an
 * ExtractInternalException, and the finally block kills the process and tidies the folder. One
 * static Process field is shared by all calls, so only one extraction is tracked at a time;
 * OnShutdown kills it when the host closes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Revit.DB;
using Newtonsoft.Json;

namespace SharedViews
{
    internal class ExtractorHelper
    {
        private const string ExtractorProcessName = "RevitExtractor";
        private const int ExtractSuccess = 0;

        /// <summary>
        /// Set by startExtract and cleared only after a successful kill; the polling and exit code
        /// checks read it, so it must be set before they run.
        /// </summary>
        private static Process s_process = null;

        /// <summary>
        /// Returns the same folder it was given once the extractor exits with code 0; cancellation
        /// and other errors are logged and rethrown.
        /// </summary>
        public static async Task<string> ExtractData(string folder, string mainFilePath, IList<ElementId> view3dIds, IList<ElementId> view2dIds, CancellationToken token, string journalDirectory)
        {
            var extractFailed = false;
            createConfigFile(folder, view3dIds, view2dIds);
            startExtract(folder, mainFilePath);
            try
            {
                // Task.Run with the token skips the delegate if cancellation was already
                // requested; otherwise the polling loop throws OperationCanceledException at its
                // next five-second tick.
                await Task.Run(() => checkExtractPeriodically(token), token);
                checkExtractExitCode();

                return folder;
            }
            catch (OperationCanceledException)
            {
                Utility.LogJournal("User cancelled the extracting task.");
                throw;
            }
            catch (Exception e)
            {
                extractFailed = true;
                Utility.LogJournal("Exception happened when extracting data:" + e.Message + " error log is in " + folder);
                throw;
            }
            finally
            {
                // Runs on success, cancellation and failure alike, so the extractor is not left
                // running once the try is entered.
                stopExtract();
                if (!Utility.ShouldReserveIntermediateOutput())
                {
                    // The filter handed to DocManager depends on the outcome: after a failure it
                    // matches extractor log files, after success the JSON config and the output
                    // entry.
                    DocManager.ClearFilesAndSubFoldersInFolder(folder, (fileName) =>
                     {
                         return extractFailed? IsExtractorLogFile(fileName) : IsExtractorConfigFile(fileName) || IsExtractorOutoutFolder(fileName);
                     });
                }
                else if (Directory.Exists(journalDirectory))
                {
                    // When intermediate output is kept, extractor logs are also copied into the
                    // journal directory; File.Copy does not overwrite, so an existing file of the
                    // same name throws and is only logged.
                    try
                    {
                        var files = Directory.GetFiles(folder);
                        foreach (var file in files)
                        {
                            if (IsExtractorLogFile(file))
                            {
                                File.Copy(file, Path.Combine(journalDirectory, Path.GetFileName(file)));
                            }
                        }
                    }
                    catch(Exception e)
                    {
                        Utility.LogJournal("Shared View Copy Extractor Log File Exception:" + e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Counts any process named RevitExtractor on the machine, not just the one started here;
        /// if the lookup throws, it reports that none is running.
        /// </summary>
        public static bool CheckNoExtractorRunning()
        {
            bool noProcessWithName = true;
            try
            {
                var processes = Process.GetProcessesByName(ExtractorProcessName);
                noProcessWithName = processes.Length == 0 ? true : false;
            }
            catch (Exception e)
            {
                Utility.LogJournal(String.Format("SharedViews CheckNoExtractorRunning Exception : {0}", e.Message));
            }

            return noProcessWithName;
        }

        public static void OnShutdown()
        {
            stopExtract(true);
        }

        private static void createConfigFile(string folder, IList<ElementId> view3dIds, IList<ElementId> view2dIds)
        {
            try
            {
                string folderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                String path = Path.Combine(folder, "index.json");

                using (StreamWriter file = new StreamWriter(path))
                {
                    using (JsonWriter writer = new JsonTextWriter(file))
                    {
                        RevitExtractorConfig RevitExtractorConfig = new RevitExtractorConfig();
                        // A list is set only when there are ids; otherwise ViewIds stays null and
                        // its view_ids key is left out. For example, 3D ids 101 and 205 with no 2D
                        // ids give 3dviewing view_ids [101,205] and a 2dviewing object without
                        // view_ids.
                        if(view3dIds.Count > 0)
                        {
                            RevitExtractorConfig.MetaData.Parameters.DerivativeType.ThreeDViewing.ViewIds = new List<int>();
                            foreach (ElementId id in view3dIds)
                            {
                                RevitExtractorConfig.MetaData.Parameters.DerivativeType.ThreeDViewing.ViewIds.Add(id.IntegerValue);
                            }
                        }
                        if (view2dIds.Count > 0)
                        {
                            RevitExtractorConfig.MetaData.Parameters.DerivativeType.TwoDViewing.ViewIds = new List<int>();
                            foreach (ElementId id in view2dIds)
                            {
                                RevitExtractorConfig.MetaData.Parameters.DerivativeType.TwoDViewing.ViewIds.Add(id.IntegerValue);
                            }
                        }
                        JsonSerializer serializer = new JsonSerializer();
                        serializer.Serialize(writer, RevitExtractorConfig);
                    }
                }
            }
            catch (Exception e)
            {
                Utility.LogJournal("Shared View Extractor Config Copy Exception:" + e.Message);
                throw;
            }
        }

        private static ProcessStartInfo getRevitExtractorStartInfo(string folder, string mainFilePath)
        {
            // the startinfo contains info required to start the RevitExtractor.exe
            // the info contains the path to the executable file, the arguments to pass to the executable file, and some options.
            var currProcess = Process.GetCurrentProcess();
            // The base directory is that of the host process's main module, so the executable is
            // expected in a RevitExtractor subfolder there, which is also its working directory.
            var addinPath = Path.GetDirectoryName(currProcess.MainModule.FileName);
            var extractorPath = Path.Combine(addinPath, ExtractorProcessName);
            var exePath = Path.Combine(extractorPath, ExtractorProcessName + ".exe");
            var startInfo = new ProcessStartInfo
            {
                FileName = exePath,
                WorkingDirectory = extractorPath,
                Arguments = $"\"{folder}\" \"{mainFilePath}\" -rcePath \"{addinPath}\" -LogPath \"{folder}\"",
                UseShellExecute = false,
                CreateNoWindow = true
            };

            return startInfo;
        }

        private static void startExtract(string folder, string mainFilePath)
        {
            s_process = new Process();
            s_process.StartInfo = getRevitExtractorStartInfo(folder, mainFilePath);
            s_process.Start();
        }

        private static void stopExtract(bool byRevitShutDown = false)
        {
            // Nothing to do when no process was started or it has already exited; s_process is
            // then left as it is.
            if (s_process == null || s_process.HasExited)
            {
                return;
            }
            try
            {
                s_process.Kill();
                if(byRevitShutDown)
                {
                    Utility.LogJournal("Extractor was killed by Revit Shutdown");
                }
                s_process?.Dispose();
                s_process = null;
            }
            catch (Exception e)
            {
                Utility.LogJournal("Exception happened when killing the extractor: " + e.Message);
            }
        }

        /// <summary>
        /// check whether extracting succeeds or not in a loop until receive user cancelling task or the extracting process exits.
        /// </summary>
        /// <param name="token"></param>
        private static void checkExtractPeriodically(CancellationToken token)
        {
            // WaitForExit(5000) returns true once the process exits, so a cancel request is
            // noticed within about five seconds.
            while (!s_process.WaitForExit(5000))
            {
                token.ThrowIfCancellationRequested();
            }
        }

        private static void checkExtractExitCode()
        {
            // Any exit code other than 0 becomes an ExtractInternalException carrying the code as
            // text, for example "3".
            if (s_process != null && s_process.ExitCode != ExtractSuccess)
            {
               throw new ExtractInternalException(s_process.ExitCode.ToString());
            }
        }

        private static bool IsExtractorLogFile(String fileName)
        {
            // Matches by substring, so any file whose name contains RevitExtractor counts as a
            // log.
            return Path.GetFileName(fileName).Contains(ExtractorProcessName);
        }
        private static bool IsExtractorConfigFile(String fileName)
        {
            // Compares the extension exactly, so index.json matches but a name ending in .JSON
            // does not.
            return Path.GetExtension(fileName) == ".json";
        }
        private static bool IsExtractorOutoutFolder(String fileName)
        {
            return Path.GetFileName(fileName) == "output";
        }
    }
}
