using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Visual;

namespace Autodesk.Revit.DB.SPD
{
    /// <summary>
    /// Revit calls this context while walking each exported 3D view. It builds an in-memory scene
    /// of views, geometry, materials, decals and lights, and saveToSPD writes that scene into the
    /// SPD package. Repeated family geometry is written once and then referenced through linked
    /// groups with their own transforms.
    /// </summary>
    public class SPDExportContext : IExportContext
    {
        // Export process status

        private Document m_doc;

        private SPDFile m_spdWriter;
        private SPDScene m_scene;
        private Stack<SPDGeometryNode> m_nodesCache;

        private TranslatorProfiler m_profiler;

        private String m_currentViewName;
        private String m_currentMaterialIndex = String.Empty;
        private ElementId m_currentMaterialID = ElementId.InvalidElementId;

        private ElementId m_currentViewId = ElementId.InvalidElementId;
        private ElementId m_currentElementId = ElementId.InvalidElementId;
        private String m_viewSpecialPre = String.Empty;

        private Boolean m_bSectionBox = false;

        /// <summary>
        /// This flag indicate the function user asks to export the lighting information 
        /// or export the environment map information in some lighting mode. 
        /// In most cases, this flag is equal to true when export light is used.
        /// </summary>
        private bool m_needExportLight = false;

        /// <summary>
        /// This int value indicate the amount of exported lights
        /// </summary>
        private int m_lightCount = 0;

        /// <summary>
        /// This stack hold the transform for light sub of instance node.
        /// </summary>
        private Stack<Autodesk.Revit.DB.Transform> m_subTrfForLight = new Stack<Transform>();

        /// <summary>
        /// The geometry id string of the current top level instance node.
        /// </summary>
        private String m_topElemGeometryId = "";

        /// <summary>
        /// This bool flag indicate the light information for current top level instance node is exported or not.
        /// </summary>
        private bool m_isLightCached = false;

        /// <summary>
        /// //This dictionary hold all exported light for instance node, including the geometry id string and the light source SPD element
        /// </summary>
        private Dictionary<String, List<LightData>> m_cachedLightData = null;

        private Dictionary<String, String> m_topInstances; // Record the tri-state of top instances.
        private Stack<Dictionary<String, String>> m_allInstances;  // Record tri-state of nested child of top instance in a view.
        private Stack<String> m_prefix4LinkedModel; // Record all element id prefix to diff elements from current and linked model.
        private Stack<ExportIndicator> m_skipIndicator; // Record the mesh and rpc can be skipped or not.

        private List<String> m_rpcNodes; // Profiler

        private int m_instanceDepth = 0;  // Instance depth.
        private int m_nameSuffixPending = 0;

        private Stack<GeometryCachedData> m_cachedGeometry;
        private HashSet<ElementId> m_exportedElements;
        private List<MissedInstanceData> m_missedData;

        //record some elements' geometry has been changed by user's operation
        private Dictionary<String, bool> m_originalGeometryChanged; 
        private Stack<String> m_elementIdStack;
        private Stack<Document> m_documentStack;

        public SPDExportContext(Document document, string spdFileName)
        {
            m_doc = document;
            m_nodesCache = new Stack<SPDGeometryNode>();
            m_profiler = new TranslatorProfiler();
            m_nameSuffixPending = 0;
            m_lightCount = 0;
            m_scene = new SPDScene();

            m_cachedGeometry = new Stack<GeometryCachedData>();
            m_cachedGeometry.Push(new GeometryCachedData());
            m_cachedLightData = new Dictionary<string, List<LightData>>();
            m_rpcNodes = new List<string>();
            m_skipIndicator = new Stack<ExportIndicator>();
            m_skipIndicator.Push(new ExportIndicator());
            m_prefix4LinkedModel = new Stack<String>();
            m_missedData = new List<MissedInstanceData>();
            m_originalGeometryChanged = new Dictionary<String, bool>();
            m_elementIdStack = new Stack<string>();
            m_documentStack = new Stack<Document>();
            m_documentStack.Push(m_doc);

            SystemTextureManager.getSystemTexturePath();
            String msg = String.Empty;
            m_spdWriter = SPDFile.Create(spdFileName, ExporterUtility.GetCurrentAssemblyDirectory(), ref msg);
            Trace.WriteLine(msg);

            return;
        }
        /// <summary>
        /// Export the asset information. Both the root asset ID and the collection of textures.
        /// And save them as SPD file.
        /// </summary>
        /// <param name="materialId">
        /// The input asset identifier
        /// </param>
        /// <param name="theAsset">
        /// The input asset.
        /// </param>
        private void exportMaterial(String materialId, Asset theAsset,Boolean hasOverridden)
        {
            SPDGeometryNode node = m_nodesCache.Peek();
            Boolean isDecalAppearance = hasOverridden && ExporterUtility.GetAssetCategory(theAsset) == "DecalAppearance";
            if (isDecalAppearance)
            {
                AssetProperty assetElementId = ExporterUtility.FindAssetByName(theAsset, "decalelementId");
                String nameDecalApp = materialId + "_" + ((assetElementId as AssetPropertyInteger).Value).ToString() + "_DecalApp";
                if (m_prefix4LinkedModel.Count > 0)
                {
                    nameDecalApp = m_prefix4LinkedModel.Peek() + nameDecalApp;
                }
                if (!m_scene.HasDecalElement(nameDecalApp))
                {
                    SPDDecalElement decalElement = m_scene.creatDecalElement(nameDecalApp);
                    ExporterUtility.translateDecal(materialId, theAsset, decalElement, m_scene);
                }
                m_currentMaterialIndex = nameDecalApp;
                
            }
            else
            {
                String name = materialId;
                string nameType = theAsset.Name;

                if (false == m_spdWriter.BlockExists(name))
                {
                    SPDElement element = new SPDElement(name);
                    ExporterUtility.translateAsset(theAsset, element, m_scene);

                    if (!element.Type.Equals("Preset"))
                    {
                        saveElementToSPD(element);
                    }

                    if (element.Type.Equals("Preset"))
                    {
                        m_currentMaterialIndex = "ProteinLibrary://" + nameType;
                    }
                    else 
                    { 
                        m_currentMaterialIndex = name;
                    }
                }
                else
                {
                   m_currentMaterialIndex = name;
                }
            }
            
        }

        #region Utility function
        /// <summary>
        /// The utiltiy function for getting the view detail level and
        /// use the format of 'DetailLevePrefix'.
        /// For example, you'll get 'Fi_' when the detail level is fine.
        /// </summary>
        /// <param name="theView">The view you want to get the detail level.</param>
        /// <returns></returns>
        private static String GetViewDetailLevelPrefixString(View3D theView)
        {
            String viewDetailLevelPrefix = String.Empty;
            switch (theView.DetailLevel)
            {
                case ViewDetailLevel.Fine:
                    viewDetailLevelPrefix = "Fi_";
                    break;
                case ViewDetailLevel.Coarse:
                    viewDetailLevelPrefix = "Co_";
                    break;
                case ViewDetailLevel.Medium:
                    viewDetailLevelPrefix = "Me_";
                    break;
                case ViewDetailLevel.Undefined:
                    viewDetailLevelPrefix = "Un_";
                    break;
                default:
                    throw new System.InvalidOperationException("Unsupported view detail level is found.");
            }

            return viewDetailLevelPrefix;
        }

