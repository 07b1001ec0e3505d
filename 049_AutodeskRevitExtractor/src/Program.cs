/*
 * Runs a command-line extraction worker. Main passes the arguments and a fixed version to Run,
 * which parses flags and options, sets up logging, and connects a pipe to the main process. It
 * then hooks progress, message, timeout and unhandled-exception events and enables crash recovery
 * before handing off to InitAndRunRevit. That method finds the engine install, resolves assemblies
 * from it, sets up the material library and engine, and runs the export. Reports and errors go as
 * JSON over the shared static ipcClient, so the pipe must exist before anything reports. The
 * returned integer becomes the process exit code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using Autodesk.BlueGlue.Performance;
using Autodesk.BlueGlue.SystemRecovery;
using Autodesk.ExtractorUtility;
using Autodesk.ExtractorUtility.Progress;
using Autodesk.Revit;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using log4net;
using Newtonsoft.Json;
using RevitAssemblyResolver;
using RVT2LMV;

namespace Autodesk.RevitExtractor
{
    internal static partial class Program
    {
        /// <summary>
        /// Names an optional environment variable that GetOverridePath4MaterialLibraryFolder checks
        /// first for an extra material library root.
        /// </summary>
        public const string MatLibRootEnvVarName = "MatLibRoot";
        /// <summary>
        /// A candidate material library folder is accepted only if it holds both this file and the
        /// texture folder below.
        /// </summary>
        public const string ProteinLibMatFileName = "assetlibrary_base.adsklib";
        public const string ProteinLibTextureFolderName = "assetlibrary_base.fbm";

        /// <summary>
        /// Stays null until ConfigureLogger runs, which is why Run's catch and Main use log?. here.
        /// </summary>
        private static ILog log = null;
        /// <summary>
        /// Built once in Run and read by every later step; InitAndRunRevit and InitRevit also write
        /// RCEPath and TempRoot back into it.
        /// </summary>
        private static ConvertionOptions options = null;
        /// <summary>
        /// Null until ConnectPipeToMainProcess; Report calls it without a null check, so nothing
        /// may report before the pipe is connected.
        /// </summary>
        private static Autodesk.ExtractorUtility.IPCClient ipcClient = null;
        private static ExtractionStatus extractionStatus = null;

        /// <summary>
        /// Win32 INI reader imported from kernel32 with Unicode strings.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern uint GetPrivateProfileString(
           string lpAppName,
           string lpKeyName,
           string lpDefault,
           StringBuilder lpReturnedString,
           uint nSize,
           string lpFileName);

        /// <summary>
        /// The corrupted-state attribute lets Run's catch see exceptions such as access violations,
        /// which .NET Framework otherwise never delivers to managed catch blocks.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        [System.Security.SecurityCritical]
        private static int Run(string[] args, string rvtVersion)
        {
            // With no arguments it returns -2 before any logging or pipe setup.
            if (args.Length == 0)
            {
                return -2;
            }

            Console.OutputEncoding = Encoding.UTF8;

            bool cleanOutput = false;

            // enable the debug mode
            for (int i = 2; i < args.Length; i++)
            {
                // Flags are matched case-insensitively from index 2 on, so the first two arguments
                // are never treated as flags; the full array still goes to
                // ConvertionOptions.BuildFrom.
                switch (args[i].ToLower())
                {
                    case "--debugclient":
                        DebugConfig.DebugClient = true;
                        break;
                    case "--cleanoutput":
                        cleanOutput = true;
                        break;
                }
            }
            options = ConvertionOptions.BuildFrom(args);

            // Cleaning happens outside the try, so a failure here is neither logged by the catch
            // below nor followed by Cleanup.
            if (cleanOutput)
            {
                ExtractorUtility.FileSystem.CleanDir(options.outdir);
            }

            try
            {
                // Order matters: the logger comes first so later steps can log, and the pipe must
                // exist before the handlers that call Report are attached.
                ConfigureLogger();

                ConnectPipeToMainProcess();

                AttachEventHandlers();

                ConfigureCrashReporting();

                return InitAndRunRevit(rvtVersion, options.RCEPath);
            }
            catch (Exception ex)
            {
                log?.Fatal("Unhandled exception occurred.", ex);
                // Rethrown after logging; the finally still disposes the pipe.
                throw;
            }
            finally
            {
                Cleanup();
            }
        }

        private static void Cleanup()
        {
            ipcClient?.Dispose();
        }

        private static void ConnectPipeToMainProcess()
        {
            // The client type is set globally on MessageFactory and also formatted into the pipe
            // name, so each worker type connects through its own pipe.
            MessageFactory.ClientType = options.ClientType;
            string pipeName = string.Format(ConvertionOptions.IPC_PIPE_TEMPLATE, options.ClientType);
            ipcClient = new Autodesk.ExtractorUtility.IPCClient(pipeName);

            // ExtractionStatus shares the same pipe client, so its messages and this class's
            // reports travel together.
            extractionStatus = new ExtractionStatus(options, ipcClient);
        }

        private static void AttachEventHandlers()
        {
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            ProgressReporter.ProgressReported += ProgressReporter_OnProgressReported;
            ExtractorToolkitInterop.MessageReporter.MessageReported += MessageReporter_MessageReported;

            if (Config.TimeKeeperEnabled)
            {
                // The timeout handler is attached only when the time keeper is enabled in Config.
                AppWatcher.GetInstance().OnTimeout += Program_OnTimeout;
            }
        }

        private static void ConfigureCrashReporting()
        {
            if (Config.WerEnabled)
            {
                if (AppRecovery.Initialize())
                {
                    // Register is called only after Initialize succeeds; otherwise a warning is
                    // logged and extraction continues without recovery.
                    AppRecovery.Register(false);
                }
                else
                {
                    log.Warn("Failed to enable Error Recovery.");
                }
            }
        }

        private static int InitAndRunRevit(string rvtVersion, string rcePath = null)
        {
            // Every branch below assigns this, and -1 is returned only if none did.
            int? result = null;

            // An explicit path in the options wins; otherwise Config looks the path up for the
            // given version.
            string dynamoInstallationPath = rcePath ?? Config.GetDynamoInstallationPath(rvtVersion);

            // Directory.Exists returns false for null, so a missing lookup also ends here with
            // exit code -3 and a null DirectoryInfo.
            if (!System.IO.Directory.Exists(dynamoInstallationPath))
            {
                var ex = new MissingRevitCoreEngineException(dynamoInstallationPath == null ? null : new DirectoryInfo(dynamoInstallationPath));
                ReportError(ex, false);
                result = -3;
            }
            else
            {
                // Stored as an absolute path because GetOverridePath4MaterialLibraryFolder reads
                // options.RCEPath to find Revit.ini.
                options.RCEPath = System.IO.Path.GetFullPath(dynamoInstallationPath);
                // The resolver scope also covers ExitRevit in the finally, so engine assemblies
                // stay resolvable until the engine has exited.
                using (new Resolver(dynamoInstallationPath))
                {
                    try
                    {
                        using (MaterialLibraryManager materialLibraryManager = new MaterialLibraryManager())
                        {
                            // A null override path, returned when no usable library folder is
                            // found, is passed through as is.
                            materialLibraryManager.Initialize(GetOverridePath4MaterialLibraryFolder());

                            InitRevit(rvtVersion);

                            options.TempRoot = System.IO.Path.GetTempPath();
                            if (!Directory.Exists(options.TempRoot))
                            {
                                Directory.CreateDirectory(options.TempRoot);
                            }

                            // RunInCommandLineModel either returns its code or throws, and the
                            // catch turns the exception into an error code.
                            result = (int)RunInCommandLineModel();
                        }
                    }
                    catch (Exception ex)
                    {
                        result = ReportError(ex);
                    }
                    finally
                    {
                        // A failure while exiting is reported but does not replace the result
                        // already set.
                        try
                        {
                            ExitRevit();
                        }
                        catch (Exception dispEx)
                        {
                            ReportError(dispEx);
                        }
                        finally
                        {
                            //explicitly close the profile session process to release any hold on files
                            PerfEventFactory.GetFactory().shutdown();
                        }
                    }
                }
            }

            log.DebugFormat("RevitExtractor_Client is exiting with exit code {0}", result);

            return result ?? -1;
        }

        /// <summary>
        /// Reads Revit.ini in the engine folder for a MaterialLibraryVersion value, then tries
        /// roots in order: the environment variable, C:\RevitRender, and RevitRender two levels
        /// above the engine folder. It returns the first root plus version that holds both the
        /// library file and texture folder. For example, engine C:\a\b\c and version V gives
        /// C:\a\RevitRender\V as the third candidate. It returns null when the ini, the value or
        /// every candidate is missing.
        /// </summary>
        private static string GetOverridePath4MaterialLibraryFolder()
        {
            string rootPath = options.RCEPath;
            string fileName = "Revit.ini";
            string revitInitPath = System.IO.Path.Combine(rootPath, fileName);
            if (!File.Exists(revitInitPath))
            {
                log.InfoFormat("Cannot find {0}", revitInitPath);
                return null;
            }

            string matlibVerion = null;
            using (System.IO.StreamReader file = new System.IO.StreamReader(revitInitPath))
            {
                // Lines are trimmed and matched by case-sensitive prefix; the loop reads to the
                // end, so the last matching line wins.
                string nodeName = "MaterialLibraryVersion=";
                string line = file.ReadLine();
                while (line != null)
                {
                    line = line.Trim();
                    if (line.StartsWith(nodeName))
                    {
                        matlibVerion = line.Substring(nodeName.Length);
                    }
                    line = file.ReadLine();
                }
            }

            // A key present with nothing after the equals sign yields an empty string and is
            // treated the same as a missing key.
            if (string.IsNullOrEmpty(matlibVerion))
            {
                log.InfoFormat("Cannot find or empty value for the option Graphics.MaterialLibraryVersion in {0}", revitInitPath);
                return null;
            }

            //check the exsistence of the MatLib folder
            List<string> matLibRootPaths = new List<string>();

            // The variable is used only when it names an existing directory, and GetFullPath
            // resolves a relative value against the current directory.
            if (System.Environment.GetEnvironmentVariable(MatLibRootEnvVarName) != null &&
                Directory.Exists(System.Environment.GetEnvironmentVariable(MatLibRootEnvVarName)))
            {
                log.InfoFormat("Environment variable {0} = {1}, and directory exists",
                          MatLibRootEnvVarName, System.Environment.GetEnvironmentVariable(MatLibRootEnvVarName));
                matLibRootPaths.Add(System.IO.Path.GetFullPath(System.Environment.GetEnvironmentVariable(MatLibRootEnvVarName)));
            }

            matLibRootPaths.Add(@"C:\RevitRender");
            matLibRootPaths.Add(System.IO.Path.GetFullPath(System.IO.Path.Combine(rootPath, @"..\..\RevitRender")));

            foreach (string matLibPath in matLibRootPaths)
            {
                string retPath = System.IO.Path.Combine(matLibPath, matlibVerion);
                if (Directory.Exists(retPath) &&
                    System.IO.File.Exists(System.IO.Path.Combine(retPath, ProteinLibMatFileName)) &&
                    System.IO.Directory.Exists(System.IO.Path.Combine(retPath, ProteinLibTextureFolderName)))
                {
                    return retPath;
                }
                else
                {
                    // Each rejected candidate is logged with all three checked paths.
                    log.InfoFormat("Check {0}, {1}, and {2}",
                              retPath,
                              System.IO.Path.Combine(retPath, ProteinLibMatFileName),
                              System.IO.Path.Combine(retPath, ProteinLibTextureFolderName));
                }
            }

            return null;
        }

        private static void MessageReporter_MessageReported(string message)
        {
            Report(message);
        }

        private static void ProgressReporter_OnProgressReported(string statusMessage)
        {
            Report(statusMessage);
        }

        private static void Program_OnTimeout(TimeBomb bomb)
        {
            // The time bomb's type and description are packed into a geometry-node error, whose
            // JSON is nested in the "value" property of a TIMEOUT status message.
            var timeBombDetails = new ExtractorToolkitInterop.GeometryNodeMessage(
                ExtractorToolkitInterop.GeometryNodeMessageType.ERROR_TYPE,
                ErrorCodes.V2SGeoNode_HandleError_TimeOut,
                bomb.Type,
                bomb.Desc);

            var timeoutJson = MessageFactory.ToJson(new StatusReportMsg
            {
                Message = "DSM_ErrorMessage",
                Code = "TIMEOUT",
                ErrorCode = ErrorCodes.V2SGeoNode_HandleError_TimeOut,
                FileProps = new Dictionary<string, string>
                {
                    ["value"] = ExtractorToolkitInterop.GeometryNodeMessage.JSONStringify(timeBombDetails)
                }
            });

            // Unlike the other reports, this one is sent with asAsync set to false.
            Report(timeoutJson, false);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // An exception object that is not an Exception becomes null here.
            ReportError(e.ExceptionObject as Exception);
        }

        private static Autodesk.ExtractorUtility.ErrorCodes RunInCommandLineModel()
        {
            // A missing input file throws, and InitAndRunRevit's catch reports it with that
            // exception's own code.
            if (!System.IO.File.Exists(options.RvtPath))
            {
                throw new MissingSeedRVTFileException(new FileInfo(options.RvtPath));
            }

            var ret = Autodesk.ExtractorUtility.ErrorCodes.RVT_CONVERSION_OK;

            // Part events are forwarded to the main process as JSON status messages.
            var exporter = new RvtExporter(options, extractionStatus);
            exporter.OnPartComplete += exporter_OnPartComplete;
            exporter.OnPartStatusChanged += exporter_OnPartStatusChanged;
            if (RvtExporter.IndexJson.GenerateXref)
            {
                //non-Dynamo case:   generatexref and parellel mode (Worker 0) will export xref list (main process)
                //Dynamo case: Worker 1 will export xref list (main process)
                bool isParallel = options.ProcessNum != 1;
                // This reduces to not parallel or ClientType 0; for example, ProcessNum 2 with
                // ClientType 1 skips the xref export.
                if ((isParallel && options.ClientType == 0) || !isParallel)
                {
                    //normal mode, com1 process
                    exporter.ExportDesignXREFDescription();
                }
            }

            // Geometry is converted unless an xref is defined and not suppressed, which leaves
            // that run exporting only the xref list.
            if ((!RvtExporter.IndexJson.DefinedXref) || RvtExporter.IndexJson.SuppressedXref)
            {
                //Worker 0 will convert geometry, while Worker 1 will not
                //export soley xref, not to convert geometry
                exporter.Convert();
            }

            // Only RVT_CONVERSION_OK is returned; any failure leaves this method as an exception.
            return ret;
        }

        private static void exporter_OnPartStatusChanged(StatusReportMsg msg)
        {
            Report(MessageFactory.ToJson(msg));
        }

        private static void exporter_OnPartComplete(string path, Dictionary<string, string> fileProps)
        {
            // A finished part is wrapped by MessageFactory.PartComplete and sent through the same
            // path as any status change.
            exporter_OnPartStatusChanged(MessageFactory.PartComplete(path, fileProps));
        }

        private static int ReportError(Exception ex, bool withStackTraceHashCode = true)
        {
            // The code comes from an AbstractException's own Code; an OutOfMemoryException maps to
            // the engine-failure code, and anything else, including null, maps to the unknown
            // error.
            var ret = ErrorCodes.V2S_CONVERSION_UNKOWNERROR;
            if (ex is AbstractException aex)
            {
                ret = aex.Code;
            }
            else if (ex is OutOfMemoryException)
            {
                ret = ErrorCodes.V2SGeoNode_Error_RevitFailEcxeption;
            }

            Autodesk.ExtractorUtility.Message msgObj;
            if (!withStackTraceHashCode)
            {
                msgObj = MessageFactory.Error(ex, ret);
            }
            else
            {
                msgObj = MessageFactory.ErrorWithStackTraceHashCode(ex, ret);
            }

            var msg = MessageFactory.ToJson(msgObj);

            // The same JSON is both logged as fatal and sent to the main process, and the code is
            // returned for use as an exit code.
            log.Fatal(msg, ex);
            Report(msg);

            return (int)ret;
        }

        private static void Report(string msg, bool asAsync = true)
        {
            // Sends asynchronously by default.
            ipcClient.SendMessage(msg, asAsync);
        }

        private static void InitRevit(string rvtVersion)
        {
            log.Info("Initialize RCE...");

            // Startup is staggered: ClientType 0 goes at once, while client N polls every second
            // for "{N-1}.RenderInitialized.txt" in TempRoot, written by the previous client at the
            // end of this method.
            if (options.ClientType != 0)
            {
                // too much of revit rce instances initializing (loading material, geometry, ...) at the same time causing RCE crash.
                // the first instance will write the 'RenderInitialized.txt' after render is initialized.
                // all the other instances will wait for the file before continue with renging.
                string clientInitFile = string.Format("{0}.RenderInitialized.txt", options.ClientType - 1);
                clientInitFile = Path.Combine(options.TempRoot, clientInitFile);
                int sleepTime = 0;
                // For example, ClientType 3 gives 3 × 1000 × 60 × 10 = 1,800,000 ms, or 30
                // minutes.
                int maxWaitTime = options.ClientType * 1000 * 60 * 10;  //each client can delay 10 min at the most
                while (!File.Exists(clientInitFile) && sleepTime < maxWaitTime)
                {
                    const int delay4NextCheck = 1000;
                    log.Info(string.Format("Sleep {0} sec. - waiting for RCE initialization", delay4NextCheck / 1000));
                    System.Threading.Thread.Sleep(delay4NextCheck);
                    sleepTime += delay4NextCheck;
                }

                // Reaching the limit is only logged; initialization carries on without the marker.
                if (sleepTime >= maxWaitTime)
                {
                    log.InfoFormat("Failed to initialize RCE & Rendering Material Library, clientType: {0}, wait times: {1}",
                              options.ClientType, sleepTime);
                }
            }

            var p = Product.GetInstalledProduct();
            if (p == null)
            {
                throw new Exception("Cannot find installed RCE");
            }
            RvtExporter.RevitProduct = p;

            //set journal location
            string journalPath = options.JournalPath ?? Path.GetDirectoryName(options.RvtPath);
            // The non-public SetJournalOutputPath method is looked up by reflection and used when
            // present; otherwise Utility.SwitchJournalFolder sets the folder.
            MethodInfo setJournalOutputPathMethod =
                p.GetType()
                .GetMethod("SetJournalOutputPath", BindingFlags.NonPublic | BindingFlags.Instance);

            if (setJournalOutputPathMethod != null)
            {
                //called for the nextest RCE api
                setJournalOutputPathMethod.Invoke(p, new object[] { journalPath });
            }
            else
            {
                Utility.SwitchJournalFolder(p, journalPath);
            }

            // Language names that do not parse become LanguageType.Unknown.
            p.SetPreferredLanguage(ConvertTo(options.rvtLanguageWhenSaved));

            ClientApplicationId clientAppId = new ClientApplicationId(new Guid(ExtractorConstants.ClientApplicationGUID), ExtractorConstants.ClientApplicationName, ExtractorConstants.ClientApplicationVendorID);
            clientAppId.SetClientApplicationVer(rvtVersion);
            p.EnableIFC(true);

            p.Initialize_ForAutodeskInternalUseOnly(clientAppId, "I am an Autodesk Product authorized to use this UI-less functionality. Unauthorized use is a violation of the Autodesk Terms of Service.");
            Autodesk.Revit.ApplicationServices.Application app = ((Product)p).Application;

            // The failures processor is registered statically on Application, before the null
            // check on app.
            Autodesk.Revit.ApplicationServices.Application.RegisterFailuresProcessor(FailuresProcessor.Instance);

            if (app == null)
            {
                throw new Exception("Failed to launch RCE");
            }
            //get version of current Revit
            FileVersionInfo fi = FileVersionInfo.GetVersionInfo(p.GetType().Assembly.Location);
            log.Info("Launched RCE " + app.VersionName + "_" + app.VersionBuild + ", file version " + fi.FileVersion + ", product version " + fi.ProductVersion + ", Recording journal path " + app.RecordingJournalFilename);

            RvtExporter.RevitApplication = app;
            // The index JSON is loaded here, and RunInCommandLineModel reads its xref flags, so
            // InitRevit must run first.
            RvtExporter.IndexJson = IndexJson.LoadFrom(options.indexJsonFile);

            if (!CustomExporter.IsRenderingSupported())
            {
                throw new Exception("Failed to initialize the Rendering Material Library.");
            }

            Directory.CreateDirectory(options.TempRoot);
            // This client's marker is created only after the rendering check passes, which
            // releases the next client waiting in the loop above.
            File.Create(Path.Combine(options.TempRoot, string.Format("{0}.RenderInitialized.txt", options.ClientType)));
        }

        private static void ExitRevit()
        {
            // The product reference is cleared in the finally even if Exit throws, so a second
            // call does nothing.
            if (RvtExporter.RevitProduct != null)
            {
                log.Debug("Revit is exiting");
                try
                {
                    RvtExporter.RevitProduct.Exit();
                }
                catch (Exception ex)
                {
                    log.Warn("Fail to close Revit, ignored", ex);
                }
                finally
                {
                    RvtExporter.RevitProduct = null;
                    log.Debug("Revit is exited");
                }
            }
        }

        private static LanguageType ConvertTo(string language)
        {
            // Enum.TryParse is case-sensitive here and also accepts numeric strings; null or
            // unmatched names give Unknown.
            if (!Enum.TryParse(language, out LanguageType wantedLanguage))
            {
                return LanguageType.Unknown;
            }

            return wantedLanguage;
        }

        /// <summary>
        /// The main thread runs in a single-threaded COM apartment.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            // This version string drives the Config engine lookup and the client application
            // version.
            var RvtVersion = "2023";

            int retCode = Run(args, RvtVersion);

            // The log may still be null if Run returned -2 before the logger was configured.
            log?.Debug($"Run() has been finished, exit code {retCode}.");

            return retCode;
        }
    }
}
