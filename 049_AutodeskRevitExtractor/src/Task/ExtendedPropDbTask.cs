/*
 * Builds an extended property database for the document when the index settings ask for one, and
 * adds the resulting file to the context's resource nodes. Run creates a parameter-definition
 * manager, picks an element filter by the file's saved version, constructs the database, saves its
 * properties, reports the file and then frees native memory. Any exception is logged and reported
 * as a part error, then rethrown so the caller still sees the failure.
 */
using System;

namespace Autodesk.RevitExtractor.Task
{
    using Autodesk.ExtractorUtility;
    using ExtractorToolkitInterop;

    class ExtendedPropDbTask : AbstractTask
    {
        public ExtendedPropDbTask(TaskContext context)
            : base(context, "Export extended property database.")
        {
        }

        public override bool IsEnabled()
        {
            // The null check comes first, so a missing index configuration disables the task
            // instead of throwing.
            return IndexJSON != null && IndexJSON.GenerateExtendedPropertyDB;
        }

        /// <summary>
        /// Export data to peoperty DB file.
        /// </summary>
        public override void Run()
        {
            try
            {
                var paramDefManager = new RVT2LMV.ParamDefManager();
                RVT2LMV.IDbManager dbManager = null;

                // Check using ElementFilter for exclusion of elements of given categories or choose full ElementFilter based on file version.
                var elementFilter = Config.ShouldExcludeElementsForGivenCategoriesOn(Options.fileSavedVersion) ?
                    Autodesk.RevitExtractor.Data.RevitExtractorElementFilter.FilterForElementsExcludingCategories :
                    Autodesk.RevitExtractor.Data.RevitExtractorElementFilter.FilterWithAllElements;

                // This call differs from PropDbTask's only in the target folder and the true flag
                // in sixth position. Here the database is constructed before the single save with
                // false, the reverse of PropDbTask's order.
                dbManager = new RVT2LMV.DbManager(Document, Folders.ExtendedFolder, Options.RvtPath,
                    Options.indexJsonFile, Options.exportInstanceofAttribute, true, paramDefManager,
                    new Autodesk.RevitExtractor.Data.PropertyProvider(paramDefManager, Document.GetUnits()), elementFilter);

                // Construct the property database.
                dbManager.ConstructPropertyDB();

                // Save all property data to the property database.
                dbManager.SaveProperties(false);

                // Report to BB.
                ReportFileCreation(dbManager.DBPath);

                // Unlike PropDbTask, this manager is not stored in the hospice, so its native
                // memory is freed and the collection is forced as soon as the file is reported.
                dbManager.FreeUnmanagedMemory();

                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception ex)
            {
                Log.Fatal("Fatal error in ExtendedPropDbTask", ex);

                // Report error and rethrow.
                const string kErrorStr = "Error happening when run {0}: {1}";
                ReportPartError(string.Format(kErrorStr, "ExtendedPropDbTask", ex), ErrorCodes.ModuleExceptionError_NullExceptionObject);
                throw;
            }
        }

        /// <summary>
        /// Report file creation while export finished.
        /// </summary>
        private void ReportFileCreation(string extendedDbDataPath)
        {
            // The resource name is the database file name without its extension; for example, a
            // path ending in "x.json" gives "x".
            ResourceNodeInfomation resource = new ResourceNodeInfomation(System.IO.Path.GetFileNameWithoutExtension(extendedDbDataPath),
                extendedDbDataPath, "Autodesk.GARDENIA.ExtendedPropertyDatabase", "application/json", true);
            resource.Status = "success";
            Context.SubBubbleResourceNodes.Add(resource);
        }
    }
}