        private static String GetViewPhasePrefixString(View3D theView)
        {
            ElementId viewPhaseFilterId = theView.get_Parameter(BuiltInParameter.VIEW_PHASE_FILTER).AsElementId();
            ElementId viewPhaseId = theView.get_Parameter(BuiltInParameter.VIEW_PHASE).AsElementId();
            return viewPhaseId.ToString() + "_" + viewPhaseFilterId.ToString() + "_";
        }
        #endregion
        #region Cache process
        /// <summary>
        /// The function determines whether the cache process need to be applied.
        /// See CACHE DESIGN in wiki for details.
        /// </summary>
        /// <returns></returns>
        private bool SuppressCache()
        {
            // Caching is turned off for the whole view when a section box is on, because clipped
            // instances of one symbol no longer share geometry. It is also turned off for the
            // current element when its family instance has modified geometry. The dictionary
            // lookup assumes OnElementBegin has already recorded a flag for the element on top of
            // m_elementIdStack, so calling this with no element open throws.
            return m_bSectionBox || m_originalGeometryChanged == null || m_originalGeometryChanged[m_elementIdStack.Peek()];
        }

        //NodeTyep equals RPC means it has no instance or link ancestors.
        private SPDGeometryNode GetPreviousGeometryNode(int instanceDepth, int linkedDepth, NodeType theNodeType)
        {
            if (theNodeType == NodeType.RPC)
            {
                // Stack.ToList() lists items from the top down, so index 0 is the node being
                // collapsed and index 1 is its parent. An RPC node is pushed above the node that
                // owns it, so index 1 is that owner.
                return m_nodesCache.ToList()[1];
            }
            if (instanceDepth > 1)//has instance ancestor 
            {
                // When the link depth is subtracted from the instance depth, only family nesting
                // is left. At a difference of 1 the current node sits directly under the top
                // instance, so the node two below the top (index 2) is used. Other nested cases
                // fall through to index 1.
                if ((instanceDepth - linkedDepth == 1)//has instance parent
                    || theNodeType == NodeType.LinkedModel)// has instance parent or node is link
                {
                    return m_nodesCache.ToList()[2];
                }
            }
            // This needs at least two nodes on the stack. A top-level element with no ancestor
            // never reaches this helper; callers only use it when m_instanceDepth >= 1.
            return m_nodesCache.ToList()[1];
        }

        private void AddCachedTopInstance(String linkageName, String spdBlockIndex, Transform instTransform)
        {
            LinkedElement linkedGRP = new LinkedElement();
            linkedGRP.GeometryName = spdBlockIndex;
            linkedGRP.LinkageName = linkageName + "_Cached";
            linkedGRP.Transform = (new SPDParameterValue.Mat4x4f(instTransform)).ToString();
            m_scene.getCurrentView().LinkedElements.Add(linkedGRP);

        }

