using System;
using System.Collections.Generic;
using System.Globalization;
using Autodesk.Revit.DB.ExternalService;
using static Autodesk.Revit.DB.ExternalService.ExternalServices;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.ExtensibleStorage;

using FittingAndAccessoryCalculationServers.Properties;

namespace FittingAndAccessoryCalculationServers.Pipe
{
    /// <summary>
    /// An implementation of the pressure drop service by an external server for pipe.
    /// </summary>
    public class SpecificLossPressureDropServer : IPipeFittingAndAccessoryPressureDropServer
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
            IList<PipeFittingAndAccessoryConnectorData> connectorDatas = data.GetPipeFittingAndAccessoryData().GetAllConnectorData();
            if (connectorDatas == null)
                return false;

            int calculationType = data.CalculationType;

            // The user enters a pressure loss, stored as text, and each item's coefficient is
            // derived from it as loss / velocity pressure. A loss of 30 with a velocity pressure
            // of 12 gives 2.5.
            if ((calculationType & (int)PressureDropCalculationType.Calculation) > 0)
            {
                double result = 0.0;

                Entity entity1 = data.GetPipeFittingAndAccessoryData().GetEntity();

                // Without a valid entity, a "0.0" loss entity is stored and every coefficient
                // stays 0.
                if (entity1 != null && entity1.IsValid())
                {
                    CultureInfo ci;

                    // The decimal separator is guessed from the text: a comma selects Swedish
                    // rules, a period English rules, and anything else the current culture. "12,5"
                    // and "12.5" both read as 12.5.
                    string numberStr = entity1.Get<string>(PipeSchemaBuildingUtility.fieldPressureLoss);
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

                    data.SetDefaultEntity(entity1);
                }
                else
                {
                    Entity entity2 = new Entity(GetDataSchema());

                    string pressureLoss = "0.0";

                    entity2.Set<string>(PipeSchemaBuildingUtility.fieldPressureLoss, pressureLoss);

                    data.SetDefaultEntity(entity2);
                }

                IList<PipeFittingAndAccessoryPressureDropItem> items = data.GetPresureDropItems();
                foreach (var item in items)
                {
                    // AlmostZero is true only for an exact zero. A zero velocity pressure
                    // therefore gets coefficient 0 instead of a division giving infinity or NaN,
                    // while any nonzero value, however small, is divided by.
                    if (!FittingAndAccessoryCalculationUtils.AlmostZero(item.VelocityPressure))
                        item.Coefficient = result / item.VelocityPressure;
                    else
                        item.Coefficient = 0.0;
                }
            }

            // Checked after the Calculation block, so when both flags are set, this "0.0" entity
            // replaces the one set above as the default.
            if ((calculationType & (int)PressureDropCalculationType.DefaultData) > 0)
            {
                Entity entity3 = new Entity(GetDataSchema());

                string pressureLoss = "0.0";

                entity3.Set<string>(PipeSchemaBuildingUtility.fieldPressureLoss, pressureLoss);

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
            return new Guid("16F4F7BE-0AC0-461D-A9A4-1D3511CD280E");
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
            return Resources.PipeSpecificLossPressureDropServerName;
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
            return Resources.PipeSpecificLossPressureDropServerDescription;
        }

        /// <summary>
        /// Checks whether this server is applicable for the given data.
        /// </summary>
        /// <param name="data">The external data.</param>
        /// <returns>True if the server is applicable for the given data, False if not.</returns>
        public Boolean IsApplicable(PipeFittingAndAccessoryPressureDropData data)
        {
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
            Schema retSchema = Schema.Lookup(PipeSchemaBuildingUtility.SpecificLossSchemaGuid);
            if (retSchema == null)
            {
                retSchema = PipeSchemaBuildingUtility.BuildSchema(PipeSchemaBuildingUtility.SpecificLossSchemaGuid,
                    1);
            }
            return retSchema;
        }
    }
}
