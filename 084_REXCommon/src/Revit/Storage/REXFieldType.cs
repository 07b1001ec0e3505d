// The common library's storage field kinds (REX.Common.Revit.Storage), missing from its sources: how a
// property marked for a schema is stored (a simple field, an array field or a map field).
namespace REX.Common.Revit.Storage
{
    public enum REXFieldType { Unknown, List, Dictionary }
}
