using System.Collections.Generic;
using Autodesk.ExtractorUtility;
using Autodesk.Revit.DB;

namespace Autodesk.RevitExtractor.Data
{
    /// <summary>
    /// Looks up the property database entity id of an element by its (global) unique id.
    /// </summary>
    public interface IDbManagerBase
    {
        long FindEntityId(string key);
    }
}

namespace RVT2LMV
{
    /// <summary>
    /// The property database of one document: filled from the document, saved beside the
    /// geometry, then asked for entity ids while the views are exported.
    /// </summary>
    public unsafe interface IDbManager : Autodesk.RevitExtractor.Data.IDbManagerBase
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

    /// <summary>
    /// Provides the properties of an element for the property database.
    /// </summary>
    public partial interface IPropertyProvider
    {
    }
}

namespace RVT2LMV
{
    public partial interface IPropertyProvider
    {
        List<PropertyBase> GetProperties(Element element, IEnumerable<ElementId> paramIds);
    }
}
