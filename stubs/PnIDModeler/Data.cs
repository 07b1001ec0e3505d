// Stands in for the plant data library's rows and class tables (namespace Autodesk.ProcessPower.P360.Data).
using System.Collections.Generic;
using PnIDModeler;

namespace Autodesk.ProcessPower.P360.Data
{
    /// <summary>A data row of a P&amp;ID object: its id and its properties by name.</summary>
    public class Row
    {
        public string Id { get; set; }
        public Dictionary<string, object> Properties { get; set; } = new Dictionary<string, object>();
    }

    /// <summary>A class table of a P&amp;ID project: its name, the table it derives from, its display name.</summary>
    public class Table
    {
        public string Id { get; set; }
        public string BaseTable { get; set; }
        public string DisplayName { get; set; }
        public string Path { get; set; }

        /// <summary>The row type a class maps to (pipe, accessory, mechanical), eInvalid when none.</summary>
        public PartRowType MappingType { get; set; } = PartRowType.eInvalid;
    }
}
