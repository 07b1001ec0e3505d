/*
 * Hooks a P&ID modelling add-in into Revit, unless the product is MEPSystemDesign. OnStartup
 * installs an assembly resolver, creates the shared host object if none exists, registers the
 * dockable pane, external event handlers and updaters, and routes document, family, idling and
 * sync events mostly to static GlobalInfo handlers. It also binds two built-in command ids to
 * PnIDInterop and PnIDInteropSettings handlers and creates two failure definitions. OnShutdown
 * detaches handlers and unregisters the updaters and command bindings. The two family events share
 * three fields: the loading handler fills them and the loaded handler consumes and clears them.
 */
using System;
using System.Linq;
using Autodesk.Revit.UI;
using PnIDModeler;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB.Events;
using RevitModelingHost.Resources;
using Autodesk.Revit.SSONET;
using System.Windows.Controls;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using System.IO;
using RevitModelingHost.ViewModels;
using RevitModelingHost.RevitHelpers;

namespace RevitModelingHost
{
    internal class RevitPnIDIteropRibbonPanel : IExternalApplication
    {
        /// <summary>
        /// These three fields carry state from AppFamilyLoadingIntoDocument to the following
        /// AppFamilyLoadedIntoDocument, which always resets them to false/null.
        /// </summary>
        private bool _bFamilyCachedInSettings = false;//family is cached in PnIDSettings
        private Document _doc = null;
        private string _sPnidClassName = null;
        public Result OnStartup(UIControlledApplication application)
        {
            // Nothing is registered for MEPSystemDesign, and OnShutdown makes the same check, so
            // it never removes what was not added.
            if (application.ControlledApplication.Product == ProductType.MEPSystemDesign)
            {
                return Result.Succeeded;
            }

            // Registered first so that dependencies needed by the calls below can be found in the
            // add-in folder when default probing fails.
            AppDomain domain = AppDomain.CurrentDomain;
            domain.AssemblyResolve += ResolveAssembly;

            // An existing HostApp is kept; only a missing one is filled with a RevitHostApp, which
            // ApplicationIsClosing later casts back to.
            if (ClientApp.HostApp == null)
            {
                ClientApp.HostApp = new RevitHostApp();
            }

            // The guard keeps a second startup from registering the same pane id twice.
            DockablePaneId idOfToRegister = new DockablePaneId(DockableWindowUtils._Id);
            if (!DockablePane.PaneIsRegistered(idOfToRegister))
            {
                PnIDInterop.DockableMainWindow.Register(application);
            }

            // Both are torn down first thing in OnShutdown.
            TransferPnIDSettingsEventHandler.create();
            PnIDExternalEventHandlerManager.Instance.RegisterHandlers();

            application.ControlledApplication.DocumentOpened += GlobalInfo.application_DocumentOpened;
            application.ControlledApplication.DocumentChanged += GlobalInfo.application_DocumentChanged;
            //the following event registration is used in PnID
            application.ControlledApplication.DocumentClosing += GlobalInfo.application_DocumentClosing;
            application.ControlledApplication.DocumentClosed += GlobalInfo.application_DocumentClosed;
            application.ControlledApplication.DocumentCreated += GlobalInfo.application_DocumentCreated;

            // These two use this instance's handlers and fields instead of GlobalInfo, since they
            // must pair a loading event with its loaded event.
            application.ControlledApplication.FamilyLoadingIntoDocument += AppFamilyLoadingIntoDocument;
            application.ControlledApplication.FamilyLoadedIntoDocument += AppFamilyLoadedIntoDocument;

            application.ApplicationClosing += ApplicationIsClosing;

            application.TransferringProjectStandards += GlobalInfo.application_TransferringSettings;
            application.TransferredProjectStandards += GlobalInfo.application_TransferSettings;

            application.Idling += GlobalInfo.application_OnIdling;

            application.ControlledApplication.DocumentSynchronizingWithCentral += GlobalInfo.application_DocumentSyncingWithCenter;
            application.ControlledApplication.DocumentSynchronizedWithCentral += GlobalInfo.application_DocumentSyncedWithCenter;

            //Log out when revit closing
            Autodesk.Revit.AdWebServicesBase.GetInstance().AddObserver(LogoutObserver.GetInstance());
            //register the connector updater
            PipePropertyUpdater.RegisterPipePropertyUpdater(application);
            AccessoryAndEquipmentPropertyUpdater.RegisterAccessoryAndEquipmentPropertyUpdater(application);
            //Bind the DockableWindow commands
            BindingCommands(application);

            // Failure definitions must be created while the application starts up, so both
            // warnings used later through GlobalInfo ids are defined here.
            FailureDefinition.CreateFailureDefinition(GlobalInfo.MiniWarningId, FailureSeverity.Warning, ResourceMain.WrongOrderWarningMessage);

            FailureDefinition.CreateFailureDefinition(GlobalInfo.SchemaLostWarningId, FailureSeverity.Warning, ResourceMain.SchemaLostWarningMessage);
            
            // Kept on RevitHostApp so later code can identify this add-in.
            RevitHostApp.AddinIdForUPI = application.ActiveAddInId;
            return Result.Succeeded;
        }

