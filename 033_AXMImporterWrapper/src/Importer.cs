/*
 * Converts the WSM content of an AXM file into Revit elements through three entry points:
 * importAXMToFamily builds a new project document, importAXM imports into an existing document as
 * one transaction group, and prepareImportAXM serves a conversion driven by service data. Each
 * entry point first sets up fresh ErrorUtils maps and loads the file with an AXMReader. The first
 * two then apply the file's sun data through initializeRevitProject. Each registers visitor
 * callbacks on the reader that share one RevitHelper, calls StartVisit, posts the collected
 * warnings to the document and logs a success or failure event. On their normal paths they end by
 * deleting every WSM history. The EdgeGenerator of the shared AXMServer carries edges between the
 * visit and later steps, so it is reset around each import.
 */
using System;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;
using System.Reflection;
using WSMDotNetWrapper;
using ATFWrapperAPI;
using FormItConversionAnalytics;
using AXMImporterWrapper.WSMVisitor;

namespace AXMImporterWrapper
{
    public class Importer
    {
        /// <summary>
        /// Source file; besides feeding every AXMReader, its extension decides in setSiteLocation
        /// whether the site location is written.
        /// </summary>
        string m_axmFilePath;
        /// <summary>
        /// Its EdgeGenerator is handed to every RevitHelper and keeps its contents between imports,
        /// which is why each entry point resets it.
        /// </summary>
        AXMServer m_axmServer;

        /// <summary>
        /// When no server is given, a new one is created, so callers pass one in only to share its
        /// edge state.
        /// </summary>
        public Importer(string axmFilePath, AXMServer axmServer=null)
        {
            m_axmFilePath = axmFilePath;
            m_axmServer = (axmServer != null) ? axmServer : new AXMServer();
        }

