/*
 * Sets up the add-in when Revit starts. It builds one ribbon panel whose buttons run commands from
 * two sibling assemblies, initialises a failure definition, and subscribes handlers that pass
 * document lifecycle events and the active 3D view orientation on to LaunchFormItCommand.
 * OnStartup does these steps in order and shows any exception in a dialog before returning Failed,
 * while OnShutdown detaches the same handlers. Two debug-mode flags decide whether the import
 * button and the split button exist. The convert button is always created, inside the split button
 * when that exists and on the panel otherwise.
 */
using System;
using UIFrameworkServices;
using AXMImporterWrapper;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using FormItConverter.Properties;
using LaunchFormIt;
using System.Drawing;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Windows;

namespace FormItConverter
{
    [TransactionAttribute(TransactionMode.Manual),
     RegenerationAttribute(RegenerationOption.Manual),
     JournalingAttribute(JournalingMode.NoCommandData)]
    public class Ribbon : IExternalApplication
    {
        /// <summary>
        /// Location of this add-in's own assembly; the command assemblies are resolved against its
        /// directory.
        /// </summary>
        static string AddInPath = typeof(Ribbon).Assembly.Location;
        static string ButtonIconsFolder = Path.GetDirectoryName(AddInPath);

        /// <summary>
        /// implement the Autodesk.Revit.UI.IExternalApplication.OnStartup method
        /// </summary>
        public Result OnStartup(UIControlledApplication application)
        {
            try
            {
                //create the ribbon panel
                CreateFormItConversionRibbonPanel(application);
                // Runs after the panel is built, so if this throws, the catch reports the failure
                // but the already created panel stays in place.
                AXMImporterWrapper.ErrorUtils.initializeFailureDefinition();

                // Register for events.
                application.Idling += OnIdleUpdate;
                // The document handlers are instance methods of this object, which lets OnShutdown
                // remove them by building equal delegates.
                application.ControlledApplication.DocumentClosing += new EventHandler<DocumentClosingEventArgs>(OnDocumentClosing);
                application.ControlledApplication.DocumentOpened += new EventHandler<DocumentOpenedEventArgs>(OnDocumentOpened);
                application.ControlledApplication.DocumentSavedAs += new EventHandler<DocumentSavedAsEventArgs>(OnDocumentSavedAs);
                application.ControlledApplication.DocumentCreated += new EventHandler<DocumentCreatedEventArgs>(OnDocumentCreated);

                // The launch command is bound last, after every event handler that feeds it is
                // attached.
                LaunchFormItCommand.BindCommand(application);

                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                // The dialog shows the full exception text, including the stack trace, and Failed
                // tells Revit that startup did not complete.
                TaskDialog.Show(StringResources.FormitConversionTitle, ex.ToString());
                return Result.Failed;
            }
        }

        /// <summary>
        /// implement the Autodesk.Revit.UI.IExternalApplication.OnShutdown event
        /// </summary>
        public Result OnShutdown(UIControlledApplication application)
        {
            application.Idling -= OnIdleUpdate;
            // Removing a freshly created delegate works because C# delegate equality compares
            // target and method, so this removes the handler added in OnStartup for this same
            // instance.
            application.ControlledApplication.DocumentClosing -= new EventHandler<DocumentClosingEventArgs>(OnDocumentClosing);
            application.ControlledApplication.DocumentOpened -= new EventHandler<DocumentOpenedEventArgs>(OnDocumentOpened);
            application.ControlledApplication.DocumentSavedAs -= new EventHandler<DocumentSavedAsEventArgs>(OnDocumentSavedAs);
            application.ControlledApplication.DocumentCreated -= new EventHandler<DocumentCreatedEventArgs>(OnDocumentCreated);

            return Result.Succeeded;
        }

        /// <summary>
        /// Passes the closing document on to the FormIt launch command
        /// </summary>
        public void OnDocumentClosing(object sender, DocumentClosingEventArgs args)
        {
            // The closing document is passed on before it closes, while it is still available to
            // LaunchFormItCommand.
            LaunchFormItCommand.OnDocumentClosing(args.Document);
        }


        /// <summary>
        /// A newly created document's name is passed on to the FormIt launch command
        /// </summary>
        private void OnDocumentCreated(object sender, DocumentCreatedEventArgs args)
        {
            // Creation, save-as and open all go to OnDocumentNameChanged, so each is treated as
            // the document getting its current name.
            LaunchFormItCommand.OnDocumentNameChanged(args.Document);
        }