        private void AddLightElementIntoSPD(LightData lightInfo, Autodesk.Revit.DB.Transform topTrf)
        {
            // m_lightCount is only ever incremented, so each light gets a unique name across all
            // views. For example, view "3D" and element 123 give "3D_123_light0", then
            // "3D_123_light1".
            String lightSourceName = m_currentViewName + "_" + m_currentElementId.ToString() + "_light" + (m_lightCount++).ToString();

            bool bGetLightElement = false;
            SPDElement lightSource = m_scene.getLight(lightSourceName, ref bGetLightElement);
            lightSource.CopyFrom(lightInfo.Property);

            //Add on/off status and intensity for lights
            bool onoff = true;
            double intensity = 1.0;
            // The per-view on/off and dimmer overrides are read only for host-document lights.
            // Lights from a link keep on = true and dimmer = 1.0.
            if (0 == m_prefix4LinkedModel.Count)
            {
                //The light is not in link document
                ExporterUtility.GetViewSpecificLightStatus(m_doc, m_currentViewId, m_currentElementId, ref onoff, ref intensity);
            }
            // The cached light properties may already hold "on" and "dimmer" copied from an
            // earlier view, so they are removed before being added again. Adding without removing
            // could duplicate the parameter.
            if (null != lightSource.getParameter("on"))
            {
                lightSource.removeParameter("on");
            }
            lightSource.addParameter("on", new SPDParameterValue(onoff));
            if (null != lightSource.getParameter("dimmer"))
            {
                lightSource.removeParameter("dimmer");
            }
            lightSource.addParameter("dimmer", new SPDParameterValue(intensity));


            //Light should never be scale.
            Transform concreteTrf = topTrf.Multiply(lightInfo.LightSourceTrf);
            SPDParameterValue.Mat4x4f trfValue = new SPDParameterValue.Mat4x4f(concreteTrf);
            lightSource.addParameter("transform", new SPDParameterValue(trfValue));
            
            //Add light element into view
            LinkedElement lightLink = new LinkedElement();
            lightLink.LinkageName = lightLink.GeometryName = lightSourceName;
            lightLink.LinkageName = lightLink.LinkageName + "_link";
            m_scene.getCurrentView().LinkedElements.Add(lightLink);
        }
        #endregion
        #region Export common process
        private void CollapseTransformStack_GRP(String currentNodestring, NodeType theNodeType)
        {
            m_profiler.TransformCollapseTimer.Start();

            SPDGeometryNode theNode = m_nodesCache.Peek();
            // An element that produced neither a mesh nor child links adds nothing to the scene
            // and is skipped. The caller still pops its stack entries.
            if (!theNode.HasMesh && !theNode.HasSubNodes )
            {
                return;
            }

            bool addGeometry = false;

            LinkedElement linkedGRP = new LinkedElement();
            SPDParameterValue.Mat4x4f trfValue = new SPDParameterValue.Mat4x4f(theNode.MeshTransform);
            linkedGRP.Transform = trfValue.ToString();

            if (SuppressCache())
            {
                addGeometry = true;
                linkedGRP.LinkageName = linkedGRP.GeometryName = theNode.NodeID;
                // With caching off, every node gets a unique suffix, so linkage names never
                // collide even when the same NodeID appears twice.
                linkedGRP.LinkageName += "_link" + (m_nameSuffixPending++).ToString();
            }
            else
            {
                GeometryCachedData currentCachedData = m_cachedGeometry.Peek();

                // The cache lookup is keyed by geometry id together with the view's detail-level
                // and phase prefix. Two views with different detail or phase therefore never share
                // a tessellation.
                SPDGeometryNode previousNode = currentCachedData.GetGeometry(currentNodestring,m_viewSpecialPre);
                List<SPDGeometryNode> similarNodes = currentCachedData.GetSimilarGeometryList(currentNodestring);
                if (null != previousNode)
                {
                    if (ExporterUtility.IsSameGeometry(previousNode, theNode))
                    {
                        //It has the same geometry as an already exported type.
                        theNode.NodeID = previousNode.NodeID;
                        addGeometry = false;
                    }
                    else
                    {
                        //Find all similar mesh, there's one and only one mesh actually has the same geometry.
                        addGeometry = false;

                        SPDGeometryNode sameNode = ExporterUtility.GetSameGeometry(similarNodes, theNode);

                        if (null == sameNode)
                        {
                            // When the geometry differs from every cached variant, the variant
                            // index is appended to keep block names distinct. For example,
                            // "12_GRP" becomes "12_GRP_2" when two variants are already known.
                            theNode.NodeID = theNode.NodeID + "_" + similarNodes.Count.ToString();
                            string currentMaterialName = m_viewSpecialPre + m_currentViewId.ToString();                            
                            currentCachedData.AddGeometry(currentNodestring, theNode, currentMaterialName);

                            // A node with no mesh of its own (links only) can be written now. A
                            // node with a mesh but different geometry is deferred to
                            // ExportMissedData, which exports it in a second pass. That is why its
                            // mesh is cleared below instead of being written.
                            if (false == theNode.HasMesh)
                            {
                                addGeometry = true;
                            }
                            else
                            {
                                //Add mesh miss into record list, it'll exported later.
                                MissedInstanceData missInstance = new MissedInstanceData();
                                missInstance.ViewId = m_currentViewId;
                                missInstance.ElemId = m_currentElementId;
                                missInstance.InstanceGeometryId = currentNodestring;
                                missInstance.SPDNodeName = theNode.NodeID;
                                if (theNode.HasSubNodes)
                                {
                                    missInstance.SubNodes = theNode.SubNodeLinkElements;
                                }
                                else
                                {
                                    missInstance.SubNodes = new List<LinkedElement>();
                                }

                                m_missedData.Add(missInstance);
                            }
                            
                            
                        }
                        else
                        {
                            theNode.NodeID = sameNode.NodeID;
                        }
                    }
                }
                else
                {
                    if (similarNodes == null)
                    {
                        addGeometry = true;
                    }   
                    if (null != similarNodes)
                    {
                        SPDGeometryNode sameNode = ExporterUtility.GetSameGeometry(similarNodes, theNode);

                        if (null == sameNode)
                        {
                            theNode.NodeID = theNode.NodeID + "_" + similarNodes.Count.ToString();
                            currentCachedData.AddGeometry(currentNodestring, theNode, m_viewSpecialPre);
                            addGeometry = true;
                        }
                        else
                        {
                            theNode.NodeID = sameNode.NodeID;
                            currentCachedData.AddGeometry(currentNodestring, sameNode, m_viewSpecialPre);
                            addGeometry = false;
                        }
                    }
                    else
                    {
                        currentCachedData.AddGeometry(currentNodestring, theNode, m_viewSpecialPre);
                    }
                }

                linkedGRP.LinkageName = linkedGRP.GeometryName = theNode.NodeID;
                linkedGRP.LinkageName += "_link";
                // A suffix is added only when variants exist, so the common single-variant case
                // keeps a stable "<id>_link" name.
                if (null != similarNodes)
                {
                    linkedGRP.LinkageName += "_" + (m_nameSuffixPending++).ToString();
                }

                // Geometry ids containing "-1 " are excluded, so they are never entered as
                // reusable instances. Element nodes are never entered either; only instance and
                // link nodes are.
                if (1 == m_instanceDepth && NodeType.Element != theNodeType && false == currentNodestring.Contains("-1 "))
                {
                    // Dictionary.Add throws on a duplicate key. This relies on OnElementBegin and
                    // ApplyInstanceCacheRule_Start skipping a geometry id that has already been
                    // recorded in this view.
                    m_topInstances.Add(currentNodestring, linkedGRP.GeometryName);
                    m_exportedElements.Add(m_currentElementId);
                }
                if (m_instanceDepth > 1 && NodeType.Element != theNodeType && false == currentNodestring.Contains("-1 "))
                {
                    m_allInstances.Peek().Add(currentNodestring, linkedGRP.GeometryName);
                }
 
            }

           
            if (SuppressCache())
            {
                m_scene.getCurrentView().LinkedElements.Add(linkedGRP);
            }
            else
            {
                int prefixCount = m_prefix4LinkedModel.Count;

                //Add template geometry node into scene definition.
                if (m_instanceDepth > 1)// has instance ancestor
                {
                    // Below the top level, the group is attached as a child link of its parent's
                    // template node, so the geometry shows up wherever that parent geometry is
                    // reused.
                    GetPreviousGeometryNode(m_instanceDepth, prefixCount, theNodeType).SubNodeLinkElements.Add(linkedGRP);
                }
                else if (m_instanceDepth == 1 && theNodeType == NodeType.Element)// element is rpc, mesh or nested family instance.
                {                   
                    GetPreviousGeometryNode(m_instanceDepth, prefixCount, theNodeType).SubNodeLinkElements.Add(linkedGRP); 
                }
                else
                {
                    //add top level instance
                    linkedGRP.LinkageName = m_currentViewId + "_" + m_currentElementId + "_" + currentNodestring + "_GRP_link";
                    if (m_prefix4LinkedModel.Count > 0)
                    {
                        linkedGRP.LinkageName = m_prefix4LinkedModel.Peek() + linkedGRP.LinkageName;
                    }
                    m_scene.getCurrentView().LinkedElements.Add(linkedGRP);  
                }
            }

            if (addGeometry)
            {
                m_scene.addGeometry(theNode,m_spdWriter);
            }
            else 
            {
                // Geometry that is not written now is either already in the file or deferred, so
                // the collected triangles are dropped to free memory.
                theNode.clearMesh(); 
            }
            m_profiler.TransformCollapseTimer.Stop();
        }

        private void collapseTransformStack_RPC()
        {
            m_profiler.TransformCollapseTimer.Start();

            SPDGeometryNode theNode = m_nodesCache.Peek();
            if (!theNode.HasRPC)
            {
                return;
            }
            bool addGeometry = true;
            // An RPC asset is written once per NodeID across the whole export. Later occurrences
            // add only a link.
            if (m_rpcNodes.Contains(theNode.NodeID))
            {
                addGeometry = false;
            }

            LinkedElement linkedGRP = new LinkedElement();
            linkedGRP.GeometryName = linkedGRP.LinkageName = theNode.NodeID;
            linkedGRP.LinkageName += "_link" + (m_nameSuffixPending++).ToString();
            SPDParameterValue.Mat4x4f trfValue = new SPDParameterValue.Mat4x4f(theNode.MeshTransform);
            linkedGRP.Transform = trfValue.ToString();

            if (SuppressCache())
            { 
                //Add template geometry node into scene definition.
                m_scene.getCurrentView().LinkedElements.Add(linkedGRP);
            }
            else
            {
                GetPreviousGeometryNode(m_instanceDepth, m_prefix4LinkedModel.Count,NodeType.RPC).SubNodeLinkElements.Add(linkedGRP);
            }


            if (addGeometry)
            {
                m_rpcNodes.Add(theNode.NodeID);
                m_scene.addGeometry(theNode, m_spdWriter);
            }
            m_profiler.TransformCollapseTimer.Stop();
        }


