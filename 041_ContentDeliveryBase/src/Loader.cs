using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;

using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ContentDeliveryBase.Resources;
using UIFrameworkServices;

namespace ContentDeliveryBase
{
    /// <summary>
    /// Class which loads a content string from bim***.com, puts files into a temp directory, and opens the Family, if present.
    /// </summary>
    public class Loader
    {
        /// <summary>
        /// stock prefix for folder for revit related cache
        /// </summary>
        private const string m_revitContentPrefix = "laf-";

        /// <summary>
        /// static local source of persistent javascript serializer
        /// </summary>
        public static JavaScriptSerializer JsonConvert { get; } = new JavaScriptSerializer();

        /// <summary>
        /// emit journal comment
        /// </summary>
        /// <param name="comment">comment to insert</param>
        private static void jrnFYI(string comment)
        {
            // The fixed prefix lets these entries be found among other journal comments.
            string wholeComment = "ValdaRo:LCS: " + comment;
            JournalService.outputComment(wholeComment);
        }

        /// <summary>
        /// Generates name of content download folder
        /// </summary>
        /// <returns>Returns the name of content download folder</returns>
        public static string GenerateDownloadFolderName()
        {
            // A new GUID per call gives a folder name that does not clash with earlier downloads,
            // all under the shared "laf-" prefix.
            return Path.Combine(Path.GetTempPath(), m_revitContentPrefix + Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Download all files referenced from ContentInfo provided, to a temporary location.
        /// </summary>
        /// <param name="ctrlApp">revit ControlledApplication</param>
        /// <param name="contentData">contaIner - has primary content path, set of URL's for files to get.</param>
        /// <param name="contentPath">Path to downloaded family presumed Primary in contentData</param>
        /// <param name="description">content description</param>
        /// <returns>Returns true if all content was downloaded and the primary family exists</returns>
        public static bool DownloadAllContent(Autodesk.Revit.ApplicationServices.ControlledApplication ctrlApp,
                                              string contentData,
                                              out string contentPath,
                                              out string description)
        {
            FamilyFile[] files;
            string contentId = "";

            contentPath = "";
            description = "";

            // deserialize familyFiles into ContentInfo object - that has files and an identifier.
            try
            {
                // Any malformed JSON or type mismatch throws here and is reported as a plain false
                // below.
                ContentInfo outfit = (ContentInfo) JsonConvert.Deserialize( contentData, typeof(ContentInfo));

                files = outfit.Files ?? new FamilyFile[0];
                contentId = outfit.ContentId;
                // A missing description falls back to "<unknown>" so callers never receive null.
                description = outfit.Description ?? "<unknown>";
            }
            catch
            {
                jrnFYI("Failed to deserialize JSON content data string");
                return false;
            }
            
            // try to create temporary download folder
            string downloadFolder = "";
            try
            {
                // Same naming rule as GenerateDownloadFolderName, so every call downloads into its
                // own empty folder.
                downloadFolder = Path.Combine(System.IO.Path.GetTempPath(), m_revitContentPrefix + Guid.NewGuid().ToString());
                Directory.CreateDirectory(downloadFolder);
            }
            catch
            {
                jrnFYI("Failed to create download folder " + downloadFolder);
                return false;
            }

            string familyPath = "";

            // start task for each file
            List<Task<bool>> taskList = new List<Task<bool>>();

            // A missing file list is treated as empty, so no primary family is found and false is
            // returned below.
            foreach (FamilyFile familyFile in files)
            {
                // build path to save to based on file name (Title ==> leaf name)
                string downloadPath = "";
                string folderRoot = "";

                try
                {
                    // GetFullPath resolves ".." and rooted titles, so the check below sees where
                    // the file would really land.
                    downloadPath = Path.GetFullPath(Path.Combine(downloadFolder, familyFile.Title));
                    // Exactly one trailing separator is forced, so that "C:\Temp\laf-x" cannot
                    // prefix-match a sibling such as "C:\Temp\laf-xy\...".
                    folderRoot = Path.GetFullPath(downloadFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                                 + Path.DirectorySeparatorChar;
                }
                catch
                {
                    jrnFYI ("Path.Combine(...) failed?! Come on!");
                    return false;
                }

                // Rejects any title that resolves outside the download folder, e.g. "..\evil.rfa",
                // before anything is fetched.
                if (!downloadPath.StartsWith(folderRoot, StringComparison.OrdinalIgnoreCase))
                {
                    jrnFYI("Family file title does not name a file in the download folder: " + familyFile.Title);
                    return false;
                }

                // If several files are marked primary, the last one listed wins.
                if (familyFile.Primary == true)
                {
                    familyPath = downloadPath;
                }

                // Each file downloads in parallel. The lambda captures this iteration's familyFile
                // and downloadPath, which C# 5 and later give a fresh copy per loop pass.
                Task<bool> download = Task.Run(async () =>
                {
                    bool result = await DownloadContent(familyFile.Url, downloadPath);
                    return result;
                });
                taskList.Add(download);
            }

            // Checked only after every download has started, so on this failure the tasks still
            // run and their files stay in the folder.
            if (string.IsNullOrEmpty(familyPath))
            {
                jrnFYI("Failed to extract familyPath");
                return false;
            }

            try
            {
                Task[] tasks = taskList.ToArray();
                // Blocks until every download finishes or times out. A faulted task surfaces here
                // as an AggregateException.
                Task.WaitAll(tasks);
            }
            catch (Exception ex)
            {
                string errMsg = ex.Message;
                // AggregateException's own message is generic, so the first inner message is
                // appended to give the real cause.
                if (ex.InnerException != null) errMsg += "; " + ex.InnerException.Message;
                jrnFYI ("While downloading content: " + errMsg);
                return false;
            }

            // A task can finish normally yet return false, for example on an empty URL, a cancel
            // or a download error. One such result fails the whole package.
            foreach (Task<bool> task in taskList)
            {
                if (task.Result == false)
                {
                    return false;
                }
            }

            // A successful download of every URL does not prove the primary name was among the
            // saved files, so this is checked separately.
            if (!System.IO.File.Exists(familyPath))
            {
                jrnFYI ("Download succeeded, but Family does not exist: " + familyPath);
                return false;
            }

            contentPath = familyPath;
            
            return true;
        }
        
        /// <summary>
        /// Downloads content from given URL and saves it into specified downloadPath.
        /// </summary>
        /// <param name="contentUrl">URL of the content to download.</param>
        /// <param name="downloadPath">Path of the file to save content to.</param>
        /// <returns>Returns true if content was downloaded successfully.</returns>
        private static async Task<bool> DownloadContent(string contentUrl, string downloadPath)
        {
            // Empty inputs fail fast without creating a WebClient.
            if (string.IsNullOrEmpty(contentUrl) || string.IsNullOrEmpty(downloadPath))
            {
                return false;
            }

            var wc = new WebClient();
            bool success = true;
            // On error or cancellation, the partial file is removed so it cannot be mistaken for a
            // complete family later.
            wc.DownloadFileCompleted += (sender, args) =>
            {
                if (args.Error != null)
                {
                    success = false;
                    if (File.Exists(downloadPath))
                    {
                        try { File.Delete(downloadPath); }
                        catch { }
                    }
                }
            };
            // Fires once after 30000 ms and cancels the transfer. The cancel then surfaces as an
            // exception from the await below, which sets success to false.
            var timeLimit = new Timer((stateObj) => {
                WebClient webClientObj = (WebClient)stateObj;
                webClientObj.CancelAsync();
            }, wc, 30000, Timeout.Infinite);
            try
            {
                await wc.DownloadFileTaskAsync(new Uri(contentUrl), downloadPath);
            }
            catch (Exception ex)
            {
                success = false;

                jrnFYI("Error during cloud family download :" + ex);
            }
            // Disposed after the download so a finished transfer is not cancelled later.
            timeLimit.Dispose();

            return success;
        }

        /// <summary>
        /// Loads a family located in specified familyPath into given RevitApp.
        /// </summary>
        /// <param name="revitApp">UIApplication of Revit where family should be loaded.</param>
        /// <param name="familyPath">Path of the family file to load into RevitApp.</param>
        /// <returns>Returns true if family was loaded successfully.</returns>
        public static bool LoadFamily(UIApplication revitApp, string familyPath)
        {
            // Without an active document there is nothing to load into, so this returns false
            // rather than throwing.
            if (revitApp == null || revitApp.ActiveUIDocument == null || revitApp.ActiveUIDocument == null)
            {
                return false;
            }

            return LoadFamily(revitApp.ActiveUIDocument.Document, familyPath);
        }

        /// <summary>
        /// Loads a family located in specified familyPath into given Document.
        /// </summary>
        /// <param name="document">Document of Revit where family should be loaded.</param>
        /// <param name="familyPath">Path of the family file to load into document.</param>
        /// <returns>Returns true if family was loaded successfully.</returns>
        public static bool LoadFamily(Document document, string familyPath)
        {
            jrnFYI("Loading family " + familyPath);

            bool success = false;
            try
            {
                // The load runs inside its own transaction so it can be undone as one step.
                using (Transaction transaction = new Transaction(document, ResourceMain.ContentDeliveryBaseLoadFamilyTransaction))
                {
                    transaction.Start();

                    IDictionary<string, string> loadOptions = new Dictionary<string, string>();

                    // The same dictionary is passed as both input options and ref output.
                    success = Family.LoadFamilyX(document, familyPath, loadOptions, ref loadOptions);

                    if (success == true)
                    {
                        transaction.Commit();
                    }
                    else
                    {
                        // A failed load is rolled back, so the document is left unchanged.
                        transaction.RollBack();
                    }
                }
            }
            catch
            {
                success = false;
            }

            return success;
        }        

        /// <summary>
        /// Loads each Family file (file extension .rfa) in the given folder
        /// </summary>
        /// <param name="document">Revit document</param>
        /// <param name="downloadFolder">folder holding the family files</param>
        /// <returns>Success flag and the list of files that failed to load</returns>
        public static Tuple<bool, List<string>> loadFamiliesInFolder(Document document, string downloadFolder)
        {
            List<string> rejects = new List<string>();
            // Every return shares the same rejects list, so callers always receive the accumulated
            // failures.
            Func<bool, Tuple<bool, List<string>>> tpl = (bool result) => { return new Tuple<bool, List<string>>(result, rejects); };

            if (!System.IO.Directory.Exists(downloadFolder))
                return tpl(false);

            // Only the top level is searched; family files in subfolders are not loaded.
            string[] files = System.IO.Directory.GetFiles(downloadFolder, "*.rfa");

            // The group gathers the per-file transactions. Assimilate merges them into one undo
            // entry.
            using (TransactionGroup tGrp = new TransactionGroup(document, ResourceMain.ContentDeliveryBaseLoadFamilyTransaction))
            {
                tGrp.Start();

                foreach (string file in files)
                {
                    try
                    {
                        // Each file has its own transaction, so one failure rolls back only that
                        // file, not families already loaded.
                        using (Transaction t = new Transaction(document, ResourceMain.ContentDeliveryBaseLoadFamilyTransaction))
                        {
                            t.Start();

                            IDictionary<string, string> loadOptions = new Dictionary<string, string>();
                            bool r = Family.LoadFamilyX(document, file, loadOptions, ref loadOptions);
                            if (r == true)
                            {
                                t.Commit();
                            }
                            else
                            {
                                t.RollBack();
                                rejects.Add(file);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        jrnFYI ("Load Family exception:" + ex.Message);
                        rejects.Add(file);
                    }
                }

                tGrp.Assimilate();
            }

            // True only when every .rfa file loaded; an empty folder also counts as success.
            bool result = (rejects.Count == 0);
            return tpl(result);
        }

        /// <summary>
        /// Delete a folder (used to delete the temp folder used for downloading content package from bim***).
        /// </summary>
        /// <param name="folder">folder</param>
        public static void DeleteDownloadedContent(string folder)
        {
            try
            {
                // Deletes recursively. Any failure, such as a locked file, is journaled and never
                // thrown.
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
            catch (Exception ex)
            {
                jrnFYI("Could not delete downloaded content:" + ex.Message);
            }
        }
    }
}