        /// <summary>
        /// If the current Revit document is renamed, the associated session file must be renamed
        /// </summary>
        private void OnDocumentSavedAs(object sender, DocumentSavedAsEventArgs args)
        {
            LaunchFormItCommand.OnDocumentNameChanged(args.Document);
        }

        /// <summary>
        /// If the current Revit document is Opened, an associated session file might need to be loaded
        /// </summary>
        private void OnDocumentOpened(object sender, DocumentOpenedEventArgs args)
        {
            LaunchFormItCommand.OnDocumentNameChanged(args.Document);
        }

        /// <summary>
        /// OnIdleUpdate should be try/catch free, exceptions should be caught at a lower in the call stack.
        /// </summary>
        public void OnIdleUpdate(object sender, IdlingEventArgs e)
        {
            // Revit raises Idling with the UIApplication as sender, which gives access to the
            // active document.
            UIApplication uiapp = sender as UIApplication;

            UIDocument uidoc = uiapp.ActiveUIDocument;
            // With no active document there is no view to track, so this idle cycle does nothing.
            if (uidoc == null)
            {
                return;
            }

            // Only 3D views carry an orientation. Plans, sections and sheets cast to null and are
            // skipped.
            View3D view = uidoc.ActiveGraphicalView as View3D;
            if (view == null)
            {
                return;
            }
            ViewOrientation3D viewOrientation3D = view.GetOrientation();

            // The orientation is passed on only while Revit still reports it as a valid object.
            if (viewOrientation3D.IsValidObject)
            {
                // This runs on every idle event while a 3D view is active, so LaunchFormItCommand
                // gets the orientation repeatedly, not only when it changes.
                LaunchFormItCommand.UpdateViewOrientation3D(uidoc, viewOrientation3D);
            }
        }

        /// <summary>
        /// gets the standard size icon
        /// </summary>
        /// <param name="icon">converted icon</param>
        private static BitmapSource GetStdIcon(System.Drawing.Icon icon)
        {
            // Int32Rect.Empty converts the whole icon at the size its handle already has.
            return
                Imaging.CreateBitmapSourceFromHIcon(
                icon.Handle,
                Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());
        }

        /// <summary>
        /// gets the small size icon
        /// </summary>
        /// <param name="icon">converted icon</param>
        private static BitmapSource GetSmallIcon(System.Drawing.Icon icon)
        {
            // Building a new Icon with a 16x16 size picks the icon image closest to that size,
            // which fits Revit's small button image.
            System.Drawing.Icon smallIcon = new System.Drawing.Icon(icon, new System.Drawing.Size(16, 16));

            return
                Imaging.CreateBitmapSourceFromHIcon(
                smallIcon.Handle,
                Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());
        }