        /// <summary>
        /// Export missed mesh data after IExportContext operation.
        /// </summary>
        private void ExportMissedData()
        {
            // Each view is collected once, so the second export pass visits each affected view a
            // single time.
            IList<ElementId> exportViews = new List<ElementId>();
            foreach (MissedInstanceData missData in m_missedData)
            {
                if (!exportViews.Contains(missData.ViewId))
                {
                    exportViews.Add(missData.ViewId);
                }
            }

            ExportMissedContext exportMissed = new ExportMissedContext(m_missedData, m_scene, m_spdWriter);
            CustomExporter exporter = new CustomExporter(m_doc, exportMissed);
            // The missed-data pass runs without geometric objects and relies on the recorded
            // element, view and geometry ids.
            exporter.IncludeGeometricObjects = false;
            exporter.Export(exportViews);
        }

        /// <summary>
        /// Save a SPD element to SPD file, including its' data and parameter informaiton.
        /// </summary>
        /// <param name="element">The element will be saved.</param>
        /// <returns>
        /// Return the saved SPD block.
        /// </returns>
        private SPDBlock saveElementToSPD(SPDElement element)
        {
            SPDBlock eleBlk = m_spdWriter.AddBlock(element.Type, element.UniqueName);

            foreach (KeyValuePair<String, SPDParameterValue> p in element.Parameters)
            {
                String name = p.Key;
                SPDParameterValue value = p.Value;
                String realValue = value.ToString();
                String unit = value.ParamUnitString;
                String tag = value.ParamTag;
                if (realValue.StartsWith("file://"))
                {
                    eleBlk.AddBinaryLink(name, m_scene.ExternalFileManager[realValue], String.Empty);
                    continue;
                }
                if (realValue.StartsWith("ProteinLibrary://"))
                {
                    //Add special texture information           
                    int foundPosi = realValue.IndexOf("autodesk shared/");
                    if (-1 != foundPosi)
                    {
                        try
                        {
                            // Skipping 16 characters removes the "autodesk shared/" marker,
                            // leaving the library-relative texture path.
                            eleBlk.AddBinaryLink(name, realValue.Substring(foundPosi + 16), "ProteinLibrary");
                        }
                        catch (InvalidOperationException ex)
                        {
                            Trace.WriteLine(ex.Message);
                            // Setting -1 routes a rejected library link to the embedded-data
                            // fallback below.
                            foundPosi = -1;
                        }
                    }

                    if (-1 == foundPosi)
                    {
                        //For un-saved type, directly link is disallowed.
                        String specialTextureFilename = realValue.Substring(17);
                        eleBlk.AddBinaryLinkWithData(name, specialTextureFilename, specialTextureFilename);
                    }
                    continue;
                }

                // An "ELEM_" prefix marks a reference to another block. The 5-character prefix is
                // removed to get the link name, for example "ELEM_environment" becomes
                // "environment".
                if (name.StartsWith("ELEM_"))
                {
                    if (tag.Length > 0)
                    {
                        eleBlk.AddLinkWithTag(name.Substring(5), realValue, tag);
                    }
                    else
                    {
                        eleBlk.AddLink(name.Substring(5), realValue);
                    }
                    continue;
                }

                // A "BIN_" prefix marks a binary link into the shared library. The 4-character
                // prefix is removed.
                if (name.StartsWith("BIN_"))
                {
                    eleBlk.AddBinaryLink(name.Substring(4), realValue, "ProteinLibrary");
                }
                else
                {
                    eleBlk.AddParameter(name, value.ValueTypeString, realValue, unit);
                }
            }
            return eleBlk;
        }

        /// <summary>
        /// Save the SPD scene to file. 
        /// </summary>
        /// <returns>
        /// Return true if all information has been saved to file successfully, otherwise return false.
        /// </returns>
        internal bool saveToSPD()
        {
            bool bExportSuccessfully = true;

            // deal with missed data
            ExportMissedData();

            try
            {
                //Process textures map.
                List<String> fileKeys = new List<String>(m_scene.ExternalFileManager.Keys);
                // The keys are copied to a list first, because the dictionary values are
                // reassigned inside the loop.
                foreach (String keyItr in fileKeys)
                {
                    String texName = keyItr.Substring(7);

                    try
                    {
                        String texturenameNew = m_spdWriter.AddBinaryData(texName, texName);
                        m_scene.ExternalFileManager[keyItr] = texturenameNew;
                    }
                    catch (System.Exception)
                    {
                        m_scene.MissedTextures.Add(texName);
                    }
                }

                #region write to SPD
                //Gather all things together and save to SPD file.
                foreach (SPDView viewItr in m_scene.Views)
                {
                    SPDBlock rootBlock = m_spdWriter.AddBlock("Root", viewItr.ViewName);
                    // Scene coordinates are written in Revit's internal unit, the foot.
                    rootBlock.AddExtraAttribute("unit", "foot");

                    String linkGroupName = viewItr.Camera.UniqueName + "_ObjectGroup";
                    SPDBlock geomGroup = m_spdWriter.AddBlock("Group", linkGroupName);
                    rootBlock.AddLink("Element", linkGroupName);
                    //AddLink, GeometryLinks 
                    int exCount = 0;
                    foreach (LinkedElement linkedGRP in viewItr.LinkedElements)
                    {
                        try
                        {
                            geomGroup.AddLink("Element", linkedGRP.LinkageName);
                            SPDBlock grpBlock = m_spdWriter.AddBlock("Group", linkedGRP.LinkageName);
                            grpBlock.AddParameter("transform", "double16", linkedGRP.Transform, null);
                            grpBlock.AddLink("Element", linkedGRP.GeometryName);
                        }
                        catch (System.Exception)
                        {
                            // When a linkage name already exists in the file, a running counter is
                            // appended and the write is retried once. An exception on the retry
                            // escapes to the outer catch and marks the export as failed.
                            linkedGRP.LinkageName = linkedGRP.LinkageName + (exCount++).ToString();
                            geomGroup.AddLink("Element", linkedGRP.LinkageName);
                            SPDBlock grpBlock = m_spdWriter.AddBlock("Group", linkedGRP.LinkageName);
                            grpBlock.AddParameter("transform", "double16", linkedGRP.Transform, null);
                            grpBlock.AddLink("Element", linkedGRP.GeometryName);
                        }
                    }
                    
                    //AddLink, CameraName
                    rootBlock.AddLink("Element", viewItr.Camera.UniqueName);

                    //AddLink, PostProcess
                    rootBlock.AddLink("Element", viewItr.ViewName + "_postprocess");

                    //PostProcess
                    SPDBlock postProcessBlk = m_spdWriter.AddBlock("PostProcess", viewItr.ViewName + "_postprocess");

                    //PostProcess, ELEM_tonemap
                    postProcessBlk.AddLink("tonemap", viewItr.Tonemap.UniqueName);

                    //Tonemap
                    saveElementToSPD(viewItr.Tonemap);

                    //Background            
                    saveElementToSPD(viewItr.Background);
                    // A SphereMap background is still written as an element but is not linked as
                    // the post-process background.
                    if (!viewItr.Background.Type.Equals("SphereMap"))
                    {
                        postProcessBlk.AddLink("background", viewItr.Background.UniqueName);
                    }

                    //Camera
                    saveElementToSPD(viewItr.Camera);

                    //Environment element
                    if (!String.IsNullOrEmpty(viewItr.Environment.UniqueName))
                    {
                        saveElementToSPD(viewItr.Environment);
                    }
                }

                //Materials used by all views
                foreach (KeyValuePair<String, KeyValuePair<int, IList<SPDElement>>> item in m_scene.ElementManager)
                {
                    KeyValuePair<int, IList<SPDElement>> value = item.Value;
                    // Each entry holds a list of candidates together with the index of the one to
                    // output, so only one variant per material name is written.
                    SPDElement element_to_output = value.Value[value.Key];
                    if (!element_to_output.Type.Equals("Preset"))
                    {
                        saveElementToSPD(element_to_output);
                    }
                }

                //Decal element
                foreach (SPDDecalElement item in m_scene.Decals.Values)
                {
                    SPDBlock appBlk = m_spdWriter.AddBlock("DecalAppearance", item.Name);

                    if (item.Material.StartsWith("ProteinLibrary://"))
                    {
                        appBlk.AddLink("Material", item.Material.Substring(17), "ProteinLibrary");
                    }
                    else
                    {
                        appBlk.AddLink("Material", item.Material);
                    }

                    foreach (String itr in item.Decals)
                    {
                        appBlk.AddLink("Decal", itr);
                    }
                }

                #endregion
            }
            catch (System.Exception e)
            {
                Trace.WriteLine("Exporter_ERROR: unknown exception thrown during SPD serialization.");
                Trace.WriteLine(e.ToString());
                bExportSuccessfully = false;
            }

            // Cleanup runs whether serialization succeeded or not, so the file is always closed.
            m_scene.Clear();
            m_spdWriter.CloseFile();
            m_profiler.Print();
            m_profiler.Reset();

            return bExportSuccessfully;
        }

