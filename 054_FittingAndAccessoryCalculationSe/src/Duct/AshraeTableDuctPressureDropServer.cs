using Autodesk.Revit.DB.ExternalService;
using static Autodesk.Revit.DB.ExternalService.ExternalServices;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.ExtensibleStorage;
using FittingAndAccessoryCalculationServers.Properties;
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace FittingAndAccessoryCalculationServers.Duct
{
    /// <summary>
    /// An implementation of the pressure drop service by an external server for duct.
    /// </summary>
    public class AshraeTableDuctPressureDropServer : IDuctFittingAndAccessoryPressureDropServer
    {
        /// <summary>
        ///Calculates the data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public Boolean Calculate(DuctFittingAndAccessoryPressureDropData data)
        {
            if (data == null)
                return false;

            int calculationType = data.CalculationType;

            if ((calculationType & (int)PressureDropCalculationType.Calculation) > 0)
            {
                // Note: When the calculation arguments invalidate, the tableName string below would result in being empty. 
                //       So we do have to care about the correctness of default entity.
                string tableName = "";
                // The calculator reports success in its return value and reports the table it used
                // through tableName. Per the note above, tableName stays empty when the arguments
                // are invalid.
                bool result = FittingAndAccessoryCalculationManaged.AshraeTableDuctPressureDropCalculator.calculate(data, ref tableName);

                // Change the default entity to the ASHRAE table used by the calculation

                Entity tableDefaultEntity = new Entity(GetDataSchema());

                // The table name is stored even when calculate returns false, so the default
                // entity may hold an empty name.
                tableDefaultEntity.Set<string>(DuctSchemaBuildingUtility.fieldAshraeTableName, tableName);

                data.SetDefaultEntity(tableDefaultEntity);

                // Returning here means DefaultData and VerifyCurrent are not processed in a call
                // that also sets Calculation.
                return result;
            }

            if ((calculationType & (int)PressureDropCalculationType.DefaultData) > 0)
            {
                // set an appropriate default entity for the fitting and its connector
                List<string> tableNames = new List<string>();
                // The first valid table becomes the default. With no valid table, no default
                // entity is set.
                FittingAndAccessoryCalculationManaged.AshraeTableDuctPressureDropCalculator.getValidTableNames(data.GetDuctFittingAndAccessoryData(), tableNames);
                if (tableNames.Count > 0)
                {
                    Entity defaultEntity = new Entity(GetDataSchema());

                    defaultEntity.Set<string>(DuctSchemaBuildingUtility.fieldAshraeTableName, tableNames[0]);

                    data.SetDefaultEntity(defaultEntity);
                }
            }

            // VerifyCurrent reports whether the element's stored table is still usable for this
            // fitting.
            if ((calculationType & (int)PressureDropCalculationType.VerifyCurrent) > 0)
            {
                string tableName = "";
                Entity currentTableInstance = data.GetDuctFittingAndAccessoryData().GetEntity();
                if (currentTableInstance != null && currentTableInstance.IsValid())
                {
                    // A missing or invalid entity leaves tableName empty, so it is handled like an
                    // entity with no table chosen.
                    tableName = currentTableInstance.Get<string>(DuctSchemaBuildingUtility.fieldAshraeTableName);
                }

                // get tableNames
                List<string> tableNames = new List<string>();
                FittingAndAccessoryCalculationManaged.AshraeTableDuctPressureDropCalculator.getValidTableNames(data.GetDuctFittingAndAccessoryData(), tableNames);

                // A stored name is valid only if it is among the valid tables. With no name
                // stored, the entity is valid only when no table applies: zero valid tables gives
                // true, and one or more gives false.
                if (tableName != "")
                {
                    data.IsCurrentEntityValid = tableNames.Contains(tableName);
                }
                else
                {
                    data.IsCurrentEntityValid = tableNames.Count == 0;
                }
            }

            return true;
        }
        /// <summary>
        /// Gets the id for the server.
        /// </summary>
        /// <returns>The id for the server.</returns>
        public Guid GetServerId()
        {
            return new Guid("871DECEB-403C-4957-BC2A-1D15727E84A4");
        }

        /// <summary>
        /// Gets the service identifier.
        /// </summary>
        /// <returns>The service identifier.</returns>
        public ExternalServiceId GetServiceId()
        {
            // we could assume this is DuctFittingAndAccessoryPressureDropService, but just in case...
            return BuiltInExternalServices.DuctFittingAndAccessoryPressureDropService; 
        }

        /// <summary>
        /// Gets the name of the server.
        /// </summary>
        /// <returns>The name of the server.</returns>
        public string GetName()
        {
            return Resources.DuctAshraeTablePressureDropServerName;
        }
        
        /// <summary>
        /// Gets the vendor id of the server.
        /// </summary>
        /// <returns>The vendor id of the server.</returns>
        public string GetVendorId()
        {
            return "JALRANIX";
        }

        /// <summary>
        /// Gets the description of the server.
        /// </summary>
        /// <returns>The description of the server.</returns>
        public string GetDescription()
        {
            return Resources.DuctAshraeTablePressureDropServerDescription;
        }

  
        /// <summary>
        /// Checks whether this server is applicable for the given data.
        /// </summary>
        /// <param name="data">The external data.</param>
        /// <returns>True if the server is applicable for the given data, False if not.</returns>
        public Boolean IsApplicable(DuctFittingAndAccessoryPressureDropData data)
        {
            // Applicable to every duct fitting and accessory. Whether a table fits is decided in
            // Calculate and VerifyCurrent instead.
            return true;
        }

        /// <summary>
        /// Gets the schema used for storing the duct fitting and accessory data.
        /// </summary>
        /// <returns>The Schema.</returns>
        public Schema GetDataSchema()
        {
            // The schema is built only when Schema.Lookup does not find one already registered for
            // this GUID.
            Schema retSchema = Schema.Lookup(DuctSchemaBuildingUtility.AshraeTableSchemaGuid);
            if (retSchema == null)
            {
                retSchema = DuctSchemaBuildingUtility.BuildSchema(DuctSchemaBuildingUtility.AshraeTableSchemaGuid,
                    1);
            }
            return retSchema;
        }
    }
}
