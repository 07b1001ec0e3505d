using System;
using System.Collections.Generic;
using Autodesk.Revit.DB.ExternalService;
using static Autodesk.Revit.DB.ExternalService.ExternalServices;
using Autodesk.Revit.DB.Mechanical;
using FittingAndAccessoryCalculationServers.Properties;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace FittingAndAccessoryCalculationServers.Duct
{
    /// <summary>
    /// An implementation of the pressure drop service by an external server for normal duct.
    /// </summary>
    public class NotDefinedPressureDropServer : IDuctFittingAndAccessoryPressureDropServer
    {
        /// <summary>
        /// Calculates the data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public Boolean Calculate(DuctFittingAndAccessoryPressureDropData data)
        {
            // Null data or a null connector list returns false without touching any item.
            if (data == null)
                return false;
            IList<DuctFittingAndAccessoryConnectorData> connectorDatas = data.GetDuctFittingAndAccessoryData().GetAllConnectorData();
            if (connectorDatas == null)
                return false;

            // CalculationType is a bit mask. Only the Calculation flag is acted on, and other
            // requests return true unchanged, since this server has no schema and stores no data.
            int calculationType = data.CalculationType;

            if ((calculationType & (int)PressureDropCalculationType.Calculation) > 0)
            {
                IList<DuctFittingAndAccessoryPressureDropItem> items = data.GetPresureDropItems();
                // Coefficient 0 for every item means the duct fitting adds no pressure loss.
                foreach (var item in items)
                    item.Coefficient = 0.0;

            }
            return true;
        }

        /// <summary>
        /// Gets the id for the server.
        /// </summary>
        /// <returns>The id for the server.</returns>
        public Guid GetServerId()
        {
            // The service tells servers apart by this id. It must differ from the pipe server of
            // the same name and stay unchanged.
            return new Guid("76EFF5DA-2E71-45F7-B940-CC5716328BA0");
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
            return Resources.DuctNotDefinedPressureDropServerName;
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
            return Resources.DuctNotDefinedPressureDropServerDescription;
        }

        /// <summary>
        /// Checks whether this server is applicable for the given data.
        /// </summary>
        /// <param name="data">The external data.</param>
        /// <returns>True if the server is applicable for the given data, False if not.</returns>
        public Boolean IsApplicable(DuctFittingAndAccessoryPressureDropData data)
        {
            // Applicable to every duct fitting and accessory.
            return true;
        }

        /// <summary>
        /// Gets the schema used for storing the duct fitting and accessory data.
        /// </summary>
        /// <returns>The Schema.</returns>
        public Schema GetDataSchema()
        {
            // No schema, so there is no per-element data and no default entity.
            return null;
        }
    }
}