        /// <summary>
        /// This function gets a statistic form texture missing message, including a mount of missed texture and the detailed name(may not more than 10).
        /// </summary>
        /// <returns>return the form texture missing message if there's any texture missed, otherwise return an empty string.</returns>
        public string GetMissedTexturesMessage()
        {
            if (m_scene.MissedTextures.Count==0)
            {
                return string.Empty;
            }
            string messageStr = string.Empty;
            int messageLine = 0;
            foreach (string missedTex in m_scene.MissedTextures)
            {

                messageLine++;
                // At most 9 names are listed. At the tenth entry "......" is added and the loop
                // stops.
                if (messageLine < 10)
                {
                    messageStr += missedTex + Environment.NewLine;
                }
                else
                {
                    messageStr += "......";
                    break;
                }
            }
            messageStr += Environment.NewLine;
            return messageStr;
        }

        #endregion
        #region IExportContext members

        //
        // Summary:
        //     Called first to allow the context to prepare environment.
        //
        // Returns:
        //     True if the context can proceed, false to cancel it.
        public bool Start()
        {
            return true;
        }
        //
        // Summary:
        //     Called when the context is finished.
        public void Finish()
        {
        }
        //
        // Summary:
        //     Called frequently during processing to check if the context should be cancelled.
        //
        // Returns:
        //     True to cancel the context.
        public bool IsCanceled()
        {
            return false;
        }
        //
        // Summary:
        //     Called at the beginning of the view rendering process.
        //
        // Parameters:
        //   node:
        //     A ViewNode object representing current view being exported.
        //
        // Returns:
        //     Controls whether to continue export.
        public RenderNodeAction OnViewBegin(ViewNode node)
        {
            // The per-view instance caches are reset here, so reuse of top-level instances never
            // crosses views. Cached geometry and light data do persist across views.
            m_topInstances = new Dictionary<String, String>();
            m_allInstances = new Stack<Dictionary<String, String>>();
            // A base dictionary is pushed for the host model, so Peek() always works; links push
            // their own dictionary.
            m_allInstances.Push(new Dictionary<String, String>()); // record instances for linked model.
            m_exportedElements = new HashSet<ElementId>();
            m_instanceDepth = 0;

            m_prefix4LinkedModel.Clear();
            // Prepare view information.
            View3D theView = m_doc.GetElement(node.ViewId) as View3D;
            // The section-box flag applies to the whole view and turns the cache off for every
            // node in it, see SuppressCache.
            m_bSectionBox = theView.GetSectionBox().Enabled;
            m_currentViewName = theView.Name;
            m_currentViewId = theView.Id;
            m_viewSpecialPre = GetViewDetailLevelPrefixString(theView) + "_" + GetViewPhasePrefixString(theView);

            Trace.WriteLine("SPDExporter: RootName: " + m_currentViewName);

            m_scene.addView(m_currentViewName);

            ExporterUtility.translateCamera(theView, node.GetCameraInfo(), m_scene);

            RenderingSettings lightSetting = theView.GetRenderingSettings();
            // Lights are exported unless the view is lit by sun only.
            m_needExportLight = (lightSetting.LightingSource != LightingSource.InteriorSun &&
                lightSetting.LightingSource != LightingSource.ExteriorSun);

            // Environment and sky are translated unless the view is lit by artificial light only;
            // in that case only a background is written.
            bool bNeedTranslateEnv =
                !(lightSetting.LightingSource == LightingSource.ExteriorArtificial ||
                lightSetting.LightingSource == LightingSource.InteriorArtificial);
            if (bNeedTranslateEnv)
            {
                // Store view specific environment assets.
                String suffix = ExporterUtility.translateEnvironment(theView, m_scene);
                ExporterUtility.exportSolarStudy(theView, m_scene.getCurrentView().Environment);
                m_scene.getCurrentView().Environment.UniqueName = m_currentViewName + suffix;
                m_scene.getCurrentView().Camera.addParameter("ELEM_environment", new SPDParameterValue(
                    m_currentViewName + suffix));
            }
            else
            {
                ExporterUtility.translateBackground(theView, m_scene);
            }

            return RenderNodeAction.Proceed;
        }
        //
        // Summary:
        //     Called at the end of the view rendering process.
        //
        // Parameters:
        //   node: Integer element id for the node being rendered.
        public void OnViewEnd(ElementId elementId)
        {
            // Nothing here but debug.
            if (0 != m_instanceDepth)
            {
                throw new System.InvalidOperationException("The instance depth member is in incorrect status.");
            }

            if (0 != m_prefix4LinkedModel.Count)
            {
                throw new System.InvalidOperationException("The link model depth member is in incorrect status.");
            }

            if (0 != m_nodesCache.Count)
            {
                throw new System.InvalidOperationException("The node stack is in incorrect status.");
            }

            if (0 != m_subTrfForLight.Count)
            {
                throw new System.InvalidOperationException("The light sub transform stack is in incorrect status.");
            }
        }

