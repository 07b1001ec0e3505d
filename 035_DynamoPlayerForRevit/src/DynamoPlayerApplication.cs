/*
 * Binds the player commands into Revit and launches the external player executable for them. On
 * startup the application checks that the executable exists and binds each entry of the static
 * command table to the shared CanExecute and Executed handlers. It also hooks the closing and idle
 * events and picks language codes, plus a help link when the old player is in use. When a command
 * runs, StartPlayListApp takes the title, short name and samples folder from the same table, packs
 * them into a StartParams value and hands it to the single DynamoPlayerAppProcess. That process
 * builds a command line, unpacks any Samples.zip found in the samples folder, chooses a user data
 * directory and starts the executable. The static UseOldPlayer flag, read from the Revit ini by
 * Init, decides the executable path, the language format, the help link and how user data
 * directories are allocated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.ApplicationServices;

using Dynamo.Applications;
using Dynamo.ViewModels;
using Dynamo.Models;
using Dynamo.Controls;
using Dynamo.Utilities;
using Dynamo.Nodes;

using DynamoPlayer;
using CoreNodeModels;
using Dynamo.Graph.Nodes;
using Dynamo.Graph.Workspaces;
using DynamoPlayerExtension.Host;
using DynamoPlayerForRevit.Resources;

namespace DynamoPlayerForRevit
{
    /// <summary>
    /// External application Dynamo 
    /// </summary>
    class DynamoPlayerApplication : RevitPlayerApplication
    {
        #region private members
        /// <summary>
        /// Language code passed to the player; OnStartup sets "en" as a default and then lets
        /// RevitPlayerUtils overwrite it by reference.
        /// </summary>
        private string language = null;
        /// <summary>
        /// Country code, defaulting to "ENU"; it forms the second half of the new player's language
        /// argument and a path segment of the old player's help link.
        /// </summary>
        private string country = null;
        /// <summary>
        /// Stays empty unless the old player is in use, in which case OnStartup builds it from the
        /// country code.
        /// </summary>
        private string helplink = null;
        #endregion

        #region private functions
        /// <summary>
        /// Gives the base class this instance's process, so the PlayerServer it builds drives the
        /// same process that StartPlayListApp launches.
        /// </summary>
        protected override PlayerAppProcess GetPlayerAppProcess()
        {
            return _appProcess;
        }
        #endregion

        #region public functions
        public override Result OnStartup(UIControlledApplication uiApp)
        {
            // Must run first: the base creates the PlayerServer around _appProcess and fills
            // uiControlledApp, which every later step here uses.
            base.OnStartup(uiApp);

            // Init must precede GetAppPath because the chosen executable path depends on the
            // UseOldPlayer flag it reads.
            DynamoPlayerAppProcess.Init();
            var playerAppPath = DynamoPlayerAppProcess.GetAppPath(uiApp.ControlledApplication.VersionNumber);
            // A missing executable is logged but still reports success, so startup ends before any
            // command is bound or any event is hooked.
            if (!File.Exists(playerAppPath))
            {
                UIFrameworkServices.JournalService.outputComment("Missing Dynamo Player Application expected at : " + playerAppPath); 
                return Result.Succeeded;
            }

            language = "en";
            country = "ENU";
            helplink = "";
            // Each command name must already exist in Revit; the first unknown name returns
            // Failed, and commands bound earlier in the loop stay bound.
            foreach (var uiCmd in _uiCommands)
            {
                RevitCommandId revitCommandId = RevitCommandId.LookupCommandId(uiCmd.Name);
                if (revitCommandId == null)
                {
                    Logger.reportError("Player command not found");
                    return Result.Failed;
                }
           
                // The binding routes Revit's own command through the base class CanExecute and
                // Executed handlers.
                AddInCommandBinding playerCmd = uiControlledApp.CreateAddInCommandBinding(revitCommandId);
                playerCmd.CanExecute += CanExecute;
                playerCmd.Executed += Executed;
            }

            // ApplicationClosing lets the base terminate a live player; Idling lets it refresh the
            // command button state after a launch.
            uiControlledApp.ApplicationClosing += OnRevitClosed;
            uiControlledApp.Idling += OnRevitIdle;

            // The old player gets a bare language code plus a help link built from the country
            // code; the new player gets language and country joined in the command line instead.
            if (DynamoPlayerAppProcess.UseOldPlayer)
            {
                RevitPlayerUtils.ConvertRevitLanguageToISOcodes_OldPlayer(uiControlledApp, ref language, ref country);
                helplink =  "http://help.autodesk.com/view/RVT/2023/" + country + "/?contextId=HID_PLAYLIST_DYNAMO";
            }
            else
            {
                RevitPlayerUtils.ConvertRevitLanguageToISOcodes(uiControlledApp, ref language, ref country);
            }

            return Result.Succeeded;
        }

        /// <summary>
        /// Called by the base Executed handler only while the player process is NotStarted.
        /// Per-command values are looked up by commandId.Name in _uiCommands, and StartParams,
        /// being a struct, is filled field by field and passed by value.
        /// </summary>
        protected override void StartPlayListApp(string docName, RevitCommandId commandId)
        {
            DynamoPlayerAppProcess.StartParams startParams;
            startParams.docname = docName;
            startParams.rvtVersion = this.uiControlledApp.ControlledApplication.VersionNumber;
            startParams.lang = this.language;
            startParams.country = this.country;
            startParams.samplesDir = GetSamplesDirPath(commandId);
            startParams.helplink = this.helplink;
            startParams.title = GetTitle(commandId);
            startParams.shortName = GetShortName(commandId);

            _appProcess?.StartPlaylistApp(startParams);
        }

        public override Result OnShutdown(UIControlledApplication uiApp)
        {
            return Result.Succeeded;
        }
        #endregion

        #region private members
        /// <summary>
        /// Table of the commands this add-in binds. Order matters: the first entry is the fallback
        /// the lookup helpers use for an unknown command. PathToSamples is relative to Dynamo's
        /// samples directory, and a non-empty PathToSamplesIniKey lets the ini replace it with a
        /// folder that must exist.
        /// </summary>
        private static readonly IEnumerable<DynamoPlayerUICommand> _uiCommands = new List<DynamoPlayerUICommand>
        {
            new DynamoPlayerUICommand
            {
               Name = "ID_PLAYLIST_DYNAMO",
               ShortName = "dplayer",
               Title = DynamoPlayerForRevit.Resources.ResourceMain.DynamoPlayer,
               PathToSamples = "Revit\\DynamoPlayer-5",
               PathToSamplesIniKey = "DefaultSamplesPath",
            },

            new DynamoPlayerUICommand
            {
                Name = "ID_STEEL_PLAYLIST_DYNAMO",
                ShortName = "dplayersteel",
                Title = DynamoPlayerForRevit.Resources.ResourceMain.DynamoPlayerSteelConnections,
                PathToSamples = "Revit\\SteelConnections",
                PathToSamplesIniKey = "",
            },

            new DynamoPlayerUICommand
            {
                Name = "ID_ANALYTICAL_AUTOMATION_PLAYLIST_DYNAMO",
                ShortName = "dplayeranalytical",
                Title = DynamoPlayerForRevit.Resources.ResourceMain.DynamoPlayerAnalyticalAutomation,
                PathToSamples = "Revit\\AnalyticalAutomation",
                PathToSamplesIniKey = "",
            },
        };

        private readonly DynamoPlayerAppProcess _appProcess = new DynamoPlayerAppProcess();

        /// <summary>
        /// A null commandId is matched as an empty name. When no entry matches, the first entry's
        /// short name is returned and an error is logged. The short name keeps user data apart per
        /// command, for example "dplayersteel" for the steel entry.
        /// </summary>
        private string GetShortName(RevitCommandId commandId)
        {
            var commandName = commandId?.Name ?? string.Empty;
            var desiredUICommand = _uiCommands.FirstOrDefault(uiCmd => uiCmd.Name == commandName);
            var shortName = string.Empty;
            if (desiredUICommand != null)
            {
                shortName = desiredUICommand.ShortName;
            }
            else
            {
                // we default to the first command (dynamoplayer)
                shortName = _uiCommands.First().ShortName;
                Logger.reportError("failed to get title for " + commandName + "...assuming it is Dynamo Player");
            }
            return shortName;
        }

        /// <summary>
        /// Same lookup as GetShortName, returning the window title passed as --title.
        /// </summary>
        private string GetTitle(RevitCommandId commandId)
        {
            var commandName = commandId?.Name ?? string.Empty;
            var desiredUICommand = _uiCommands.FirstOrDefault(uiCmd => uiCmd.Name == commandName);
            var title = string.Empty;
            if (desiredUICommand != null)
            {
                title = desiredUICommand.Title;
            }
            else
            {
                // we default to the first command (dynamoplayer)
                title = _uiCommands.First().Title;
                Logger.reportError("failed to get title for " + commandName + "...assuming it is Dynamo Player");
            }
            return title;
        }

        /// <summary>
        /// The table's relative path is replaced by the ini value when the entry has a key and that
        /// directory exists; otherwise the relative path is kept and an invalid ini value is
        /// logged. For ID_PLAYLIST_DYNAMO with no usable ini value, the result is SamplesDirectory
        /// combined with "Revit\\DynamoPlayer-5".
        /// </summary>
        private string GetSamplesDirPath(RevitCommandId commandId)
        {
            var commandName = commandId?.Name ?? string.Empty;
            var desiredUICommand = _uiCommands.FirstOrDefault(uiCmd => uiCmd.Name == commandName);
            var samplesDirPath = string.Empty;
            if (desiredUICommand != null)
            {
                samplesDirPath = desiredUICommand.PathToSamples;
                if (!string.IsNullOrEmpty(desiredUICommand.PathToSamplesIniKey))
                {
                    var samplesDir = Application.ReadRevitIniString("DynamoPlayer", desiredUICommand.PathToSamplesIniKey);
                    if (Directory.Exists(samplesDir))
                    {
                        samplesDirPath = samplesDir;
                    }
                    else
                    {
                        Logger.reportError("Invalid ini samples path for " + commandName);
                    }
                }
            }
            else
            {
                // we default to the first command (dynamoplayer)
                samplesDirPath = _uiCommands.First().Name;
                Logger.reportError("failed to get sample scripts path for " + commandName);
            }
            // When the ini supplied an absolute folder, Path.Combine returns it unchanged, because
            // a rooted second argument discards the first.
            return Path.Combine(DynamoRevit.RevitDynamoModel.PathManager.SamplesDirectory, samplesDirPath);
        }
        #endregion
    }

    /// <summary>
    /// Describes UICommand for Dynamo Player maintained by RevitPlayerApplication
    /// </summary>
    class DynamoPlayerUICommand
    {
        public string Name;
        public string Title;
        public string ShortName;
        /// <summary>
        /// Relative to Dynamo's samples directory unless an ini value replaces it.
        /// </summary>
        public string PathToSamples;
        /// <summary>
        /// Key read from the DynamoPlayer ini section; an empty string means no override is looked
        /// up.
        /// </summary>
        public string PathToSamplesIniKey;
    }

    /// <summary>
    /// Launches the external player; it relies on the inherited StartApp and Port and on the static
    /// StartNewProcess.
    /// </summary>
    internal class DynamoPlayerAppProcess : PlayerAppProcess
    {
        /// <summary>
        /// Value bundle of every argument the command line needs; any field left unset stays null
        /// and is written into the command line as empty text.
        /// </summary>
        public struct StartParams
        {
            public string docname;
            public string rvtVersion;
            public string lang;
            public string country;
            public string title;
            public string samplesDir;
            public string helplink;
            public string shortName;
        }

        /// <summary>
        /// Script extension filter passed as --ext; the constructor sets it to ".dyn".
        /// </summary>
        private string extensions;

        /// <summary>
        /// Any integer above zero in the ini turns the old player on: "1" gives true, while "0" or
        /// "-2" give false. A missing value keeps false, and an unparsable value such as "yes" is
        /// logged and also leaves false, because the flag is reset before parsing.
        /// </summary>
        internal static void Init()
        {
            UseOldPlayer = false;
            var useOldPlayerIni = Autodesk.Revit.ApplicationServices.Application.ReadRevitIniString("DynamoPlayer", "UseOldPlayer");
            if (!string.IsNullOrEmpty(useOldPlayerIni))
            {
                try
                {
                    UseOldPlayer = long.Parse(useOldPlayerIni) > 0;

                }
                catch (Exception)
                {
                    DynamoPlayer.Logger.reportError("Error parsing Dynamo Player ini");
                }
            }
        }

        /// <summary>
        /// Static, so the application class and every process instance read the same value.
        /// </summary>
        public static bool UseOldPlayer { get; set; }
        public DynamoPlayerAppProcess()
        {
            extensions = ".dyn";
        }

        /// <summary>
        /// Returns dynamoplayer.exe in a "resource" folder beside this assembly; if computing the
        /// path throws, the error is logged and an empty string is returned.
        /// </summary>
        private static string GetOldPlayerPath()
        {
            string playerAppPath = "";
            try
            {
                string playerAssemblyPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                string playerAssemblyDir = Path.GetDirectoryName(playerAssemblyPath);
                return Path.Combine(playerAssemblyDir, "resource", "dynamoplayer.exe");
            }
            catch (Exception)
            {
                DynamoPlayer.Logger.reportError("Error computing old Player path");
            }
            return playerAppPath;
        }

        /// <summary>
        /// The old player always uses the bundled executable. Otherwise the path points under the
        /// 64-bit Program Files folder into an install folder suffixed with the Revit version
        /// string, or with "Preview" on preview releases; version V gives "GARDENIAGenerativeDesign
        /// V".
        /// </summary>
        internal static string GetAppPath(string rvtVersion)
        {
            var dynamoPlayerAppPath = GetOldPlayerPath();
            if (!UseOldPlayer)
            {
                string rvtVersionToCheck = Autodesk.Revit.ApplicationServices.Application.IsPreviewRelease() ?
                    "Preview" :
                    rvtVersion;

                string programFilesDirPath = System.Environment.ExpandEnvironmentVariables("%ProgramW6432%");
                dynamoPlayerAppPath = Path.Combine(programFilesDirPath, "Autodesk", "GARDENIAGenerativeDesign " + rvtVersionToCheck, "GenerativeDesignClient", "GenerativeDesign.exe");
            }
            return dynamoPlayerAppPath;
        }

        /// <summary>
        /// Lock file of the user data directory last given to the old player; it is kept across
        /// launches on this instance so a freed directory is reused before a new numbered one is
        /// probed.
        /// </summary>
        string lastUsedUserDataDirFileLock;

        /// <summary>
        /// Rechecks the executable, then calls StartApp, composes the command line, unpacks
        /// samples, picks a user data directory and starts the process, in that order.
        /// </summary>
        public void StartPlaylistApp(StartParams startParams)
        {
            var dynamoPlayerAppPath = GetAppPath(startParams.rvtVersion);
            if (!File.Exists(dynamoPlayerAppPath))
            {
                DynamoPlayer.Logger.reportError("Dynamo Player location is not found");
                return;
            }

            // StartApp runs before Port is read into the command line.
            StartApp();
            string specialFolderDirPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            // Per-version folder under LocalApplicationData; each command adds its short name
            // beneath it.
            var userDataDirPath = Path.Combine(specialFolderDirPath, "dynamoplayer-5", startParams.rvtVersion, "User data");

            string cmdLineParams = "--port=" + Port.ToString() + " ";
            cmdLineParams += "--title=\"" + startParams.title + "\" ";
            cmdLineParams += "--docname=\"" + startParams.docname + "\" ";
            // With "en" and "ENU", the old player gets --lang=en and the new one --lang=en-ENU.
            cmdLineParams += UseOldPlayer ? "--lang=" + startParams.lang + " " : "--lang=" + startParams.lang + "-" + startParams.country + " ";
            cmdLineParams += "--samples=\"" + startParams.samplesDir + "\" ";
            cmdLineParams += "--ext=" + extensions + " ";
            cmdLineParams += "--appMode=\"DynamoPlayer\" ";
            // There is no trailing space here, so every argument appended later begins with its
            // own leading space.
            cmdLineParams += "--versionNumber=" + startParams.rvtVersion;
            if (UseOldPlayer)
            {
                cmdLineParams += " --helplink=\"" + startParams.helplink + "\" ";
            }

            // An archive is unpacked once into its own folder and then deleted, so later launches
            // skip it. A failure, such as a file that already exists during extraction, is only
            // logged and the launch continues.
            var samplesArchive = Path.Combine(startParams.samplesDir, "Samples.zip");
            if (File.Exists(samplesArchive))
            {
                try
                {
                    // Extract to samples folder
                    System.IO.Compression.ZipFile.ExtractToDirectory(
                        samplesArchive,
                        startParams.samplesDir,
                        System.Text.Encoding.UTF8);

                    // Delete archive after extraction
                    File.Delete(samplesArchive);
                }
                catch
                {
                    DynamoPlayer.Logger.reportError("sample extraction failed");
                }
            }
            
            // The new player always gets one fixed directory per command short name.
            if (!UseOldPlayer)
            {
                var instanceLockFileDir = Path.Combine(userDataDirPath, startParams.shortName);
                cmdLineParams += " --user-data-dir=\"" + instanceLockFileDir + "\"";
                PlayerAppProcess.StartNewProcess(dynamoPlayerAppPath, cmdLineParams);
            }
            else
            {
                // the last used user data dir can be reused once its lockFile has been released
                if (!string.IsNullOrEmpty(lastUsedUserDataDirFileLock) && !File.Exists(lastUsedUserDataDirFileLock))
                {
                    // The directory holding the freed lock file is reused, and the remembered path
                    // stays the same.
                    cmdLineParams += " --user-data-dir=\"" + Path.GetDirectoryName(lastUsedUserDataDirFileLock) + "\"";
                    PlayerAppProcess.StartNewProcess(dynamoPlayerAppPath, cmdLineParams);
                    return;
                }

                // Probes "instance 1", "instance 2" and so on under the short-name folder and
                // takes the first one without a lockFile; if instances 1 and 2 are locked,
                // "instance 3" is used. The loop exits only on a free slot.
                string instanceRelativePath = "instance";
                int iter = 1;
                while (true)
                {
                    string subUserDataDir = instanceRelativePath + " " + iter.ToString();
                    string subUserDataDirPath = Path.Combine(userDataDirPath, startParams.shortName, subUserDataDir);
                    string instanceLockFile = Path.Combine(subUserDataDirPath, "lockFile");                    
                    if (!File.Exists(instanceLockFile))
                    {
                        cmdLineParams += " --user-data-dir=\"" + subUserDataDirPath + "\"";
                        // Remembered so the next launch can reuse this directory once its lock
                        // file is gone.
                        lastUsedUserDataDirFileLock = instanceLockFile;
                        break;
                    }

                    ++iter; //look further!
                }
                PlayerAppProcess.StartNewProcess(dynamoPlayerAppPath, cmdLineParams);
            }
        }
    }
}
