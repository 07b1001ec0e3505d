using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace TwinmotionForRevit
{
    ///<summary>
    ///Signature for CanExecute event handler
    ///</summary>
    public delegate void CanExecuteFunc(CanExecuteEventArgs args);


    ///<summary>
    ///Signature for Execute event handler
    ///</summary>
    public delegate void ExecuteFunc(ExecutedEventArgs args);

    /// <summary>
    /// Data for a command override
    /// </summary>
    public class CommandData
    {
        /// <summary>
        /// CommandId of the command we want to override
        /// </summary>
        public string CommandId;
        /// <summary>
        /// CommandId of the command we want to override with
        /// </summary>
        public Guid OtherCommandGuid;
        /// <summary>
        /// CanExecute event handler for the CommandId
        /// </summary>
        public EventHandler<CanExecuteEventArgs> CanExecuteFunc;
        /// <summary>
        /// Execute event handler for the CommandId
        /// </summary>
        public EventHandler<ExecutedEventArgs> Execute;
    }

    /// <summary>
    /// A class that override commands
    /// </summary>
    public class TwinmotionCommands
    {
        /// <summary>
        /// Dictionary that contains all CommandId that we want to override
        /// </summary>
        static Dictionary<uint, CommandData> CommandMap = new Dictionary<uint, CommandData>();

        /// <summary>
        /// Function that do the command override in the Twinmotion plugin
        /// </summary>
        public static void OverrideCommands(UIControlledApplication application)
        {
            // List of all commands we want to override
            List<CommandData> commandDataList = new List<CommandData>()
            {
                // Command for "Open in Twinmotion" button in our ProjectPage of the Revit landing page
                new CommandData()
                {
                    // CommandId
                    CommandId = "ID_OPEN_IN_TWINMOTION",
                    // CommandId that we want to call to behave like our button
                    OtherCommandGuid = new Guid("A3447ECB-7B3B-4D72-AFF8-6DFDC7675E73"), // ID_TWINMOTION_DIRECT_LINK_OPEN command
                    // Add function to allow the execution of the command if the function return true
                    CanExecuteFunc = CanOpenInTwinmotion,
                    // Add function to execute our stuff when a command is required
                    Execute = ExecuteOpenInTwinmotion
                },
                // Twinmotion direct link commands
                new CommandData()
                {
                    CommandId = "ID_TWINMOTION_DIRECT_LINK_SYNCHRONIZE",
                    OtherCommandGuid = new Guid("CB3186CC-1714-497A-9A54-A5D4B726524A"),
                    CanExecuteFunc = CanExecuteCommand,
                    Execute = ExecuteCommand
                },
                new CommandData()
                {
                    CommandId = "ID_TWINMOTION_DIRECT_LINK_CONNECTIONS",
                    OtherCommandGuid = new Guid("5BCDDD23-21F2-43EA-A78E-E0249D496029"),
                    CanExecuteFunc = CanExecuteCommand,
                    Execute = ExecuteCommand
                },
                new CommandData()
                {
                    CommandId = "ID_TWINMOTION_EXPORT_TO_DATASMITH_FILE",
                    OtherCommandGuid = new Guid("BD5758EF-8A33-440F-9F4E-F49A75268FEB"),
                    CanExecuteFunc = CanExecuteCommand,
                    Execute = ExecuteCommand
                },
                new CommandData()
                {
                    CommandId = "ID_TWINMOTION_MESSAGES",
                    OtherCommandGuid = new Guid("F2C1FAC7-D0D6-470E-9E21-7E1C5114F317"),
                    CanExecuteFunc = CanExecuteCommand,
                    Execute = ExecuteCommand
                },
                new CommandData()
                {
                    CommandId = "ID_TWINMOTION_SETTINGS",
                    OtherCommandGuid = new Guid("3946C9C1-F06B-4530-A767-BB477759AB4F"),
                    CanExecuteFunc = CanExecuteCommand,
                    Execute = ExecuteCommand
                }
            };

            // For all commands:
            // - We create the RevitCommandId.
            // - We create the AddInCommandBinding.
            // - We add our CanExecute function to the AddInCommandBinding.
            // - We add our Execute function to the AddInCommandBinding
            // - We register the command data to retrieve the other command id in our handlers (CanExecute, Execute)
            foreach(var commandData in commandDataList)
            {
                // LookupCommandId returns null when the id string is unknown to this Revit
                // session, and the next line would then fail, so every id in the list must exist
                // in the running build.
                RevitCommandId revitCommandId = RevitCommandId.LookupCommandId(commandData.CommandId);
                // Creating a binding replaces what the command normally does: from here on it runs
                // only through the CanExecute and Executed handlers attached below.
                AddInCommandBinding addInCommandBinding = application.CreateAddInCommandBinding(revitCommandId);
                // CanExecute and Executed are attached before the map entry is written, but the
                // handlers only look the map up later, when Revit raises the events.
                addInCommandBinding.CanExecute += commandData.CanExecuteFunc;
                addInCommandBinding.Executed += commandData.Execute;

                // Register command data for a specific command id
                CommandMap[(uint)revitCommandId.Id] = commandData;
            }
        }

        /// <summary>
        /// Retrieve the command data corresponding to a command id - can return null
        /// </summary>
        private static CommandData GetCommandData(RevitCommandId commandId)
        {
            // Lookup command map
            if (!CommandMap.TryGetValue((uint)commandId.Id, out CommandData commandData))
            {
                // Returning null here means a command that was never registered through
                // OverrideCommands, so callers must treat null as "no forwarding target".
                return null;
            }

            // The map is static and keyed by the numeric RevitCommandId.Id, so a second
            // registration of the same id overwrites the earlier entry.
            return commandData;
        }

        /// <summary>
        /// Retrieve the guid corresponding to a command id - can return Guid.Empty
        /// </summary>
        private static Guid GetOtherCommandGuid(RevitCommandId commandId)
        {
            // Look the command data corresponding to a given command id
            CommandData commandData = GetCommandData(commandId);
            // Guid.Empty stands for "not registered" in both cases: no map entry, or an entry
            // whose guid was never set.
            return commandData?.OtherCommandGuid ?? Guid.Empty;
        }

        /// <summary>
        /// Retrieve the other command id corresponding to a command id - can return null
        /// </summary>
        /// <returns></returns>
        private static RevitCommandId GetOtherCommandId(RevitCommandId commandId)
        {
            // Look the other command guid corresponding to a given command id
            Guid otherCommandGuid = GetOtherCommandGuid(commandId);
            // An empty guid would never name a real command, so the lookup below is skipped rather
            // than attempted.
            if (otherCommandGuid == Guid.Empty)
            {
                // Callers read null as "no target command", the same as a guid that has no
                // matching command.
                return null;
            }

            // Return the RevitCommandId corresponding to its guid - can be null if no RevitCommand is corresponding
            return RevitCommandId.LookupCommandId(otherCommandGuid.ToString().ToLower());
        }

        /// <summary>
        /// Return true if a command can be executed
        /// </summary>
        /// <returns></returns>
        private static bool CanExecuteOtherCommand(UIApplication uiApp, RevitCommandId commandId)
        {
            // Retrieve the other command id
            RevitCommandId otherCommandId = GetOtherCommandId(commandId);
            // With no target command the button must stay disabled, otherwise Execute would throw.
            if (otherCommandId == null)
            {
                return false;
            }

            // Defensive code
            if (uiApp == null || uiApp.ActiveUIDocument == null)
            {
                // Without an open document there is no model to send, so every forwarded command
                // stays disabled until a project is loaded.
                return false;
            }

            // uiApp.CanPostCommand return true when a command can be executed, false otherwise.
            return uiApp.CanPostCommand(otherCommandId);
        }

        /// <summary>
        /// CanExecute event handler - when we don't want to prevent for post anything
        /// </summary>
        private static void CanExecuteCommand(object sender, CanExecuteEventArgs args)
        {
            // Our command can be executed when the other command can be posted
            args.CanExecute = CanExecuteOtherCommand(sender as UIApplication, args.CommandId);
        }

        /// <summary>
        /// Execute event handler
        /// </summary>
        private static void ExecuteCommand(object sender, ExecutedEventArgs args)
        {
            // Retrieve the RevitCommandId of the command
            RevitCommandId commandId = args.CommandId;

            // Show an error - defensive code
            if (!(sender is UIApplication uiApp))
            {
                // The sender is expected to be the UIApplication; anything else leaves no way to
                // post the target command.
                throw new Exception("TwinmotionForRevitException: Where is the UIApplication?");
            }

            // Retrieve the other command data corresponding to our RevitCommandId
            RevitCommandId otherCommandId = GetOtherCommandId(commandId);
            if (otherCommandId == null)
            {
                // CanExecute normally disables the button in this case, so reaching this line
                // means the target command disappeared between the check and the click.
                throw new Exception("TwinmotionForRevitException: Where is the other CommandId?");
            }

            // uiApp.PostCommand execute the other command
            uiApp.PostCommand(otherCommandId);
        }

        /// <summary>
        /// CanExecute event handler for the "Open in Twinmotion" button in our ProjectPage of the Revit landing page:
        /// Indicate if the button should be enabled or not.
        /// </summary>
        private static void CanOpenInTwinmotion(object sender, CanExecuteEventArgs args)
        {
            // Either there is an ActiveUIDocument - so the BIM model has been loaded - and the button is enabled or not.
            args.CanExecute = (sender as UIApplication)?.ActiveUIDocument != null;
        }

        /// <summary>
        /// Return the executable path of the compatible version of Twinmotion, null if not found
        /// </summary>
        private static string GetCompatibleVersionOfTwinmotionExecutablePath()
        {
            // Registry path and executable name
            List<string> twinmotionRegistryPaths = new List<string>()
            {
                @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Twinmotion2023.1.exe",
                @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Twinmotion2022.2.exe",
                @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Twinmotion2022.2-Revit.exe",
            };

            // For each potential path
            foreach (string twinmotionRegistryPath in twinmotionRegistryPaths)
            {
                // Each registry entry is tried on its own, so a failure on one key still lets the
                // later keys be checked.
                try
                {
                    // Retrieve the executable path
                    Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(twinmotionRegistryPath);
                    // The default (unnamed) value of an App Paths key holds the executable path; a
                    // missing key or value becomes an empty string.
                    string value = key?.GetValue(null)?.ToString() ?? "";

                    // Return the path if the file exists
                    if (!string.IsNullOrEmpty(value) && System.IO.File.Exists(value))
                    {
                        // The first listed entry whose file exists wins, so the order of the list
                        // sets which version is preferred.
                        return value;
                    }
                }
                catch (Exception e)
                {
                    // Failures are only traced, so a registry error looks to the user the same as
                    // a missing install.
                    System.Diagnostics.Trace.WriteLine(e.ToString());
                }
            }

            // Null means none of the listed versions has a registered executable that exists on
            // disk.
            return null;
        }

        /// <summary>
        /// Execute event handler for the "Open in Twinmotion" button in our ProjectPage of the Revit landing page.
        /// </summary>
        private static void ExecuteOpenInTwinmotion(object sender, ExecutedEventArgs args)
        {
            // We let the user install the compatible version if the compatible version is not found 
            string twinmotionExecutablePath = GetCompatibleVersionOfTwinmotionExecutablePath();
            // Checking the executable first means a missing install shows the download dialog
            // instead of posting a command that cannot succeed.
            if (string.IsNullOrEmpty(twinmotionExecutablePath))
            {
                // The "TM" dialog is the one that offers the link to download the compatible
                // version.
                TwinmotionTaskDialogs.ShowTwinmotionIsNotInstalled();
                return;
            }

            // Retrieve the other command id corresponding to the button "Open in Twinmotion"
            // ("ID_TWINMOTION_DIRECT_LINK_OPEN"), null if the command is not found.
            RevitCommandId otherCommandId = GetOtherCommandId(RevitCommandId.LookupCommandId("ID_OPEN_IN_TWINMOTION"));

            // If the "Open in Twinmotion" button of the Twinmotion plugin isn't found - we let the user download the Twinmotion plugin 
            if (otherCommandId == null)
            {
                // When the target command is not registered, the live-link plugin is taken to be
                // absent, and the "DS" dialog offers the link to the plugin page.
                TwinmotionTaskDialogs.ShowDatasmithIsNotInstalled();
                return;
            }

            // Twinmotion and the plugin are installed and we have the command - we forward the call to ExecuteCommand
            ExecuteCommand(sender, args);
        }
    }
}
