/*
 * Holds what placing one instance needs: its ID, its relative transform and its layer name, all
 * set by the constructor and still writable later.
 */
using Autodesk.Revit.DB;
using WSMDotNetWrapper;

namespace AXMImporterWrapper
{
    public sealed class InstanceDataForCreateInstance
    {
        public ulong InstanceID { get; set; }
        public APITransf3d RelativeTransform { get; set; }
        public string InstanceLayerName { get; set; }

        public InstanceDataForCreateInstance(ulong instanceID, APITransf3d relativeTransform, string layerName)
        {
            InstanceID              = instanceID;
            RelativeTransform       = relativeTransform;
            InstanceLayerName       = layerName;
        }
    }
}
