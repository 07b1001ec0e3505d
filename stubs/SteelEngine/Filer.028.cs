// Stands in for the steel engine's filer interface: the named-item store a joint's parameters are
// saved to and read from, as the steel connections part (028) implements and calls it.
using System.Collections.Generic;

namespace Autodesk.AdvanceSteel.ConstructionTypes
{
    public partial interface IFiler : System.IDisposable
    {
        Dictionary<string, object> GetItems();
        int Length();
        object ReadItem(string itemName);
        int ReadVersion();
        void WriteItem(object value, string itemName);
        void WriteVersion(int version);
    }
}
