using Autodesk.Revit.DB.ExternalService;
using static Autodesk.Revit.DB.ExternalService.ExternalServices;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.ExtensibleStorage;
using FittingAndAccessoryCalculationServers.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace FittingAndAccessoryCalculationServers.Duct
{
    /// <summary>
    /// An implementation of the pressure drop service by an external server for duct.
    /// </summary>
    public class SpecificCoefficientPressureDropServer : IDuctFittingAndAccessoryPressureDropServer
    {
        /// <summary>
        ///Calculates the data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public Boolean Calculate(DuctFittingAndAccessoryPressureDropData data)
        {
            // Null data or a null connector list returns false without changing any item.
            if (data == null)
                return false;
            IList<DuctFittingAndAccessoryConnectorData> connectorDatas = data.GetDuctFittingAndAccessoryData().GetAllConnectorData();
            if (connectorDatas == null)
                return false;

            int calculationType = data.CalculationType;

            // Calculation reads the user's coefficient from the element's entity and applies it to
            // all items. Without a valid entity, a "0.0" entity is stored and every coefficient is
            // 0.
            if ((calculationType & (int)PressureDropCalculationType.Calculation) > 0)
            {
                double result = 0.0;

                Entity entity1 = data.GetDuctFittingAndAccessoryData().GetEntity();

                if (entity1 != null && entity1.IsValid())
                {
                    CultureInfo ci;

                    // The value is kept as text, and the decimal separator is guessed from the
                    // text instead of the current culture. "0,5" is read with Swedish rules and
                    // "0.5" with English rules, both giving 0.5. "2" uses the current culture.
                    string numberStr = entity1.Get<string>(DuctSchemaBuildingUtility.fieldCoefficient);
                    if (numberStr.Contains(","))        // comma is used as a decimal point in some language (such as Swedish)
                    {
                        ci = new CultureInfo("sv");
                    }
                    else if (numberStr.Contains("."))
                    {
                        ci = new CultureInfo("en");
                    }
                    else
                    {
                        ci = CultureInfo.CurrentCulture;
                    }

                    // Double.Parse throws FormatException for text that is not a number, and no
                    // coefficient is then set.
                    result = Double.Parse(numberStr, ci.NumberFormat);

                    // The entity just read is set again as the default, keeping the user's value.
                    data.SetDefaultEntity(entity1);
                }
                else
                {
                    Entity entity2 = new Entity(GetDataSchema());

                    string dataStr = "0.0";

                    entity2.Set<string>(DuctSchemaBuildingUtility.fieldCoefficient, dataStr);

                    data.SetDefaultEntity(entity2);
                }

                IList<DuctFittingAndAccessoryPressureDropItem> items = data.GetPresureDropItems();
                foreach (var item in items)
                    item.Coefficient = result;
            }

            // Checked after the Calculation block, so when both flags are set, this "0.0" entity
            // replaces the one set above as the default.
            if ((calculationType & (int)PressureDropCalculationType.DefaultData) > 0)
            {
                Entity entity3 = new Entity(GetDataSchema());

                string dataStr2 = "0.0";

                entity3.Set<string>(DuctSchemaBuildingUtility.fieldCoefficient, dataStr2);

                data.SetDefaultEntity(entity3);
            }

            return true;
        }

        /// <summary>
        /// Gets the id for the server.
        /// </summary>
        /// <returns>The id for the server.</returns>
        public Guid GetServerId()
        {
            return new Guid("19ACC04B-22C3-4A19-B702-CB7D059EFEA2");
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
            return Resources.DuctSpecificCoefficientPressureDropServerName;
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
            return Resources.DuctSpecificCoefficientPressureDropServerDescription;
        }

        /// <summary>
        /// Checks whether this server is applicable for the given data.
        /// </summary>
        /// <param name="data">The external data.</param>
        /// <returns>True if the server is applicable for the given data, False if not.</returns>
        public Boolean IsApplicable(DuctFittingAndAccessoryPressureDropData data)
        {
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
            Schema retSchema = Schema.Lookup(DuctSchemaBuildingUtility.CoefficientSchemaGuid);
            if (retSchema == null)
            {
                retSchema = DuctSchemaBuildingUtility.BuildSchema(DuctSchemaBuildingUtility.CoefficientSchemaGuid,
                                                                  1);
            }
            return retSchema;
        }
    }
}
