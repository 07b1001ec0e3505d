/*
 * Puts objects that have no layer onto a newly created layer in the given history, doing nothing
 * when the object list or the layer name is empty.
 */
using System.Collections;
using System.Collections.Generic;
using WSMDotNetWrapper;

namespace AXMImporterWrapper.WSMVisitor
{
    public class WSMLayerVisitor : WSMVisitorBase
    {
        public WSMLayerVisitor(RevitHelper revitHelper) : base(revitHelper)
        {
        }

        public void VisitingLayers(ulong history, ArrayList noLayerObjectIds, KeyValuePair<string, bool> layerInfo)
        {
            if (noLayerObjectIds.Count > 0 && layerInfo.Key != string.Empty)
            {
                ulong layerId;
                // The pair's key is the layer name and its value goes to APICreateLayer as the
                // flag; a failure of either call is only logged, never thrown or returned.
                if (WSMAPI.APICreateLayer(history, layerInfo.Key, layerInfo.Value, out layerId))
                {
                    if (!WSMAPI.APIAddObjectsLayers(history, new ArrayList() { layerId }, noLayerObjectIds))
                    {
                        ErrorUtils.log("Failed to add objects to layer: " + layerInfo.Key + " in history: " + history);
                    }
                }
                else
                {
                    ErrorUtils.log("Failed to create layer: " + layerInfo.Key + " in history: " + history);
                }
            }
        }
    }
}
