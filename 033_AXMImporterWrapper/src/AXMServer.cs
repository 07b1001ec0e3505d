using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using ATFWrapper;
using WSMDotNetWrapper;

namespace AXMImporterWrapper
{
    /// <summary>
    /// Implement the functions defined by the IExternalServer interface.
    /// </summary>
    public class AXMServer : IAXMImporterServer, IExternalServer
    {
        /// <summary>
        /// Each server owns one EdgesGenerator, and ResetEACreateInfo replaces it whenever a
        /// different file path arrives.
        /// </summary>
        public AXMServer() : base()
        {
            EdgeGenerator = new EdgesGenerator();
        }

        /// <summary>
        /// Import axm file and dump AXM information to data.
        /// </summary>
        /// <param name="data">Data need to be exported.</param>
        /// <returns>Return true for successful process.</returns>
        bool IAXMImporterServer.ImportAXM(AXMImporterServiceData data)
        {
            // Mass floor creation converts one object per call, while the plain path converts the
            // whole file through Importer.
            if (data.CreateMassFloors)
            {
                return this.importAXMForEA(data);
            }

            Importer importer = new Importer(data.FilePath, this);
            string atfx_path;
            AXMImportResult result = importer.prepareImportAXM(data, out atfx_path);
            if (result == AXMImportResult.Success)
            {
                data.SetOutputPath(atfx_path);
            }

            // Returns true even when prepareImportAXM fails. In that case the output path is
            // simply left unset.
            return true;
        }

        /// <summary>
        /// Each call converts the next unconverted visible component or group into its own atfx
        /// file and returns false once all of them are done. Repeated calls with the same path keep
        /// the state, so call N converts object N.
        /// </summary>
        private bool importAXMForEA(AXMImporterServiceData data)
        {
            this.ResetEACreateInfo(data.FilePath);
            KeyValuePair<ulong,ulong> convertPair = new KeyValuePair<ulong,ulong>();
            if(false == this.ChooseConvertObject(out convertPair)) {
                // Every object of the kept state is converted, or its load failed: this call starts
                // a new run, so the file is loaded again.
                this.AXMFilePath = null;
                this.ResetEACreateInfo(data.FilePath);
                if(false == this.ChooseConvertObject(out convertPair)) {
                    return false;
                }
            }

            // The chosen object is taken off the exclude list only while it is being converted, so
            // the XML holds just that object. It is added back afterwards so the next call
            // excludes it again.
            this.ListExcludeIds.Remove(convertPair);
            string tempFolder = Autodesk.Revit.DB.ExternalFileUtils.GetFileBasedTempFolder(Path.GetFileNameWithoutExtension(this.AXMFilePath));
            tempFolder = Path.Combine(tempFolder, Path.ChangeExtension(Path.GetFileName(this.AXMFilePath), "atfx"));

            bool res = false;
            // A group is converted through the history it references, while a plain component is
            // converted through the main history (convertPair.Key).
            ulong historyId = this.DictInstanceHistoryId.ContainsKey(convertPair.Value) ? this.DictInstanceHistoryId[convertPair.Value] : convertPair.Key;
            if(true == AXMConverter.ConvertAXM2XML(
                    historyId,
                    ref this.ListExcludeIds,
                    this.AXMFilePath,
                    tempFolder)) {
                       data.SetOutputPath(tempFolder);
                       res = true;
                   }

            // This runs whether or not the conversion succeeded, so a failed object is still
            // marked converted and is not retried.
            this.ListExcludeIds.Add(convertPair);
            this.ConvertedObjectIds.Add(convertPair.Value);
            return res;
        }

        public Guid GetServerId()
        {
            // This fixed id is what OnApplicationInitialized passes to SetActiveServer, so it must
            // not change between sessions.
            return new Guid("906F4EE2-51A9-4F50-81F7-4D624F2DE03D");
        }

        public ExternalServiceId GetServiceId()
        {
            return Autodesk.Revit.DB.ExternalService.ExternalServices.BuiltInExternalServices.AXMImporterService;
        }

        public string GetName()
        {
            return AXMImporterResources.AXMImporterServerName;
        }

        public string GetVendorId()
        {
            return "JALRANIX";
        }

        public string GetDescription()
        {
            return AXMImporterResources.AXMImporterServerDescription;
        }

