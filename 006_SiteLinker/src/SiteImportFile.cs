/*
 * Links a site survey file into a Revit document as a topography link, reloads an existing link,
 * or refreshes the surface data of an existing link type. CreateLinkDocument picks one of three
 * paths from the options. It can reload through ReloadFrom, or place an instance of a link type
 * that already exists. Otherwise it parses the file with LoadSiteFile, turns its surfaces into
 * ToposurfaceData, creates a new TopographyLinkType and instance, and writes the coordinate system
 * and reference point through UpdateGeoLocation. The options object given to the constructor is
 * the shared state, and results such as the load result and the new link id are written back to
 * its RawData. A user refusal, or a Revit InvalidOperationException, ends the work as an
 * AbortSiteLinkException after any dialog has been shown.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using SiteLinker.ADP;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace SiteLinker
{
    class SiteImportFile
    {
        /// <summary>
        /// Every method reads these options, and their RawData receives the link load result and
        /// the id of the created link.
        /// </summary>
        private SiteInsertOptions m_options;
        public SiteImportFile(SiteInsertOptions options)
        {
           
            m_options = options;
        }

        /// <summary>
        /// Create a LinkType and a TopographyLink with valid LinkType
        /// Create ToposurfacceData from file  and append to LinkType.
        /// </summary>
        public void CreateLinkDocument()
        {
            // The session id is set before any branch runs, whichever path is then taken.
            ADPWorker.SetSessionId(m_options.RawData.SessionId);

            Document doc = m_options.OriginalDocument;
            ElementId exsitingTopographyLinkTypeId = m_options.ExistingTopographyLinkSymbolId;
            string path = m_options.FilePath;

            // The reload flag is tested first, so a reload wins even when a link type id is
            // present. Only when no reload is asked for does a valid type id mean placing another
            // instance of that type without reading the file.
            if (m_options.RawData.DoReload)
            {
                ReloadFrom(path, doc, exsitingTopographyLinkTypeId);
            }
            else if (exsitingTopographyLinkTypeId != ElementId.InvalidElementId)
            {
                CreateTopographyLinkWithType(doc, exsitingTopographyLinkTypeId);
            }
            else
            {
                // New link: the file is parsed and checked here, so an abort from LoadSiteFile is
                // thrown before any element is created.
                SiteFile sitefile = LoadSiteFile(path);
                CreateSiteElements(sitefile, doc);
            }            
        }

        /// <summary>
        /// Parses the file at path, then checks its units and extent and asks the user when either
        /// is in doubt. It returns the loaded file, or throws AbortSiteLinkException if the user
        /// refuses.
        /// </summary>
        private SiteFile LoadSiteFile(string path)
        {
            SiteFile sitefile;
            // The extension test ignores case, so "Site.XML" takes the LandXML reader. A "zip"
            // ending takes the zip reader, and every other path falls through to the dwg reader.
            if (path.EndsWith("xml", true, null))
                sitefile = new LandXMLFile(path);
            else if (path.EndsWith("zip", true, null))
                sitefile = new LMVZipFile(path);
            else
                sitefile = new LMVDwgFile(path);

            Stopwatch loadstopwatch = Stopwatch.StartNew();
            try
            {
                sitefile.Load();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // This runs in finally, so the load time is journaled even when Load throws; the
                // catch above rethrows the original exception unchanged.
                double elapsedtime = (double)loadstopwatch.ElapsedMilliseconds;

                // The time is written in seconds with six decimals: 1234 ms gives "1.234000",
                // followed by the fixed tag.
                string perfString = (elapsedtime / 1000.0).ToString("0.000000") + "   1:<<;PERF;SL;LoadData";
                ErrorHandlingUtils.GetInstance().WriteToJournal(perfString);
            }                      

            if (!sitefile.HasValidUnits)
            {
                // The unit prompt appears for a new link and for reload-from, but not for a plain
                // reload, where the file's units are replaced without asking.
                if (!m_options.RawData.DoReload || m_options.RawData.DoReloadFrom)
                {
                    TaskDialog dialog = new TaskDialog(SiteLinkerResources.LinkTopography);
                    dialog.TitleAutoPrefix = false;
                    dialog.MainInstruction = SiteLinkerResources.InvalidUnit;
                    dialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, SiteLinkerResources.InvalidUnitKeepLinking, SiteLinkerResources.InvalidUnitKeepLinking2);
                    dialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink2, SiteLinkerResources.InvalidUnitCancelLinking, SiteLinkerResources.InvalidUnitCancelLinking2);
                    // Any answer other than the first command link, including closing the dialog,
                    // aborts the import.
                    if (TaskDialogResult.CommandLink1 != dialog.Show())
                        throw new AbortSiteLinkException("User cancel import due to unit.");
                }
                // This line is reached whether or not the prompt was shown. The file's unit is
                // replaced by the document's display unit for length, and GenToposurfaceData later
                // converts points from that unit.
                sitefile.Units.setUnitTypeId(m_options.OriginalDocument.GetUnits().GetFormatOptions(SpecTypeId.Length).GetUnitTypeId());
            }

            if (!sitefile.CheckBoundingBox())
            {
                // The OK/Cancel dialog lets the user go on with an extent that fails the check;
                // Cancel aborts.
                if (!ErrorHandlingUtils.GetInstance().ShowOkCancelTaskDialog(SiteLinkerResources.InvalidXML20MilesInstruction))
                {
                    throw new AbortSiteLinkException("User cancel import due to exceed 20 miles.");
                }
            }

            return sitefile;
        }
        /// <summary>
        /// Builds a whole new link in order: surface data, then a link type created from the file's
        /// full path, then an instance of it, then geolocation saved on the type. Returns the new
        /// instance.
        /// </summary>
        private TopographyLink CreateSiteElements(SiteFile siteFile, Document doc)
        {
            // Surfaces are converted before the type is created, so a failure in conversion throws
            // while no element exists yet.
            IList<ToposurfaceData> toposurfacedatas = GenToposurfaceData(siteFile);

            var timer = new ADPWorker.Timer();
            LinkLoadResult linkLoadResult;
            TopographyLinkType topoLinkType = TopographyLinkType.Create(doc, siteFile.FullPath, out linkLoadResult);

            topoLinkType.SetSurfacesData(toposurfacedatas);
            topoLinkType.UpdateToposurfaceDataIfNecessary(false);

            timer.Report(ADPWorker.Key.INFO_CLK_CREATE_LINKTYPE);
            // The file size is recorded on the type after its surfaces are set.
            topoLinkType.UpdateFileSize(siteFile.Size);

            // Stored so the caller can read the outcome of the link load through RawData.
            m_options.RawData.SetLinkLoadResult(linkLoadResult);

            var timer2 = new ADPWorker.Timer();
            TopographyLink topoLink = CreateTopographyLinkWithType(doc, topoLinkType.Id, siteFile.HasPointsOnlySurfaces);
            timer2.Report(ADPWorker.Key.INFO_CLK_CREATE_LINK);

            // This needs the type id, so it runs after the type exists; location data is saved on
            // the type, not on the instance.
            UpdateGeoLocation(siteFile, doc, topoLinkType);

            return topoLink;
        }

        /// <summary>
        /// Places one TopographyLink of the given type. Names of surfaces Revit could not read come
        /// back through invalidSurface and are queued as warnings, which SiteWarnUpdater shows
        /// later. The new link id is also recorded in RawData.
        /// </summary>
        private TopographyLink CreateTopographyLinkWithType(Document doc, ElementId linkTypeId, bool containPointsOnlySurfaces = false)
        {
            try
            {
                IList<string> invalidSurface = new List<string>();
                TopographyLink topoLink = TopographyLink.Create(doc, linkTypeId, m_options.RawData.GetLinkLoadOption(), ref invalidSurface);

                var topoLinkType = doc.GetElement(linkTypeId) as TopographyLinkType;
                ErrorHandlingUtils.GetInstance().AddReadLandXMLWarning(invalidSurface);
                // The warning is posted on the new link only when the caller passes true; the
                // existing-type path in CreateLinkDocument relies on the default false.
                if (containPointsOnlySurfaces)
                {
                    var warning = new StdPostedWarning(topoLink.Id, ErrorMessage.PointsOnlyFailure);
                    warning.UpdateWarning(doc);
                }
                m_options.RawData.LinkId = topoLink.Id;
                return topoLink;
            }
            catch (Autodesk.Revit.Exceptions.InvalidOperationException e)
            {
                // The error is shown here, and SiteServer catches the following abort without a
                // message, so the user sees one report.
                ErrorHandlingUtils.GetInstance().ShowLinkError(ErrorType.NoValidSurface, e.Message);
                throw new AbortSiteLinkException("No valid surface in file.");
            }
        }

        /// <summary>
        /// Reloads the link type linkTypeId. ReloadInternal gets filePath when DoReloadFrom is set
        /// and an empty string otherwise.
        /// </summary>
        private void ReloadFrom(string filePath, Document doc, ElementId linkTypeId)
        {
            try
            {
                var topoLinkType = doc.GetElement(linkTypeId) as TopographyLinkType;
                StringBuilder msg = new StringBuilder();
                var result = topoLinkType.ReloadInternal(m_options.RawData.DoReloadFrom ? filePath : "", m_options.RawData.IsRevitInAPIMode);
                // Each nested result is keyed by surface name. Failed surfaces are gathered one
                // per line for a dialog, partly read ones are queued as warnings, and any other
                // result type is ignored.
                foreach (KeyValuePair<string, LinkLoadResult> surfaceData in result.GetNestedLinkLoadResults())
                {
                    switch (surfaceData.Value.LoadResult)
                    {
                        case LinkLoadResultType.ImportFailed:
                            msg.AppendFormat("{0}\n", surfaceData.Key);
                            break;
                        case LinkLoadResultType.ImportPartialSuccess:
                            ErrorHandlingUtils.GetInstance().AddReadLandXMLWarning(surfaceData.Key);
                            break;
                    }
                }

                if (msg.Length > 0)
                {
                    // If the user declines, the abort is thrown before SetLinkLoadResult, so
                    // RawData keeps no result from this reload.
                    if (!ErrorHandlingUtils.GetInstance().ShowExpandTaskDialog(SiteLinkerResources.RemovedSurfacesDuringReload, msg.ToString()))
                    {
                        throw new AbortSiteLinkException("Reloading cancelled.");
                    }
                }
                m_options.RawData.SetLinkLoadResult(result);
            }
            catch (Autodesk.Revit.Exceptions.InvalidOperationException e)
            {
                ErrorHandlingUtils.GetInstance().ShowLinkError(ErrorType.NoValidSurface, e.Message);
                throw new AbortSiteLinkException("No valid surface in file.");
            }
        }
 
        /// <summary>
        /// Returns one ToposurfaceData per surface in file order, with points in Revit internal
        /// units and only the faces that are visible.
        /// </summary>
        private IList<ToposurfaceData> GenToposurfaceData(SiteFile SiteFile)
        {
            IList<ToposurfaceData> toposurfaceDatas = new List<ToposurfaceData>();

            foreach (SiteSurface surface in SiteFile.Surfaces)
            {
                IList<IList<int>> faceslist = new List<IList<int>>();
                var faces = surface.Faces;

                // A surface with no faces still yields an entry, with its points and an empty face
                // list.
                if (faces.Count > 0)
                {
                    foreach (var face in surface.Faces)
                    {
                        if (!face.Invisible)
                        {
                            faceslist.Add(face.Indices);
                        }
                    }
                }

                // The conversion uses the file's Units, which LoadSiteFile may have set to the
                // document's length unit.
                var internalPoints = SiteFile.Units.ConvertToRevitInternalUnits(surface.Points);
                var toposurfaceData = new ToposurfaceData(surface.Name, internalPoints, faceslist);
                toposurfaceDatas.Add(toposurfaceData);
            }

            return toposurfaceDatas;
        }

        /// <summary>
        /// Saves the file's coordinate system on the link type and finds or creates the project
        /// location named "DefaultLocation" for that site location. It then sets that location's
        /// transform from the file's reference point.
        /// </summary>
        private void UpdateGeoLocation(SiteFile file, Document doc, TopographyLinkType linkType)
        {
            var projectLocationName = "DefaultLocation";

            string csname = string.Empty;
            string csdefine = string.Empty;
            // When the coordinate system isn't valid, an empty name and definition are saved.
            if (file.HasValidCS)
            {
                csname = file.CoordinateSysName;
                csdefine = file.CoordinateSystem ;
            }

            var siteLocation = SiteLocation.SaveToLinkType(doc,
                                    linkType.Id,
                                    csname,
                                    csdefine);
            ProjectLocation projectLocation = null;

            //try to get existing project location
            FilteredElementCollector filteredElementCol = new FilteredElementCollector(doc)
                                            .WherePasses(new ElementClassFilter(typeof(ProjectLocation)));
            // Matching on both site location and name lets repeated updates reuse one project
            // location instead of adding another.
            foreach (Element element in filteredElementCol.ToElements())
            {
                ProjectLocation currentLocation = element as ProjectLocation;
                if (currentLocation.GetSiteLocation().Id == siteLocation.Id)
                {
                    if (currentLocation.Name == projectLocationName)
                    {
                        projectLocation = currentLocation;
                        break;
                    }
                }
            }
            if (projectLocation == null)
            {
                projectLocation = ProjectLocation.Create(doc, siteLocation.Id, projectLocationName);
            }

            // The local point is converted to internal units, while grid point, rotation and scale
            // are passed as the file gives them, with 1.0 as the third argument.
            if (file.HasValidRefPoint)
                projectLocation.SetProjectedSpaceToLocalTrf(csname, 
                                                            file.Units.ConvertToRevitInternalUnits(file.LocalPoint),
                                                            1.0,
                                                            file.GridPoint, 
                                                            file.RotationAngle,
                                                            file.Scale);
            else
            {
                // if there is no valid refpoint, overwrite the reference point to 0,0,0
                projectLocation.SetProjectPosition(XYZ.Zero, new ProjectPosition(0, 0, 0, 0));
            }

            // This only informs the user and the link stays. It appears when the file has a
            // reference point that isn't valid, placement is Centered, and the active project
            // location's site has a non-blank geographic coordinate system definition.
            if (file.HasRefPoint && !file.HasValidRefPoint && m_options.Placement == ImportPlacement.Centered && !string.IsNullOrWhiteSpace(doc.ActiveProjectLocation.GetSiteLocation().GeoCoordinateSystemDefinition))
            {
                ErrorHandlingUtils.GetInstance().ShowLinkError(ErrorType.NoValidRefPoint);
            }
        }

        /// <summary>
        /// Refreshes an existing link type from the file at FilePath. It re-parses the file,
        /// replaces the surface data and file size, and updates geolocation. No instance is
        /// created, and no session id or load result is set.
        /// </summary>
        public void UpdateTopographyLinkData()
        {
            Document doc = m_options.OriginalDocument;
            ElementId exsitingTopographyLinkTypeId = m_options.ExistingTopographyLinkSymbolId;
            // The unit prompt inside LoadSiteFile depends on the RawData reload flags, so it
            // appears here unless DoReload is set without DoReloadFrom.
            var file = LoadSiteFile(m_options.FilePath);
            IList<ToposurfaceData> toposurfacedatas = GenToposurfaceData(file);

            TopographyLinkType topoLinkType = doc.GetElement(exsitingTopographyLinkTypeId) as TopographyLinkType;
            topoLinkType.SetSurfacesData(toposurfacedatas);
            topoLinkType.UpdateFileSize(file.Size);
            UpdateGeoLocation(file, doc, topoLinkType);
        }
    }
}
