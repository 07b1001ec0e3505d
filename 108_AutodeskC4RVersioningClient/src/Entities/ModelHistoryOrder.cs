/*
 * Lists the sort orders that a model history query can ask for through
 * ModelHistoryQueryCriteria.Order.
 */
namespace Autodesk.C4R.Versioning.Client.Entities
{
    public enum ModelHistoryOrder
    {
        VersionDescending,

        VersionAscending,

        UserDescending,

        UserAscending
    }
}
