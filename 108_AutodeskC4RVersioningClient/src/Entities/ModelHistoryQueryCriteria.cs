/*
 * Holds the sort order and paging window for a model history query. The parameterless constructor
 * sorts by descending version and sets both Offset and Limit to -1.
 */
namespace Autodesk.C4R.Versioning.Client.Entities
{
    public class ModelHistoryQueryCriteria
    {
        public ModelHistoryQueryCriteria() 
        {
            Order = ModelHistoryOrder.VersionDescending;
            Offset = -1;
            Limit = -1;
        }

        /// <summary>
        /// Values are stored as given, with no range check, so zero or negative offsets and limits
        /// pass straight through.
        /// </summary>
        public ModelHistoryQueryCriteria(ModelHistoryOrder order, int offset, int limit)
        {
            Order = order;
            Offset = offset;
            Limit = limit;
        }

        public ModelHistoryOrder Order { get; set; }

        public int Offset { get; set; }

        public int Limit { get; set; }
    }
}
