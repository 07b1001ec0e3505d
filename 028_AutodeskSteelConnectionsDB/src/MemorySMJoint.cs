/*
 * Presents an Advance Steel automatic construction object through the stress module joint
 * interface. Module-specific design data is read from the joint into a filer keyed by module name
 * plus standard, when constructed and again whenever Joint is set. The get and set calls work on
 * that filer. SaveData then either sends the filer as a change request through the connection
 * handler or, without a handler, loads it back into the joint. Efforts are cached per module and
 * standard key, can be replaced from outside, and are sent through the same handler. Node effort
 * queries read per-input-object results from the optional node data list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.DotNetRoots.Units;
using Autodesk.AdvanceSteel.StructuralAnalysis;
using Autodesk.Revit.DB;
using System.Linq;

namespace Autodesk.SteelConnectionsDB
{
    /// Takes an object of UserAutoConstructionObject and makes it conform to the
    /// Stress Module connection interface.
    /// See IStressModuleJoint for information on the functions.
    ///
    /// Basically in this implementation we just pass the calls on to the UserAutoConstructionObject
    /// and it takes care of the request for us.
    public class MemorySMJoint : IStressModuleJoint, IDisposable
    {
        private Document _doc;
        private UserAutoConstructionObject _joint;
        private SteelConnectionHandler _connHandler;
        /// <summary>
        /// Filer with module-specific design data, taken from the joint at construction and again
        /// whenever Joint is set.
        /// </summary>
        private IFiler _jointDesignData = null;
        /// <summary>
        /// Optional analysis results per node. When null or empty, the node effort queries return
        /// 0, null and 0.
        /// </summary>
        private List<NodeData> _nodesData = null; 

        public IEnumerable<FilerObject> InputObjects
        {
            get { return _joint.InputObjects; }
        }

        public IEnumerable<FilerObject> CreatedObjects
        {
            get { return _joint.CreatedObjects; }
        }

        /// <summary>
        /// Path of the joint's last report with the extension removed. Example: reports\joint.txt
        /// gives reports\joint.
        /// </summary>
        public string ModuleOutputFileName
        {
            get
            {
                string name = _joint.GetLastReportFilename();
                name = Path.Combine(Path.GetDirectoryName(name), Path.GetFileNameWithoutExtension(name));
                return name;
            }
        }

        public string JointName
        {
            get
            {
                return _joint.NewRuleTypeRunName;
            }
        }

        public bool UseDetailedTorsors
        {
            get
            {
                return _joint.UseDetailedTorsors;
            }
        }

        // If we are reloading we update the joint.
        public UserAutoConstructionObject Joint
        {
            get { return _joint; }
            // Setting a joint also re-reads that joint's design data into a new filer under its
            // module name plus standard.
            set
            {
                _joint = value;
                _jointDesignData = _joint.SaveNSAModuleFiler(_joint.NSAModuleName + _joint.NSAModuleStandard);
            }
        }

        /// <summary>
        /// When false, every setNSAModuleSpecificData call runs SaveData at once; when true, the
        /// caller must call SaveData itself.
        /// </summary>
        public bool SaveNSAModuleSpecificDataOnDemand = false;

        /// <summary>
        /// When false, ReplaceNSAModuleEfforts sends each replacement at once. When true,
        /// SaveEffortsData must be called later, and it reads the efforts from the cache under the
        /// joint's own module and standard key.
        /// </summary>
        public bool SaveEffortsOnDemand = false;

        private Dictionary<string, Effort[]> _efforts = new Dictionary<string, Effort[]>();

        internal MemorySMJoint(UserAutoConstructionObject realJoint, Document doc, SteelConnectionHandler connHandler, List<NodeData> nodesData = null)
        {
            _joint = realJoint;
            _doc = doc;
            _connHandler = connHandler;
            _jointDesignData = _joint.SaveNSAModuleFiler(_joint.NSAModuleName + _joint.NSAModuleStandard);
            _nodesData = nodesData;
        }

        /// <summary>
        /// strModuleNormId is not used; the item is read from the single design filer by data id,
        /// or null is returned when there is no filer.
        /// </summary>
        public object getNSAModuleSpecificData(string strModuleNormId, string strDataId)
        {
            object data = null;

            if (_jointDesignData != null)
                data = _jointDesignData.ReadItem(strDataId);

            return data;
        }

        /// <summary>
        /// Writes only into the cached filer; the joint itself gets the change when SaveData runs.
        /// Returns 1 in every case, even when there is no filer.
        /// </summary>
        public int setNSAModuleSpecificData(string strModuleNormId, string strDataId, object data)
        {
            if (_jointDesignData != null)
                _jointDesignData.WriteItem(data, strDataId);

            if (!SaveNSAModuleSpecificDataOnDemand)
                SaveData();

            return 1;
        }

        /// <summary>
        /// Reads from a fresh save of the joint on each call, so values set through
        /// setRuleParameterValue are seen at once.
        /// </summary>
        public object getRuleParameterValue(string strParamName)
        {
            object data = null;

            var filer = _joint.Save();

            if (filer != null)
                data = filer.ReadItem(strParamName);

            return data;
        }

        /// <summary>
        /// Save, write the item, then Load puts the change into the joint in memory and markChanged
        /// flags it; nothing goes through the connection handler. Returns 1 even when Save gives
        /// null.
        /// </summary>
        public int setRuleParameterValue(object data, string strParamName)
        {
            var filer = _joint.Save();
            if (filer != null)
            {
                //local joint modification. Temporarily load to the saved joint 
                filer.WriteItem(data, strParamName);
                _joint.Load(filer);
                _joint.markChanged();
            }
            
            return 1;
        }

        /// <summary>
        /// This function is called by the Stress Module to determine
        /// what loads are spplied on this connection. We don't pass this to the
        /// UserAutoConstructionObject. 
        /// </summary>
        /// <param name="moduleId">My module id, e.g. 10001.</param>
        /// <param name="standardId">My standard id, e.g. 6.</param>
        /// <returns>The array of loads that need to be applied. Units of forces ares in kN,
        /// units of moments are in kN-m. You can mix which efforts are applied.</returns>
        public Effort[] GetNSAModuleEfforts(string moduleId, string standardId)
        {
            string key = moduleId + "@#@" + standardId;
            Effort[] efforts = new Effort[0];
            // An empty cached array counts as not yet fetched, so the joint is asked again and its
            // answer replaces the entry. A non-empty cached array is returned without calling the
            // joint.
            if (_efforts.ContainsKey(key))
            {
                //for connection that has external input of efforts no need to call back for each key
                if (_efforts[key].Length > 0)
                {
                    efforts = _efforts[key];
                }
                else
                {
                    efforts = _joint.GetNSAModuleEfforts(moduleId, standardId);
                    _efforts[key] = efforts;
                }                
            }
            else
            {
                // First request for this key: ask the joint and cache the answer, even if it is
                // empty.
                efforts = _joint.GetNSAModuleEfforts(moduleId, standardId);
                _efforts.Add(key, efforts);
            }
            return efforts;
        }

        /// <summary>
        /// A non-empty replacement takes priority over the joint's own efforts in later
        /// GetNSAModuleEfforts calls for the same key.
        /// </summary>
        public void ReplaceNSAModuleEfforts(string moduleId, string standardId, Effort[] efforts)
        {
            string key = moduleId + "@#@" + standardId;
            if (_efforts.ContainsKey(key))
            {
                _efforts[key] = efforts;
            }
            else
            {
                _efforts.Add(key, efforts);
            }

            if (!SaveEffortsOnDemand)
                SaveEffortsData(efforts, key);
        }

        /// <summary>
        /// After clearing, the next GetNSAModuleEfforts call for each key queries the joint again.
        /// </summary>
        public void ResetEfforts()
        {
            _efforts.Clear();
        }


        /// <summary>
        /// When SaveEffortsOnDemand is true, the passed arguments are overridden: the key is
        /// rebuilt from the joint's module name and standard, and the cached efforts for it are
        /// used. Nothing is sent when efforts is null or the key is empty. With no handler, an
        /// assertion is raised instead.
        /// </summary>
        public void SaveEffortsData(Effort[] efforts = null, string key = "" )
        {
            if (SaveEffortsOnDemand)
            {
                //common call with all parameters = null
                if (_joint != null)
                {
                    key = _joint.NSAModuleName + "@#@" + _joint.NSAModuleStandard;
                }
                if(_efforts.ContainsKey(key))
                {
                    efforts = _efforts[key];
                }
            }

            if (_connHandler != null)
            {
                if (efforts != null && key != "")
                {
                    SteelAttDocument attDoc = SteelModelManager.Instance.GetAttachments(_doc);
                    if(attDoc != null)
                    {
                        RvtExtLink rvtExt = attDoc.RevitLink;
                        // The connection element is mapped through the Revit link to its external
                        // handle, then to the model's unique id, which identifies the connection
                        // in the change request.
                        Guid modelId = rvtExt.GetExtUniqueId(rvtExt.GetExtHandle(_connHandler.Connection.Id));

                        List<Effort> newEfforts = new List<Effort>();
                        foreach(var e in efforts)
                        {
                            newEfforts.Add(ExtensionMethods.GetCopy(e));
                        }
                        Effort[] effortsClone = newEfforts.ToArray();
                        // The change info also carries all Revit material ids from the
                        // attachment's definition provider.
                        ChangeInfo_BasicChange cInfo = new ChangeInfo_JointDesignEffortsChange(modelId, key, ref effortsClone, attDoc.DefProvider.GetAllRevitMaterialIds());
                        //Send data change request 
                        _connHandler.MakeRequest(RequestId.UpdateCodeCheckParameters, cInfo);
                    }                    
                }
            }
            else
            {
                SCAssert.Assert(false, "Request to change design efforts did not came from the code check dialog");
            }
        }

        /// This function is called by the Stress Module when the job is finished.
        public void SaveData()
        {
            // Nothing happens when the document has no steel attachment. With a handler, the filer
            // passed through GetCopy is sent as a change request keyed by module name plus
            // standard, with no separator, unlike the effort key. Without a handler, the filer is
            // loaded straight back into the joint.
            SteelAttDocument attDoc = SteelModelManager.Instance.GetAttachments(_doc);

            if (attDoc != null)
            {
                if (_connHandler != null)
                {
                    RvtExtLink rvtExt = attDoc.RevitLink;
                    Guid modelId = rvtExt.GetExtUniqueId(rvtExt.GetExtHandle(_connHandler.Connection.Id));
                    IFiler jointDesignData = ExtensionMethods.GetCopy(_jointDesignData);
                    ChangeInfo_BasicChange cInfo = new ChangeInfo_JointDesignParameterChange(modelId, _joint.NSAModuleName + _joint.NSAModuleStandard, ref jointDesignData, attDoc.DefProvider.GetAllRevitMaterialIds());
                    //Send data change request 
                    _connHandler.MakeRequest(RequestId.UpdateCodeCheckParameters, cInfo);
                    
                }
                else if (_joint != null)
                {
                    //not from code check dialog (for example selection report request), just do local modifications
                    //markChanged option tells that is was request for change, but no automatic recalculation will occur
                    _joint.LoadNSAModuleFiler(_joint.NSAModuleName + _joint.NSAModuleStandard, _jointDesignData);
                    _joint.markChanged();
                }
                else
                {
                    SCAssert.Assert(false, "Asking to change design parameters for connection that does not exist");
                }
            }
        }

        /// <summary>
        /// Sums the result-set counts for the input object across all nodes, and returns 0 when
        /// node data is missing or the id is not an integer. Example: two nodes holding 3 and 2
        /// sets for id 57 give 5.
        /// </summary>
        public int GetNodeEffortSetsLengthAtId(string strNodeInputObjectId)
        {
            int inputObjectId = -1;
            if (_nodesData == null || _nodesData.Count == 0 || !Int32.TryParse(strNodeInputObjectId, out inputObjectId))
            {
                return 0;
            }

            int ret = 0;
            foreach (var node in _nodesData)
            {
                if (node.Results.ContainsKey(inputObjectId) && node.Results[inputObjectId] != null)
                {
                    ret += node.Results[inputObjectId].Count;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the effort from the first node whose own result list for the id has more than
        /// effortSetIndex entries and whose Drivers list contains the id. It is built from that
        /// result set and the node end at the driver's position. Example: node A has 3 sets and
        /// node B has 4; index 3 skips A and uses B's fourth set.
        /// </summary>
        public Effort GetNodeEffortSetAtId(string StrNodeInputObjectId, int effortSetIndex)
        {
            int inputObjectId = -1;
            if (_nodesData == null || _nodesData.Count == 0 || !Int32.TryParse(StrNodeInputObjectId, out inputObjectId) || effortSetIndex < 0)
            {
                return null;
            }

            Effort effort = null;
            foreach (var node in _nodesData)
            {
                if (node.Results.ContainsKey(inputObjectId) && node.Results[inputObjectId] != null && node.Results[inputObjectId].Count > effortSetIndex)
                {
                    int nodeIndex = node.Drivers.IndexOf(inputObjectId);
                    if (nodeIndex > -1 && node.NodeEnd.Count > nodeIndex)
                    {
                        effort = NodeData.GetEffort(node.Results[inputObjectId][effortSetIndex], node.NodeEnd[nodeIndex]);
                        break;
                    }
                }
            }
            return effort;
        }

        /// <summary>
        /// Fills only the first id, with the Revit element id mapped from the object's handle, and
        /// leaves the second empty. Returns 1 whenever node data exists, even with no steel
        /// attachment.
        /// </summary>
        public int GetNodeInputObjectIds(FilerObject nodeInputObject, ref string strNodeInputObjectId1, ref string strNodeInputObjectId2)
        {
            strNodeInputObjectId1 = "";
            strNodeInputObjectId2 = "";
            if (_nodesData == null || _nodesData.Count == 0)
                return 0;

            SteelAttDocument attDoc = SteelModelManager.Instance.GetAttachments(_doc);
            if (attDoc != null)
            {
                ElementId id = attDoc.RevitLink.GetRevitId(nodeInputObject.Handle);
                strNodeInputObjectId1 = id.ToString();
            }
            return 1;
        }

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// disposing is not consulted. The filer and joint are disposed and the handler and node
        /// data references dropped, only on the first call, because disposedValue blocks repeats.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                _connHandler = null;

                if (_jointDesignData != null)
                {
                    _jointDesignData.Dispose();
                    _jointDesignData = null;
                }
                //Just check we are not disposing the file in use in Code Check.
                if (null != _joint)
                {
                    _joint.Dispose();
                    _joint = null;
                }
                _nodesData = null;
                disposedValue = true;
            }
        }

        /// <summary>
        /// Releases the filer and joint; later calls do nothing.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