        /// <summary>
        /// Reset the state of creation. 
        /// As the EA create one mass for each connected face group,
        /// We need to create info for each connected face group.
        /// </summary>
        /// <param name="axmFilePath">The path of the axm file.</param>
        public void ResetEACreateInfo(string axmFilePath)
        {
            // The same path means the caller is continuing through the objects of one file, so the
            // progress so far must be kept.
            if(this.AXMFilePath == axmFilePath)
            {
                return;
            }

            this.AXMFilePath = axmFilePath;
            this.MainHistoryId = APIWSMConstants.APIINVALID_ID;
            this.CatchObjectIds = new ArrayList();
            this.DictInstanceHistoryId = new Dictionary<ulong,ulong>();
            this.ListExcludeIds = new List<KeyValuePair<ulong,ulong>>();
            this.ConvertedObjectIds = new HashSet<ulong>();
            this.EdgeGenerator = new EdgesGenerator();
            this.GenerateCreateInfo();
        }

        private void GenerateCreateInfo()
        {
            // Every WSM history is deleted first, so any history ids obtained earlier become
            // stale.
            WSMAPI.APIDeleteAllHistories();
            UInt64 historyId = APIWSMConstants.APIINVALID_ID;
            if (!WSMAPI.APICreateHistory(ref historyId))
            {
                System.Console.WriteLine("Failed to create history.");
                // On failure, MainHistoryId stays invalid and CatchObjectIds stays empty, so
                // ChooseConvertObject returns false.
                return;
            }
            if (!WSMAPI.APILoadAXMFile(historyId, this.AXMFilePath))
            {
                System.Console.WriteLine(string.Format("Failed to load axm file : {0}.", this.AXMFilePath));
                return;
            }

            this.MainHistoryId = historyId;
            ArrayList componentIds = new ArrayList();
            WSMAPI.APIGetAllObjectsByTypeReadOnly(historyId, APIWSMConstants.APIObjectType.APIComponent, out componentIds);
            foreach(ulong id in componentIds)
            {
                // Every component and group goes on the exclude list, visible or not.
                // importAXMForEA lifts the exclusion for one of them at a time.
                this.ListExcludeIds.Add(new KeyValuePair<ulong,ulong>(historyId,id));
                ArrayList levelIdList;
                if(true == WSMUtils.CollectObjectLevelInfo(historyId, id, out levelIdList)) {
                    this.CatchObjectIds.Add(id);
                }
            }

            HashSet<ulong> hadCaught = new HashSet<ulong>();
            ArrayList groupIds = new ArrayList();
            WSMAPI.APIGetAllObjectsByTypeReadOnly(historyId, APIWSMConstants.APIObjectType.APIGroup, out groupIds);
            foreach(ulong id in groupIds)
            {
                this.ListExcludeIds.Add(new KeyValuePair<ulong,ulong>(historyId,id));
                ArrayList levelIdList;
                if(true == WSMUtils.CollectObjectLevelInfo(historyId, id, out levelIdList))
                {
                    ulong historyIdOfGroup = APIWSMConstants.APIINVALID_ID;
                    WSMAPI.APIGetGroupReferencedHistoryReadOnly(historyId, id, out historyIdOfGroup);
                    // Groups that share a referenced history have the same geometry, so only the
                    // first instance of each history is converted.
                    if(!hadCaught.Contains(historyIdOfGroup))
                    {
                        hadCaught.Add(historyIdOfGroup);
                        this.CatchObjectIds.Add(id);
                        this.DictInstanceHistoryId[id] = historyIdOfGroup;
                    }
                }
            }
        }

        /// <summary>
        /// Picks the first id in CatchObjectIds order that has not been converted yet, paired with
        /// the main history.
        /// </summary>
        private bool ChooseConvertObject(out KeyValuePair<ulong,ulong> chosenObject)
        {
            foreach(ulong id in this.CatchObjectIds)
            {
                if(false == this.ConvertedObjectIds.Contains(id))
                {
                    chosenObject = new KeyValuePair<ulong,ulong>(this.MainHistoryId, id);
                    return true;
                }
            }

            chosenObject = new KeyValuePair<ulong,ulong>();
            return false;
        }

        string AXMFilePath;                                         // The path of the AXM file.
        ulong MainHistoryId;                                        // The history id of the root.
        ArrayList CatchObjectIds;                                   // The instance id or part id who has actual geometry to be converted.
        Dictionary<ulong,ulong> DictInstanceHistoryId;              // In the case of the instance id, there is a pair of instance id and history id of the instance.
        List<KeyValuePair<ulong,ulong>> ListExcludeIds;             // Besides the current instance or part, there are some other components which would better not exist in the XML file. So mark them in the list.
        HashSet<ulong> ConvertedObjectIds;                          // Record the ids which have been converted to efficiently find the other unconverted id.
        public EdgesGenerator EdgeGenerator;
    }
}