        //
        // Summary:
        //     Called at the start of an element node. An element node is a Revit element
        //     with geometry rendered in the view like a Wall or Floor.
        //
        // Parameters:
        //   elementId:
        //     An ElementId object wrapping the integer element id this node corresponds to.
        //
        // Returns:
        //     Controls whether to proceed/skip the descendents of the element node.
        public RenderNodeAction OnElementBegin(ElementId elementId)
        {
            RenderNodeAction action = RenderNodeAction.Proceed;
            m_profiler.NodePreprocessTimer.Start();

            // Only a top-level element sets the current element id. Nested elements are reported
            // under their top-level owner for names and light status.
            if (m_instanceDepth == 0) { m_currentElementId = elementId; }

            // Link-prefixed ids keep elements of a linked model separate from host elements that
            // have the same integer id.
            m_elementIdStack.Push((m_prefix4LinkedModel.Count > 0) 
                ? m_prefix4LinkedModel.Peek() + elementId.ToString() 
                : elementId.ToString());
            //in every element, check whether its geometry has been changed.
            if (!m_originalGeometryChanged.ContainsKey(m_elementIdStack.Peek()))
            {
                FamilyInstance original = m_documentStack.Peek().GetElement(elementId) as FamilyInstance;
                if (original == null)
                {
                    m_originalGeometryChanged.Add(m_elementIdStack.Peek(), false);
                }
                else
                {
                    m_originalGeometryChanged.Add(m_elementIdStack.Peek(), original.HasModifiedGeometry());
                }

            }
           

            // 1. Create a new geometry node...
            // 2. Add it to geometry stack.
            String geomNodeId = elementId.ToString() + "_GRP";
            if (m_prefix4LinkedModel.Count > 0)
            {
                geomNodeId = m_prefix4LinkedModel.Peek() + geomNodeId;
            }
            SPDGeometryNode geomGroupNode = new SPDGeometryNode();
            geomGroupNode.NodeID = geomNodeId;
            geomGroupNode.MeshTransform = Transform.Identity;
           
            if (SuppressCache())
            {
                geomGroupNode.NodeID += "_" + (m_nameSuffixPending++).ToString();
                // With caching off, the node inherits its parent's world transform, so meshes are
                // written in world space.
                geomGroupNode.MeshTransform = (m_nodesCache.Count == 0)
                    ? Transform.Identity : m_nodesCache.Peek().MeshTransform;
            }
            else
            {
                //check whether this element is a top level instance that has already been exported
                 
                if (m_instanceDepth == 0 && m_exportedElements.Contains(elementId))
                {
                    action = RenderNodeAction.Skip;
                }
                if ((m_prefix4LinkedModel.Count==0 && m_topInstances.ContainsKey(elementId.ToString()))
                    || m_allInstances.Peek().ContainsKey(elementId.ToString()))
                {
                    action = RenderNodeAction.Skip;
                }

            }
            
            m_nodesCache.Push(geomGroupNode);

            m_profiler.NodePreprocessTimer.Stop();
            return action;
        }
        //
        // Summary:
        //     Called at the end of an element node.
        //
        // Parameters:
        //   node:
        //     An ElementId object wrapping the integer element id this node corresponds to.
        public void OnElementEnd(ElementId elementId)
        {
            // 1. Pop the top of the geometry node stack , and register it in the geometry cache
            //    and as a object in the template...
            CollapseTransformStack_GRP(elementId.ToString(), NodeType.Element);
            m_nodesCache.Pop();
            m_elementIdStack.Pop();
        }

        /// <summary>
        /// This function executes the common cache rule in the start phase of instance and link node.
        /// Return NodeAction.Skip to cache the element or instance/link, otherwise return NodeAction.Proceed
        /// to export the element or instance/link's geometry.
        /// </summary>
        /// <param name="elemGeometryId">Geometry id of element/image node.</param>
        /// <param name="instanceTrf">Transform for instance/link node.</param>
        /// <param name="spGeometry">SPDGeometryNode correspond to instance/link node.</param>
        public RenderNodeAction ApplyInstanceCacheRule_Start(String elemGeometryId, Transform instanceTrf, SPDGeometryNode spGeometry)
        {
            // Check how the light should be processed
            if (m_needExportLight)
            {
                if (1 == m_instanceDepth)
                {
                    // Lights are collected relative to the top-level instance. If its geometry id
                    // already has cached lights, the subtree's lights are not translated again.
                    m_topElemGeometryId = elemGeometryId;

                    m_isLightCached = m_cachedLightData.ContainsKey(elemGeometryId);
                }
                else if (m_instanceDepth > 1 && (false == m_isLightCached) )
                {
                    //Do not need transform info for a cached light element
                    m_subTrfForLight.Push(instanceTrf);
                }
            }
            
            String geomNodeId = elemGeometryId + "_GRP";
            
            if (m_prefix4LinkedModel.Count > 0)
            {
                geomNodeId = m_prefix4LinkedModel.Peek() + geomNodeId;
            }
            spGeometry.NodeID = geomNodeId;
            spGeometry.MeshTransform = instanceTrf;

            // Check whether the node needs to be skiped, and make the judgment base
            //  on the cache configuration (for cache enabled/disabled scenario).
            m_skipIndicator.Push(new ExportIndicator());
            if (SuppressCache())
            {
                spGeometry.NodeID += "_" + (m_nameSuffixPending++).ToString();
                // With caching off, transforms are accumulated into world space instead of being
                // kept relative to the parent.
                spGeometry.MeshTransform = m_nodesCache.Peek().MeshTransform.Multiply(instanceTrf);
            }
            else
            {
                // For now it is relatively simple, if node's transform has been cached, then stop the sub-tree
                //  checking at here.
                if (1 == m_instanceDepth && m_topInstances.ContainsKey(elemGeometryId))
                {
                    return RenderNodeAction.Skip;
                }
                else if (m_instanceDepth > 1 && m_allInstances.Peek().ContainsKey(elemGeometryId))
                {
                   
                    if (m_isLightCached)
                    {
                        return RenderNodeAction.Skip;
                    }
                    else
                    {
                        // The nested geometry is already cached, but its lights have not been
                        // collected yet. The subtree is still walked, and OnLight is left to run
                        // while material, mesh and RPC handling are suppressed.
                        m_skipIndicator.Peek().ExportLightOnly = true;
                    }
                   
                }
                else if (m_cachedGeometry.Peek().GetGeometry(elemGeometryId, m_viewSpecialPre) != null)
                {
                    // The geometry variant exists. Material names are still gathered so the node
                    // can be compared, but the triangles are not stored again.
                    m_skipIndicator.Peek().SkipMesh = true;
                }
            }
            return RenderNodeAction.Proceed;
        }
        #endregion
        #region IExportContext instance part
        //
        // Summary:
        //     Called at the start of an instance node. An instance node is a family instance
        //     with geometry transformed into current view.
        //
        // Parameters:
        //   node:
        //     An InstanceNode object wrapping the integer element id for the instance node.
        //
        // Returns:
        //     Controls whether to proceed/skip the descendents of the instance node.
        public RenderNodeAction OnInstanceBegin(InstanceNode node)
        {
            RenderNodeAction action = RenderNodeAction.Proceed;
            String elemGeometryId = node.GetSymbolGeometryId().AsIdentifier();
            // Despite its name, this is true when the symbol id is valid. Only those instances
            // change the depth and the node stack, and OnInstanceEnd applies the same test so both
            // stay balanced.
            bool invalidElementID = node.GetSymbolGeometryId().SymbolId != ElementId.InvalidElementId;
            if (invalidElementID)
            {
                m_profiler.NodePreprocessTimer.Start();

                m_instanceDepth += 1;
                Transform trf = node.GetTransform();

                SPDGeometryNode geomGroupNode = new SPDGeometryNode();

                action = ApplyInstanceCacheRule_Start(elemGeometryId, trf, geomGroupNode);
              
                m_nodesCache.Push(geomGroupNode);
               

                m_profiler.NodePreprocessTimer.Stop();
            }

            return action;
        }

