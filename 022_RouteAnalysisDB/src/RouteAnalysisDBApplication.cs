/*
 * Registers the add-in with Revit at startup and keeps ExportedViewsCache in step with the model.
 * OnStartup stores the controlled application for the journal helpers, subscribes to document
 * closing and document changes, and sets a results folder beside the recording journal. It also
 * adds a SmartPathCalculationServer to the path-of-travel service when that service exists.
 * DocumentChanged drops cached exports for views that a view edit, a settings change or a model
 * change affects, so those exports are rebuilt later. DocumentClosing discards every entry for the
 * closing document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.ExternalService;
using static Autodesk.Revit.DB.ExternalService.ExternalServices;

using RouteAnalysisDB.Calculation;
using RouteAnalysisDB.Utilities;
using SimulexNet;

namespace RouteAnalysisDB
{
    public class RouteAnalysisDBApplication : IExternalDBApplication
    {
        public ExternalDBApplicationResult OnStartup(ControlledApplication application)
        {
            // This is set first so the ApplicationUtils journal helpers have an application to
            // write to; OnShutdown sets it back to null.
            ApplicationUtils.ControlledApplication = application;
            application.DocumentClosing += new EventHandler<Autodesk.Revit.DB.Events.DocumentClosingEventArgs>(DocumentClosing);
            application.DocumentChanged += new EventHandler<DocumentChangedEventArgs>(DocumentChanged);

            string journalFileName = application.RecordingJournalFilename;
            // When no journal is recording, journalPath is empty and Path.Combine yields the
            // relative folder "Simulex".
            string journalPath = string.IsNullOrEmpty(journalFileName) ?
                string.Empty : Path.GetDirectoryName(journalFileName);
            string resulltsFolder = Path.Combine(journalPath, "Simulex");

            ResultsManager.SetResultsFolder(resulltsFolder);

            ExternalService es = ExternalServiceRegistry.GetService(
                BuiltInExternalServices.PathOfTravelCalculationService);
            // The server is only added when Revit exposes the path-of-travel service, and startup
            // reports success either way.
            if (es != null)
            {
                SmartPathCalculationServer s = new SmartPathCalculationServer();
                es.AddServer(s);
            }
            return ExternalDBApplicationResult.Succeeded;
        }

        public ExternalDBApplicationResult OnShutdown(ControlledApplication application)
        {
            ApplicationUtils.ControlledApplication = null;
            return ExternalDBApplicationResult.Succeeded;
        }
        void DocumentChanged(object sender, DocumentChangedEventArgs e)
        {
            // While the cache reports Locked, no invalidation happens at all for this change.
            if (ExportedViewsCache.Locked)
                return;
            Document doc = e.GetDocument();
            List<ElementId> viewIds = ExportedViewsCache.GetViewIds(doc);
            // A document with no cached views has nothing to invalidate.
            if (viewIds.Count == 0)
                return;
            List<ElementId> addedOrModifiedIds = new List<ElementId>();
            addedOrModifiedIds.AddRange(e.GetModifiedElementIds());
            addedOrModifiedIds.AddRange(e.GetDeletedElementIds());
            foreach (ElementId modId in addedOrModifiedIds)
            {
                // When a cached view is itself modified or deleted, only that view's entry is
                // removed.
                if (viewIds.Contains(modId))
                {
                    ExportedViewsCache.RemoveCache(doc, modId);
                    continue;
                }
                Element element = doc.GetElement(modId);
                // A change to RouteAnalysisSettings clears every cached view of the document, so
                // the remaining passes are skipped.
                if (element != null && element is RouteAnalysisSettings routeAnalysisSettings)
                {
                    ExportedViewsCache.RemoveCache(doc);
                    return;
                }
            }
            // This second pass removes a view's cache when any modified or deleted id is among the
            // elements recorded for its export.
            foreach (ElementId viewId in viewIds)
            {
                if (!ExportedViewsCache.Contains(doc, viewId))
                    continue;

                HashSet<ElementId> elementIds = ExportedViewsCache.GetCache(doc, viewId).GetElements();
                foreach (ElementId modId in addedOrModifiedIds)
                {
                    if (elementIds.Contains(modId))
                    {
                        ExportedViewsCache.RemoveCache(doc, viewId);
                        break;
                    }
                }
            }
            // The third pass uses added and modified ids. A newly added element can't be in any
            // recorded element set, so any non-view-specific element in a Model or AnalyticalModel
            // category invalidates every view that is still cached.
            addedOrModifiedIds.Clear();
            addedOrModifiedIds.AddRange(e.GetAddedElementIds());
            addedOrModifiedIds.AddRange(e.GetModifiedElementIds());
            foreach (ElementId viewId in viewIds)
            {
                // The View pattern skips ids that no longer resolve to a view, and the Contains
                // check skips views already removed above.
                if (doc.GetElement(viewId) is View view && ExportedViewsCache.Contains(doc, viewId))
                {
                    foreach (ElementId addedOrModifiedId in addedOrModifiedIds)
                    {
                        Element changedElement = doc.GetElement(addedOrModifiedId);
                        if (changedElement != null && !changedElement.ViewSpecific)
                        {
                            Category cat = changedElement.Category;
                            if (cat != null && (cat.CategoryType == CategoryType.Model || cat.CategoryType == CategoryType.AnalyticalModel))
                            {
                                ExportedViewsCache.RemoveCache(doc, view.Id);
                                break;
                            }
                        }
                    }
                }
            }
        }

        private static List<Document> s_NoChangeDcs = new List<Document>();

        void DocumentClosing(object sender, DocumentClosingEventArgs e)
        {
            Document doc = e.Document;
            // All cached exports for the closing document are dropped so that none outlive it.
            ExportedViewsCache.RemoveCache(doc);
        }

    }
}
