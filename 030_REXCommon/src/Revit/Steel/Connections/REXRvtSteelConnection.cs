/*
 * Base for the Revit connection object, bound to the factory that creates it; Data and RevitData
 * are read through that factory at every access. CreateConnection feeds GetSolidList into family
 * generation, and the default list is empty.
 */
using System.Collections.Generic;
using REX.Common.Geometry;
using REX.Common.Steel.Connections;

namespace REX.Common.Revit.Steel.Connections
{
    public abstract class REXRvtSteelConnection<T_Data, T_RevitData, T_Connection, T_Extension> :
        REXSerializableObject
    {
        public REXConnectionBaseFactory_RVT<T_Data, T_RevitData, T_Connection, T_Extension> Factory;
        public T_Data Data
        {
            get { return Factory.ThisData; }
        }
        public T_RevitData RevitData
        {
            get { return Factory.RevitData; }
        }
        public REXRvtSteelConnection(REXConnectionBaseFactory_RVT<T_Data, T_RevitData, T_Connection, T_Extension> fact)
        {
            Factory = fact;
        }

        public virtual List<REXSolid> GetSolidList()
        {
            return new List<REXSolid>();
        }
    }
}
