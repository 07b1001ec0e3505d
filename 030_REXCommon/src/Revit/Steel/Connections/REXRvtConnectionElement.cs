/*
 * Base for one element of a Revit steel connection. It keeps the connection it belongs to and
 * reaches the shared data and Revit data through that connection's factory, while subclasses
 * supply the element's solid.
 */
using Autodesk.Revit.DB;
using REX.Common.Geometry;

namespace REX.Common.Revit.Steel.Connections
{
    public abstract class REXRvtConnectionElement<T_Data, T_RevitData, T_Connection,T_Extension>
    {
        protected REXRvtSteelConnection<T_Data, T_RevitData, T_Connection, T_Extension> _Connection;
        public abstract REXSolid GetSolid();

        public T_Data Data
        {
            get { return _Connection.Factory.ThisData; }
        }

        public T_RevitData revitData
        {
            get { return _Connection.Factory.RevitData; }
        }

        public T_Connection Connection
        {
            get { return (T_Connection) (object) _Connection; }
        }

        public REXRvtConnectionElement(REXRvtSteelConnection<T_Data, T_RevitData, T_Connection, T_Extension> conn)
        {
            _Connection = conn;
        }

        /// <summary>
        /// Both calls default to an empty string; the factory's SetMaterial reads the false call as
        /// the material name and the true call as the parameter name.
        /// </summary>
        public virtual string GetMaterial(bool param)
        {
            return "";
        }
    }
}
