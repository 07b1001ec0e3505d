/*
 * Reads a steel connection's parameters from Revit extensible storage. The schema is found through
 * the connection handler's type GUID, and the connection's entity for that schema is fetched. For
 * the requested parameter group, four fields named by prefix plus suffix hold a version and three
 * parallel lists of names, text values and type codes. Each value is converted by its type code
 * and written with its name into a new SteelConnectionParameters filer after the version.
 */
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB;

using System;
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// Helper class for working with connection extensible storage data.
    /// </summary>
    static class SteelConnectionExtensibleStorage
    {
        /// <summary>
        /// Group prefixes are joined to the suffixes below to form field names, for example
        /// "AS_CONN" plus "_PARAM_NAME".
        /// </summary>
        internal const string       AS_CONNECTION                               = "AS_CONN";
        internal const string       AS_CONNECTION_CODE_CHECK                    = "AS_CODE_CHECK";
        internal const string       AS_CONNECTION_SETTINGS                      = "AS_SETTINGS";

        private const string        VERSION                                     = "_VERSION";
        private const string        PARAM_NAME                                  = "_PARAM_NAME";
        private const string        PARAM_VALUE                                 = "_PARAM_VALUE";
        private const string        PARAM_TYPE                                  = "_PARAM_TYPE";

        internal static Dictionary<SteelConnectionParametersType, string> 
                                                                SchemaMap = new Dictionary<SteelConnectionParametersType, string>
                                                                {
                                                                    {SteelConnectionParametersType.Connection,  AS_CONNECTION},
                                                                    {SteelConnectionParametersType.CodeCheck,   AS_CONNECTION_CODE_CHECK},
                                                                    {SteelConnectionParametersType.Settings,    AS_CONNECTION_SETTINGS}
                                                                };

        /// <summary>
        /// Type codes map -1 to null, 1 to int, 2 to string and 3 to double. Any other code throws
        /// KeyNotFoundException, which ReadData catches, so the whole read returns null.
        /// </summary>
        private static Dictionary<int, Func<string, object>>
                                                                Convertor = new Dictionary<int, Func<string, object>>
                                                                {
                                                                    {-1, GetUndefined},
                                                                    {1,  GetInt},
                                                                    {2,  GetString},
                                                                    {3,  GetDouble}
                                                                };

        
        /// <summary>
        /// Extracts all input/output parameters of a connection
        /// </summary>
        /// <param name="doc">Revit document.</param>
        /// <param name="connection">Connection handler.</param>
        /// <param name="paramType">Specified extensible storage.</param>
        internal static SteelConnectionParameters       ReadParameters(Document doc, StructuralConnectionHandler connection, SteelConnectionParametersType paramType)
        {
            // Returns null when the handler type has an empty GUID or no schema is registered
            // under it.
            Schema schema = GetSchema(doc, connection);
            if (schema == null)
                return null;
            // Connection has extensible storage data attached to, get it
            Entity entityData = connection.GetEntity(schema);
            return ReadData(entityData, paramType);// Read the data and create a list of parameters
        }

        internal static Schema                          GetSchema(Document doc, StructuralConnectionHandler connection)
        {
            Schema schema = null;
            Guid cSchemaGuid = connection.GetConnectionHandlerTypeGuid(doc);
            if (cSchemaGuid != Guid.Empty)
            {
                schema = Schema.Lookup(cSchemaGuid);
            }
            return schema;
        }

        static SteelConnectionParameters                ReadData(Entity entityData, SteelConnectionParametersType paramType)
        {
            // Returns null when the connection has no valid entity for the schema.
            if (entityData == null || entityData.IsValid() == false)
                return null;
            SteelConnectionParameters sData = null;
            try
            {
                string schema = string.Empty;
                // A parameter type with no entry in SchemaMap returns null without reporting an
                // error.
                if (SchemaMap.TryGetValue(paramType, out schema))
                {
                    int version = entityData.Get<int>(schema + VERSION);
                    IList<string> paramName = entityData.Get<IList<string>>(schema + PARAM_NAME);
                    IList<string> paramValue = entityData.Get<IList<string>>(schema + PARAM_VALUE);
                    IList<int> paramType1 = entityData.Get<IList<int>>(schema + PARAM_TYPE);
                    // All three lists must exist and have equal length; otherwise null is returned
                    // with no report.
                    if (paramName != null && paramValue != null && paramType1 != null && paramName.Count == paramValue.Count && paramValue.Count == paramType1.Count)
                    {
                        sData = new SteelConnectionParameters();
                        sData.HeaderName = schema;
                        // The version goes into the filer before any item.
                        sData.Filer.WriteVersion(version);
                        for (int i = 0; i < paramValue.Count; i++)
                        {
                            // Name, value and type code are paired by index, so entry i of each
                            // list describes the same parameter.
                            sData.Filer.WriteItem(Convertor[paramType1[i]](paramValue[i]), paramName[i]);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                SCAssert.Assert(false, ex);
                sData = null;
            }
            return sData;
        }

        static object                                   GetInt(string value)
        {
            // Uses the current culture; a null string gives 0, and malformed text throws and is
            // caught in ReadData.
            return Convert.ToInt32(value);
        }

        static object                                   GetString(string value)
        {
            // A null stored value becomes an empty string.
            return Convert.ToString(value) ?? string.Empty;
        }

        static object                                   GetDouble(string value)
        {
            // Parses with the invariant culture, so "1.5" reads the same under any locale; a null
            // string gives 0, and NaN is stored as 0.
            double val = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            if (double.IsNaN(val))
                val = 0;
            return val;
        }

        /// <summary>
        /// Code -1 stores a null item under the parameter's name.
        /// </summary>
        static object                                   GetUndefined(string value)
        {
            return null;
        }
    }
}
