using Autodesk.Revit.DB.ExternalService;
using static Autodesk.Revit.DB.ExternalService.ExternalServices;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.ExtensibleStorage;
using FittingAndAccessoryCalculationServers.Properties;
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace FittingAndAccessoryCalculationServers.Pipe
{
    /// <summary>
    /// An implementation of the pressure drop service by an external server for pipe.
    /// </summary>
    public class KFactorTablePipePressureDropServer : IPipeFittingAndAccessoryPressureDropServer
    {
        /// <summary>
        ///Calculates the data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public Boolean Calculate(PipeFittingAndAccessoryPressureDropData data)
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
                bool result = FittingAndAccessoryCalculationManaged.KFactorTablePipePressureDropCalculator.calculate(data, ref tableName);

                // Change the default entity to the k-factor table used by the calculation

                Entity tableDefaultEntity = new Entity(GetDataSchema());

                // The table name is stored even when calculate returns false, so the default
                // entity may hold an empty name.
                tableDefaultEntity.Set<string>(PipeSchemaBuildingUtility.fieldKFactorableName, tableName);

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
                FittingAndAccessoryCalculationManaged.KFactorTablePipePressureDropCalculator.getValidTableNames(data.GetPipeFittingAndAccessoryData(), tableNames);
                if (tableNames.Count > 0)
                {
                    Entity defaultEntity = new Entity(GetDataSchema());

                    defaultEntity.Set<string>(PipeSchemaBuildingUtility.fieldKFactorableName, tableNames[0]);

                    data.SetDefaultEntity(defaultEntity);
                }
            }

            // VerifyCurrent reports whether the element's stored table is still usable for this
            // fitting.
            if ((calculationType & (int)PressureDropCalculationType.VerifyCurrent) > 0)
            {
                string tableName = "";
                Entity currentTableInstance = data.GetPipeFittingAndAccessoryData().GetEntity();
                if (currentTableInstance != null && currentTableInstance.IsValid())
                {
                    // A missing or invalid entity leaves tableName empty, so it is handled like an
                    // entity with no table chosen.
                    tableName = currentTableInstance.Get<string>(PipeSchemaBuildingUtility.fieldKFactorableName);
                }

                // get tableNames
                List<string> tableNames = new List<string>();
                FittingAndAccessoryCalculationManaged.KFactorTablePipePressureDropCalculator.getValidTableNames(data.GetPipeFittingAndAccessoryData(), tableNames);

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
            return new Guid("51DD5E98-A9DD-464B-B286-4A37953610BF");
        }

        /// <summary>
        /// Gets the service identifier.
        /// </summary>
        /// <returns>The service identifier.</returns>
        public ExternalServiceId GetServiceId()
        {
            // we could assume this is PipeFittingAndAccessoryPressureDropService, but just in case...
            return BuiltInExternalServices.PipeFittingAndAccessoryPressureDropService; 
        }

        /// <summary>
        /// Gets the name of the server.
        /// </summary>
        /// <returns>The name of the server.</returns>
        public string GetName()
        {
            return Resources.PipeKFactorTablePressureDropServerName;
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
            return Resources.PipeKFactorTablePressureDropServerDescription;
        }

  
        /// <summary>
        /// Checks whether this server is applicable for the given data.
        /// </summary>
        /// <param name="data">The external data.</param>
        /// <returns>True if the server is applicable for the given data, False if not.</returns>
        public Boolean IsApplicable(PipeFittingAndAccessoryPressureDropData data)
        {
            // Applicable to every pipe fitting and accessory. Whether a table fits is decided in
            // Calculate and VerifyCurrent instead.
            return true;
        }

        /// <summary>
        /// Gets the schema used for storing the pipe fitting and accessory data.
        /// </summary>
        /// <returns>The Schema.</returns>
        public Schema GetDataSchema()
        {
            // The schema is built only when Schema.Lookup does not find one already registered for
            // this GUID.
            Schema retSchema = Schema.Lookup(PipeSchemaBuildingUtility.CoefficientFromTableSchemaGuid);
            if (retSchema == null)
            {
                retSchema = PipeSchemaBuildingUtility.BuildSchema(PipeSchemaBuildingUtility.CoefficientFromTableSchemaGuid,
                    1);
            }
            return retSchema;
        }
    }
}
