/*
 * Hooks two built-in Revit commands so that, after a license check, each one launches an external
 * desktop executable through a player server shared with the base add-in class. On startup it
 * reads the Revit UI language, version and build. It uses these to build the executable and
 * samples paths, binds the commands, registers the idle and closing handlers, and stores the
 * player server. Both command handlers set the CreateStudy flag on one shared process object
 * before handing off to the base Executed. StartPlayListApp claims the server's process slot and
 * forwards the gathered values, and StartPlaylistApp turns them into a command line and starts the
 * process.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using DynamoPlayer;
using DynamoPlayerForRevit;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.DB;
using UIFrameworkServices;
using CEFRevitUtils;

namespace GenerativeDesignForRevit
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.NoCommandData)]
    public class GenerativeDesignForRevitApplication : RevitPlayerApplication
    {
        /// <summary>
        /// One process object serves both commands, so its CreateStudy flag holds whatever the last
        /// executed command set.
        /// </summary>
        private readonly GenerativeDesignForRevitAppProcess _appProcess = new GenerativeDesignForRevitAppProcess();
        private string _language;
        private string _country;
        private string _versionNumber;
        private string _versionBuild;
        private Guid _productId;
        /// <summary>
        /// Tells whether _productId holds a fetched id, so the fetch and the release each happen
        /// once per acquisition.
        /// </summary>
        private bool _haveProductId;
        private readonly string _hostProductName = "RVT";

        protected override PlayerAppProcess GetPlayerAppProcess()
        {
            return _appProcess;
        }

        public override Result OnStartup(UIControlledApplication uiApp)
        {
            base.OnStartup(uiApp);

            // Defaults are set first because the conversion takes both values by ref, so any value
            // it leaves unchanged stays "en" / "US".
            _language = "en";
            _country = "US";
            RevitPlayerUtils.ConvertRevitLanguageToISOcodes(uiApp, ref _language, ref _country);

            _versionNumber = uiApp.ControlledApplication.VersionNumber;
            _versionBuild = uiApp.ControlledApplication.VersionBuild;

            // Preview releases use the literal "Preview" as the folder suffix. Otherwise a version
            // number N gives folders ending in " N".
            var previewName = Autodesk.Revit.ApplicationServices.Application.IsPreviewRelease() ? "Preview" : _versionNumber;

            // ProgramW6432 points at the 64-bit Program Files folder even when read from a 32-bit
            // process.
            var PROGRAM6432 = Environment.ExpandEnvironmentVariables("%ProgramW6432%");

            _appProcess.AppPath = Path.Combine(PROGRAM6432, "ExampleVendor", "GARDENIAGenerativeDesign " + previewName, "GenerativeDesignClient", "GenerativeDesign.exe");
            // A missing executable fails startup before any command binding or event handler is
            // registered.
            if (!File.Exists(_appProcess.AppPath))
            {
                JournalService.outputComment("Missing Generative Design Application expected at : " + _appProcess.AppPath);
                return Result.Failed;
            }

            var CommonDocumnets = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            _appProcess.SamplesPath = Path.Combine(CommonDocumnets, "ExampleVendor", "AECGD", "Revit", "Samples " + previewName);
            // Missing samples are only logged. Startup continues and the same path is still passed
            // to the app later.
            if (!Directory.Exists(_appProcess.SamplesPath))
            {
                Logger.reportError("Generative Design samples not found at : " + _appProcess.SamplesPath);
            }

            // Each command id is looked up on its own, so a missing one is logged and skipped
            // while the other can still bind.
            var commandId = RevitCommandId.LookupCommandId("ID_GENERATIVE_DESIGN_EXPLORE_OUTCOMES");
            if (commandId == null)
            {
                Logger.reportError("Explore outcomes command not found");
            }
            else
            {
                var playerCommandInfo = uiControlledApp.CreateAddInCommandBinding(commandId);
                playerCommandInfo.CanExecute += CanExecute;
                playerCommandInfo.Executed += ExecutedExploreOutcomes;
            }

            var commandId2 = RevitCommandId.LookupCommandId("ID_GENERATIVE_DESIGN_CREATE_STUDY");
            if (commandId2 == null)
            {
                Logger.reportError("Create study command not found");
            }
            else
            {
                var playerCommandInfo = uiControlledApp.CreateAddInCommandBinding(commandId2);
                playerCommandInfo.CanExecute += CanExecute;
                playerCommandInfo.Executed += ExecutedCreateStudy;
            }

            uiControlledApp.ApplicationClosing += OnRevitClosed;
            uiControlledApp.Idling += OnRevitIdle;

            // Initialised with Revit as owner only after all bindings and event handlers are in
            // place.
            InitServer(null, PlayerServer.Owner.REVIT);

            PlayerServer.Store(_playerServer);

            return Result.Succeeded;
        }

        public override Result OnShutdown(UIControlledApplication uiApp)
        {
            // The license is released before the server is dismissed. ReleaseLicense does nothing
            // if no product id was fetched.
            ReleaseLicense();

            PlayerServer.Dismiss(_playerServer);

            return Result.Succeeded;
        }

        protected override void StartPlayListApp(string docName, RevitCommandId commandId)
        {
            // The server's process slot is taken over only when it is empty or its process is
            // STOPPED. If another app process is still running, nothing is started.
            if (_playerServer.AppProcess != _appProcess)
            {
                if (_playerServer.AppProcess == null || (_playerServer.AppProcess.State == PlayerAppProcess.AppState.STOPPED))
                {
                    _playerServer.AppProcess = _appProcess;
                }
                else
                {
                    return;
                }
            }

            var adpSessionId = ADPInformation.SessionId();

            _appProcess?.StartPlaylistApp(docName, _language, _country, _versionNumber, adpSessionId, _versionBuild, _hostProductName);
        }

        /// <summary>
        /// The only difference between the two handlers is the value written to CreateStudy, which
        /// later selects the --startMode argument.
        /// </summary>
        private void ExecutedCreateStudy(object sender, ExecutedEventArgs e)
        {
            if (DoLicenseCheck())
            {
                _appProcess.CreateStudy = true;
                base.Executed(sender, e);
            }
        }

        private void ExecutedExploreOutcomes(object sender, ExecutedEventArgs e)
        {
            if (DoLicenseCheck())
            {
                _appProcess.CreateStudy = false;
                base.Executed(sender, e);
            }
        }

        /// <summary>
        /// Returns true when licensed. Otherwise it releases the cached id, shows a modal notice
        /// parented to Revit's main window, and returns false so the caller skips base.Executed.
        /// </summary>
        private bool DoLicenseCheck()
        {
            GetProductId();
            if (!LicensingUtils.CheckLicense(_productId))
            {
                ReleaseLicense();

                NotASubscriberInfo info = new NotASubscriberInfo();
                info.Title = GenerativeDesignForRevit.Resources.ResourceMain.GenerativeDesignForRevitWindowTitle;
                info.SubscriptionContent = GenerativeDesignForRevit.Resources.ResourceMain.GenerativeDesignForRevitSubscriptionContent;
                info.SubscriptionMessage = GenerativeDesignForRevit.Resources.ResourceMain.GenerativeDesignForRevitSubscriptionMessage;
                info.HelpText = GenerativeDesignForRevit.Resources.ResourceMain.GenerativeDesignForRevitHelp;
                info.HelpLink = "https://www.vendor.example/collections/architecture-engineering-construction/overview";
                info.IsContextualHelp = false;
                
                NotASubscriberWindow window = new NotASubscriberWindow(Process.GetCurrentProcess().MainWindowHandle, info);
                window.ShowDialog();

                return false;
            }
            return true;
        }

        /// <summary>
        /// Fetches the product id on the first call only, then reuses the cached value until
        /// ReleaseLicense clears the flag.
        /// </summary>
        private void GetProductId()
        {
            if (!_haveProductId)
            {
                _productId = LicensingUtils.GetProductId("Revit Generative Design", "C35O1", "RVTGD");
                _haveProductId = true;
            }
        }

        /// <summary>
        /// Clears the flag after releasing, so the next license check fetches a fresh product id.
        /// </summary>
        private void ReleaseLicense()
        {
            if (_haveProductId)
            {
                LicensingUtils.ReleaseLicense(_productId);
                _haveProductId = false;
            }
        }
    }

    internal class GenerativeDesignForRevitAppProcess : PlayerAppProcess
    {
        /// <summary>
        /// Both paths are set in OnStartup and are checked again here at launch time.
        /// </summary>
        internal String AppPath { get; set; }
        internal string SamplesPath { get; set; }
        internal bool CreateStudy;

        protected override string AppProcessName()
        {
            return "GenerativeDesign";
        }

        protected override bool MultipleInstancesAllowed()
        {
            return false;
        }

        internal void StartPlaylistApp(string docname, string lang, string country, string versionNumber, string adpSessionId, string versionBuild, string hostProductName)
        {
            // Checked again at launch because the executable may have been removed after Revit
            // started.
            if (!File.Exists(AppPath))
            {
                Logger.reportError("Generative Design app not found at : " + AppPath);
                return;
            }
            if (!Directory.Exists(SamplesPath))
            {
                Logger.reportError("Generative Design samples not found at : " + SamplesPath);
            }

            // Because AppProcessName returns "GenerativeDesign", this yields
            // appMode="GenerativeDesign", the same value passed as --appMode below.
            var appModeText = "appMode=\"" + AppProcessName() + "\"";

            // If the restriction test fails, an information dialog is shown and no process is
            // started.
            if (!TestForMultipleInstancesRestriction(appModeText))
            {
                TaskDialog dialog = new TaskDialog(GenerativeDesignForRevit.Resources.ResourceMain.GenerativeDesignForRevitWindowTitle);
                dialog.MainIcon = TaskDialogIcon.TaskDialogIconInformation;
                dialog.TitleAutoPrefix = false;
                dialog.MainContent = GenerativeDesignForRevit.Resources.ResourceMain.GenerativeDesignForRevitMultipleInstances;
                dialog.Show();
                return;
            }

            var versionName = Autodesk.Revit.ApplicationServices.Application.IsPreviewRelease() ? "Preview" : versionNumber;

            // Example: with CreateStudy true, lang "en" and country "US", the arguments include
            // --startMode="createStudy" and --lang="en-US". Port is supplied by the base class.
            var portText = "--port=" + Port.ToString();
            var outText = string.Empty;
            outText += portText;
            outText += " --appMode=\"GenerativeDesign\"";
            outText += " --entryPoint=\"Revit\"";
            outText += " --startMode=" + (CreateStudy ? "\"createStudy\"" : "\"exploreResults\"");
            outText += " --lang=\"" + lang + "-" + country + "\"";
            outText += " --versionNumber=" + versionNumber;
            outText += " --versionBuild=" + versionBuild;
            outText += " --hostProductName=" + hostProductName;
            outText += " --samples=\"" + SamplesPath + "\"";
            outText += " --version=\"" + versionName + "\"";
            // --hostSessionId is appended only when the session id is non-empty.
            if (!string.IsNullOrEmpty(adpSessionId))
            {
                outText += " --hostSessionId=" + adpSessionId;
            }

            // base.StartApp runs before the executable is launched with the assembled arguments.
            base.StartApp();
            StartNewProcess(AppPath, outText);
        }
    }
}