        /// <summary>
        /// This function executes the common cache rule in the end phase of Instance Node.
        /// </summary>
        /// <param name="elemGeometryId">Geometry id of element/image node.</param>
        /// <param name="instanceTrf">Transform for instance/link node.</param>
        public void ApplyInstanceCacheRule_End(String elemGeometryId, Transform instanceTrf, NodeType theNodeType)
        {
            // How light for light is exported
            if ( m_needExportLight )
            {
                if( 1 == m_instanceDepth )
                {
                    
                    // Cached lights are placed with this top instance's transform. This covers
                    // both newly collected lights and ones reused from an earlier instance of the
                    // same symbol.
                    if(m_cachedLightData.ContainsKey(elemGeometryId))
                    {
                        //The light element for instance node has been cached
                        foreach (LightData itr in m_cachedLightData[elemGeometryId])
                        {
                            AddLightElementIntoSPD(itr, instanceTrf);
                        }
                    }

                    m_topElemGeometryId = "";
                    m_isLightCached = false;
                }
                else if ( m_instanceDepth > 1 && (false == m_isLightCached) )
                {
                    //Do not need transform info for a cached light element
                    m_subTrfForLight.Pop();
                }
            }

            m_skipIndicator.Pop();

            // Apply the cache setting (enabled/disabled) 
            if (SuppressCache())
            {
                CollapseTransformStack_GRP(elemGeometryId, theNodeType);
                return;
            }

            // If instance node is in top level and its geometry can be cached.
            if (m_instanceDepth == 1 && m_topInstances.ContainsKey(elemGeometryId))
            {
                //Add exported element to hash 
                if (!m_exportedElements.Contains(m_currentElementId))
                {
                    m_exportedElements.Add(m_currentElementId);
                }

                String spdBlockIndex = m_topInstances[elemGeometryId];
                String instanceLinkageName = m_currentViewId + "_" + m_currentElementId + "_" + elemGeometryId + "_" + "GRP_link";

                if (m_prefix4LinkedModel.Count > 0)
                {
                    instanceLinkageName = m_prefix4LinkedModel.Peek() + instanceLinkageName;
                }

                AddCachedTopInstance(instanceLinkageName,
                    spdBlockIndex, instanceTrf);
            }
            // If node is nested instance and its geometry can be cached
            else if (m_instanceDepth > 1 && m_allInstances.Peek().ContainsKey(elemGeometryId))
            {
                LinkedElement linkedGRP = new LinkedElement();
                linkedGRP.GeometryName = linkedGRP.LinkageName = m_allInstances.Peek()[elemGeometryId];
                linkedGRP.LinkageName += "_link_" + (m_nameSuffixPending++).ToString();
                linkedGRP.Transform = (new SPDParameterValue.Mat4x4f(instanceTrf)).ToString();

                GetPreviousGeometryNode(m_instanceDepth, m_prefix4LinkedModel.Count,theNodeType).SubNodeLinkElements.Add(linkedGRP);
            }
            else
            {
                //if node's geometry has not been exported or the node has geometry unshared.
                
                CollapseTransformStack_GRP(elemGeometryId, theNodeType);
            }            
        }
        //
        // Summary:
        //     Called at the end of an instance node. Each node back is accompanied by this
        //     call where an integer node id is explicitly mentioned.
        //
        // Parameters:
        //   node:
        //     An InstanceNode object wrapping the integer element id for the instance node.
        public void OnInstanceEnd(InstanceNode node)
        {
            bool invalidElementID = node.GetSymbolGeometryId().SymbolId != ElementId.InvalidElementId;
            if (invalidElementID)
            {
                Transform trf = node.GetTransform();
                ApplyInstanceCacheRule_End(node.GetSymbolGeometryId().AsIdentifier(), trf, NodeType.Instance);

                m_nodesCache.Pop();
                m_instanceDepth -= 1;
            }

        }
        #endregion
        #region IExportContext link part
        //
        // Summary:
        //     Called at the start of an revit link node. A Link node is a revit link instance.
        //
        // Parameters:
        //   node:
        //     An LinkNode object wrapping the integer element id for the link node.
        //
        // Returns:
        //     Controls whether to proceed/skip the descendents of the link node.
        public RenderNodeAction OnLinkBegin(LinkNode node)
        {
            RenderNodeAction action = RenderNodeAction.Proceed;
            m_profiler.NodePreprocessTimer.Start();

            m_instanceDepth += 1;
            ElementId elemId = node.SymbolId;
            Transform trf = node.GetTransform();
            SPDGeometryNode geomNode = new SPDGeometryNode();

            action = ApplyInstanceCacheRule_Start(elemId.ToString(), trf, geomNode);

            
            m_nodesCache.Push(geomNode);
            //long running.
            Document curDoc = node.GetDocument();
            if (curDoc != null)
            {
                m_documentStack.Push(curDoc);
            }
            else
            {
                // A link with no document cannot be walked. The node has already been pushed at
                // this point, so the stacks are left unbalanced.
                throw new InvalidOperationException();
            }

            // Prefixes nest for links inside links. For example, link 5 inside link 3 gives
            // "L3_L5_".
            String linkedModelPrefix = "L" + elemId.ToString() + "_";
            if (0 == m_prefix4LinkedModel.Count)
            {
                m_prefix4LinkedModel.Push(linkedModelPrefix);
            }
            else
            {
                m_prefix4LinkedModel.Push(m_prefix4LinkedModel.Peek() + linkedModelPrefix);
            }

            // Add new instance storage for next level.
            m_allInstances.Push(new Dictionary<String, String>());

            // Add new geometry cached data for next level.
            m_cachedGeometry.Push(m_cachedGeometry.Peek().GetLinkedGeometryCachedData(elemId));

            m_profiler.NodePreprocessTimer.Stop();
            return action;
        }
        //
        // Summary:
        //     Called at the end of an revit link node.
        //
        // Parameters:
        //   node:
        //     An LinkNode object wrapping the integer element id for the link node.
        public void OnLinkEnd(LinkNode node)
        {
            Transform trf = node.GetTransform();
            ApplyInstanceCacheRule_End(node.SymbolId.ToString(), trf,NodeType.LinkedModel);

            m_nodesCache.Pop();
            m_instanceDepth -= 1;

            m_prefix4LinkedModel.Pop();

            m_allInstances.Pop();

            // The link stacks are popped in reverse of the order used in OnLinkBegin, so every
            // stack returns to the parent document's level.
            m_cachedGeometry.Pop();
            //long running.
            m_documentStack.Pop();
        }
        #endregion
        #region IExportContext face part

