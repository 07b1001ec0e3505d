using System.Collections.Generic;
using Autodesk.ExtractorUtility;
using Autodesk.Revit.DB;

namespace RVT2LMV
{
    /// <summary>
    /// Looks up the property database entity id of an element by its (global) unique id.
    /// </summary>
    public interface IDbManagerBase
    {
        /// <summary>The id FindEntityId gives for a key that has no entity.</summary>
        const long InvalidEntityId = -1;

        long FindEntityId(string key);
    }

    /// <summary>
    /// The property database of one document: filled from the document, saved beside the
    /// geometry, then asked for entity ids while the views are exported.
    /// </summary>
    public unsafe interface IDbManager : IDbManagerBase
    {
        string DBPath { get; }
        List<ModelInformation> LinkedDocInfo { get; }
        void BeginTransaction();
        void CommitTransaction();
        void FreeUnmanagedMemory();
        void ConstructPropertyDB();
        void SaveProperties(bool saveAll);
        string GetMetricsReport();
        void OnExportViewableIdToDb(string elemUniqueId, string viewUniqueId);
        void AddViewableToElement(ViewIdentifier* viewId, long entityId);
    }
}

namespace Autodesk.RevitExtractor.Data
{
    /// <summary>
    /// Provides the properties of an element for the property database.
    /// </summary>
    public interface IPropertyProvider
    {
        List<PropertyBase> GetProperties(Element element, IEnumerable<ElementId> paramIds);
    }
}
