/*
 * Declares the importer's result codes and the callback signatures used while walking a history;
 * the levels, geometries and layers delegates match the signatures of VisitingLevels,
 * VisitingGeometries or VisitingGeometriesForEA, and VisitingLayers.
 */
using Autodesk.Revit.DB;
using System.Collections;
using System.Collections.Generic;
using WSMDotNetWrapper;

namespace AXMImporterWrapper
{
    public enum AXMImportResult
    {
        /// <summary>
        /// Success is pinned to zero, so Failure is one and FileIsNewer is two.
        /// </summary>
        Success = 0,
        Failure,
        FileIsNewer,
    };
    public delegate bool LevelsVisitDelegate(ulong history, ArrayList levels);
    public delegate void EdgesOrLineMeshesVisitDelegate(ulong history, ArrayList nonOwnedEdgeIds); 
    public delegate void HistoryVisitDelegate(ulong history);
    public delegate void HistoryDidVisitDelegate(ulong history, ulong groupHistory, List<InstanceDataForCreateInstance> instancesData); 
    public delegate bool GeometriesVisitDelegate(ulong originalHistory, List<KeyValuePair<ulong, ulong>> excludeIds, string axmFilePath, string atfxmlFilePath);
    public delegate void LayersVisitDelegate(ulong history, ArrayList noLayerObjectIds, KeyValuePair<string, bool> layerInfo);
}
