/*
 * Runs a command-line extraction of a model file. Main times Run, which parses arguments,
 * configures log4net, loads the error-message manager, validates the input file and prepares the
 * process before RunExtraction does the work. RunExtraction reads index.json if there is one,
 * checks the file's saved format and version, and for a supported .rvt builds a job that it hands
 * to the client communicator together with a LogConvertor, which forwards status reports to the
 * document-structure task. Static fields hold the logger, the console control handler, the output
 * paths and the per-process copies of the input folder that the finally block deletes. The
 * returned ErrorCodes value becomes the exit code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Reflection.Emit;
using Autodesk.ExtractorUtility;
using Autodesk.ExtractorUtility.Log;
using Autodesk.BlueGlue.Performance;
using Autodesk.BlueGlue.SystemRecovery;
using Autodesk.Revit.IO;
using ExtractorToolkitInterop;
using log4net;

namespace Autodesk.RevitExtractor
{
    public class Program
    {
        /// <summary>
        /// Kept in a static field so the delegate given to SetConsoleCtrlHandler stays referenced
        /// and is not collected while native code can still call it.
        /// </summary>
        private static Win32.ConsoleCtrlDelegate _handler;
        /// <summary>
        /// Null until ConfigLogger runs, which is why Main uses null-conditional calls: Run can
        /// return earlier, for example on bad arguments.
        /// </summary>
        private static ILog log;

        /// <summary>
        /// Folders created by CopySourceRvtFiles; RunExtraction's finally block deletes each listed
        /// folder whether or not the extraction succeeded.
        /// </summary>
        private static List<string> s_copiedFolderList = new List<string>();
        /// <summary>
        /// Set by RunExtraction to the directory of index.json; outputFolder is its "output"
        /// subfolder.
        /// </summary>
        private static string outputRoot = null;
        private static string outputFolder = null;

        /// <summary>
        /// Filled by ParseArguments; ValidateInputArguments later replaces RVTFilePath with the
        /// absolute path.
        /// </summary>
        private class Arguments
        {
            public bool DebugClient;
            public string RCEPath;
            public string IndexjsonPath;
            public string RVTFilePath;
            public string LogPath;
            public string JournalPath;
        }

        /// <summary>
        /// Console control callback registered in CleanUpRuntimeEnv; for every event type it ends
        /// by killing the child client processes so none outlive the extractor.
        /// </summary>
        private static bool Handler(Win32.CtrlTypes sig)
        {
            switch (sig)
            {
                case Win32.CtrlTypes.CTRL_C_EVENT:
                    break;
                case Win32.CtrlTypes.CTRL_BREAK_EVENT:
                    break;
                case Win32.CtrlTypes.CTRL_CLOSE_EVENT:
                    break;
                case Win32.CtrlTypes.CTRL_LOGOFF_EVENT:
                    break;
                case Win32.CtrlTypes.CTRL_SHUTDOWN_EVENT:
                    break;
            }

            KillClients();

            // Allow the other handlers to process the interrupt
            return true;
        }

        /// <summary>
        /// The total run time and the exit code are logged after Run returns, and the elapsed time
        /// is also written as a metrics line.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;

            DateTime start_time = DateTime.UtcNow;
            ErrorCodes err = Run(args);
            TimeSpan runtime = DateTime.UtcNow - start_time;
            log?.InfoFormat("Total Time: {0}", runtime.ToString());
            // The elapsed time is truncated to whole milliseconds, so a run of 1234.9 ms is
            // written as 1234.
            TranslationWorkerLogger.WriteLog("[[extractor-metrics]]:{\"rvt-ElapsedTime\":\"" + (long)runtime.TotalMilliseconds + "\"}");
            if (err != ErrorCodes.OK)
            {
                log?.InfoFormat("RevitExtractor exit with error code {0}({1}).", err, (int)err);
            }
            else
            {
                log?.InfoFormat("RevitExtractor exit with code {0}({1}).", err, (int)err);
            }
            return (int)err;
        }

        /// <summary>
        /// Mono.Options removes recognized options wherever they appear and returns the other
        /// tokens: the first is the index.json path or folder and the second the input file, and
        /// any beyond two are ignored. A missing log path falls back to
        /// ConvertionOptions.DEFAULT_LOG_PATH, while the RCE and journal paths stay null.
        /// </summary>
        private static Arguments ParseArguments(string[] args)
        {
            var debugClient = false;
            string rcePath = null;
            string logPath = null;
            string journalPath = null;

            var options = new Mono.Options.OptionSet() {
                { "rcePath=|RCEPath=", "RCE path", path => rcePath = path },
                { "logPath=|LogPath=", "log path folder", path => logPath  = path },
                { "journalPath=|JournalPath=", "journal path folder", path => journalPath  = path },
                { "debugclient", "debug client", debug => debugClient = debug != null }
            };

            List<string> remains;
            try
            {
                remains = options.Parse(args.ToArray());
            }
            catch (Mono.Options.OptionException e)
            {
                // Option errors such as a missing value after -rcePath are rethrown as
                // InvalidArgumentException, which Run turns into WRONG_PARAMETERS.
                throw new InvalidArgumentException("Invalid Additional Arguments: " + e.Message);
            }

            // For example, "C:\job model.rvt -logPath C:\logs" leaves two positional tokens and
            // passes, while "model.rvt -logPath C:\logs" leaves one and fails.
            if ( remains.Count < 2 )
            {
                throw new InvalidArgumentException("Invalid Arguments - Usage: RevitExtractor.exe <index.json path / folder>  <input file path> [-RCEPath rcePath] [-LogPath logPath] [-journalPath journalPath] [-debugclient]");
            }

            return new Arguments
            {
                IndexjsonPath = remains[0],
                RVTFilePath = remains[1],
                RCEPath = rcePath,
                DebugClient = debugClient,
                LogPath = logPath ?? ConvertionOptions.DEFAULT_LOG_PATH,
                JournalPath = journalPath,
            };
        }

        /// <summary>
        /// The two GlobalContext properties are set before Configure so the XML configuration read
        /// from the application config file can resolve them when it builds its appenders.
        /// </summary>
        private static void ConfigLogger(string commitHash, string logPath)
        {
            GlobalContext.Properties["commitHash"] = commitHash;
            GlobalContext.Properties["logPath"] = logPath;
            log4net.Config.XmlConfigurator.Configure();
            log = LogManager.GetLogger(typeof(Program));
        }

        /// <summary>
        /// Only the existence of the input file is checked; on success RVTFilePath becomes the
        /// absolute path, so the later steps and the job get a full path.
        /// </summary>
        private static ErrorCodes ValidateInputArguments(Arguments arguments)
        {
            var rvt = new FileInfo(arguments.RVTFilePath);
            if (!rvt.Exists)
            {
                log.Error("Seed RVT file cannot be found: " + rvt.FullName);
                return ErrorCodes.FILE_DOESN_T_EXISTS;  //can't continue if there is no input file
            }
            string fullPath = rvt.FullName;

            arguments.RVTFilePath = fullPath;

            string version = GetVersionName();
            log.InfoFormat("Application Version: {0}", version);
            log.InfoFormat("         Input File: {0}", fullPath);
            // The size is in units of 1024 squared bytes: a 5,242,880-byte file logs as 5MB.
            log.InfoFormat("          File Size: {0}", (rvt.Length / Math.Pow(1024, 2)).ToString() + "MB");
            if (arguments.RCEPath != null)
                log.InfoFormat(" Specified RCE path: {0}", arguments.RCEPath);

            return ErrorCodes.OK;
        }

        /// <summary>
        /// Must run after ConfigLogger because it logs through the static logger; on success it has
        /// killed leftover clients and installed both the unhandled-exception handler and the
        /// console control handler.
        /// </summary>
        private static ErrorCodes CleanUpRuntimeEnv()
        {
            // When another instance is already running, this one brings that window forward and
            // returns an error, so Run stops before the extraction without killing clients or
            // installing the handlers below.
            var prior = PriorProcess();
            if (prior != null)
            {
                Win32.ShowWindowAsync(prior.MainWindowHandle, 1);
                log.InfoFormat("RevitExtractor instance is already running");
                return ErrorCodes.FILE_WAS_NOT_EXTRACTED;
            }

            // Load runtime environment
            KillClients();
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            // The delegate is stored in the static field before registration so it stays
            // referenced for the life of the process.
            _handler += new Win32.ConsoleCtrlDelegate(Handler);
            Win32.SetConsoleCtrlHandler(_handler, true);

            log.InfoFormat("    Resume On Error: {0}", Config.ResumeOnError);
            log.InfoFormat("Time Keeper Enabled: {0}", Config.TimeKeeperEnabled);
            log.InfoFormat("        WER Enabled: {0}", Config.WerEnabled);

            return ErrorCodes.OK;
        }

        /// <summary> Schedule and execute extraction work jobs. </summary>
        /// <returns> The exit code. </returns>
        private static ErrorCodes RunExtraction(string rvtFilePath, string indexJsonPath, string RCEPath, string logPath, string journalPath,
            ErrorMessageManager emm)
        {
            var err = ErrorCodes.OK;

            // A path that already contains "index.json" is used as the file, and any other path is
            // treated as a folder, so "C:\job" becomes "C:\job\index.json". The output root is
            // that file's directory whether or not the file exists.
            if (!indexJsonPath.Contains("index.json"))
            {
                indexJsonPath = Path.Combine(indexJsonPath, "index.json");
            }
            var indexJson = new FileInfo(indexJsonPath);
            outputRoot = indexJson.DirectoryName;
            outputFolder = Path.Combine(outputRoot, "output");

            // Since the output folder will be archived into the zip bubble, it has to be purged first.
            // It cannot be killed before the job is done because the worker still needs it to export the preview bubbles.
            FileSystem.CleanDir(outputFolder);

            log.InfoFormat("        Output Root: {0}", outputRoot);

            // A missing index.json is allowed: indexJsonObj stays null, the dwfx and svf
            // parameters are left out, and the skeleton bubble is still written in finally.
            IndexJson indexJsonObj = indexJson.Exists ? IndexJson.LoadFrom(indexJson.FullName) : null;
            if (indexJsonObj != null)
            {
                log.InfoFormat("         index.json: {0}", indexJsonObj.ToString());
                log.InfoFormat("    Export 2D Views: {0}", indexJsonObj.Has2DViewing);
                log.InfoFormat("    Export 3D Views: {0}", indexJsonObj.Has3DViewing);
            }
            else
            {
                log.Info("No index.json provided, default settings will be used.");
            }

            // Created before the try so the finally block can always write the bubble and so
            // version and format errors can be attached to it as messages.
            var documentTask = new DocumentStructureTask(rvtFilePath, outputRoot, emm);
            // Redirects TMP and TEMP for this process; the returned path decides whether finally
            // removes the folder.
            string tempRoot = ResetTempRoot();
            // Path.GetTempPath reads TMP first, so this logs the redirected folder when the reset
            // worked.
            log.InfoFormat("          Temp Root: {0}", Path.GetTempPath());

            try
            {
                bool spoolerHasStarted = SystemService.StartSpoolerService();
                log.InfoFormat("Spooler service started: {0}", spoolerHasStarted);

                var rce = RCEClientCommunicator.Instance;

                if (Config.WerEnabled)
                {
                    // Recovery is registered only when initialization succeeds; a failure is
                    // logged as a warning and extraction continues.
                    if (AppRecovery.Initialize())
                    {
                        AppRecovery.Register(false);
                    }
                    else
                    {
                        log.Warn("Failed to enable Error Recovery.");
                    }
                }

                RevitFileInfo info = null;
                var indexMinVersion = Config.EarliestRevitFileVersion;
                var indexMaxVersion = Config.LatestRevitFileVersion;
                // A null result and a NotSupportedException both mean an unreadable version, while
                // an InvalidOperationException reports the minimum supported version. In every
                // failing case info stays null, so no job runs, but the error still reaches the
                // bubble.
                try
                {
                    info = RvtVersionChecker.GetFileInfo(rvtFilePath);
                    if (info == null)
                    {
                        throw new NotSupportedException();
                    }
                }
                catch (NotSupportedException) //invalid rvt file version
                {
                    documentTask.AddMessage(new GeometryNodeMessage(GeometryNodeMessageType.Error, ErrorCodes.INVALID_REVITFILE_VERSION));
                    err = ErrorCodes.INVALID_REVITFILE_VERSION;
                }
                catch (InvalidOperationException) //file version is not supported
                {
                    documentTask.AddMessage(new GeometryNodeMessage(GeometryNodeMessageType.Error, ErrorCodes.INVALID_REVITFILE_VERSION_V2, indexMinVersion.ToString()));
                    err = ErrorCodes.INVALID_REVITFILE_VERSION_V2;
                }
                Language language = Language.English_USA;
                if (info != null)
                {
                    // Format is parsed as an integer; non-numeric text gives -1, which skips the
                    // RVTVersion property and is still passed to the version checks below.
                    int rvtVersion = GetRvtFileSavedVersion(info);
                    if (rvtVersion > 0)
                    {
                        documentTask.Receive(new StatusReportMsg() { Message = "DSM_DocumentInformation", FileProps = new Dictionary<string, string>() { { "RVTVersion", rvtVersion.ToString() } } });
                    }

                    // The extension comes from the path the file was last saved under, not from
                    // the input path, so the input is classified by its saved name.
                    var fileExt = FileSystem.GetFileExtension(info.LastSavedPath).ToLower();
                    if (fileExt.Equals(".rte"))
                    {
                        documentTask.AddMessage(new GeometryNodeMessage(GeometryNodeMessageType.Error, ErrorCodes.UNSUPPORTED_FORMAT_TEMPLATE));
                        err = ErrorCodes.UNSUPPORTED_FORMAT_TEMPLATE;
                    }
                    else if (fileExt.Equals(".rft"))
                    {
                        documentTask.AddMessage(new GeometryNodeMessage(GeometryNodeMessageType.Error, ErrorCodes.UNSUPPORTED_FORMAT_FAMILYTEMPLATE));
                        err = ErrorCodes.UNSUPPORTED_FORMAT_FAMILYTEMPLATE;
                    }
                    else if (fileExt.Equals(".rfa"))
                    {
                        documentTask.AddMessage(new GeometryNodeMessage(GeometryNodeMessageType.Error, ErrorCodes.UNSUPPORTED_FORMAT_FAMILY));
                        err = ErrorCodes.UNSUPPORTED_FORMAT_FAMILY;
                    }
                    else if (fileExt.Equals(".rvt"))
                    {
                        TranslationWorkerLogger.WriteLog("[[extractor-metrics]]:{\"rvt-VersionNumber\":\"" + rvtVersion + "\"}");
                        // Versions are compared as integers against the configured bounds; with
                        // bounds of 2019 and 2024, a file of 2018 gets
                        // INVALID_REVITFILE_VERSION_V2 and one of 2025 gets
                        // INVALID_REVITFILE_VERSION_2024.
                        if (rvtVersion < indexMinVersion)
                        {
                            log.ErrorFormat("RevitExtractor doesn't support the Revit file version {0} which is older than Revit {1}.", info.Format, indexMinVersion);
                            documentTask.AddMessage(new GeometryNodeMessage(GeometryNodeMessageType.Error, ErrorCodes.INVALID_REVITFILE_VERSION_V2, indexMinVersion.ToString()));
                            err = ErrorCodes.INVALID_REVITFILE_VERSION_V2;
                        }
                        else if (rvtVersion > indexMaxVersion)
                        {
                            log.ErrorFormat("RevitExtractor doesn't support the Revit file version {0} which is later than Revit {1}.", info.Format, indexMaxVersion);
                            documentTask.AddMessage(new GeometryNodeMessage(GeometryNodeMessageType.Error, ErrorCodes.INVALID_REVITFILE_VERSION_2024));
                            err = ErrorCodes.INVALID_REVITFILE_VERSION_2024;
                        }
                        else
                        {
                            //Revit version is valid.
                            language = info.LanguageWhenSaved;
                            log.Info("Revit file saved language:" + info.LanguageWhenSaved.ToString());

                            // Reached only for a supported .rvt; the job carries the input file,
                            // output locations, paths and the parameters that
                            // RvtExportOptionsHelper turns into export options.
                            SubmitJobMsg submitJob = new SubmitJobMsg();
                            string name = String.Empty;
                            submitJob.Inputs.Add(new InputFile() { Path = rvtFilePath });
                            if (String.IsNullOrEmpty(name))
                            {
                                var file = new FileInfo(rvtFilePath);
                                name = file.Name.Substring(0, file.Name.Length - 4); // remove .rvt
                            }

                            submitJob.Output = outputFolder;
                            submitJob.OutputRoot = outputRoot;
                            submitJob.IndexJsonFile = indexJson.FullName;
                            submitJob.RCEPath = RCEPath;
                            submitJob.LogPath = logPath;

                            string rvtFilePathType = ExtractorConstants.OtherPath;
                            // The central path is upper-cased and tested with Contains in the
                            // order A360, BIM360, ACC, so the first match wins; a null or empty
                            // central path keeps OtherPath.
                            if (info.CentralPath != null && info.CentralPath.Length > 0)
                            {
                                if (info.CentralPath.ToUpper().Contains(ExtractorConstants.A360Path))
                                {
                                    rvtFilePathType = ExtractorConstants.A360Path;
                                }
                                else if (info.CentralPath.ToUpper().Contains(ExtractorConstants.BIM360Path))
                                {
                                    rvtFilePathType = ExtractorConstants.BIM360Path;
                                }
                                else if (info.CentralPath.ToUpper().Contains(ExtractorConstants.ACCPath))
                                {
                                    rvtFilePathType = ExtractorConstants.ACCPath;
                                }
                            }

                            TranslationWorkerLogger.WriteLog("[[extractor-metrics]]:{\"rvt-FilePathType\":\"" + rvtFilePathType + "\"}");

                            // Only the three cloud classifications add isCloudModel; for OtherPath
                            // the parameter is absent rather than false.
                            if (rvtFilePathType.Equals(ExtractorConstants.A360Path) || rvtFilePathType.Equals(ExtractorConstants.BIM360Path) || rvtFilePathType.Equals(ExtractorConstants.ACCPath))
                            {
                                submitJob.Parameters.Add("isCloudModel", true);
                            }

                            if (indexJsonObj != null)
                            {
                                submitJob.Parameters.Add("dwfx", indexJsonObj.Has2DViewing);
                                submitJob.Parameters.Add("svf", indexJsonObj.Has3DViewing);
                            }

                            submitJob.Parameters.Add("svfGeometryPackSize", Config.SvfGeometryPackSize);
                            submitJob.Parameters.Add("rvtlanguage", language.ToString());
                            submitJob.Parameters.Add("fileSavedVersion", rvtVersion);
                            submitJob.Parameters.Add("exportInstanceofAttribute", Config.ExportInstanceofAttribute);
                            submitJob.Parameters.Add("rasterImageType", Config.RasterQualityType2D);

                            // The journal path and the temp root replace what BuildFrom produced
                            // only when they are set.
                            var exportOptions = RvtExportOptionsHelper.BuildFrom(submitJob);
                            if (!String.IsNullOrEmpty(journalPath))
                            {
                                exportOptions.JournalPath = journalPath;
                            }

                            if (!String.IsNullOrWhiteSpace(tempRoot))
                            {
                                exportOptions.TempRoot = tempRoot; // overwrite with new temp folder
                            }

                            // Each run gets a fresh GUID for the document in its export options.
                            exportOptions.DocGUID = Guid.NewGuid().ToString();

                            // Parallelism computes the process count from the index settings and
                            // the input file; above one, the input folder is copied once per extra
                            // process before the job starts, so 3 processes create copies for
                            // indexes 1 and 2.
                            int processNmu = (new Parallelism(indexJsonObj)).Calculate(rvtFilePath);
                            bool hasMultipeProcess = processNmu > 1;
                            exportOptions.ProcessNum = processNmu;

                            if (hasMultipeProcess)
                            {
                                var inputFolder = FileSystem.GetRootTranslationFolder(rvtFilePath, indexJsonObj != null ? indexJsonObj.FilePath : string.Empty);
                                CopySourceRvtFiles(inputFolder, processNmu);
                            }

                            // Status reports from the job pass through LogConvertor into
                            // documentTask, so its messages and properties end up in the bubble;
                            // the result of Run becomes the extraction error code.
                            rce.OnNewJob(new LogConvertor(documentTask), exportOptions);
                            err = rce.Run();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception inside the try, including one from copying folders or running the
                // client, is logged and turns into FILE_WAS_NOT_EXTRACTED.
                log.Fatal("Failed to run Revit Extractor.", ex);
                err = ErrorCodes.FILE_WAS_NOT_EXTRACTED;
            }
            finally
            {
                // Writing is skipped when the bubble file already exists. With index.json loaded,
                // the bubble is written only when the property database storage type is not
                // CompactMeshMappingFile, and the argument marks success only when err is OK.
                if (!File.Exists(documentTask.SkeletonBubblePath))
                {
                    if ((indexJsonObj == null || (indexJsonObj != null && indexJsonObj.PropertyDbStorageType != PropertyDbStorageType.CompactMeshMappingFile)))
                    {
                        // write the skeleton bubble even if there are errors (indexJson == null) it doesnt matter to write but
                        // we have to write the skelton bubble if extraction is success(indexJson != null && err == ErrorCods.OK)
                        documentTask.SaveBubble(err == ErrorCodes.OK);
                    }
                }

                // Attributes are reset first so read-only copied files do not block the recursive
                // delete; an IOException leaves the folder in place and is only logged.
                foreach (var folder in s_copiedFolderList)
                {
                    if (Directory.Exists(folder))
                    {
                        SetAttributesNormal(new DirectoryInfo(folder));
                        try
                        {
                            Directory.Delete(folder, true);
                        }
                        catch (IOException e)
                        {
                            log.Warn(string.Concat("Cannot delete copied Revit file folder: ", folder, "."), e);
                        }
                    }
                }

                // tempRoot may be the global temp path after a failed reset, in which case it is
                // left in place.
                if (null != tempRoot && tempRoot != Path.GetTempPath())
                {
                    try
                    {
                        ClearTempRoot(new DirectoryInfo(tempRoot));
                    }
                    catch (Exception e)
                    {
                        log.Warn(string.Concat("Cannot clear temp root folder ", tempRoot, " for ", Config.ExecutorAssembly.GetName().Name, "."), e);
                    }
                }
            }
            return err;
        }

        /// <summary> Execute the extractor program with arguments. </summary>
        /// <returns> The exit code. </returns>
        private static ErrorCodes Run(string[] args)
        {
            Arguments arguments;
            try
            {
                arguments = ParseArguments(args);
            }
            catch (InvalidArgumentException ex)
            {
                TranslationWorkerLogger.WriteLog("Wrong arguments: " + ex.Message);
                return ErrorCodes.WRONG_PARAMETERS;
            }

            // First() throws if the assembly has no informational version attribute; the value is
            // used as the commit hash for the logger context and the metrics line.
            var informational = (Assembly.GetAssembly(typeof(Program)).GetCustomAttributes(
                typeof(AssemblyInformationalVersionAttribute), false))
                .Cast<AssemblyInformationalVersionAttribute>().First();
            var commitHash = informational.InformationalVersion;
            ConfigLogger(commitHash, arguments.LogPath);

            ErrorMessageManager emm;
            try
            {
                // A failure to load the messages ends the run with CANT_BE_READ before the input
                // file is even checked.
                emm = ErrorMessageManager.Load();
            }
            catch (Exception e)
            {
                var message = ExceptionMessageBuilder.CreateMessage("Failed to load ErrorMessageManager.", e);
                log.Error(message, e);
                return ErrorCodes.CANT_BE_READ;
            }

            // Only ever sets the flag to true; without the switch, DebugConfig keeps whatever
            // value it already has.
            if (arguments.DebugClient)
            {
                DebugConfig.DebugClient = true;
            }

            var err = ValidateInputArguments(arguments);
            if (err != ErrorCodes.OK)
            {
                return err;
            }

            err = CleanUpRuntimeEnv();
            if (err != ErrorCodes.OK)
            {
                return err;
            }

            TranslationWorkerLogger.WriteLog("[[extractor-metrics]]:{\"rvt-BuildCommit\":\"" + commitHash + "\"}");

            err = RunExtraction(arguments.RVTFilePath, arguments.IndexjsonPath, arguments.RCEPath, arguments.LogPath, arguments.JournalPath, emm);

            // The performance event factory is shut down only after RunExtraction returns; the
            // early returns above do not reach it.
            var factory = PerfEventFactory.GetFactory();
            factory.shutdown();
            return err;
        }

        /// <summary>
        /// Recurses into subfolders before handling the files of the current folder; a file whose
        /// attributes can't be changed is passed over silently, leaving the caller's delete to try
        /// anyway.
        /// </summary>
        private static void SetAttributesNormal(DirectoryInfo dir)
        {
            foreach (var subDir in dir.GetDirectories())
            {
                SetAttributesNormal(subDir);
            }

            foreach (var file in dir.GetFiles())
            {
                try
                {
                    if (null != file && file.Exists)
                    {
                        file.Attributes = FileAttributes.Normal;
                    }
                }
                catch (Exception) //File may be locked if revit is still running
                {
                    //Something is still running, delete will probably fail
                }
            }
        }

        /// <summary>
        /// Index 0 is left for the original input folder, and indexes 1 to processNmu-1 each get a
        /// fresh copy. An existing folder at that root is deleted first, and the root is recorded
        /// before copying so a partly copied folder is still removed later. Nothing is copied when
        /// the input folder is missing or processNmu is 1 or less.
        /// </summary>
        private static void CopySourceRvtFiles(string inputFolder, int processNmu)
        {
            for (int i = 1; i < processNmu; i++)
            {
                if (Directory.Exists(inputFolder))
                {
                    var root = FileSystem.GetProcessRootFolder(inputFolder, i);
                    if (Directory.Exists(root))
                    {
                        SetAttributesNormal(new DirectoryInfo(root));
                        Directory.Delete(root, true);
                    }

                    s_copiedFolderList.Add(root);
                    DirectoryCopy(inputFolder, root, true);
                }
            }
        }

        /// <summary>
        /// Recursive copy that creates destination folders as needed; files are copied without
        /// overwrite, so a file already at the destination throws an IOException.
        /// </summary>
        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            var dir = new DirectoryInfo(sourceDirName);
            var dirs = dir.GetDirectories();

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceDirName);
            }

            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            var files = dir.GetFiles();
            foreach (var file in files)
            {
                var tempPath = Path.Combine(destDirName, file.Name);
                file.CopyTo(tempPath, false);
            }

            if (copySubDirs)
            {
                foreach (var subdir in dirs)
                {
                    var tempPath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, tempPath, copySubDirs);
                }
            }
        }

        /// <summary>
        /// Logs the exception with a stack-trace hash and kills the clients so child processes do
        /// not outlive a crash of this process.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
           var exception = e.ExceptionObject as Exception;
            var message = ExceptionMessageBuilder.CreateMessage("Unhandled Exception in Revit Extractor", exception, exception.GetStackTraceHashCode());
            log.Error("Unhandled Exception in Revit Extractor: " + message, exception);

            KillClients();
        }

        /// <summary>
        /// Returns the first other process with this executable's process name, whatever its
        /// arguments or owner, or null when this is the only one.
        /// </summary>
        private static Process PriorProcess()
        {
            var curr = Process.GetCurrentProcess();
            var allprocess = Process.GetProcessesByName(curr.ProcessName);
            foreach (var p in allprocess)
            {
                if (p.Id != curr.Id)
                {
                    return p;
                }
            }

            return null;
        }

        /// <summary>
        /// Each client gets up to 60 seconds to exit after Kill; any still found afterwards are
        /// only counted in the debug log.
        /// </summary>
        private static void KillClients()
        {
            Process[] clients = Process.GetProcessesByName("RevitExtractor_Client");
            foreach (var client in clients)
            {
                client.Kill();
                client.WaitForExit(60000);
                log.DebugFormat("{0} is killed", client.ProcessName);
            }
            clients = Process.GetProcessesByName("RevitExtractor_Client");
            if (clients.Length > 0)
            {
                log.Debug("Clients not killed, count: " + clients.Length);
            }
        }

        /// <summary>
        /// Null or missing folders are ignored; attributes are normalized and any delete failure is
        /// swallowed, so the caller never sees an error from a locked folder.
        /// </summary>
        private static void ClearTempRoot(DirectoryInfo folder)
        {
            if (folder == null || !folder.Exists)
                return;

            SetAttributesNormal(folder);

            try
            {
                folder.Delete(true);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Clears and recreates the configured temp root, then points TMP and TEMP at it for this
        /// process and for child processes started later that inherit its environment. On failure
        /// the global temp path is returned, which RunExtraction's finally block recognizes and
        /// leaves alone.
        /// </summary>
        private static string ResetTempRoot()
        {
            // redirect temp root folder path
            DirectoryInfo folder = new DirectoryInfo(Config.TempRoot);
            try
            {
                ClearTempRoot(folder);
                folder.Create();

                Environment.SetEnvironmentVariable("TMP", folder.FullName, EnvironmentVariableTarget.Process);
                Environment.SetEnvironmentVariable("TEMP", folder.FullName, EnvironmentVariableTarget.Process);
                return folder.FullName;
            }
            catch (Exception e)
            {
                log.Warn("Cannot reset temp root folder for " + Config.ExecutorAssembly.GetName().Name + " to " + folder.FullName + ".", e);

                // fallback to the global temp folder
                return Path.GetTempPath();
            }
        }

        /// <summary>
        /// Returns this assembly file's product version, "Unknown" when no version info object is
        /// returned, or an empty string when reading it throws.
        /// </summary>
        private static string GetVersionName()
        {
            string version = string.Empty;
            try
            {
                FileVersionInfo info = FileVersionInfo.GetVersionInfo(typeof(Program).Assembly.Location);
                version = info != null ? info.ProductVersion : "Unknown";
            }
            catch (Exception e)
            {
                log.Warn("Failed to get the version name.", e);
            }
            return version;
        }

        /// <summary>
        /// A null info, a null Format or non-numeric text returns -1; "2022" gives 2022.
        /// </summary>
        private static int GetRvtFileSavedVersion(RevitFileInfo rvtFileInfo)
        {
            var rvtYear = 0;
            
            if (!int.TryParse(rvtFileInfo?.Format, out rvtYear))
            {
                return -1;
            }
            return rvtYear;
        }
    }

    /// <summary>
    /// Adapter handed to the client communicator: Start and Stop do nothing, and each progress
    /// report is logged in one of two ways and then forwarded to the receiver.
    /// </summary>
    internal class LogConvertor: Convertor
    {
        private readonly IMessageReceiver _receiver;

        private static readonly log4net.ILog _log = log4net.LogManager.GetLogger(typeof(LogConvertor));

        public LogConvertor(IMessageReceiver msgReceiver)
        {
            // The receiver is required, so a null fails at construction rather than on the first
            // report.
            _receiver = msgReceiver ?? throw new ArgumentNullException(nameof(msgReceiver));
        }

        public override void Start() { }

        public override void Stop() { }

        protected override void ReportProgress(StatusReportMsg report)
        {
             // Reports flagged for collection go to the translation worker log, the rest are
             // written as JSON through log4net, and both kinds are then forwarded to the receiver.
             if (report.IsCollecToBDP)
            {
                TranslationWorkerLogger.WriteLog(report);
            }
            else
            {
                // Unlike all other types of status message, the BDP status message is not logged
                // due to its redundancy with the TranslationWorkderLogger message.
                _log.Info(MessageFactory.ToJson(report));
            }

            _receiver.Receive(report);
        }
    }
}