        /// <summary>
        /// Returns the new document even when the visit fails; only a failed WSM load ends in an
        /// exception.
        /// </summary>
        public Document importAXMToFamily(Application app, string templateParentFolder = null)
        {
            if (templateParentFolder == null)
            {
                templateParentFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
            // Creates empty error maps, so warnings left over from an earlier import are not
            // posted again.
            ErrorUtils.initializeErrorReporting(app);

            AXMReader axmReader = new AXMReader(m_axmFilePath, false);
            if (!axmReader.LoadWSM())
            {
                FormItAddInAnalytics.logEvent(
                    FormItAddInAnalytics.EventCategoryTypes.Failure,
                    FormItAddInAnalytics.EventActionTypes.Import
                    );
                // Unlike the other entry points, a load failure here goes to the caller as an
                // exception instead of a dialog, after the analytics event is logged.
                throw new Exception("Load WSM part of AXM file failed");
            }

            Document doc = app.NewProjectDocument(RevitAPIUtils.GetTemplatePath(templateParentFolder, axmReader.GetUnitMeasure(), false));

            // A failed sun or site setup is recorded but does not stop the import.
            if (!initializeRevitProject(doc, axmReader))
            {
                ErrorUtils.logError("Initialize Revit project failed", AXMImporterResources.Fail2SetSunData);
                FormItAddInAnalytics.logEvent(
                    FormItAddInAnalytics.EventCategoryTypes.Failure,
                    FormItAddInAnalytics.EventActionTypes.Import,
                    "Initialize Revit project failed");
            }

            // One helper holds the document, a new level map and the shared edge generator for all
            // the visitors registered below.
            RevitHelper revitHelper = new RevitHelper(app, doc, m_axmServer.EdgeGenerator);
            revitHelper.FamilyTemplatePath = RevitAPIUtils.GetTemplatePath(templateParentFolder, axmReader.GetUnitMeasure(), true);

            WSMLevelsVisitor wsmLevelVistor = new WSMLevelsVisitor(revitHelper);
            // This path registers only level and geometry visitors, with no edge visitor, so no 2D
            // edges are turned into shapes here.
            axmReader.RegisterVisitingLevelsEventHandler(new LevelsVisitDelegate(wsmLevelVistor.VisitingLevels));

            WSMGeometryVisitor wsmGeometryVisitor = new WSMGeometryVisitor(revitHelper);
            axmReader.RegisterVisitingGeometriesEventHandler(new GeometriesVisitDelegate(wsmGeometryVisitor.VisitingGeometriesForEA));

            // prepareImportAXM passes !OnlyVisibleLayers, so false here matches the setting for
            // visible layers only.
            bool bStartVisit = axmReader.StartVisit(false);
            if (bStartVisit)
                RevitAPIUtils.MakeMassInstanceVisible(doc);
            // Warnings are posted whether or not the visit succeeded, in a transaction of their
            // own.
            ErrorUtils.postWarnings(doc); 
            if (bStartVisit)
            {
                FormItAddInAnalytics.logEvent(
                    FormItAddInAnalytics.EventCategoryTypes.Success,
                    FormItAddInAnalytics.EventActionTypes.Import,
                    "FormIt to Revit conversion successful.");
            }
            else
            {
                FormItAddInAnalytics.logEvent(
                    FormItAddInAnalytics.EventCategoryTypes.Failure,
                    FormItAddInAnalytics.EventActionTypes.Import,
                    "FormIt to Revit conversion failed.");
            }
            // Clearing the edges and all WSM histories lets the next import on the same server
            // start from an empty state.
            m_axmServer.EdgeGenerator.Reset();
            WSMAPI.APIDeleteAllHistories();
            return doc;
        }

        /// <summary>
        /// Everything that changes the document runs inside one transaction group, so a failed
        /// visit or any exception discards the whole import.
        /// </summary>
        public void importAXM(Document doc, bool bSaveATFXML)
        {
            // The reset comes first because the server may still hold edges from an earlier
            // import.
            m_axmServer.EdgeGenerator.Reset();

            ErrorUtils.initializeErrorReporting(doc.Application);

            AXMReader axmReader = new AXMReader(m_axmFilePath, bSaveATFXML);
            if (!axmReader.LoadWSM())
            {
                ErrorUtils.log("Load WSM part of AXM file failed");
                FormItAddInAnalytics.logEvent(
                    FormItAddInAnalytics.EventCategoryTypes.Failure,
                    FormItAddInAnalytics.EventActionTypes.Import,
                    "Load WSM part of AXM file failed");
                ErrorUtils.showErrorDialog(AXMImporterResources.GenericFailureInstruction);
                // Returns before the transaction group starts, so the document is left unchanged.
                return;
            }

            // Site, sun, visitor, edge and warning transactions all commit inside this group;
            // Assimilate merges them into one undo step, and RollBack undoes them all.
            using (TransactionGroup transactionGroup = new TransactionGroup(doc))
            {
                try
                {
                    transactionGroup.Start(AXMImporterResources.TransactionImportAXMFile);
                    // Turns off forced modal failure handling so the posted warnings do not block
                    // the import.
                    transactionGroup.IsFailureHandlingForcedModal = false;
                    if (!initializeRevitProject(doc, axmReader))
                    {
                        ErrorUtils.logError("Initialize Revit project failed", AXMImporterResources.Fail2SetSunData);
                        FormItAddInAnalytics.logEvent(
                            FormItAddInAnalytics.EventCategoryTypes.Failure,
                            FormItAddInAnalytics.EventActionTypes.Import,
                            "Initialize Revit project failed");
                    }

                    //Now, asumming that empty document is created and set to be active, import can starts. 
                    RevitHelper revitHelper = new RevitHelper(doc.Application, doc, m_axmServer.EdgeGenerator);
                    //
                    // Register visits
                    //
                    WSMEdgeVisitor edgeVistor = new WSMEdgeVisitor(revitHelper);
                    // Edge callbacks cover three points of the visit: edges of the main history,
                    // entry into a history, and the point after a history has been visited.
                    axmReader.RegisterVisitingEdgesOrLineMeshesEventHandler(new EdgesOrLineMeshesVisitDelegate(edgeVistor.VisitingMainHistoryEdges));
                    axmReader.RegisterVisitingHistoryEventHandler(new HistoryVisitDelegate(edgeVistor.VisitingGroupHistoryEdge));
                    axmReader.RegisterDidVisitHistoryEventHandler(new HistoryDidVisitDelegate(edgeVistor.VisitingInstanceHistoryEdge));

                    WSMGeometryVisitor wsmGeometryVisitor = new WSMGeometryVisitor(revitHelper);
                    axmReader.RegisterVisitingGeometriesEventHandler(new GeometriesVisitDelegate(wsmGeometryVisitor.VisitingGeometries));

                    WSMLevelsVisitor wsmLevelVistor = new WSMLevelsVisitor(revitHelper);
                    axmReader.RegisterVisitingLevelsEventHandler(new LevelsVisitDelegate(wsmLevelVistor.VisitingLevels));

                    //
                    // And then import all of them
                    //
                    bool bImportSucceed = axmReader.StartVisit(false);

                    // Edges that the visitors collected in the edge generator become DirectShapes
                    // only after the whole visit is over, in their own transaction.
                    using (Transaction transaction = new Transaction(doc, "Create2DEdges"))
                    {
                        try
                        {
                            transaction.Start();
                            RevitAPIUtils.Create2DEdgesToDirectShape(doc, m_axmServer.EdgeGenerator);
                            transaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            ErrorUtils.logException(ex);
                            // A failure here is logged and only this transaction is rolled back;
                            // the import still counts as successful if the visit succeeded.
                            transaction.RollBack();
                        }

                    }
                    // The warnings are posted before the group decides, so a rollback below also
                    // discards their transaction.
                    ErrorUtils.postWarnings(doc);
                    if (bImportSucceed)
                    {
                        // Reached only when StartVisit returned true.
                        transactionGroup.Assimilate();
                        FormItAddInAnalytics.logEvent(
                            FormItAddInAnalytics.EventCategoryTypes.Success,
                            FormItAddInAnalytics.EventActionTypes.Import,
                            "FormIt to Revit conversion successful.");
                    }
                    else
                    {
                        transactionGroup.RollBack();
                        FormItAddInAnalytics.logEvent(
                            FormItAddInAnalytics.EventCategoryTypes.Failure,
                            FormItAddInAnalytics.EventActionTypes.Import,
                            "FormIt to Revit conversion failed.");
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from setup, the visit or the edge step lands here, undoes
                    // every transaction in the group and shows the generic dialog.
                    transactionGroup.RollBack();
                    ErrorUtils.showErrorDialog(AXMImporterResources.GenericFailureInstruction);
                    FormItAddInAnalytics.logException(ex);
                    ErrorUtils.logException(ex);
                }
            }
            WSMAPI.APIDeleteAllHistories();
        }

        /// <summary>
        /// Opens no transaction, so the caller must hold one on the document:
        /// postWarningsInTransaction posts failures directly. Sun data is not applied here, and the
        /// result is Success only when StartVisit returns true.
        /// </summary>
        internal AXMImportResult prepareImportAXM(Autodesk.Revit.AXMImporterServiceData data, out string atfxmlFile)
        {
            Document doc = data.Document;
            m_axmServer.EdgeGenerator.Reset();
           
            ErrorUtils.initializeErrorReporting(doc.Application);

            AXMReader axmReader = new AXMReader(m_axmFilePath, false);
            // Assigned right after the reader is built, so the caller gets the path on every
            // normal return, including a load failure.
            atfxmlFile = axmReader.ATFXMLFilePath;

            // Stays Failure unless the visit succeeds, and that includes the exception path.
            AXMImportResult importResult = AXMImportResult.Failure;
            if (!axmReader.LoadWSM())
            {
                ErrorUtils.log("Load WSM part of AXM file failed");
                FormItAddInAnalytics.logEvent(
                    FormItAddInAnalytics.EventCategoryTypes.Failure,
                    FormItAddInAnalytics.EventActionTypes.ServiceConvert,
                    "Load WSM part of AXM file failed");
                ErrorUtils.showErrorDialog(AXMImporterResources.GenericFailureInstruction);
                WSMAPI.APIDeleteAllHistories();
                return AXMImportResult.Failure;
            }

            try
            {
                RevitHelper revitHelper = new RevitHelper(doc.Application, doc, m_axmServer.EdgeGenerator);
                //Now, asumming that empty document is created and set to be active, import can starts. 
                WSMEdgeVisitor edgeVistor = new WSMEdgeVisitor(revitHelper);
                axmReader.RegisterVisitingEdgesOrLineMeshesEventHandler(new EdgesOrLineMeshesVisitDelegate(edgeVistor.VisitingMainHistoryEdges));
                axmReader.RegisterVisitingHistoryEventHandler(new HistoryVisitDelegate(edgeVistor.VisitingGroupHistoryEdge));
                axmReader.RegisterDidVisitHistoryEventHandler(new HistoryDidVisitDelegate(edgeVistor.VisitingInstanceHistoryEdge));

                WSMGeometryVisitor wsmGeometryVisitor = new WSMGeometryVisitor(revitHelper);
                axmReader.RegisterVisitingGeometriesEventHandler(new GeometriesVisitDelegate(wsmGeometryVisitor.VisitingGeometriesImpl));

                // Levels are imported only when the service data asks for them.
                if (data.ImportLevels == true)
                {
                    WSMLevelsVisitor wsmLevelVistor = new WSMLevelsVisitor(revitHelper);
                    axmReader.RegisterVisitingLevelsEventHandler(new LevelsVisitDelegate(wsmLevelVistor.VisitingLevelsImpl));
                }

                WSMLayerVisitor wsmLayerVistor = new WSMLayerVisitor(revitHelper);
                // This entry point alone registers a layer visitor.
                axmReader.RegisterVisitingLayersEventHandler(new LayersVisitDelegate(wsmLayerVistor.VisitingLayers));

                //
                // And then import all of them
                //
                bool bImportSucceed = axmReader.StartVisit(!data.OnlyVisibleLayers);

                // Posts into the caller's open transaction instead of opening a new one.
                ErrorUtils.postWarningsInTransaction(doc);
                if (bImportSucceed)
                {
                    FormItAddInAnalytics.logEvent(
                        FormItAddInAnalytics.EventCategoryTypes.Success,
                        FormItAddInAnalytics.EventActionTypes.ServiceConvert,
                        "FormIt to ATFXML conversion successful.");
                    importResult = AXMImportResult.Success;
                }
                else
                {
                    FormItAddInAnalytics.logEvent(
                        FormItAddInAnalytics.EventCategoryTypes.Failure,
                        FormItAddInAnalytics.EventActionTypes.ServiceConvert,
                        "FormIt to ATFXML conversion failed.");
                }
            }
            catch (Exception ex)
            {
                // The exception is not passed on; the user sees the generic dialog and the method
                // returns Failure.
                ErrorUtils.showErrorDialog(AXMImporterResources.GenericFailureInstruction);
                FormItAddInAnalytics.logException(ex);
                ErrorUtils.logException(ex);
            }
            WSMAPI.APIDeleteAllHistories();
            return importResult;
        }

        /// <summary>
        /// Returns true without changing anything when the file has no sun data. The site is set
        /// before the sun, and a site failure returns at once, so the sun settings are then left
        /// untouched.
        /// </summary>
        private bool initializeRevitProject(Document doc, AXMReader axmReader)
        {
            APISunData sunData = axmReader.APISunData;
            if (sunData != null)
            {
                if (!setSiteLocation(doc, sunData))
                {
                    ErrorUtils.log("Failed to set site location.");
                    FormItAddInAnalytics.logEvent(
                        FormItAddInAnalytics.EventCategoryTypes.Failure,
                        FormItAddInAnalytics.EventActionTypes.SetSiteLocationWithSunData,
                        "Failed to set site location.");
                    return false;
                }
                if (!setSunAndShadow(doc, sunData))
                {
                    ErrorUtils.log("Failed to set sun settings.");
                    FormItAddInAnalytics.logEvent(
                        FormItAddInAnalytics.EventCategoryTypes.Failure,
                        FormItAddInAnalytics.EventActionTypes.SetSunSettings,
                        "Failed to set sun settings.");
                    return false;
                }
            }
            return true;
        }
        private bool setSiteLocation(Document doc, APISunData sunData)
        {
            // The extension is compared in upper case, so "model.axme" gives ".AXME", setSun
            // becomes false and the method returns true without opening a transaction.
            bool setSun = Path.GetExtension(m_axmFilePath).ToUpper() == ".AXME" ? false : true;
            if (!setSun)
                return true;

            using (Transaction transaction = new Transaction(doc))
            {
                try
                {
                    transaction.Start("set site location");
                    SiteLocation mdlSite = doc.SiteLocation;
                    // A project without a site location is only logged; the transaction still
                    // commits, so the method returns true.
                    if (mdlSite == null)
                    {
                        ErrorUtils.log("setSiteLocation (There is no site location in the project)");
                        FormItAddInAnalytics.logEvent(
                            FormItAddInAnalytics.EventCategoryTypes.Failure,
                            FormItAddInAnalytics.EventActionTypes.SetSunSettings,
                            "setSiteLocation (There is no site location in the project)");
                    }
                    else
                    {
                        //convert to rad
                        mdlSite.Latitude = Math.PI / 180.0 * sunData.Latitude;
                        // Degrees become radians, for example 45 gives about 0.7854; the time zone
                        // is copied as it is.
                        mdlSite.Longitude = Math.PI / 180.0 * sunData.Longitude;
                        mdlSite.TimeZone = sunData.UTCTimeZone;
                    }
                    // An exception from Start, the setters or Commit goes to the catch and returns
                    // false.
                    return transaction.Commit() == TransactionStatus.Committed;
                }
                catch (Exception ex)
                {
                    ErrorUtils.logException(ex);
                    FormItAddInAnalytics.logException(ex);
                    return false;
                }
            }
        }
        /// <summary>
        /// Applies the settings to the default 3D view and to the active view, skipping the active
        /// view when it is the same element. Errors inside each view's update are caught there, so
        /// they do not make this return false.
        /// </summary>
        private bool setSunAndShadow(Document doc, APISunData sunData)
        {
            using (Transaction transaction = new Transaction(doc))
            {
                try
                {
                    transaction.Start("set sun and shadow");
                    View default3DView = RevitAPIUtils.GetDefault3dView(doc);
                    if (default3DView != null)
                    {
                        setSunAndShadowSettingsOfView(doc, default3DView, sunData);
                    }
                    View activeView = doc.ActiveView;
                    if (activeView != null && (default3DView == null || activeView.Id != default3DView.Id))
                    {
                        setSunAndShadowSettingsOfView(doc, activeView, sunData);
                    }
                    return transaction.Commit() == TransactionStatus.Committed;
                }
                catch (Exception ex)
                {
                    ErrorUtils.logException(ex);
                    FormItAddInAnalytics.logException(ex);
                    return false;
                }
            }
        }
        /// <summary>
        /// Returns silently when the view, the sun data or the view's settings are null. Otherwise
        /// the change runs as a sub-transaction inside the caller's transaction.
        /// </summary>
        private void setSunAndShadowSettingsOfView(Document doc, View view, APISunData sunData)
        {
            if (view == null || sunData == null) return;
            SunAndShadowSettings settings = view.SunAndShadowSettings;
            if (settings == null) return;
            using (SubTransaction subTransaction = new SubTransaction(doc))
            {
                try
                {
                    subTransaction.Start();
                    
                    // A still image at a single moment, not a sunrise-to-sunset range.
                    settings.SunAndShadowType = SunAndShadowType.StillImage;
                    settings.SunriseToSunset = false;
                    // A tick is 100 ns, so 36,000,000,000 ticks make one hour and SunLocationTime
                    // is read as hours: 14.5 gives 522,000,000,000 ticks, that is 14:30. The cast
                    // drops any fraction of a tick.
                    long days = ((long)(sunData.SunLocationTime * 36000000000));
                    // An impossible year, month or day throws here. The catch below logs it, and
                    // the sub-transaction is left uncommitted.
                    DateTime date = new DateTime(sunData.SunLocationYear, sunData.SunLocationMonth, sunData.SunLocationDay).AddTicks((days));
                    // Marks the time as local time, with no conversion.
                    settings.StartDateAndTime = DateTime.SpecifyKind(date, DateTimeKind.Local);
                    subTransaction.Commit();
                }
                catch (Exception ex)
                {
                    ErrorUtils.logException(ex);
                    FormItAddInAnalytics.logException(ex);
                }
            }
        }
    }
}
