/*
 * Pairs a header name, which ReadData sets to a schema prefix, with a Filer that receives the
 * version and named items; both start empty.
 */
using Autodesk.AdvanceSteel.ConstructionTypes;

namespace Autodesk.SteelConnectionsDB
{
    class SteelConnectionParameters
    {
        internal SteelConnectionParameters()
        {
            HeaderName = string.Empty;
            Filer = new Filer();
        }

        internal string         HeaderName
        {
            get;
            set;
        }

        internal IFiler         Filer
        {
            get;
            set;
        }
    }
}
