/*
 * Shapes the answer to a model history query: the first and latest version numbers, the criteria
 * sent back with it, and one ModelHistoryItem per history entry giving its version, time, user and
 * comment.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.C4R.Versioning.Client.Entities
{
    public class ModelHistoryQueryResult
    {
        public int FirstModelVersion { get; set; }

        public int LatestModelVersion { get; set; }

        public ModelHistoryQueryCriteria Criteria { get; set; }

        public IEnumerable<ModelHistoryItem> Result { get; set; }
    }

    public class ModelHistoryItem
    {
        public int Version { get; set; }

        public DateTime Time { get; set; }

        public string User { get; set; }

        public string Comment { get; set; }
    }
}