        /// <summary>
        /// Event handler to assist in FindLibrary an assembly as runtime
        /// </summary>
        private Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            // skip resources dll
            if (args.Name.Contains(".resources"))
            {
                // Returning null for satellite resource assemblies leaves the runtime to fall back
                // to neutral resources instead of searching the add-in folder.
                return null;
            }

            // check for assemblies already loaded
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(x => x.FullName == args.Name);
            if (assembly != null)
            {
                return assembly;
            }

            // try to load from the add-in folder
            string assemblyName = args.Name.Split(',')[0] + ".dll".ToLower();
            string assemblyDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string assemblyFullName = Path.Combine(assemblyDir, assemblyName);
            if (File.Exists(assemblyFullName) == false)
            {
                return null;
            }

            // A missing file returns null above, so LoadFrom is reached only for a path that
            // exists.
            return Assembly.LoadFrom(assemblyFullName);
        }
        private void ApplicationIsClosing(Object sender, ApplicationClosingEventArgs e)
        {
            // The as-cast yields null if HostApp was set to another host type, so the flag is set
            // only on a RevitHostApp.
            RevitHostApp hostApp = PnIDModeler.ClientApp.HostApp as RevitHostApp;
            if (hostApp != null)
            {
                hostApp.IsRevitClosing = true;
            }
            // Signals cancellation through the shared source on ESW_DrawingSelection so work
            // waiting on it can stop while Revit closes.
            ESW_DrawingSelection.cancelThreadCancellation.Cancel();
        }
        /// <summary>
        /// With bBinding true it attaches the CanExecute/Executed handlers to the two command ids;
        /// with false it gets a binding for each id again and detaches the same handlers. An id
        /// that cannot be looked up, or a null binding, is skipped.
        /// </summary>
        private void BindingCommands(UIControlledApplication application, bool bBinding = true)
        {
            if (bBinding)
            {
                // String ids of Revit's own P&ID modeler and settings commands; this add-in
                // supplies their behaviour through the bindings.
                RevitCommandId id = RevitCommandId.LookupCommandId("ID_MEP_PNID_MODELER");
                if (id != null)
                {
                    AddInCommandBinding commandBinding = application.CreateAddInCommandBinding(id);
                    if (commandBinding != null)
                    {
                        // CanExecute decides whether Revit enables the command; Executed runs it.
                        commandBinding.CanExecute += PnIDInterop.CanPnIdModelerCommandExecute;
                        commandBinding.Executed += PnIDInterop.PnIdModelerCommandExecute;
                    }
                }

                RevitCommandId id1 = RevitCommandId.LookupCommandId("ID_MEP_PNID_SETTINGS");
                if (id1 != null)
                {
                    AddInCommandBinding commandBinding1 = application.CreateAddInCommandBinding(id1);
                    if (commandBinding1 != null)
                    {
                        commandBinding1.CanExecute += PnIDInteropSettings.CanPnIdSettingsCommandExecute;
                        commandBinding1.Executed += PnIDInteropSettings.PnIdSettingsCommandExecute;
                    }
                }
            }
            else
            {
                // Detaching uses the same handler methods as attaching, so both branches must name
                // matching pairs.
                RevitCommandId id = RevitCommandId.LookupCommandId("ID_MEP_PNID_MODELER");
                if (id != null)
                {
                    AddInCommandBinding commandBinding = application.CreateAddInCommandBinding(id);
                    if (commandBinding != null)
                    {
                        commandBinding.CanExecute -= PnIDInterop.CanPnIdModelerCommandExecute;
                        commandBinding.Executed -= PnIDInterop.PnIdModelerCommandExecute;
                    }
                }

                RevitCommandId id1 = RevitCommandId.LookupCommandId("ID_MEP_PNID_SETTINGS");
                if (id1 != null)
                {
                    AddInCommandBinding commandBinding1 = application.CreateAddInCommandBinding(id1);
                    if (commandBinding1 != null)
                    {
                        commandBinding1.CanExecute -= PnIDInteropSettings.CanPnIdSettingsCommandExecute;
                        commandBinding1.Executed -= PnIDInteropSettings.PnIdSettingsCommandExecute;
                    }
                }
            }
        }
        public Result OnShutdown(UIControlledApplication application)
        {
            if (application.ControlledApplication.Product == ProductType.MEPSystemDesign)
            {
                return Result.Succeeded;
            }

            // Counterparts of the create and RegisterHandlers calls made in OnStartup.
            TransferPnIDSettingsEventHandler.destroy();
            PnIDExternalEventHandlerManager.Instance.Destroy();
            application.ControlledApplication.DocumentOpened -= GlobalInfo.application_DocumentOpened;
            application.ControlledApplication.DocumentChanged -= GlobalInfo.application_DocumentChanged;
            application.ControlledApplication.DocumentClosed -= GlobalInfo.application_DocumentClosed;
            application.ControlledApplication.DocumentCreated -= GlobalInfo.application_DocumentCreated;
            
            application.ControlledApplication.FamilyLoadingIntoDocument -= AppFamilyLoadingIntoDocument;
            application.ControlledApplication.FamilyLoadedIntoDocument -= AppFamilyLoadedIntoDocument;

            application.ApplicationClosing -= ApplicationIsClosing;

            application.TransferringProjectStandards -= GlobalInfo.application_TransferringSettings;
            application.TransferredProjectStandards -= GlobalInfo.application_TransferSettings;
            
            application.ControlledApplication.DocumentSynchronizingWithCentral -= GlobalInfo.application_DocumentSyncingWithCenter;
            application.ControlledApplication.DocumentSynchronizedWithCentral -= GlobalInfo.application_DocumentSyncedWithCenter;
            
            application.DockableFrameVisibilityChanged -= GlobalInfo.AppDockableFrameVisibilityChanged;

            application.Idling -= GlobalInfo.application_OnIdling;

            //UnRegister Log out when revit closing
            Autodesk.Revit.AdWebServicesBase.GetInstance().RemoveObserver(LogoutObserver.GetInstance().GetId());
            //UnRegister connector update server
            PipePropertyUpdater.UnRegisterPipePropertyUpdater(application);
            AccessoryAndEquipmentPropertyUpdater.UnRegisterAccessoryAndEquipmentPropertyUpdater(application);
            // false selects the detaching branch.
            BindingCommands(application, false);
            return Result.Succeeded;
        }
        public void AppFamilyLoadingIntoDocument(object sender, FamilyLoadingIntoDocumentEventArgs args)
        {
            // The out argument rewrites _sPnidClassName on every call; only for a family cached in
            // settings are the document and flag recorded for the loaded event.
            if (Utils.IsFamilyCachedInSettings(args.Document, args.FamilyName, out _sPnidClassName))
            {
                _doc = args.Document;
                _bFamilyCachedInSettings = true;
            }
        }
        public void AppFamilyLoadedIntoDocument(object sender, FamilyLoadedIntoDocumentEventArgs args)
        {
            // Example: a cached family loaded into document A sets the flag and _doc to A in the
            // loading event; when A reports the family loaded, the old and new family ids and the
            // class name update the settings.
            if (_bFamilyCachedInSettings)
            {
                // The two Document objects are compared by GetHashCode.
                if (args.Document.GetHashCode() == _doc.GetHashCode())//for avoid double-excuting
                {
                    Utils.UpdateSettingsDataFromReloadFamily(args.Document, args.OriginalFamilyId, args.NewFamilyId, _sPnidClassName);
                }
            }

            // Cleared whether or not an update ran, so a later family load starts from an empty
            // state.
            _bFamilyCachedInSettings = false;
            _doc = null;
            _sPnidClassName = null;
        }
    }
}
