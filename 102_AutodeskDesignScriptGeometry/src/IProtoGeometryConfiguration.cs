/*
 * Declares geometry configuration settings: the geometry factory file name and an obsolete
 * persistent manager file name.
 */
using Autodesk.DesignScript.Runtime;

namespace Autodesk.DesignScript.Geometry
{
    [SupressImportIntoVM]
    public interface IProtoGeometryConfiguration
    {
        string GeometryFactoryFileName { get; set; }

        [System.Obsolete("Remove in Dynamo 3.0")]
        string PersistentManagerFileName { get; set; }
    }
}
