/*
 * Registers a Revit command that opens a links management dialog, and provides an external data
 * manager server that lists linked coordination model files as table rows. At startup the
 * application captures its ids and checks a debug switch and whether the database-side application
 * started. It then binds the command and subscribes to ApplicationInitialized, and s_Error stays
 * true unless every step completes. When the command runs, the dialog is shown inside a
 * transaction group that is kept or rolled back by the dialog result. The data provider's GetData
 * rebuilds a cached Links list and the document reference, and OnCommand maps selected rows back
 * to that cache by id. For that reason GetData must run before OnCommand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.ApplicationServices;

using Autodesk.CoordinationModelDB;
using Autodesk.Revit.DB.Events;
using Autodesk.CoordinationModelUI.LinksManagement;

using BuiltInExternalServices = Autodesk.Revit.DB.ExternalService.ExternalServices.BuiltInExternalServices;
using SingleServerService = Autodesk.Revit.DB.ExternalService.SingleServerService;
using ExternalServiceId = Autodesk.Revit.DB.ExternalService.ExternalServiceId;
using ExternalServiceRegistry = Autodesk.Revit.DB.ExternalService.ExternalServiceRegistry;

namespace Autodesk.CoordinationModelUI
{
    /// <summary>
    /// Manual transaction and regeneration modes mean the add-in opens its own transactions;
    /// displayMainWindow does this through a TransactionGroup.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class CoordinationModelUIApplication : IExternalApplication
    {
        /// <summary>
        /// Set to true at the start of OnStartup and cleared only at its last step. Any early
        /// return therefore leaves it true: the debug switch, a failed database startup, an
        /// unbindable command or an exception. canExecute then disables the command, and Execute
        /// returns at once.
        /// </summary>
        static bool s_Error = false;
        
        /// <summary>
        /// Returns the add-in GUID string captured in OnStartup. It is null before OnStartup runs,
        /// and stays null if reading the GUID threw.
        /// </summary>
        public static string GetApplicationIdString()
        {
            return s_applicationIdString;
        }

        private static AddInId s_applicationId = null;
        private static string s_applicationIdString = null;
        
        /// <summary>
        /// Used twice: to look up the Revit command id in OnStartup, and to build the help topic in
        /// displayMainWindow, which gives "HID_COORDINATION_MODEL".
        /// </summary>
        private static string s_commandId = "ID_COORDINATION_MODEL";

        /// <summary>
        /// Kept so that static helpers such as WriteJournalComment and OnApplicationInitialized can
        /// reach the application after startup. If an exception occurs before it is assigned, the
        /// journal comment in the catch block is silently skipped.
        /// </summary>
        private static ControlledApplication s_controlledApplication = null;

        /// <summary>
        /// Steps run in a fixed order: capture ids, honor the debug switch, require the database
        /// application, bind the command, then subscribe to ApplicationInitialized. Every early
        /// exit except the exception returns Succeeded, so the add-in stays loaded but its command
        /// stays disabled through s_Error.
        /// </summary>
        public Result OnStartup(UIControlledApplication application)
        {
            s_Error = true;
            s_applicationId = application.ActiveAddInId;

            RevitCommandId commandId;
            try
            {
                s_applicationIdString = s_applicationId.GetGUID().ToString();
                s_controlledApplication = application.ControlledApplication;
            }
            catch (System.Exception e)
            {
                WriteJournalComment("Exception in CoordinationModelUIApplication.OnStartup(): " + e.ToString());
                return Result.Failed;
            }

            // The debug switch stops initialization before the command is bound, leaving the
            // add-in loaded but inert.
            if (Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet("DisableCoordinationModel"))
            {
                WriteJournalComment("Aborting initialization of CoordinationModelUIApplication according to debug mode.");
                return Result.Succeeded;
            }

            // The UI depends on the database-side application. If that application did not start,
            // no command is bound and s_Error stays true.
            if (!CoordinationModelDBApplication.StartUpSucceeded())
            {
                WriteJournalComment("Aborting initialization of CoordinationModelUIApplication, because CoordinationModelDBApplication failed to start.");
                return Result.Succeeded;
            }

            commandId = RevitCommandId.LookupCommandId(s_commandId);

            // Execute and canExecute are attached only when the command can take a binding.
            // Otherwise initialization stops here, and the ApplicationInitialized handler is never
            // subscribed.
            if (commandId.CanHaveBinding)
            {
                AddInCommandBinding commandBinding = application.CreateAddInCommandBinding(commandId);
                commandBinding.Executed += new System.EventHandler<ExecutedEventArgs>(Execute);
                commandBinding.CanExecute += new System.EventHandler<CanExecuteEventArgs>(canExecute);
            }
            else
            {
                WriteJournalComment("Binding to command ID_COORDINATION_MODEL is disabled. Aborting initialization of CoordinationModelUIApplication.");
                return Result.Succeeded;
            }

            // Registration of the cloud UI provider is deferred to ApplicationInitialized, which
            // is raised once Revit has finished initializing.
            application.ControlledApplication.ApplicationInitialized += OnApplicationInitialized;

            // This is the only place that clears the error flag, so it is reached only after every
            // earlier step succeeded.
            s_Error = false;
            return Result.Succeeded;
        }

        /// <summary>
        /// Acts only when the "LinkCloudSvf" debug mode is set. It registers a UI provider server
        /// with the external UI service and makes it the active server. It then assigns a
        /// model-browser UI proxy built with the application's language.
        /// </summary>
        private void OnApplicationInitialized(object sender, ApplicationInitializedEventArgs e)
        {
            if (Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet("LinkCloudSvf"))
            {
                var BIM360ExternalDataTypeServer = new Autodesk.CoordinationModelUI.LinksManagement.BIM360ExternalDataTypeUIProvider();

                ExternalServiceId id = BuiltInExternalServices.ExternalUIService;
                // The as cast yields null when the service is not a SingleServerService. Server
                // registration is then skipped, but the UI proxy below is still assigned.
                SingleServerService service = ExternalServiceRegistry.GetService(id) as SingleServerService;
                if (service != null)
                {
                    service.AddServer(BIM360ExternalDataTypeServer);
                    service.SetActiveServer(BIM360ExternalDataTypeServer.GetServerId());
                }
            
                // This is intentionally done after AddServer is invoked.
                Autodesk.CoordinationModelDB.BIM360ExternalDataTypeServer.UIProxy = new BIM360ModelBrowserUIProvider(s_controlledApplication.Language);
            }
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }

        /// <summary>
        /// Enables the command only when there is an active document that is writable and not a
        /// family document, and startup finished without error. For example, an active family
        /// document gives false.
        /// </summary>
        void canExecute(object sender, CanExecuteEventArgs e)
        {
            Autodesk.Revit.DB.Document document = e.ActiveDocument;
            e.CanExecute = ((document != null) && !document.IsReadOnly && !document.IsFamilyDocument && !s_Error);
        }

        /// <summary>
        /// Returns immediately if startup did not complete. Any exception from displayMainWindow,
        /// including the one rethrown there, is caught here so it does not reach Revit's command
        /// handler.
        /// </summary>
        public void Execute(object sender, ExecutedEventArgs e)
        {
            if (s_Error)
            {
                return;
            }
            
            try
            {
                displayMainWindow(e.ActiveDocument);
            }
            catch (System.Exception exception)
            {
                String errorMessage = exception.Message;
            }
        }

        /// <summary>
        /// Shows the links management window inside a transaction group that is kept or rolled back depending on the dialog result.
        /// </summary>
        void displayMainWindow(Document document)
        {
            // The UIApplication is built from the document's Application only to get the main
            // window handle that the dialog is parented to.
            Autodesk.Revit.UI.UIApplication uiApplication = new Autodesk.Revit.UI.UIApplication(document.Application);
            LinksManagementWindow linksManagementWindow = null;
            // Declared outside the try block so that catch and finally can roll back, dispose and
            // close whatever was created before a failure.
            TransactionGroup transactionGroup = null;

            try
            {
                LinksManagementViewModel viewModel = new LinksManagementViewModel(document);
                string helpTopic = string.Format("H{0}", s_commandId);
                linksManagementWindow = new LinksManagementWindow(viewModel, helpTopic);
                linksManagementWindow.SetParent(uiApplication.MainWindowHandle);
                transactionGroup = new TransactionGroup(document, Autodesk.CoordinationModelUI.Properties.Resources.String_CoordinationModelManagement);
                // The database application is told about the group before the group starts. The
                // matching OnEndTransactionGroup runs either after the commit or rollback below,
                // or in the catch block.
                CoordinationModelDBApplication.OnBeginTransactionGroup(document);
                // Transactions committed while the dialog is open are collected into this group
                // until it is assimilated or rolled back.
                transactionGroup.Start();

                // The window is modal, so execution continues only after it closes.
                linksManagementWindow.ShowDialog();

                bool? dialogResult = linksManagementWindow.DialogResult;
                // Only an explicit true result keeps the changes. Assimilate merges the group's
                // transactions into one undo step. A false or null result, such as closing the
                // window without confirming, rolls every change back.
                if (dialogResult.HasValue && dialogResult.Value == true)
                {
                    transactionGroup.Assimilate();
                }
                else
                {
                    transactionGroup.RollBack();
                }
                // If an exception is thrown before this line, the catch block rolls back a started
                // group and calls OnEndTransactionGroup.
                CoordinationModelDBApplication.OnEndTransactionGroup(document);
            }
            catch (System.Exception exception)
            {
                string errorMessage = exception.Message;
                // Rolls back only a group that started and has not ended. If the exception came
                // from OnEndTransactionGroup after Assimilate or RollBack, HasEnded is true, so it
                // is not called a second time. If the failure happened before Start, such as in
                // OnBeginTransactionGroup, nothing is rolled back and OnEndTransactionGroup is not
                // called.
                if (transactionGroup != null && transactionGroup.HasStarted() && !transactionGroup.HasEnded())
                {
                    transactionGroup.RollBack();
                    CoordinationModelDBApplication.OnEndTransactionGroup(document);
                }
                // Rethrows after cleanup so the caller, Execute, receives the original exception.
                throw;
            }
            finally
            {
                // Disposing in finally releases the group on both the normal path and the
                // exception path.
                if (transactionGroup != null)
                {
                    transactionGroup.Dispose();
                }
                // Closes the window if it is still shown, which can happen when an exception
                // interrupted the dialog flow.
                if (linksManagementWindow != null && linksManagementWindow.IsVisible)
                {
                    linksManagementWindow.Close();
                }
            }
        }

        /// <summary>
        /// Update all of the open views for a document.
        /// </summary>
        /// <param name="document">The document.</param>
        public static void UpdateAllViews(Document document)
        {
            // A new UIDocument wrapper is created on each call; the link operations below call
            // this after they change the document.
            UIDocument uiDocument = new UIDocument(document);
            uiDocument.UpdateAllOpenViews();
        }
        
        /// <summary>
        /// Writes a string to the journal files.
        /// </summary>
        /// <param name="comment">The string to record to the journal.</param>
        public static void WriteJournalComment(string comment)
        {
            if (s_controlledApplication != null)
            {
                s_controlledApplication.WriteJournalComment(comment, false);
            }
        }
    }

    /// <summary>
    /// Supplies the external data manager table. GetData rebuilds the Links cache from the
    /// document's servers and returns one Entity per link. OnCommand finds each selected row's link
    /// by its hidden id and applies the action through CoordinationModelDBManagement. It relies on
    /// m_document and Links from the previous GetData call.
    /// </summary>
    public class CoordinationModelDataProvider : IExternalDataManagerServer
    {
        /// <summary>
        ///  The server's identification
        /// </summary>
        public static readonly System.Guid CoordinationModelServerID = new System.Guid("AA717425-BB1F-429A-B5D4-9414DA81CB8C");

        /// <summary>
        ///  The row schema's identification
        /// </summary>
        public static readonly System.Guid RowSchemaId = new System.Guid("9D35F4AF-6701-4585-B663-81303ECC6187");

        /// <summary>
        /// Rebuilt by every GetData call. OnCommand finds rows here with First, which throws
        /// InvalidOperationException if a row's id is missing. AddFile and RemoveFiles change it,
        /// and ApplyDialogChanges receives it as the complete set of links.
        /// </summary>
        List<NavisworksLinkStatus> Links = new List<NavisworksLinkStatus>();

        /// <summary>
        /// Set in GetData. All link operations use this document, not the document argument passed
        /// to OnCommand.
        /// </summary>
        Document m_document;

        public string GetName()
        {
            return "Coordination Model Provider";
        }

        public string GetDescription()
        {
            return "Coordination Model Server";
        }

        public string GetVendorId()
        {
            // The same value is set as the vendor of the row schema. Because that schema's write
            // access is Vendor, it controls which add-ins may write row entities.
            return "JALRANIX";
        }

        // Return the Guid of the server
        public Guid GetServerId() { return CoordinationModelServerID; }

        // Since this server has been registered with BuiltInExternalServices.ExternalDataManagerService
        // (e.g. it is an IExternalDataManagerServer), it can only return
        // a ExternalServiceId representing an ExternalDataManagerService.
        public ExternalServiceId GetServiceId()
        {
            return BuiltInExternalServices.ExternalDataManagerService;
        }

        // Return the name of the dialog containing the table created by this server
        public string GetTitle() {
            return Autodesk.CoordinationModelUI.Properties.Resources.String_LinksManagementWindowTitle;
        }

        // Return the columns names of the table
        public IDictionary<string, string> GetColumnsNames()
        {
            // Keys must match the field names in GetRowSchema and the entries of
            // GetDisplayColumns; the values are localized headers.
            Dictionary<string, string> columnNames = new Dictionary<string, string>();
            columnNames["name"] = Autodesk.CoordinationModelUI.Properties.Resources.String_LinkNameColumnHeaderText;
            columnNames["status"] = Autodesk.CoordinationModelUI.Properties.Resources.String_StatusColumnHeaderText;
            columnNames["pathType"] = Autodesk.CoordinationModelUI.Properties.Resources.String_PathTypeColumnHeaderText;
            columnNames["size"] = Autodesk.CoordinationModelUI.Properties.Resources.String_SizeColumnHeaderText;
            columnNames["path"] = Autodesk.CoordinationModelUI.Properties.Resources.String_SavedPathColumnHeaderText;
            columnNames["count"] = Autodesk.CoordinationModelUI.Properties.Resources.String_InstancesCountText;
            return columnNames;
        }

        // Return the list of columns that should be displayed and in which order
        public IList<string> GetDisplayColumns()
        {
            // Sets the displayed column order: name, status, size, path, pathType, count. The
            // hidden id field is deliberately absent.
            return new List<string> { "name", "status", "size", "path", "pathType", "count" };
        }

        // Return a collection of commands. This will create push-buttons for these commands
        public IList<ExternalDataManagerCommand> GetCommands()
        {
            // Builds seven commands, each tagged with this server's id. ItemBased is false for Add
            // and Place instance and true for the other five.
            List<ExternalDataManagerCommand> commands = new List<ExternalDataManagerCommand>();
            ExternalDataManagerCommand command;

            // Add
            command = new ExternalDataManagerCommand();
            command.Name = Autodesk.CoordinationModelUI.Properties.Resources.String_AddCommand;
            command.ServerId = GetServerId();
            command.ItemBased = false;
            commands.Add(command);

            // Change saved path type
            command = new ExternalDataManagerCommand();
            command.Name = "ChangeSavedPathType";
            command.ServerId = GetServerId();
            command.ItemBased = true;
            commands.Add(command);

            // Place instance
            command = new ExternalDataManagerCommand();
            command.Name = Autodesk.CoordinationModelUI.Properties.Resources.String_PlaceInstanceCommand;
            command.ServerId = GetServerId();
            command.ItemBased = false;
            commands.Add(command);

            // Reload
            command = new ExternalDataManagerCommand();
            command.Name = Autodesk.CoordinationModelUI.Properties.Resources.String_ReloadCommand;
            command.ServerId = GetServerId();
            command.ItemBased = true;
            commands.Add(command);

            // Reload from
            command = new ExternalDataManagerCommand();
            command.Name = Autodesk.CoordinationModelUI.Properties.Resources.String_ReloadFromCommand;
            command.ServerId = GetServerId();
            command.ItemBased = true;
            commands.Add(command);

            // Remove
            command = new ExternalDataManagerCommand();
            command.Name = Autodesk.CoordinationModelUI.Properties.Resources.String_RemoveCommand;
            command.ServerId = GetServerId();
            command.ItemBased = true;
            commands.Add(command);

            // Unload
            command = new ExternalDataManagerCommand();
            command.Name = Autodesk.CoordinationModelUI.Properties.Resources.String_UnloadCommand;
            command.ServerId = GetServerId();
            command.ItemBased = true;
            commands.Add(command);

            return commands;
        }

        // Return the actual data to be displayed in the table
        // Each entity in the collection will be a row in the table
        public IList<Entity> GetData(Document document)
        {
            // Clears the cache so each call starts fresh. The ids written into rows come from
            // InitializeId on these newly built objects.
            m_document = document;
            Links.Clear();

            GetLinks(m_document);

            Schema rowSchema = GetRowSchema();
            List<Entity> rows = new List<Entity>();
            
            foreach (NavisworksLinkStatus link in Links)
            {
                // GetData is expected to return Entities with a 'name' field of type string that 
                // will be used to display the content of the cells. Each Entity returned will
                // create a row
                Entity row = new Entity(rowSchema);
                // The id field is not displayed. It is the key OnCommand reads back to find the
                // matching entry in Links.
                row.Set<int>("id", link.Id);
                row.Set<string>("name", link.LinkName);
                row.Set<string>("path", link.SavedPath);
                row.Set<string>("size", link.FileSize);
                // Stored as the enum name, which is what ChangeSavedPathType handling compares
                // against "Absolute" to decide the toggle.
                row.Set<string>("pathType", link.SavedPathType.ToString());
                row.Set<string>("status", link.StatusMessage);
                row.Set<int>("count", link.InstancesCount);
                rows.Add(row);
            }

            return rows;
        }

        // Method called when a command is executed by the user.
        // This method is given the commandName the rows in the table it relates to.
        public void OnCommand(Document document, string commandName, IList<Entity> rows)
        {
            Schema rowSchema = GetRowSchema();
            // A command name not listed below matches no case and does nothing.
            switch (commandName)
            {
                case "AddFile":
                    // Ignores the selected rows and opens a file dialog; new links are placed with
                    // Auto positioning.
                    AddFile(NavisworksLinkPositionType.Auto);
                    break;

                case "ChangeSavedPathType":
                    foreach (Entity row in rows)
                    {
                        int linkId = row.Get<int>(rowSchema.GetField("id"));
                        string savedPathType = row.Get<string>(rowSchema.GetField("pathType"));
                        // Toggles the path type. "Absolute" becomes Relative, and any other value,
                        // such as "Relative", becomes Absolute.
                        NavisworksLinkPathType newSavedPathType = (savedPathType == "Absolute") ? NavisworksLinkPathType.Relative : NavisworksLinkPathType.Absolute;

                        // First throws if the cache has no link with this id, for example when the
                        // rows came from an earlier GetData whose objects were replaced.
                        NavisworksLinkStatus link = Links.First(l => l.Id == linkId);
                        ChangeSavedPathType(link, newSavedPathType);
                    }
                    break;

                case "PlaceInstance":
                    // place multiple instances
                    foreach (Entity row in rows)
                    {
                        int linkId = row.Get<int>(rowSchema.GetField("id"));

                        NavisworksLinkStatus link = Links.First(l => l.Id == linkId);
                        // Creates one Auto-positioned instance for each selected row.
                        PlaceInstance(link, NavisworksLinkPositionType.Auto);
                    }
                    break;

                case "Reload":
                    foreach (Entity row in rows)
                    {
                        int linkId = row.Get<int>(rowSchema.GetField("id"));

                        NavisworksLinkStatus link = Links.First(l => l.Id == linkId);
                        Reload(link);
                    }
                    break;

                case "ReloadFrom":
                    foreach (Entity row in rows)
                    {
                        int linkId = row.Get<int>(rowSchema.GetField("id"));
                        NavisworksLinkStatus link = Links.First(l => l.Id == linkId);
                        ReloadFrom(link);
                    }
                    break;

                case "Remove":
                    // Links are collected first and removed together, so RemoveFiles calls
                    // ApplyDialogChanges once with the final list.
                    List<NavisworksLinkStatus> toDeleteLinks = new List<NavisworksLinkStatus>();
                    foreach (Entity row in rows)
                    {
                        int linkId = row.Get<int>(rowSchema.GetField("id"));
                        NavisworksLinkStatus link = Links.First(l => l.Id == linkId);
                        toDeleteLinks.Add(link);
                    }
                    RemoveFiles(toDeleteLinks);
                    break;

                case "Unload":
                    // unload multiple links
                    foreach (Entity row in rows)
                    {
                        int linkId = row.Get<int>(rowSchema.GetField("id"));

                        NavisworksLinkStatus link = Links.First(l => l.Id == linkId);
                        Unload(link);
                    }
                    break;
            }
        }

        // Method called when the user changes the value of a Cell in the table.
        // This method is given the row (Entity) that has been modified and the name
        // of the column that has been modified
        public void OnCellDataChanged(Document document, Entity row, string column)
        {
            // Currently no cell is editable so this method is not implemented
        }

        /// <summary>
        /// Obtains the full schema of an entity that will be one row in the table.
        /// </summary>
        /// <returns>The schema found or created.</returns>
        Schema GetRowSchema()
        {
            // Reuses a schema already registered under RowSchemaId, and builds it only on first
            // use in the session.
            Schema schema = Schema.Lookup(RowSchemaId);
            if (schema == null)
            {
                SchemaBuilder schemaBuilder = new SchemaBuilder(RowSchemaId);
                schemaBuilder.SetSchemaName("CoordinationModelRow");
                schemaBuilder.SetReadAccessLevel(AccessLevel.Public);
                // Any add-in may read row entities; writing requires the vendor id given below.
                schemaBuilder.SetWriteAccessLevel(AccessLevel.Vendor);
                schemaBuilder.SetVendorId(GetVendorId());

                schemaBuilder.AddSimpleField("id", typeof(int));
                schemaBuilder.AddSimpleField("name", typeof(string));
                schemaBuilder.AddSimpleField("status", typeof(string));
                schemaBuilder.AddSimpleField("pathType", typeof(string));
                schemaBuilder.AddSimpleField("size", typeof(string));
                schemaBuilder.AddSimpleField("path", typeof(string));
                schemaBuilder.AddSimpleField("count", typeof(int));

                schema = schemaBuilder.Finish();
            }
            return schema;
        }

        void GetLinks(Document document)
        {
            // Creates one status object per server in the document. Each server's Link is assigned
            // before UpdateLinkStatus so that the call fills in this object.
            List<NavisworksServer> allActiveServers = NavisworksServerManagement.GetListOfServers(document);
            foreach (NavisworksServer server in allActiveServers)
            {
                NavisworksLinkStatus link = new NavisworksLinkStatus();
                server.Link = link;
                server.UpdateLinkStatus();
                // Path type editability is decided only after UpdateLinkStatus, because it reads
                // the link's AbsolutePath.
                link.IsPathTypeEditable = allowEditingOfPathType(link, document);
                link.InitializeId();
                Links.Add(link);
            }
        }

        /// <summary>
        /// Editable only when both paths are non-empty and share a root. A link at D:\m\a.nwc with
        /// the document at C:\p\b.rvt gives D:\ versus C:\, which is false. An unsaved document has
        /// an empty PathName, which is also false.
        /// </summary>
        bool allowEditingOfPathType(NavisworksLinkStatus link, Document document)
        {
            return (!string.IsNullOrEmpty(link.AbsolutePath) && !string.IsNullOrEmpty(document.PathName) && (Path.GetPathRoot(link.AbsolutePath) == Path.GetPathRoot(document.PathName)));
        }

        void PlaceInstance(NavisworksLinkStatus selectedLink, NavisworksLinkPositionType positioning)
        {
            // Views are refreshed only when an instance was actually created.
            if (CoordinationModelDBManagement.CreateInstanceForServer(m_document, selectedLink.SavedPath, positioning))
            {
                CoordinationModelUIApplication.UpdateAllViews(m_document);
            }
        }
        
        /// <summary>
        /// Reloads the server identified by the saved path. On success it refreshes the link
        /// status. On failure it shows an error and refreshes only when the returned server exists
        /// and is unloaded. Views are refreshed in every case.
        /// </summary>
        void Reload(NavisworksLinkStatus selectedLink)
        {
            NavisworksServer serverReloaded = null;
                                
            // full reload
            if (CoordinationModelDBManagement.ReloadServer(m_document, selectedLink.SavedPath, out serverReloaded))
            {
                serverReloaded.UpdateLinkStatus();
            }
            else
            {
                if (serverReloaded != null && serverReloaded.IsUnloaded)
                {
                    // display error dialog
                    showFailedToOpenErrorDialog(selectedLink.SavedPath);
                    serverReloaded.UpdateLinkStatus();
                }
            }
            CoordinationModelUIApplication.UpdateAllViews(m_document);
        }

        /// <summary>
        /// Removal is done by dropping links from the cache by reference and passing the remaining
        /// list to ApplyDialogChanges.
        /// </summary>
        void RemoveFiles(List<NavisworksLinkStatus> toDeleteLinks)
        {
            foreach (NavisworksLinkStatus link in toDeleteLinks)
            {
                Links.Remove(link);
            }

            CoordinationModelDBManagement.ApplyDialogChanges(m_document, Links);
        }

        /// <summary>
        /// Converts the saved path between absolute and relative forms. If the conversion fails,
        /// the saved path is left as it was and the type is reset to its current form.
        /// ApplyDialogChanges is called in both cases.
        /// </summary>
        void ChangeSavedPathType(NavisworksLinkStatus selectedLink, NavisworksLinkPathType newPathType)
        {
            if (selectedLink == null)
            {
                return;
            }

            if (newPathType == NavisworksLinkPathType.Absolute)
            {
                string absolutePath = PathUtilities.MakeAbsolutePathFromDocument(m_document, selectedLink.SavedPath);
                // If the result is not rooted, the relative path could not be resolved against the
                // document folder.
                if (!(Path.IsPathRooted(absolutePath)))
                {
                    // no change; we can't make this link absolute
                    selectedLink.SavedPathType = NavisworksLinkPathType.Relative;
                }
                else
                {
                    selectedLink.SavedPath = absolutePath;
                    selectedLink.SavedPathType = newPathType;
                }
            }
            else
            {
                string relativePath = PathUtilities.MakeRelativePathToDocument(m_document, selectedLink.SavedPath);

                // A result that is still rooted means the file cannot be expressed relative to the
                // document, for example when it is on another drive.
                if (Path.IsPathRooted(relativePath))
                {
                    // no change; we can't make this link relative
                    selectedLink.SavedPathType = NavisworksLinkPathType.Absolute;
                }
                else
                {
                    selectedLink.SavedPath = relativePath;
                    selectedLink.SavedPathType = newPathType;
                }
            }

            CoordinationModelDBManagement.ApplyDialogChanges(m_document, Links);
        }

        /// <summary>
        /// Lets the user choose a new file for the selected link. The choice is ignored if any
        /// cached link, the selected one included, already points to an equivalent path. The cached
        /// link's paths are updated only when the reload succeeds.
        /// </summary>
        void ReloadFrom(NavisworksLinkStatus selectedLink)
        {
            // get the path from the selector
            FileOpenDialog fileOpenDialog = new FileOpenDialog(Autodesk.CoordinationModelUI.Properties.Resources.String_NavisworksFileFilter + " (*.nwd, *.nwc)|*.nwd;*.nwc");
            if (fileOpenDialog.Show() == Autodesk.Revit.UI.ItemSelectionDialogResult.Confirmed)
            {
                ModelPath modelPath = fileOpenDialog.GetSelectedModelPath();
                string updatedAbsoluteFilePath = ModelPathUtils.ConvertModelPathToUserVisiblePath(modelPath);
                
                if (!Links.Any(l => PathUtilities.AreThosePathsEquivalent(m_document, l.SavedPath, updatedAbsoluteFilePath)))
                {
                    string updatedSavedPath = updatedAbsoluteFilePath;
                    bool pathTypeChanged = false;
                    // An Absolute link saves the chosen full path as it is. A Relative link keeps
                    // its relative form when possible and otherwise becomes Absolute.
                    if (selectedLink.SavedPathType == NavisworksLinkPathType.Relative)
                    {
                        // Try to make the new path relative if it is connected to the existing path.
                        string relativePath = PathUtilities.MakeRelativePathToDocument(m_document, updatedAbsoluteFilePath);
                        if (Path.IsPathRooted(relativePath))
                        {
                            pathTypeChanged = true;
                        }
                        else
                        {
                            updatedSavedPath = relativePath;
                        }
                    }

                    NavisworksServer updatedServer = null;
                    // The server is found by the link's old saved path, and the new saved and
                    // absolute paths are passed for the reload.
                    if (CoordinationModelDBManagement.ReloadServer(m_document, selectedLink.SavedPath, out updatedServer, updatedSavedPath, updatedAbsoluteFilePath))
                    {
                        if (pathTypeChanged)
                        {
                            // Path type will change, e.g. Re-route was from within the document, to 
                            // a path outside the document, or vice versa.
                            selectedLink.SavedPathType = NavisworksLinkPathType.Absolute;
                        }
                        selectedLink.SavedPath = updatedSavedPath;
                        selectedLink.AbsolutePath = updatedAbsoluteFilePath;

                        updatedServer.UpdateLinkStatus();
                    }
                    else
                    {
                        if (updatedServer != null && updatedServer.IsUnloaded)
                        {
                            // display error dialog
                            showFailedToOpenErrorDialog(updatedAbsoluteFilePath);

                            updatedServer.UpdateLinkStatus();
                        }
                    }
                    CoordinationModelUIApplication.UpdateAllViews(m_document);
                }
            }
        }

        /// <summary>
        /// Unloads the server that has the link's saved path; views are refreshed only on success.
        /// </summary>
        void Unload(NavisworksLinkStatus selectedLink)
        {
            if (CoordinationModelDBManagement.UnloadServer(m_document, selectedLink.SavedPath))
            {
                CoordinationModelUIApplication.UpdateAllViews(m_document);
            }
        }

        /// <summary>
        /// Adds a link for a chosen file and returns silently if an equivalent path is already
        /// linked. The link goes into Links before its server is created, so it stays in the cache
        /// even if creation fails.
        /// </summary>
        void AddFile(NavisworksLinkPositionType positioning)
        {
            // get the path from the selector
            FileOpenDialog fileOpenDialog = new FileOpenDialog(Autodesk.CoordinationModelUI.Properties.Resources.String_NavisworksFileFilter + " (*.nwd, *.nwc)|*.nwd;*.nwc");
            if (fileOpenDialog.Show() == Autodesk.Revit.UI.ItemSelectionDialogResult.Confirmed)
            {
                ModelPath modelPath = fileOpenDialog.GetSelectedModelPath();
                string filePath = ModelPathUtils.ConvertModelPathToUserVisiblePath(modelPath);

                // has it been added yet?
                foreach (NavisworksLinkStatus thisLink in Links)
                {
                    if (PathUtilities.AreThosePathsEquivalent(m_document, thisLink.SavedPath, filePath))
                    {
                        return;
                    }
                }

                // add it
                NavisworksLinkStatus link = createLink(filePath, positioning);
                link.InitializeId();
                Links.Add(link);

                NavisworksServer createdServer = null;
                if (CoordinationModelDBManagement.CreateServer(m_document, link, out createdServer))
                {
                    // On success views are refreshed first, then the new server's status is
                    // updated.
                    CoordinationModelUIApplication.UpdateAllViews(m_document);
                    createdServer.UpdateLinkStatus();
                }
                else
                {
                    if (createdServer != null && createdServer.IsUnloaded)
                    {
                        // display error dialog
                        showFailedToOpenErrorDialog(link.SavedPath);

                        createdServer.UpdateLinkStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Builds a status object for a new file. Its status starts as Success with an empty size.
        /// If FileInfo can read the file length, the size is formatted and the status becomes
        /// UpToDate. Any exception, such as a missing file, leaves the starting values.
        /// </summary>
        NavisworksLinkStatus createLink(string filePath, NavisworksLinkPositionType positioning)
        {
            NavisworksLinkStatus link = new NavisworksLinkStatus();
            link.LinkName = Path.GetFileName(filePath);
            // A path from the file dialog is normally rooted, which gives Absolute.
            link.SavedPathType = Path.IsPathRooted(filePath) ? NavisworksLinkPathType.Absolute : NavisworksLinkPathType.Relative;
            link.SavedPath = filePath;
            link.Status = NavisworksLinkStatusType.Success;
            link.FileSize = "";
            link.Positioning = positioning;
            link.InstancesCount = 1;
            // AbsolutePath must be set before allowEditingOfPathType, because that check reads it.
            link.AbsolutePath = PathUtilities.MakeAbsolutePathFromDocument(m_document, filePath);
            link.IsPathTypeEditable = allowEditingOfPathType(link, m_document);
            try
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(link.AbsolutePath);
                link.SetFormattedSize(fileInfo.Length);
                link.Status = NavisworksLinkStatusType.UpToDate;
            }
            catch (System.Exception)
            { }

            return link;
        }

        /// <summary>
        /// Shows a modal error with only an OK button. TitleAutoPrefix is false, so the title is
        /// exactly the resource string.
        /// </summary>
        static void showFailedToOpenErrorDialog(string filePath)
        {
            TaskDialog taskDialog = new TaskDialog(Autodesk.CoordinationModelUI.Properties.Resources.String_ErrorDialogTitle);
            taskDialog.MainInstruction = Autodesk.CoordinationModelUI.Properties.Resources.String_FailedToOpenErrorMessagePart1 + filePath + Autodesk.CoordinationModelUI.Properties.Resources.String_FailedToOpenErrorMessagePart2;
            taskDialog.AllowCancellation = false;
            taskDialog.CommonButtons = TaskDialogCommonButtons.Ok;
            taskDialog.DefaultButton = TaskDialogResult.Ok;
            taskDialog.TitleAutoPrefix = false;
            taskDialog.Show();
        }
    }
}