        //
        // Summary:
        //     Called at the start of a face node. A face node is the object node of a compound
        //     layer of wall or floor which is visible in revit view.
        //
        // Parameters:
        //   node:
        //     An FaceNode object wrapping the integer element id for the face node.
        //
        // Returns:
        //     Controls whether to proceed/skip the descendents of the face node.
        public RenderNodeAction OnFaceBegin(FaceNode node)
        {
            return RenderNodeAction.Proceed;
        }
        //
        // Summary:
        //     Called at the end of a face node
        //
        // Parameters:
        //   node:
        //     An FaceNode object wrapping the integer element id for the face node.
        public void OnFaceEnd(FaceNode node)
        {
            // Do nothing here.
        }
        #endregion
        #region IExportContext light and texture part
        //
        // Summary:
        //     Called at the start of a light node. A light node is the object node of light
        //     source in element contents or link image node.
        //
        // Parameters:
        //   node:
        //     An LightNode object wrapping the integer element id for the light node.
        public void OnLight(LightNode node)
        {
            m_profiler.AssetTranslationTimer.Start();

            // The check returns before the timer is stopped, so skipped lights leave the asset
            // timer running.
            if (false == m_needExportLight || m_isLightCached)
            {
                return;
            }

            String lightName = m_currentElementId.ToString() + "_light";
            SPDElement lightSource = ExporterUtility.translateLight(lightName, node.GetAsset(), m_scene);

            //Compute the transform for the top instance
            Transform topTrf = ExporterUtility.GetTransformByStack(m_subTrfForLight);

            //Compute the transform from element's origin to light's origin.
            Transform origin2Light = Transform.Identity;

            //Special rotate matrix we need to rotate the lightsource
            origin2Light.BasisX = new XYZ(0, 1, 0);
            origin2Light.BasisY = new XYZ(-1, 0, 0);

            Transform element2Lightsource = node.GetTransform().Multiply(origin2Light);

            //Compose the final transform for the light source.
            topTrf = topTrf.Multiply(element2Lightsource);

            if (m_cachedLightData.ContainsKey(m_topElemGeometryId))
            {
                // Lights are cached under the current top instance's geometry id and are placed
                // when that instance ends. A light outside any instance is keyed under the empty
                // id.
                m_cachedLightData[m_topElemGeometryId].Add(new LightData(lightSource, topTrf));
            }
            else
            {
                m_cachedLightData.Add(m_topElemGeometryId, new List<LightData>());
                m_cachedLightData[m_topElemGeometryId].Add(new LightData(lightSource, topTrf));
            }
            

            m_profiler.AssetTranslationTimer.Stop();
        }
        //
        // Summary:
        //     Called when a rpc node is encouter. A rpc node is node represent rpc parameter
        //     in revit element, which has no geometry node.
        //
        // Parameters:
        //   node: A RPCNode object wrapping the integer element id for the rpc node.
        public void OnRPC(RPCNode node)
        {
            if (m_skipIndicator.Peek().ExportLightOnly)
            {
                return;
            }
            m_profiler.AssetTranslationTimer.Start();

            SPDGeometryNode parentNode = m_nodesCache.Peek();
            Asset rpcAsset = node.GetAsset();
            
            String elementId = rpcAsset.Name;
            String geometryName = parentNode.NodeID + elementId ;
            SPDGeometryNode spdGeometryNode = new SPDGeometryNode();
            spdGeometryNode.NodeID = geometryName;

            // With caching off, the RPC sits in world space; otherwise it is relative to its
            // parent template.
            if (SuppressCache())
            {
                spdGeometryNode.MeshTransform = parentNode.MeshTransform.Multiply(node.GetTransform());
            }
            else
            {
                spdGeometryNode.MeshTransform = node.GetTransform();
            }
            m_nodesCache.Push(spdGeometryNode);

            String assetName = geometryName + "_RPC_Asset";

            if (!m_spdWriter.BlockExists(assetName) )
            {
                SPDElement element = new SPDElement(assetName);
                ExporterUtility.translateRPCAsset(rpcAsset, element, m_scene);
                element.Type = "RPC";
                element.addParameter("identifier", new SPDParameterValue(elementId));

                SPDBlock eleBlk = saveElementToSPD(element);

                int length = 0;
                IntPtr blobPtr = RevitAPIInternalAcess.GetPropertyBlobBuffer(rpcAsset, out length);
                // The buffer is freed whenever the pointer is non-null, even when its length is
                // zero, so it never leaks.
                if (0 != length && IntPtr.Zero != blobPtr)
                {
                    eleBlk.AddBinaryLinkWithData("RPC_PropertyBlob", assetName + ".bin", blobPtr, length);
                }
                if (IntPtr.Zero != blobPtr)
                {
                    Marshal.FreeHGlobal(blobPtr);
                    blobPtr = IntPtr.Zero;
                }
            }
            spdGeometryNode.Rpcs.Add(assetName);
            collapseTransformStack_RPC();
            m_nodesCache.Pop();

            m_profiler.AssetTranslationTimer.Stop();
        }
        //
        // Summary:
        //     Called when a material node is encouter. A material node is a node to inform
        //     the material which geometry above this node will use.
        //
        // Parameters:
        //   node:
        //     A MaterialNode object wrapping the integer element id for the material node.
        public void OnMaterial(MaterialNode node)
        {
            if (m_skipIndicator.Peek().ExportLightOnly)
            {
                return;
            }
            m_profiler.AssetTranslationTimer.Start();

            ElementId materialId = node.MaterialId;
            String materialIdStr = materialId.ToString();

            // Materials from linked documents get the link prefix.
            if (materialId != ElementId.InvalidElementId && m_documentStack.Count() > 1)
            {
                string currentPrefix = m_prefix4LinkedModel.Peek() ;
                materialIdStr = currentPrefix + materialIdStr;
            }

            Asset material = null;
            if (node.HasOverriddenAppearance)
            {
                material = node.GetAppearanceOverride() as Asset;
            }
            else
            {
                material = node.GetAppearance();
            }
            exportMaterial(materialIdStr, material, node.HasOverriddenAppearance);

            m_profiler.AssetTranslationTimer.Stop();
        }
        //
        // Summary:
        //     Called when a polymesh node is encouter. A polymesh node indicates the actual
        //     geometry triangle information.
        //
        // Parameters:
        //   node:
        //     A MeshNode object wrapping the integer element id for the polymesh node.
        public void OnPolymesh(PolymeshTopology node)
        {
            if (m_skipIndicator.Peek().ExportLightOnly)
            {
                return;
            }
            m_profiler.MeshRetrievingTimer.Start();

            SPDGeometryNode theNode = m_nodesCache.Peek();

            // Triangles are grouped per node and material, so each material gets its own mesh
            // bundle within the node.
            String trueMtrlName = theNode.NodeID + "_" + m_currentMaterialIndex;

            // Get current triangle bundle.
            SPDTriangleMesh curMesh = theNode.getSPDMesh(trueMtrlName);

            // Append to current bundle.
            curMesh.MaterialName = m_currentMaterialIndex;
            // Materials are recorded even when the mesh is skipped, because IsSameGeometry and
            // GetSameGeometry can use them to tell variants apart.
            theNode.Materials.Add(m_currentMaterialIndex);
            if (!m_skipIndicator.Peek().SkipMesh)
            {
                curMesh.Add(node);
            }
            
            m_profiler.MeshRetrievingTimer.Stop();
        }

        #endregion
    }
}