        /// <summary>
        /// creates a new Ribbon panel and populates it
        /// </summary>
        /// <param name="application">Revit controlled application</param>
        private void CreateFormItConversionRibbonPanel(UIControlledApplication application)
        {
            String tabName = StringResources.FormitConverterPanelTitle;
            // The string becomes the panel title. This overload places the panel on Revit's
            // Add-Ins tab.
            RibbonPanel ribbonPanel = application.CreateRibbonPanel(tabName);

            //ContextualHelp for all commands
            ContextualHelp contextHelp = new ContextualHelp(ContextualHelpType.Url, "http://formit360.example/Revit");
            string ribbonTextAssemblyPathDir = Path.GetDirectoryName(AddInPath);

            //RFAToAXMAddon.dll
            string RFAToAXMAssembly = Path.Combine(ribbonTextAssemblyPathDir, "RFAToAXMAddon.dll");

            //AXMImportorAddon.dll
            string AXMImportorAssembly = Path.Combine(ribbonTextAssemblyPathDir, "AXMImportorAddon.dll");

            // Import button, only in debug mode
            if (DebugModeService.isDebugModeEnabled("EnableImportFormItCommand"))
            {
                // Revit loads the command lazily from the assembly path and the full class name
                // given here. The "\n" splits the button label into two lines under the large
                // icon.
                PushButtonData importButtonData = new PushButtonData(
                    FormItConverter.Properties.StringResources.ImportAXMButtonName,
                    FormItConverter.Properties.StringResources.ImportAXMButtonText1 + "\n" + FormItConverter.Properties.StringResources.ImportAXMButtonText2,
                    AXMImportorAssembly,
                    "AXMImportorAddon.AXMImportorCommand");
                // The availability class lives in the same assembly as the command and decides
                // when the button is enabled.
                importButtonData.AvailabilityClassName = "AXMImportorAddon.AXMImportorAvailabilityCheck";
                // The same ContextualHelp object is shared by every button on the panel.
                PushButton importButton = ribbonPanel.AddItem(importButtonData) as PushButton;
                importButton.SetContextualHelp(contextHelp);
                importButton.ToolTip = FormItConverter.Properties.StringResources.ImportAXMButtonTooltip;
                importButton.LargeImage = GetStdIcon(FormItConverter.Properties.Resources.AXMF32);
                importButton.Image = GetSmallIcon(FormItConverter.Properties.Resources.AXMF16);
            }


            // Populate a pull-down button with the Reload Families command
            // Put pull down button behind it so that the submodal button will occur first
            SplitButton splitButton = null;
            // Reload Families only in debug mode
            if (DebugModeService.isDebugModeEnabled("EnableReloadFamiliesCommand"))
            {
                // The split button exists only when this flag is on, and its presence later
                // decides where the convert button goes.
                SplitButtonData splitButtonData = new SplitButtonData(FormItConverter.Properties.StringResources.ButtonGroupName, FormItConverter.Properties.StringResources.ButtonGroupText);
                splitButton = ribbonPanel.AddItem(splitButtonData) as SplitButton;
                splitButton.SetContextualHelp(contextHelp);

                PushButtonData reloadButtonData = new PushButtonData(
                    FormItConverter.Properties.StringResources.ReloadFamiliesButtonName,
                    FormItConverter.Properties.StringResources.ReloadFamiliesButtonText,
                    AXMImportorAssembly,
                    "AXMImportorAddon.ReloadFamiliesCommand");
                reloadButtonData.AvailabilityClassName = "AXMImportorAddon.AXMImportorAvailabilityCheck";
                // Reload is added before the convert button, so it becomes the split button's
                // first item.
                PushButton reloadButton = splitButton.AddPushButton(reloadButtonData);
                reloadButton.SetContextualHelp(contextHelp);
                reloadButton.ToolTip = FormItConverter.Properties.StringResources.ReloadFamiliesButtonTooltip;
                reloadButton.LargeImage = GetStdIcon(FormItConverter.Properties.Resources.ReloadFamily32);
                reloadButton.Image = GetSmallIcon(FormItConverter.Properties.Resources.ReloadFamily16);
            }


            // Add Open command
            PushButtonData openButtonData = new PushButtonData(
                FormItConverter.Properties.StringResources.ConvertRFAButtonName,
                FormItConverter.Properties.StringResources.ConvertRFAButtonText1 + "\n" + FormItConverter.Properties.StringResources.ConvertRFAButtonText2,
                RFAToAXMAssembly,
                "RFAToAXMAddon.RFAToAXMCommand");
            // Without the availability class, Revit would use its default rule for when the button
            // is enabled.
            openButtonData.AvailabilityClassName = "RFAToAXMAddon.RFAToAXMAvailabilityCheck";

            PushButton OpenStructureButton = null;
            // Example: with EnableReloadFamiliesCommand off, splitButton stays null and the
            // convert button sits directly on the panel; with it on, the convert button becomes
            // the second item after Reload.
            if (splitButton != null)
            {
                OpenStructureButton = splitButton.AddPushButton(openButtonData);
            }
            else
            {
                OpenStructureButton = ribbonPanel.AddItem(openButtonData) as PushButton;
            }
            // Help, tooltip and icons are applied after placement, so they are the same whichever
            // container holds the button.
            OpenStructureButton.SetContextualHelp(contextHelp);
            OpenStructureButton.ToolTip = FormItConverter.Properties.StringResources.ConvertRFAButtonTooltip;
            // The 32-pixel icon fills LargeImage and the 16-pixel icon fills Image, matching
            // Revit's large and small button sizes.
            OpenStructureButton.LargeImage = GetStdIcon(FormItConverter.Properties.Resources.RFA32);
            OpenStructureButton.Image = GetSmallIcon(FormItConverter.Properties.Resources.RFA16);
        }
    }
}
