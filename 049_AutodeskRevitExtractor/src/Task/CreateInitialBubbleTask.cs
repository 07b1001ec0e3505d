/*
 * Gathers the views of an open Revit document that should be published, describes each one as 2D
 * or 3D view information in the shared task context, and sends that list with a thumbnail path and
 * database paths as a status message. It then waits for bubble.json to appear in the output
 * folder. Run opens a transaction, clears Context.ViewsInformation and refills it through
 * GenerateUserSelectedViews and GenerateMasterViews; these can create 3D views and phase filters
 * in the document, so the calls must stay inside the transaction. Two lazily built caches, one of
 * printable 3D view names and one of phase filters, are shared by view creation, master-view
 * naming and phase filter naming. Each method that creates a name or filter adds it to its cache,
 * so later names stay unique. GenerateModelThumbnail reads the same ViewsInformation list, so it
 * must run after the views are listed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.RevitExtractor.Task
{
    using Autodesk.Revit.Addin.ExportViewSelector;
    using Autodesk.Revit.DB;
    using RVT2LMV;
    using Autodesk.ExtractorUtility;
    using Autodesk.BlueGlue.SystemRecovery;
    using ExtractorUtility;


    internal partial class CreateInitialBubbleTask : AbstractTask
    {
        /// <summary>
        /// Name of the thumbnail written in Folders.Root. The image export fallback also finds its
        /// output by looking for the text preview in .png paths there.
        /// </summary>
        private const string PreviewImageFileName = "preview.png";

        /// <summary>
        /// Names of printable 3D views in the document, built on first use by Cache3DViewName.
        /// Create3DView and AddMaster3DView read it to pick a free name, and they add each name
        /// they assign.
        /// </summary>
        private readonly Lazy<HashSet<string>> m_3dViewNameList;
        /// <summary>
        /// Phase filters of the document, built on first use by CachePhaseFilter.
        /// GenerateMasterViews picks one from it, and Modify3DViewParameters adds each filter it
        /// creates so the next generated name differs.
        /// </summary>
        private readonly Lazy<HashSet<PhaseFilter>> m_PhaseFilterList;

        /// <summary>
        /// The caches are only wrapped here, so no document query runs until a method first reads
        /// Value.
        /// </summary>
        public CreateInitialBubbleTask(TaskContext context) : base(context, "Create initial bubble json file.")
        {
            m_3dViewNameList = new Lazy<HashSet<string>>(Cache3DViewName);
            m_PhaseFilterList = new Lazy<HashSet<PhaseFilter>>(CachePhaseFilter);
        }

        /// <summary>
        /// The task is enabled regardless of options; Run itself decides, option by option, which
        /// properties to report.
        /// </summary>
        public override bool IsEnabled()
        {
            return true;
        }

        #region Share Code
        /// <summary>
        /// Produces preview.png in Folders.Root and returns its path, or an empty string when no
        /// image exists at the end. The thumbnail stored in the .rvt file at
        /// Context.Options.RvtPath is tried first. Only when that throws or leaves no file does it
        /// fall back to exporting an image of one listed view through the Revit document.
        /// </summary>
        private string GenerateModelThumbnail()
        {
            var previewImagePath = Path.Combine(Folders.Root, PreviewImageFileName);

            var imageCreated = false;

            // Try to extract the thumbnail from the Revit file
            try
            {
                // Any exception here is logged as a warning and not rethrown, so a missing
                // embedded thumbnail just moves on to the export fallback.
                ExtractorToolkitInterop.RevitThumbnailExtractionUtils.ExtractThumbnailFromRvtFile(this.Context.Options.RvtPath, previewImagePath);
                // Success is judged by the file being on disk, not by the call returning, so a
                // call that returns without writing still triggers the fallback.
                imageCreated = File.Exists(previewImagePath);
            }
            catch (Exception e)
            {
                Log.Warn("Failed to extract the thumbnail from the Revit file.", e);
            }

            // If the extraction of the thumbnail from the Revit file failed, try to export an image from a Revit view
            if (!imageCreated)
            {
                ExtractorToolkitInterop.View2DInformation vi2d = null;
                ExtractorToolkitInterop.View3DInformation vi3d = null;
                // A single pass keeps the first 2D and the first 3D view information and ends
                // early once both are found. For example, views [2D a, 2D b, 3D c] give vi2d = a
                // and vi3d = c; b is passed over because vi2d is already set.
                foreach (var viewInfo in this.Context.ViewsInformation)
                {
                    if (vi2d != null && vi3d != null)
                        break;
                    if (vi2d == null && viewInfo is ExtractorToolkitInterop.View2DInformation info)
                    {
                        vi2d = info;
                        continue;
                    }
                    if (vi3d == null && viewInfo is ExtractorToolkitInterop.View3DInformation info3d)
                    {
                        vi3d = info3d;
                    }
                }

                // A 3D view is preferred over a 2D one. If the list has neither, viewId stays
                // invalid and no image is exported, so the method returns an empty string.
                ElementId viewId = ElementId.InvalidElementId;
                if (vi3d != null)
                    viewId = RevitIdUtils.Int64ToElementId(vi3d.Id);
                else if (vi2d != null)
                    viewId = RevitIdUtils.Int64ToElementId(vi2d.Id);

                if (viewId != ElementId.InvalidElementId)
                {
                    // Only the single chosen view goes into the export set, written under the
                    // preview.png base path in Folders.Root.
                    var viewIds = new List<ElementId>() { new ElementId(viewId) };
                    using (var options = ThumbnailHelper.GetImageExportOptions())
                    {
                        options.FilePath = previewImagePath;
                        options.SetViewsAndSheets(viewIds);
                        Document.ExportImage(options);
                    }
                    // Exported image will have name ending with the call view number, i.e. preview.png1 or preveiw.png2, etc
                    // Rename it back to preview.png
                    foreach (var file in Directory.EnumerateFiles(Folders.Root, "*.png"))
                    {
                        // The first .png whose full path contains preview is moved onto
                        // preview.png and the search stops, so if several files match, only one is
                        // renamed.
                        if (file.Contains("preview"))
                        {
                            File.Move(file, previewImagePath);
                            break;
                        }
                    }
                }
            }

            // Post-processing
            if (File.Exists(previewImagePath))
            {
                // The image stays beside its resized copies, and its path is returned. An empty
                // string means neither extraction nor export produced an image.
                ThumbnailHelper.ResizeThumbnail(previewImagePath);
                return previewImagePath;
            }
            return String.Empty;
        }
        #endregion Share Code

        #region Share Code
        /// <summary>
        /// Rebuilds Context.ViewsInformation from scratch. Clearing it first keeps a repeated call
        /// from duplicating entries, and adding user-selected views before master views keeps
        /// master views at the end of the list.
        /// </summary>
        private void ListAllViewsForPublish()
        {
            Context.ViewsInformation.Clear();

            GenerateUserSelectedViews();

            GenerateMasterViews();
        }

        /// <summary>
        /// Adds 3D views in one of three ways, then every 2D view from List2DViewIdsForPublish,
        /// then logs and reports counts. If the job names 2D or 3D view ids explicitly, only the
        /// named 3D views are added here. Otherwise the views saved by the export view selector in
        /// the document are used. When none were saved, the {3D} view is the single 3D view, and it
        /// is created if absent.
        /// </summary>
        private void GenerateUserSelectedViews()
        {
            ExportViewOptionData viewData = Autodesk.Revit.Addin.ExportViewSelector.ExportViewOptionHelper.GetExportViewData(Document);
            // selectorDataLoaded is true only when the document carries saved selector data,
            // meaning a MajorVersion above zero. hasSheetViewSetNames holds the saved view set
            // names used to tag each 3D view with the sets that contain it.
            var selectorDataLoaded = viewData.MajorVersion > 0;
            var showSelectedView = viewData.ExportViews;
            var hasSheetViewSetNames = new HashSet<string>(viewData.ExportViewSets.Select(x => x.Name));

            var sel_3dViewsAvailable = Context.IndexJSON.Selected3DViewIdsToExport != null;            // the 3D views selected in the WebUI when running the translation
            // When explicit 2D/3D views are selected for publishing, use ONLY them
            if (Context.IndexJSON.Selected2DViewIdsToExport != null || sel_3dViewsAvailable)
            {
                // When only 2D ids were given, this block adds no 3D view at all.
                if (sel_3dViewsAvailable)
                {
                    foreach (ElementIdOrUniqueId idOrUniqueId in Context.IndexJSON.Selected3DViewIdsToExport)
                    {
                        View3D view3d = null;
                        // An id held as a string is looked up as a unique id. Any other value is
                        // unboxed with a cast to long, so it must be a boxed long for the lookup
                        // to run.
                        if (idOrUniqueId.Id is string)
                        {
                            view3d = Document.GetElement(idOrUniqueId.Id as string) as View3D;
                        }
                        else
                        {
                            view3d = Document.GetElement(RevitIdUtils.Int64ToElementId((long)idOrUniqueId.Id)) as View3D;
                        }
                        // Ids that resolve to nothing, or to an element that is not a 3D view, are
                        // only logged and skipped, so one bad id does not stop the others.
                        if (view3d == null)
                            Log.WarnFormat("Invalid 3D view ID {0}", idOrUniqueId.ToString());
                        else
                            Add3DViewInformation(view3d, false, null);
                    }
                }
            }
            else
            {
                // Without saved selector data, or with an empty saved selection, the fallback is a
                // single default 3D view.
                if (!selectorDataLoaded || showSelectedView.Count == 0)
                {
                    // The resolved view set is disposed when the using block ends; the view found
                    // or created is used inside it.
                    using (var viewSet = ViewResolver.GetViews(Document, VIEW_EXPORT_OPTION.EXPORT_SVF_3D))
                    {
                        View3D master3DView = null;
                        var viewIsNewlyCreated = false;
                        // check if 3D view already exists in Revit project
                        foreach (View view in viewSet)
                        {
                            // Only a View3D named exactly {3D} is reused, and the first match ends
                            // the search.
                            if (view.Name.Equals("{3D}"))
                            {
                                if (view is View3D view3D)
                                {
                                    master3DView = view3D;
                                    break;
                                }
                            }
                        }

                        // create default 3D view
                        if (master3DView == null)
                        {
                            // viewIsNewlyCreated and Context.Created3DView record that this view
                            // was made here; the flag later makes Add3DViewInformation adjust the
                            // view's parameters and choose its staging folder and guid
                            // accordingly.
                            master3DView = Create3DView();
                            viewIsNewlyCreated = true;
                            Context.Created3DView = true;
                        }

                        var viewSheetSets = ViewResolver.GetViewSheetSets(Document);
                        try
                        {
                            if (!sel_3dViewsAvailable)
                            {
                                var viewSets = ViewResolver.GetViewSetsForView(master3DView, viewSheetSets, hasSheetViewSetNames);
                                Add3DViewInformation(master3DView, viewIsNewlyCreated, viewSets);
                            }
                        }
                        finally
                        {
                            // Every ViewSet in the dictionary is disposed whether or not adding
                            // the view succeeded; null entries are skipped.
                            foreach (var viewSet1 in viewSheetSets.Values)
                            {
                                viewSet1?.Dispose();
                            }
                        }

                    }
                }
                else
                {
                    // include all 3D views specified by the user

                    Dictionary<string, ViewSet> viewSheetSets = showSelectedView.Count > 0 ? ViewResolver.GetViewSheetSets(Document) : null;
                    try
                    {
                        // Each saved view is tagged with the view sets that contain it. Only
                        // entries whose element is a View3D are added; other saved views are not
                        // added as 3D views here.
                        foreach (var view in showSelectedView)
                        {
                            var viewSets = ViewResolver.GetViewSetsForView(view, viewSheetSets, hasSheetViewSetNames);

                            // The element is fetched again from the document by id and disposed
                            // when the using block ends.
                            using (var element = (View)Document.GetElement(view.Id))
                            {
                                if (element is View3D view3D && !sel_3dViewsAvailable)
                                {
                                    Add3DViewInformation(view3D, false, viewSets);
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (viewSheetSets != null)
                        {
                            foreach (var viewSet in viewSheetSets.Values)
                            {
                                viewSet?.Dispose();
                            }
                        }
                    }
                }
            }

            // 2D views are appended after the 3D views, whichever branch ran above. The element is
            // cast with as View, so a non-view element reaches Add2DViewInformation as null.
            foreach (var vidAndSheetSet in List2DViewIdsForPublish())
            {
                Add2DViewInformation(Document.GetElement(vidAndSheetSet.Key) as View, vidAndSheetSet.Value);
            }

            var exp3DViews = Context.Get3DViews().Count;
            var exp2DViews = Context.Get2DViews().Count;
            // Sheets are counted by looking each 2D view's element up again, and the logged
            // other-2D count is the difference. For example, 5 2D views of which 2 are sheets log
            // Sheets: 2 and other 2D Views: 3.
            var expSheets = Context.Get2DViews().Count(vi2d => Document.GetElement(RevitIdUtils.Int64ToElementId(vi2d.Id)) is ViewSheet);

            Log.DebugFormat("Exported 3D Views: {0}, Sheets: {1}, other 2D Views: {2}", exp3DViews, expSheets, exp2DViews - expSheets);

            // The counts go out as a metrics message flagged for collection, separate from the
            // initial bubble message that Run sends later.
            var msg = new Autodesk.ExtractorUtility.StatusReportMsg();
            msg.IsCollecToBDP = true;
            msg.BDPMessageType = "[[extractor-metrics]]:";
            msg.Message = "DSM_GenericInformation";
            msg.FileProps = new Dictionary<string, string>();

            msg.FileProps["rvt-Exported3DView"] = exp3DViews.ToString();
            // rvt-Exported2DViews carries the full 2D count including sheets, unlike the log line.
            // With 5 2D views and 2 sheets it is 5, while rvt-ExportedSheets is 2.
            msg.FileProps["rvt-Exported2DViews"] = exp2DViews.ToString();
            msg.FileProps["rvt-ExportedSheets"] = expSheets.ToString();

            ReportPartStatusChanged(msg);
        }

        private void GenerateMasterViews()
        {
            // Runs only when both index flags are set. With no phase filter in the document, it
            // returns before touching any phase.
            if (!IndexJSON.Has3DViewing || !IndexJSON.GenerateMaster3DViews)
                return;

            // Master views use the default phase filter, or the first one available.
            var phaseFilter = m_PhaseFilterList.Value.FirstOrDefault(pf => pf.IsDefault) ??
                              m_PhaseFilterList.Value.FirstOrDefault();
            if (phaseFilter == null)
                return;

            // Export master view for every phase
            foreach (Phase phase in Document.Phases)
            {
                // Each phase gets its own view named after the phase. AddMaster3DView adds no
                // information for a phase whose view has nothing to show.
                AddMaster3DView(phase, phaseFilter);
            }
        }
        #endregion Share Code

        /// <summary>
        /// Lists the views inside one Revit transaction, because listing can create views and phase
        /// filters. Then it sends the initial bubble message and blocks until bubble.json exists
        /// and is non-empty in Context.Options.outdir.
        /// </summary>
        public override void Run()
        {
            // Folders.Root must exist before the thumbnail is written there.
            if (!Directory.Exists(Folders.Root))
                Directory.CreateDirectory(Folders.Root);

            // The transaction is committed right after listing, so created views and phase filters
            // stay in the document for later steps. If listing throws, the using block disposes
            // the transaction uncommitted.
            using (var t = new Transaction(Document, "create 3d view"))
            {
                t.Start();
                this.ListAllViewsForPublish();

                t.Commit();
            }

            ExtractorUtility.StatusReportMsg msg = new ExtractorUtility.StatusReportMsg();
            msg.Message = "DSM_InitialBubbleInformation";
            msg.FileProps = new Dictionary<string, string>();

            IList<ExtractorToolkitInterop.View2DInformation> i2dList = new List<ExtractorToolkitInterop.View2DInformation>();
            IList<ExtractorToolkitInterop.View3DInformation> i3dList = new List<ExtractorToolkitInterop.View3DInformation>();

            // Splits the listed views by kind; entries of neither type are left out of the
            // message.
            foreach (var view in Context.ViewsInformation)
            {
                if (view is ExtractorToolkitInterop.View2DInformation info2d)
                    i2dList.Add(info2d);
                else if (view is ExtractorToolkitInterop.View3DInformation info3d)
                    i3dList.Add(info3d);
            }

            // A watchdog entry named for this step is registered with
            // Config.CreateInitialBubbleTimeout. It is stopped in the finally block whether the
            // wait completes or throws.
            var initialBubbleBomb = AppWatcher.GetInstance().NewBomb("Create_Initial_Bubble_Timeout", Config.CreateInitialBubbleTimeout, "Create Initial Bubble Json");
            try
            {
                // 2D views are serialized only for dwfx output and 3D views only for svf output.
                // The thumbnail is made when either is on, so with neither option the message has
                // no view or thumbnail keys.
                if (this.Context.Options.dwfx)
                    msg.FileProps["view2ds"] = JsonSerializer.Stringify(i2dList);
                if (this.Context.Options.svf)
                    msg.FileProps["view3ds"] = JsonSerializer.Stringify(i3dList);
                if (this.Context.Options.dwfx || this.Context.Options.svf)
                    msg.FileProps["modelThumbnailPath"] = GenerateModelThumbnail();

                if (this.Context.Options.propDb)
                {
                    // databasePath is the SDB file for SDB storage and an empty string for
                    // SDBVIRTUAL. For any other storage type the key is absent.
                    if (this.IndexJSON.PropertyDbStorageType == PropertyDbStorageType.SDB)
                        msg.FileProps["databasePath"] = Path.Combine(Folders.ResourceFolder, "model.sdb");
                    else if (this.IndexJSON.PropertyDbStorageType == PropertyDbStorageType.SDBVIRTUAL)  //if in SDB_Vitual storage mode -> EP generation mode
                        msg.FileProps["databasePath"] = "";
                }

                if (this.IndexJSON.GenerateExtendedPropertyDB)
                {
                    // extendedDatabasePath follows the same rule, using extended_properties.sdb in
                    // Folders.ExtendedFolder.
                    if (this.IndexJSON.PropertyDbStorageType == PropertyDbStorageType.SDB)
                        msg.FileProps["extendedDatabasePath"] = Path.Combine(Folders.ExtendedFolder, "extended_properties.sdb");
                    else if (this.IndexJSON.PropertyDbStorageType == PropertyDbStorageType.SDBVIRTUAL)  //if in SDB_Vitual storage mode -> EP generation mode
                        msg.FileProps["extendedDatabasePath"] = "";
                }

                if (this.Context.Options.gardeniaModelData)
                {
                    // The GARDENIA model data path is reported only when SVF or DWFX output is also on.
                    if (this.Context.Options.dwfx || this.Context.Options.svf)
                    {
                        msg.FileProps["gardeniaModelDataPath"] = Path.Combine(Folders.ResourceFolder, "GARDENIAModelData.json");
                    }
                }

                // The message is sent before the wait below, which only ends once bubble.json is
                // on disk.
                ReportPartStatusChanged(msg);

                var bubblePath = Path.Combine(this.Context.Options.outdir, "bubble.json");
                // Polls every 50 ms until bubble.json exists with non-zero length; with
                // DebugConfig.DebugClient set, the wait is skipped. The loop's only exits are the
                // file condition and the debug flag.
                while (!DebugConfig.DebugClient && (!File.Exists(bubblePath) || new FileInfo(bubblePath).Length == 0))
                {
                    System.Threading.Thread.Sleep(50);
                }

                Log.DebugFormat("Generated the initial bubble.json: {0}", bubblePath);
            }
            finally
            {
                AppWatcher.GetInstance().StopBomb(initialBubbleBomb);
            }
        }

        #region Share Code
        /// <summary>
        /// Builds one View3DInformation for targetView and appends it to Context.ViewsInformation,
        /// even when the output path cannot be set. isNewlyCreated feeds the guid and the staging
        /// folder choice and decides whether the view's parameters are changed. exportAsMaster
        /// marks master views and places them under a fixed subfolder.
        /// </summary>
        private void Add3DViewInformation(View3D targetView, bool isNewlyCreated, List<string> viewSets, bool isSimplified = false,
            bool overwritePartsVisibility = true, bool overwriteDisplayStyle = true, bool exportAsMaster = false)
        {
            var name = ViewResolver.GetViewDisplayName(targetView);
            var title = targetView.Title;

            var guid = SVFTask.Get3DViewGuid(targetView.UniqueId, targetView.Id, isNewlyCreated, exportAsMaster);

            var phaseNames = phaseNameHelper.GetPhaseNames(targetView);
            var vi = new ExtractorToolkitInterop.View3DInformation(name, title, targetView.DisplayStyle.ToString(), targetView.Id.Value, guid, phaseNames, viewSets);
            vi.IsMasterView = exportAsMaster;
            vi.IsSimplified = isSimplified;

            // Master views share this fixed subfolder name, which is also passed to
            // getStagingFolder below.
            if (exportAsMaster)
                vi.SubFolderName = "08f99ae5-b8be-4f8d-881b-128675723c10";

            if (targetView.Category != null)
                vi.CategoryName = targetView.Category.Name;

            // Only views created by this task are modified; existing user views are described as
            // they are.
            if (isNewlyCreated)
                this.Modify3DViewParameters(targetView, vi, overwritePartsVisibility, overwriteDisplayStyle);

            if (targetView.IsSectionBoxActive)
            {
                var sb = targetView.GetSectionBox();
                if (null != sb)
                {
                    // The section box is stored as the min corner then the max corner. Its
                    // transform is four rows of four values: each basis vector followed by 0, then
                    // the origin followed by the transform scale.
                    vi.SectionBox = new List<double>() { sb.Min.X, sb.Min.Y, sb.Min.Z, sb.Max.X, sb.Max.Y, sb.Max.Z };
                    vi.SectionBoxTransform = new List<double>() {
                                                                                    sb.Transform.BasisX.X,sb.Transform.BasisX.Y, sb.Transform.BasisX.Z, 0,
                                                                                    sb.Transform.BasisY.X,sb.Transform.BasisY.Y, sb.Transform.BasisY.Z, 0,
                                                                                    sb.Transform.BasisZ.X,sb.Transform.BasisZ.Y, sb.Transform.BasisZ.Z, 0,
                                                                                    sb.Transform.Origin.X, sb.Transform.Origin.Y, sb.Transform.Origin.Z,sb.Transform.Scale
                                                                                      };
                }
            }

            // The view type element is disposed after its name is read; a view with no type leaves
            // TypeName unset.
            using (var type = this.Document.GetElement(targetView.GetTypeId()))
            {
                if (type != null)
                {
                    vi.TypeName = type.Name;
                }
            }

            vi.ViewType = Utility.ConverTo(targetView.ViewType);

            // The file name starts from the encoded view name and must fit within 249 characters
            // together with the staging folder path.
            var viewFilePath = Utility.encodeFileName(name);
            const int maxBasePathLength = 249;

            var theExportFolder = Folders.getStagingFolder(targetView, isNewlyCreated, this.Context.Options.svf, vi.SubFolderName);

            if (null == theExportFolder)
            {
                Save3DViewError(vi, "Error detected when exporting Svf for View [" + name + "]: staging folder for this view doesn't exist.", name);
            }
            else
            {
                // With a 200-character folder, allowedFilePathLength is 49, so a 60-character
                // encoded name is cut to its first 49 characters before .svf is added.
                var allowedFilePathLength = maxBasePathLength - theExportFolder.Length;
                // A folder of 249 characters or more leaves no room: an error is recorded for the
                // view, yet the name still gets .svf and FilePath is still set. A missing folder
                // leaves FilePath unset.
                if (allowedFilePathLength <= 0)
                {
                    Save3DViewError(vi, "Error detected when exporting Svf for View [" + name + "]: target Svf file name is too long", name);
                }
                else if (viewFilePath.Length > allowedFilePathLength)
                {
                    viewFilePath = viewFilePath.Substring(0, allowedFilePathLength);
                }

                viewFilePath += ".svf";

                vi.FilePath = Path.Combine(theExportFolder, viewFilePath);
            }


            // The view information is appended in every case, including after Save3DViewError.
            Context.ViewsInformation.Add(vi);
        }

        private HashSet<string> Cache3DViewName()
        {
            // Holds names of printable 3D views only. Duplicates collapse, so the set answers
            // whether a name is taken, not how many views use it.
            var nameMap = new HashSet<string>();
            var filteredElementCollector = new FilteredElementCollector(Document);
            filteredElementCollector.OfClass(typeof(View3D));
            foreach (var v in filteredElementCollector.Cast<View3D>())
            {
                if (v.CanBePrinted && !nameMap.Contains(v.Name))
                    nameMap.Add(v.Name);
            }

            return nameMap;
        }

        private HashSet<PhaseFilter> CachePhaseFilter()
        {
            // Collects every phase filter in the document; the Contains check only skips an object
            // already in the set.
            var phaseFilters = new HashSet<PhaseFilter>();
            var filteredElementCollector = new FilteredElementCollector(Document);
            filteredElementCollector.OfClass(typeof(PhaseFilter));
            foreach (var pf in filteredElementCollector.Cast<PhaseFilter>())
            {
                if (!phaseFilters.Contains(pf))
                    phaseFilters.Add(pf);
            }
            return phaseFilters;
        }

        /// <summary>
        /// Creates an isometric 3D view from the first ViewFamilyType of the three-dimensional
        /// family and names it 3D, or 3D 1, 3D 2 and so on when the name is taken. Returns null
        /// when no such family type exists. A creation failure is reported, logged and rethrown.
        /// </summary>
        private View3D Create3DView()
        {
            var filteredElementCollector = new FilteredElementCollector(Document);
            var filter = new ElementClassFilter(typeof(ViewFamilyType));
            var elementClassIterator = filteredElementCollector.WherePasses(filter).GetElementIterator();
            while (elementClassIterator.MoveNext())
            {
                if (elementClassIterator.Current is ViewFamilyType viewFamilyType && viewFamilyType.ViewFamily == ViewFamily.ThreeDimensional)
                {
                    var baseViewName = "3D";
                    var viewName = baseViewName;
                    var index = 1;
                    // set view name如果当前3D视图列表中有重名视图，则重新设置自定义视图名字
                    while (m_3dViewNameList.Value.Contains(viewName))
                        viewName = $"{baseViewName} {index++}";

                    View3D view;
                    try
                    {
                        view = View3D.CreateIsometric(Document, viewFamilyType.Id);
                    }
                    catch (Exception e)
                    {
                        var msg = string.Format("Failed to create new default isometric 3D view for view family type with id = {0} and name = {1}.", viewFamilyType.Id, viewFamilyType.ViewFamily);
                        ExtractorToolkitInterop.ExceptionReporter.Report(msg, e);
                        Log.Error(msg, e);
                        throw;
                    }

                    if (view != null)
                    {
                        view.Name = viewName;
                        // The assigned name is cached, so a later Create3DView or master view in
                        // this run does not reuse it.
                        m_3dViewNameList.Value.Add(view.Name);
                        return view;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Creates an isometric view from the first three-dimensional ViewFamilyType and sets it to
        /// the given phase and phase filter. It hides lines, annotation, analytical, import and
        /// linked-model categories and closed worksets. It then records the view as a master view
        /// unless nothing in it can be shown.
        /// </summary>
        private void AddMaster3DView(Phase phase, PhaseFilter phaseFilter)
        {
            if (phase == null) throw new ArgumentNullException(nameof(phase));
            if (phaseFilter == null) throw new ArgumentNullException(nameof(phaseFilter));

            var linesCategoryId = new ElementId(BuiltInCategory.OST_Lines);
            var filteredElementCollector = new FilteredElementCollector(Document);
            filteredElementCollector.OfClass(typeof(ViewFamilyType));
            foreach (var viewFamilyType in filteredElementCollector.Cast<ViewFamilyType>())
            {
                if (viewFamilyType.ViewFamily == ViewFamily.ThreeDimensional)
                {
                    View3D view;
                    try
                    {
                        var origTemplateId = viewFamilyType.DefaultTemplateId;
                        // The family type's default template is cleared only around creation, so
                        // the new view starts without it, and is put back right after.
                        viewFamilyType.DefaultTemplateId = ElementId.InvalidElementId;
                        view = View3D.CreateIsometric(Document, viewFamilyType.Id);
                        viewFamilyType.DefaultTemplateId = origTemplateId;
                    }
                    catch (Exception e)
                    {
                        var msg = string.Format("Failed to create new isometric 3D view for view family type with id = {0} and name = {1}.", viewFamilyType.Id, viewFamilyType.ViewFamily);
                        ExtractorToolkitInterop.ExceptionReporter.Report(msg, e);
                        Log.Error(msg, e);
                        throw;
                    }

                    if (view != null)
                    {
                        // The name is the phase name with prohibited characters replaced, with _1,
                        // _2 and so on appended while it is taken. For example, with phase
                        // Existing already used as a name, the loop tries Existing, then
                        // Existing_1.
                        var nameBase = Utility.ReplaceProhibitedChars(phase.Name);
                        int i = 0;
                        string name;
                        do
                        {
                            var suffix = i > 0 ? string.Format("_{0}", i) : string.Empty;
                            name = string.Concat(nameBase, suffix);
                            ++i;
                        } while (m_3dViewNameList.Value.Contains(name));

                        view.Name = name;

                        if (view.ViewTemplateId != ElementId.InvalidElementId)
                        {
                            view.ViewTemplateId = ElementId.InvalidElementId; // we don't need templates since we're going to be messing with visibility and category overrides anyways
                        }

                        // Only categories the view allows to be hidden temporarily are considered.
                        // Lines, annotation and analytical-model categories are gathered into one
                        // list that is hidden in a single call later.
                        var toHide = new List<ElementId>();
                        foreach (Category cat in Document.Settings.Categories)
                        {
                            if (view.CanCategoryBeHiddenTemporary(cat.Id))
                            {
                                var hide = false;
                                if (cat.Id == linesCategoryId)
                                {
                                    hide = true;
                                }
                                else if (cat.CategoryType == CategoryType.Annotation || cat.CategoryType == CategoryType.AnalyticalModel)
                                {
                                    hide = true;
                                }

                                if (hide)
                                {
                                    toHide.Add(cat.Id);
                                }
                            }
                        }

                        // everything imported in from a dwg or pdf can't be hidden so just hide the file itself
                        view.PartsVisibility = PartsVisibility.ShowOriginalOnly;
                        view.AreImportCategoriesHidden = true;

                        // Each linked model's category goes into the same hide list; a category
                        // the view cannot hide is logged and stays visible.
                        var linkTypeFilteredElementCollector = new FilteredElementCollector(Document);
                        linkTypeFilteredElementCollector.OfClass(typeof(RevitLinkType));
                        foreach (var e in linkTypeFilteredElementCollector.Cast<RevitLinkType>())
                        {
                            // everything from a linked RVT file can't be hidden so just hide the file itself
                            var c = e.Category;
                            if (!view.CanCategoryBeHiddenTemporary(c.Id))
                            {
                                Log.WarnFormat("Creating master view: category '{0}' of linked Revit model cannot be hidden.", c.Name);
                                continue;
                            }
                            toHide.Add(c.Id);
                        }

                        // Hide worksets that aren't open in this model
                        var fwc = new FilteredWorksetCollector(Document);
                        foreach (var w in fwc.ToWorksets())
                        {
                            // Open worksets are set visible explicitly, not just left as they
                            // were.
                            view.SetWorksetVisibility(w.Id, w.IsOpen ? WorksetVisibility.Visible : WorksetVisibility.Hidden);
                        }

                        // A non-primary design option is only logged; the view is still created.
                        var designOption = view.DesignOption;
                        if (designOption != null && !designOption.IsPrimary)
                        {
                            Log.WarnFormat("Creating master view: design option '{0}' is defined but it's not primary.", designOption.Name);
                        }

                        // All collected categories are hidden temporarily in one call. VIEW_PHASE
                        // and VIEW_PHASE_FILTER are set only when the view has those parameters.
                        view.HideCategoriesTemporary(toHide);
                        view.get_Parameter(BuiltInParameter.VIEW_PHASE)?.Set(phase.Id);
                        view.get_Parameter(BuiltInParameter.VIEW_PHASE_FILTER)?.Set(phaseFilter.Id);
                        // The name is recorded before the emptiness check, so it stays taken even
                        // for a skipped view.
                        m_3dViewNameList.Value.Add(view.Name);

                        view.DisplayStyle = DisplayStyle.ShadingWithEdges; // switch to shaded with edges mode
                        view.Discipline = ViewDiscipline.Architectural;
                        view.SunlightIntensity = 0;

                        // An empty view ends the family-type loop: no other family type is tried
                        // and no information is added, while the created view remains in the
                        // document.
                        if (IsEmptyMasterView(view))
                        {
                            // skip master views with no elements to display
                            break;
                        }

                        // The view is passed as newly created and as a master, with overwrite of
                        // parts visibility and display style off. Modify3DViewParameters therefore
                        // keeps ShadingWithEdges and ShowOriginalOnly, but it still sets detail
                        // level and mass visibility and assigns a new phase filter.
                        Add3DViewInformation(view, true, null, false, false, false, true);
                        return; // done creating the master view
                    }
                }
            }
        }

        private bool IsEmptyMasterView(View view)
        {
            using (var fec = new FilteredElementCollector(Document, view.Id))
            {
                // A view counts as empty when every element collected in it has no category, or
                // has a category whose visibility the view cannot control. A view with no elements
                // at all is empty too.
                return fec.All(element => null == element.Category || !element.Category.get_AllowsVisibilityControl(view));
            }
        }

        /// <summary>
        /// Modify Parameters Of the Created View to make it suitable for the conversion.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="vi"></param>
        private void Modify3DViewParameters(View view, ExtractorToolkitInterop.View3DInformation vi, bool overwritePartsVisibility = true, bool overwriteDisplayStyle = true)
        {
            #region Share Code
            // Three settings are applied in turn, each in its own try, so a failure is reported as
            // a DSM_InternalErrorMessage warning and the rest still run. They are Fine detail
            // level, Realistic style unless overwriteDisplayStyle is false, and parts plus
            // originals unless overwritePartsVisibility is false.
            try
            {
                view.DetailLevel = ViewDetailLevel.Fine;
            }
            catch (Exception) //suppress the exception and report as a warning
            {
                var warningMsg = new ExtractorToolkitInterop.GeometryNodeMessage(ExtractorToolkitInterop.GeometryNodeMessageType.Warning, Autodesk.ExtractorUtility.ErrorCodes.Warning_FallBackToLOA, "Error detected when exporting Svf for View [" + view.Name + "]: Can not set DetailLevel for created 3D view");
                var warningMsgReportMsg = new Autodesk.ExtractorUtility.StatusReportMsg() { Message = "DSM_InternalErrorMessage", FileProps = new Dictionary<string, string>() { { "value", ExtractorToolkitInterop.GeometryNodeMessage.JSONStringify(warningMsg) } } };
                this.ReportPartStatusChanged(warningMsgReportMsg);
            }

            try
            {
                if (overwriteDisplayStyle)
                    view.DisplayStyle = DisplayStyle.Realistic;
            }
            catch (Exception) //suppress the exception and report as a warning
            {
                var warningMsg = new ExtractorToolkitInterop.GeometryNodeMessage(ExtractorToolkitInterop.GeometryNodeMessageType.Warning, Autodesk.ExtractorUtility.ErrorCodes.Warning_FallBackToLOA, "Error detected when exporting Svf for View [" + view.Name + "]: Can not set DisplayStyle for created 3D view");
                var warningMsgReportMsg = new Autodesk.ExtractorUtility.StatusReportMsg() { Message = "DSM_InternalErrorMessage", FileProps = new Dictionary<string, string>() { { "value", ExtractorToolkitInterop.GeometryNodeMessage.JSONStringify(warningMsg) } } };
                this.ReportPartStatusChanged(warningMsgReportMsg);
            }

            try
            {
                if (overwritePartsVisibility)
                    view.PartsVisibility = PartsVisibility.ShowPartsAndOriginal;
            }
            catch (Exception) //suppress the exception and report as a warning
            {
                var warningMsg = new ExtractorToolkitInterop.GeometryNodeMessage(ExtractorToolkitInterop.GeometryNodeMessageType.Warning, Autodesk.ExtractorUtility.ErrorCodes.Warning_FallBackToLOA, "Error detected when exporting Svf for View [" + view.Name + "]: Can not set PartsVisibility for created 3D view");
                var warningMsgReportMsg = new Autodesk.ExtractorUtility.StatusReportMsg() { Message = "DSM_InternalErrorMessage", FileProps = new Dictionary<string, string>() { { "value", ExtractorToolkitInterop.GeometryNodeMessage.JSONStringify(warningMsg) } } };
                this.ReportPartStatusChanged(warningMsgReportMsg);
            }

            //show the mass category
            {
                // The mass category is unhidden when the view allows visibility control. A
                // failure, or a category without that control, adds a warning to vi.Messages
                // instead of sending a status message.
                var ctg = Document.Settings.Categories[BuiltInCategory.OST_Mass];
                if (ctg.get_AllowsVisibilityControl(view))
                    try
                    {
                        view.SetCategoryHidden(ctg.Id, false);
                    }
                    catch (Exception)
                    {
                        var warningMsg = new ExtractorToolkitInterop.GeometryNodeMessage(ExtractorToolkitInterop.GeometryNodeMessageType.Warning, Autodesk.ExtractorUtility.ErrorCodes.Warning_HideCategoriesFailed);
                        vi.Messages.Add(warningMsg);
                    }
                else
                {
                    var warningMsg = new ExtractorToolkitInterop.GeometryNodeMessage(ExtractorToolkitInterop.GeometryNodeMessageType.Warning, Autodesk.ExtractorUtility.ErrorCodes.Warning_HideCategoriesFailed);
                    vi.Messages.Add(warningMsg);
                }
            }
            #endregion Share Code

            #region Share Code
            // A new phase filter is created, named LMV, or LMV 1, LMV 2 and so on when the name is
            // taken among the cached filters. It shows new and existing elements by category and
            // hides demolished and temporary ones.
            var pfBaseName = "LMV";
            var pfName = pfBaseName;
            var index = 1;
            // make sure the phase filter name is unique
            while (m_PhaseFilterList.Value.Select(pf => pf.Name).Contains(pfName))
                pfName = $"{pfBaseName} {index++}";

            try
            {
                var phaseFilter = PhaseFilter.Create(Document, pfName);
                phaseFilter.SetPhaseStatusPresentation(ElementOnPhaseStatus.New, PhaseStatusPresentation.ShowByCategory);
                phaseFilter.SetPhaseStatusPresentation(ElementOnPhaseStatus.Existing, PhaseStatusPresentation.ShowByCategory);
                phaseFilter.SetPhaseStatusPresentation(ElementOnPhaseStatus.Demolished, PhaseStatusPresentation.DontShow);
                phaseFilter.SetPhaseStatusPresentation(ElementOnPhaseStatus.Temporary, PhaseStatusPresentation.DontShow);
                var viewPhaseFilter = view.get_Parameter(BuiltInParameter.VIEW_PHASE_FILTER);
                // The filter is assigned only when the view has a writable phase filter parameter,
                // but it is cached either way, so the next created view gets a different name.
                if ((viewPhaseFilter != null) && (!viewPhaseFilter.IsReadOnly))
                {
                    viewPhaseFilter.Set(phaseFilter.Id);
                }
                m_PhaseFilterList.Value.Add(phaseFilter);
            }
            catch (Exception)
            {
                // A failure to create or set up the filter is reported as a warning, and the view
                // keeps the phase filter it had.
                var warningMsg = new ExtractorToolkitInterop.GeometryNodeMessage(ExtractorToolkitInterop.GeometryNodeMessageType.Warning, Autodesk.ExtractorUtility.ErrorCodes.Warning_FallBackToLOA, "Error detected when exporting Svf for View [" + view.Name + "]: Can not create new phase filter for created 3D view");
                var warningMsgReportMsg = new Autodesk.ExtractorUtility.StatusReportMsg() { Message = "DSM_InternalErrorMessage", FileProps = new Dictionary<string, string>() { { "value", ExtractorToolkitInterop.GeometryNodeMessage.JSONStringify(warningMsg) } } };
                this.ReportPartStatusChanged(warningMsgReportMsg);
            }
            #endregion Share Code
        }
        #endregion Share Code
    }
}
