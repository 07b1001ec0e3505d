using System;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.ApplicationServices;

namespace AXMImporterWrapper
{
    /// <summary>
    /// Application class to register AXM importer service.
    /// </summary>
    public class AXMImporterApp : IExternalDBApplication
    {
        /// <summary>
        /// This is the ::OnStartup function for the external application interface used by 
        /// the dll framework to call this external add-ins different external operations. 
        /// </summary>
        /// <param name="application">This is an input parameter passed by Revit</param>
        /// <returns>Return an enum typed ExternalApplicationResult to dictate result options</returns>
        public ExternalDBApplicationResult OnStartup(ControlledApplication application)
        {
            // Registration is deferred to ApplicationInitialized because the importer service has
            // to be reachable through the registry before a server can be added and made active.
            application.ApplicationInitialized += OnApplicationInitialized;
            // Embedded and linked imports arrive through different events, so both are hooked and
            // both run the same 2D edge step.
            application.FileImported += Application_FileImported;
            application.LinkedResourceOpened += Application_LinkedResourceOpened;
            return ExternalDBApplicationResult.Succeeded;
        }

        /// <summary>
        /// This is the ::OnShutdown function for the external application interface used by 
        /// the dll framework to call this external add-ins different external operations. 
        /// </summary>
        /// <param name="application">This is an input parameter passed by Revit</param>
        /// <returns>Return an enum typed ExternalApplicationResult to dictate result options</returns>
        public ExternalDBApplicationResult OnShutdown(ControlledApplication application)
        {
            return ExternalDBApplicationResult.Succeeded;          
        }

        /// <summary>
        /// Runs once per session. It throws if the service is missing, and in that case
        /// defaultServer stays null and the import handlers cannot use its EdgeGenerator.
        /// </summary>
        private void OnApplicationInitialized(object sender, EventArgs eventArgs)
        {
            // This service is pre-defined by Revit to provide console application a mechanism for processing AXM files.
            // Unlike traditional service, it doesn't provide list of more than one servers to be chosen.
            // So a defult service, most likely the build-in service should be registered before any third-party servers.
            SingleServerService service = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.AXMImporterService) as SingleServerService;
            if (null != service)
            {
                // The handlers below read this instance's EdgeGenerator, so they depend on this
                // being the same server that the service uses for conversion.
                defaultServer = new AXMServer();
                service.AddServer(defaultServer);
                service.SetActiveServer(defaultServer.GetServerId());
            }
            else
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("Failed to get AXM importer service.");
        }

        private void Application_FileImported(object sender, Autodesk.Revit.DB.Events.FileImportedEventArgs e)
        {
            // Every file import raises this event, and only AXM imports carry edge data from this
            // server.
            if (e.Format != ImportExportFileFormat.Axm)
            {
                return;
            }

            ElementId importInsId = e.ImportedInstanceId;
            ImportInstance importInstance = e.Document.GetElement(importInsId) as ImportInstance;
            // Linked AXM files are handled in Application_LinkedResourceOpened, so they are
            // skipped here to avoid creating the edges twice.
            if (null == importInstance || importInstance.IsLinked)
            {
                return;
            }

            RevitAPIUtils.Create2DEdges(e.Document, importInstance.GetTypeId(), defaultServer.EdgeGenerator);

            // The temp folder is removed only after the edges are created, since a blank path
            // leaves nothing to clean.
            if (!string.IsNullOrWhiteSpace(e.Path))
            {
                RevitAPIUtils.cleanTempFolder(e.Path);
            }

            e.Document.Application.DocumentChanged += Application_DocumentChanged;
        }

        private void Application_LinkedResourceOpened(object sender, LinkedResourceOpenedEventArgs e)
        {
            // The extension test ignores case and does not look for a dot, so any CAD link path
            // that ends in "axm" passes.
            if (e.ResourceType != ExternalResourceTypes.BuiltInExternalResourceTypes.CADLink
                || !e.LinkedResourcePathName.EndsWith("axm", StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }

            RevitAPIUtils.Create2DEdges(e.Document, e.ResourceTypeId, defaultServer.EdgeGenerator);
            // Only the linked path deletes existing dimensions, which it does after the edges have
            // been created for the link type.
            RevitAPIUtils.DeleteExistedDimensionsInLink(e.Document, e.ResourceTypeId);

            if (!string.IsNullOrWhiteSpace(e.LinkedResourcePathName))
            {
                RevitAPIUtils.cleanTempFolder(e.LinkedResourcePathName);
            }

            e.Document.Application.DocumentChanged += Application_DocumentChanged;
        }

        private void Application_DocumentChanged(object sender, DocumentChangedEventArgs e)
        {
            // Unsubscribes on the first change after an import, so each subscription made above is
            // handled at most once.
            e.GetDocument().Application.DocumentChanged -= Application_DocumentChanged;
        }

        AXMServer defaultServer;
    }
}
