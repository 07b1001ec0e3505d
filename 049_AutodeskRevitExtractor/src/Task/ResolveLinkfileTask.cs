/*
 * Finds the files behind the host model's external links by name and reloads Revit links from the
 * copies it finds. The first pass walks every external file reference. It skips unloaded links and
 * web-server paths, and for loaded or missing references of the listed kinds it searches for the
 * file: project-relative paths under the host folder and then the output root, absolute and
 * relative paths under the host folder only. A file that is found is passed to a reload helper,
 * which loads it only when the referencing element is a RevitLinkType and otherwise raises a
 * warning. A second pass takes Revit link resources the first query did not return and reloads
 * each unloaded one by its type name. Warnings go out only when ShouldReportMessage allows it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.ExtractorUtility;
using Autodesk.Revit.DB;
using ExtractorToolkitInterop;

namespace Autodesk.RevitExtractor.Task
{    
    /// <summary>
    /// IsEnabled returns true unconditionally, so this task runs whatever the options; all the work
    /// happens in ResolveLinkFiles.
    /// </summary>
    class ResolveLinkfileTask : AbstractTask
    {
        public ResolveLinkfileTask(TaskContext context)
            : base(context, "Resolve the link files.")
        {
        }

        public override bool IsEnabled()
        {
            // Resolve the link files no matter the version.
            return true;
        }

        /// <summary>
        /// Exceptions outside the per-reference try block in ResolveLinkFiles are not caught here
        /// and leave Run.
        /// </summary>
        public override void Run()
        {
                ResolveLinkFiles();
        }

        /// <summary>
        /// Works in two passes: external file references first, then Revit link resources whose ids
        /// were not in the first list.
        /// </summary>
        public void ResolveLinkFiles()
        {
            // These ids are kept after the loop, because the second pass subtracts them so that no
            // link is handled twice.
            ICollection<ElementId> refIdsRevit = ExternalFileUtils.GetAllExternalFileReferences(Document);
            if (refIdsRevit != null)
            {
                foreach (ElementId refElemId in refIdsRevit)
                {
                    ExternalFileReference extRef = ExternalFileUtils.GetExternalFileReference(Document, refElemId);
                    // A reference that cannot be read is skipped and the loop moves on.
                    if (extRef == null)
                    {
                        continue;
                    }
                    
                    // Reference types not listed below match no case and are left untouched.
                    switch (extRef.ExternalFileReferenceType)
                    {
                        case ExternalFileReferenceType.RevitLink:
                        case ExternalFileReferenceType.CADLink:
                        case ExternalFileReferenceType.Decal:
                        case ExternalFileReferenceType.ImageImport:
                        case ExternalFileReferenceType.PointCloud:
                        case ExternalFileReferenceType.ToposolidLink:
                        {
                            // Only Loaded and Missing links are searched for; every other status
                            // ends with no action.
                            switch (extRef.GetLinkedFileStatus())
                            {
                                case LinkedFileStatus.Unloaded:
                                    // For unloaded link, we can not resolve it.
                                    continue;
                                case LinkedFileStatus.Loaded:
                                case LinkedFileStatus.Missing:
                                {
                                    try
                                    {
                                        // Search roots are built from the host model path, e.g.
                                        // RvtPath "models\host.rvt" gives hostfilefolder "models".
                                        string hostfilefolder = Path.GetDirectoryName(Options.RvtPath);
                                        // The stored absolute path is turned into a plain string,
                                        // and only its last segment is used as the name to search
                                        // for, e.g. "...\sub\site.rvt" gives "site.rvt".
                                        string linkfileabsolutepath = ModelPathUtils.ConvertModelPathToUserVisiblePath(extRef.GetAbsolutePath());
                                        string linkfilename = Path.GetFileName(linkfileabsolutepath);
                                        string resolvedpath;
                                        switch (extRef.PathType)
                                        {
                                            // Project-relative links are looked up recursively in
                                            // the host folder first and then in
                                            // Options.outdirRoot, and the first match wins.
                                            case PathType.Projectdirectoryrelative:
                                                resolvedpath = FindRelativePathByDepthfirstTraversal(linkfileabsolutepath, linkfilename, hostfilefolder, Options.outdirRoot);
                                                if (string.IsNullOrEmpty(resolvedpath))
                                                {
                                                    // A missing file is never an error here; at most a
                                                    // warning status message is sent.
                                                    if (ShouldReportMessage())
                                                    {
                                                        var errorMsg = new GeometryNodeMessage(
                                                                    type: GeometryNodeMessageType.Warning,
                                                                    errorCode: ErrorCodes.ERROR_NOSPECILIZEDCAUSE_WARNING_NOT_FIND_LINKFILE,
                                                                    arg0: linkfilename);
                                                        var statusMsg = new StatusReportMsg();
                                                        statusMsg.Message = "DSM_ErrorMessage";
                                                        statusMsg.FileProps = new Dictionary<string, string>();
                                                        // The warning is JSON-serialized under the "value"
                                                        // key of a status message named "DSM_ErrorMessage",
                                                        // the same shape used for every warning in this
                                                        // class.
                                                        statusMsg.FileProps["value"] = GeometryNodeMessage.JSONStringify(errorMsg);

                                                        this.ReportPartStatusChanged(statusMsg);
                                                    }
                                                   
                                                }
                                                else
                                                {
                                                    ReloadLinkFromFoundFile(resolvedpath, extRef);

                                                }
                                                break;
                                            // Absolute and relative links are looked for under the
                                            // host folder only, by exact name and then by a
                                            // wildcard pattern.
                                            case PathType.Absolute:
                                            case PathType.Relative:
                                                resolvedpath = FindFileNameInFolderWithoutSubDir(hostfilefolder, linkfilename);
                                                if (string.IsNullOrEmpty(resolvedpath))
                                                {
                                                    if (ShouldReportMessage())
                                                    {
                                                        var errorMsg = new GeometryNodeMessage(
                                                                    type: GeometryNodeMessageType.Warning,
                                                                    errorCode: ErrorCodes.ERROR_NOSPECILIZEDCAUSE_WARNING_NOT_FIND_LINKFILE,
                                                                    arg0: linkfilename);
                                                        var statusMsg = new StatusReportMsg();
                                                        statusMsg.Message = "DSM_ErrorMessage";
                                                        statusMsg.FileProps = new Dictionary<string, string>();
                                                        statusMsg.FileProps["value"] = GeometryNodeMessage.JSONStringify(errorMsg);

                                                        this.ReportPartStatusChanged(statusMsg);
                                                    }
                                                    
                                                }
                                                else
                                                {
                                                    ReloadLinkFromFoundFile(resolvedpath, extRef);

                                                }
                                                break;
                                            // The continue leaves both switches and starts the
                                            // next reference, so web-server links get neither a
                                            // search nor a warning.
                                            case PathType.WebServer:
                                                // Do not support web server path
                                                continue;
                                        }

                                    }
                                    catch (System.Exception e)
                                    {
                                        // Any exception while searching or reloading one reference
                                        // is reported as a part error, and the loop goes on with
                                        // the next reference.
                                        this.ReportPartError(e.ToString(), ErrorCodes.ERROR_EXCEPTION_UNKNOWN);
                                    }
                                    break;
                                }
                                // Externally modified, unfinished and any other statuses take no
                                // action.
                                case LinkedFileStatus.ExternallyModified:
                                    break;
                                case LinkedFileStatus.NotFinished:
                                    break;
                                default:
                                    break;

                            }


                        }break;



                    }
                    

                }
            }
            // Revit link resources from the resource API, minus ids already handled above; only
            // these are checked in the second pass.
            IList<ElementId> linkFileRefs =
                ExternalResourceUtils.GetAllExternalResourceReferences(Document,
                        ExternalResourceTypes.BuiltInExternalResourceTypes.RevitLink)
                    .Except(refIdsRevit).ToList();
            if (linkFileRefs.Count > 0)
            {
                string hostfilefolder = Path.GetDirectoryName(Options.RvtPath);
                foreach (ElementId refElemId in linkFileRefs)
                {
                    // Links that are already loaded are left as they are.
                    if (!RevitLinkType.IsLoaded(Document, refElemId))
                    {
                        if (Document.GetElement(refElemId) is RevitLinkType rlt)
                        {
                            // The link type's name serves as the file name to search for in the
                            // host folder.
                            string linkfilename = rlt.Name;
                            string foundfilepath = FindFileNameInFolderWithoutSubDir(hostfilefolder, linkfilename);
                            if (!string.IsNullOrEmpty(foundfilepath))
                            {
                                // A new local resource reference with a project-directory-relative
                                // path type is built for the found file, then used by the resource
                                // overload of ReloadLinkFromFoundFile.
                                ExternalResourceReference extRef = ExternalResourceReference.CreateLocalResource(Document, ExternalResourceTypes.BuiltInExternalResourceTypes.RevitLink, new FilePath(foundfilepath), PathType.Projectdirectoryrelative);
                                ReloadLinkFromFoundFile(foundfilepath, rlt, extRef);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Searches each of the given directories, including their subdirectories, for the link file.
        /// </summary>
        /// <param name="linkfileabsolutepath"></param>
        /// <param name="linkfilename"></param>
        /// <param name="searchDirectories">directories searched in the given order.</param>
        private string FindRelativePathByDepthfirstTraversal(string linkfileabsolutepath, string linkfilename, params string[] searchDirectories)
        {
            // Stays null if the path cannot be turned into a FileInfo; the search then relies only
            // on linkfilename.
            FileInfo fileInfo = null;
            try
            {
                fileInfo = new FileInfo(linkfileabsolutepath);

            }
            catch (System.Exception ex)
            {
                Log.Warn("Error when getting file info: " + linkfileabsolutepath, ex);
            }

            // Each directory is tried with both names before the next directory is searched.
            foreach (string searchdir in searchDirectories)
            {
                DirectoryInfo searchDir = null;
                try
                {
                    searchDir = new DirectoryInfo(searchdir);
                    FileInfo resultfile = null;

                    if (fileInfo != null)
                    {
                        // First tries the last segment of the stored absolute path, searched
                        // recursively.
                        if ((resultfile = searchDir.EnumerateFiles(fileInfo.Name, SearchOption.AllDirectories).FirstOrDefault()) != null)
                        {
                            return resultfile.FullName;
                        }
                    }

                    // Falls back to linkfilename when it is non-empty.
                    if ((!string.IsNullOrEmpty(linkfilename))
                        && (resultfile = searchDir.EnumerateFiles(linkfilename, SearchOption.AllDirectories).FirstOrDefault()) != null)
                    {

                        return resultfile.FullName;
                    }

                }
                catch (System.Exception ex)
                {
                    // A directory that cannot be read is logged, and the search continues with the
                    // next one.
                    Log.Warn("Error when enumerating files in " + searchdir, ex);
                }
            }

            Log.Warn("Can not locate link file with given linkfileabsolutepath[" + linkfileabsolutepath + "] and linkfilename[" + linkfilename + "]");
            // An empty string, not null, signals failure; callers test it with
            // string.IsNullOrEmpty.
            return "";
        }
        /// <summary>
        /// Searches hostfilefolder and all its subdirectories, and returns the full path of the
        /// first match or null. Enumeration exceptions are not caught here.
        /// </summary>
        private string FindFileNameInFolderWithoutSubDir(string hostfilefolder, string linkfilename)
        {
            DirectoryInfo searchDir = new DirectoryInfo(hostfilefolder);
            FileInfo resultfile = null;
            // The exact name is tried first, so an exact match always beats a pattern match.
            if ((resultfile = searchDir.EnumerateFiles(linkfilename, SearchOption.AllDirectories).FirstOrDefault()) != null)
            {
                return resultfile.FullName;
            }
            // Builds a wildcard that allows extra text before the extension, e.g. "site.rvt"
            // becomes "site*.rvt", which also matches "site_copy.rvt".
            string fileToFind = Path.GetFileNameWithoutExtension(linkfilename) + "*" + Path.GetExtension(linkfilename);
            resultfile = searchDir.EnumerateFiles(fileToFind, SearchOption.AllDirectories).FirstOrDefault();
            return resultfile?.FullName;
        }

        /// <summary>
        /// Reloads a link type through an external resource reference. Failures are reported to the
        /// exception reporter and logged, but not rethrown, so the caller's loop continues.
        /// </summary>
        private void ReloadLinkFromFoundFile(string foundfilepath, RevitLinkType rlt, ExternalResourceReference extRef)
        {
            try
            {
                // The LinkLoadResult is disposed as soon as it has been read.
                using (LinkLoadResult result = rlt.LoadFrom(extRef, new WorksetConfiguration()))
                {
                    _ = result.LoadResult;
                }
            }
            catch (System.Exception e)
            {
                string errorinfo = "Error detected when reloading the link " + rlt.Name + " from " + foundfilepath + ".";
                ExtractorToolkitInterop.ExceptionReporter.Report(errorinfo, e);
                Log.Warn(errorinfo, e);
            }
        }
        /// <summary>
        /// Reloads the link type behind an external file reference from the found path. A failed
        /// load or a referencing element that is not a RevitLinkType yields a RESOLVE_LINKFILE_FAIL
        /// warning.
        /// </summary>
        private void ReloadLinkFromFoundFile(string foundfilepath, ExternalFileReference extRef)
        {
            // The referencing element is fetched by id and disposed when the method ends.
            using (Element elem = Document.GetElement(extRef.GetReferencingId()))
            {
                if (elem is RevitLinkType rlt)
                {

                    using (ModelPath PathToFoundFile = ModelPathUtils.ConvertUserVisiblePathToModelPath(foundfilepath))
                    {
                        // Starting at LinkRootNotFound means a load that throws still counts as
                        // not loaded, so the warning below is raised in that case too.
                        LinkLoadResultType loadResult = LinkLoadResultType.LinkRootNotFound;
                        try
                        {
                            OpenOptions options = new OpenOptions();
                            // Lets the link load go ahead when extensible storage schemas
                            // conflict.
                            options.IgnoreExtensibleStorageSchemaConflict = true;
                            using (LinkLoadResult result = rlt.LoadFrom(PathToFoundFile, options, new WorksetConfiguration()))
                            {
                                loadResult = result.LoadResult;
                            }
                        }
                        catch (System.Exception e)
                        {
                            // The message names the link by its originally stored path, not by the
                            // path that was found.
                            System.IO.FileInfo fileInfo = new System.IO.FileInfo(ModelPathUtils.ConvertModelPathToUserVisiblePath(extRef.GetAbsolutePath()));
                            string errorinfo = "Error detected when reloading the link " + fileInfo.Name + " from " + foundfilepath + ".";
                            ExtractorToolkitInterop.ExceptionReporter.Report(errorinfo, e);
                            Log.Warn(errorinfo, e);
                        }

                        // Any result other than LinkLoaded, including the value left by an
                        // exception, leads to the warning.
                        if (loadResult != LinkLoadResultType.LinkLoaded)
                        {
                            System.IO.FileInfo fileInfo = new System.IO.FileInfo(ModelPathUtils.ConvertModelPathToUserVisiblePath(extRef.GetAbsolutePath()));
                            if (ShouldReportMessage())
                            { var errorMsg = new GeometryNodeMessage(
                                    type: GeometryNodeMessageType.Warning,
                                    errorCode: ErrorCodes.ERROR_NOSPECILIZEDCAUSE_WARNING_RESOLVE_LINKFILE_FAIL,
                                    arg0: fileInfo.Name);
                            var statusMsg = new StatusReportMsg();
                            statusMsg.Message = "DSM_ErrorMessage";
                            statusMsg.FileProps = new Dictionary<string, string>();
                            statusMsg.FileProps["value"] = GeometryNodeMessage.JSONStringify(errorMsg);

                            this.ReportPartStatusChanged(statusMsg);
                        }
                            
                        }
                    }
                }
                else
                {
                    // Reached for references whose element is not a Revit link type, such as the
                    // CAD, image or point-cloud kinds allowed by the caller.
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(ModelPathUtils.ConvertModelPathToUserVisiblePath(extRef.GetAbsolutePath()));
                    if (ShouldReportMessage())
                   { var errorMsg = new GeometryNodeMessage(
                                    type: GeometryNodeMessageType.Warning,
                                    errorCode: ErrorCodes.ERROR_NOSPECILIZEDCAUSE_WARNING_RESOLVE_LINKFILE_FAIL,
                                    arg0: fileInfo.Name);
                    var statusMsg = new StatusReportMsg();
                    statusMsg.Message = "DSM_ErrorMessage";
                    statusMsg.FileProps = new Dictionary<string, string>();
                    statusMsg.FileProps["value"] = GeometryNodeMessage.JSONStringify(errorMsg);

                    this.ReportPartStatusChanged(statusMsg);
                        // This log line sits inside the ShouldReportMessage block, so it is
                        // written only when messages are reported.
                        Log.WarnFormat("Invalid link when reloading the link {0} from {1}.", fileInfo.Name, foundfilepath);
                    }
                }
            }
        }

        /// <summary>
        /// True when a single process runs or the client type is Rest; otherwise every warning in
        /// this class is suppressed.
        /// </summary>
        bool ShouldReportMessage()
        {
            return (Options.ProcessNum == 1 || Options.ClientType == ClientType.Rest);
        }
    }
}
