/*
 * Completes the property database with viewable ids in the main client. When several extractor
 * processes run and the debug-client flag is off, Run blocks until the other clients report
 * completion, then writes every view-to-element map they returned into the database manager held
 * by the hospice. In every case it then saves properties and adds the database file as a resource
 * node. It uses the manager that PropDbTask stores in the hospice for this document.
 */
using System.Collections.Generic;
using Autodesk.ExtractorUtility;
using ExtractorToolkitInterop;
using RVT2LMV;

namespace Autodesk.RevitExtractor.Task
{
    using System.IO;

    class PostPropDbTask : AbstractTask
    {
        public PostPropDbTask(TaskContext context)
            : base(context, "Export property database for viewable ids.")
        {
        }

        public override bool IsEnabled()
        {
            // postPropDb needs to be active, otherwise this task makes no sense.
            return this.Options.propDb && this.Options.postPropDb && IndexJSON.GeneratePropertyDB;
        }

        // This need to be invoke in main client
        // wait for all ui clients finish the task, and then save viewableIds into DB
        public override void Run()
        {
            if (!DebugConfig.DebugClient && Options.ProcessNum > 1)
            {
                var waitingMessage = "Waiting for other Revit Extractor clients to complete...";
                Log.Info(waitingMessage);
                Context.IPCClient.SendMessage(new StatusReportMsg
                { Message = waitingMessage }.ToJson(), true);

                // Wait blocks until the completion is signalled; the result then carries the
                // viewable maps gathered from the other clients.
                Context.ExtractionStatus.AdditionalClientsCompleted.Wait();
                var result = Context.ExtractionStatus.AdditionalClientsCompleted.Result;
                waitingMessage = $"All other Revit Extractor clients did complete their work. Result: {result}";
                Log.Info(waitingMessage);
                Context.IPCClient.SendMessage(new StatusReportMsg { Message = waitingMessage }.ToJson(), true);

                // Send out Map to the database manager.
                SaveToDB(result.ListOfViewableMaps);
            }

            // This also runs in a single-process extraction, where DWFxTask has already written
            // the viewable ids directly through the same manager.
            PropDbHospice.Instance().GetDbManager(this.Document).SaveProperties(false);

            Report();
        }

        public void SaveToDB(IList<Dictionary<string, List<string>>> listOfViewableMaps)
        {
            Log.Debug("Saving viewable ids into db...");
            // save viewable ids from ui clients into db
            IDbManager dbManager = PropDbHospice.Instance().GetDbManager(this.Document);

            // All maps are written inside one transaction. Each key is a view unique id and each
            // listed value is an element unique id, passed element first and view second, the same
            // order DWFxTask uses.
            dbManager.BeginTransaction();
            foreach (var map in listOfViewableMaps)
            {
                foreach (string key in map.Keys)
                {
                    foreach (string v in map[key])
                    {
                        dbManager.OnExportViewableIdToDb(v, key);
                    }
                }
            }
            dbManager.CommitTransaction();

            Log.Debug("Saved viewable ids into db.");
        }

        #region Private methods

        void Report()
        {
            IDbManager dbManager = PropDbHospice.Instance().GetDbManager(this.Document);
            ResourceNodeInfomation resource = new ResourceNodeInfomation(Path.GetFileNameWithoutExtension(dbManager.DBPath),
                    dbManager.DBPath, "Autodesk.CloudPlatform.PropertyDatabase", "application/autodesk-db", true);
            resource.Status = "success";
            Context.SubBubbleResourceNodes.Add(resource);
        }

        #endregion
    }
}
