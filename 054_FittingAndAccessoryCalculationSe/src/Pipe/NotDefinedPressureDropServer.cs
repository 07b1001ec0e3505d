using System;
using System.Collections.Generic;
using Autodesk.Revit.DB.ExternalService;
using static Autodesk.Revit.DB.ExternalService.ExternalServices;
using Autodesk.Revit.DB.Plumbing;
using FittingAndAccessoryCalculationServers.Properties;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace FittingAndAccessoryCalculationServers.Pipe
{
    /// <summary>
    /// An implementation of the pressure drop service by an external server for pipe.
    /// </summary>
    public class NotDefinedPressureDropServer : IPipeFittingAndAccessoryPressureDropServer
    {
        /// <summary>
        ///Calculates the data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public Boolean Calculate(PipeFittingAndAccessoryPressureDropData data)
        {
            // Null data or a null connector list returns false without touching any item.
            if (data == null)
                return false;
            IList<PipeFittingAndAccessoryConnectorData> connectorDatas = data.GetPipeFittingAndAccessoryData().GetAllConnectorData();
            if (connectorDatas == null)
                return false;

            // CalculationType is a bit mask. Each flag is tested on its own, so one call may ask
            // for several tasks.
            int calculationType = data.CalculationType;

            // Only Calculation is handled. DefaultData and VerifyCurrent requests fall through to
            // true, since this server has no schema and so no data to store or check.
            if ((calculationType & (int)PressureDropCalculationType.Calculation) > 0)
            {
                IList<PipeFittingAndAccessoryPressureDropItem> items = data.GetPresureDropItems();
                // Coefficient 0 for every item means the fitting adds no pressure loss.
                foreach(var item in items)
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
            // The service tells servers apart by this id. It must differ from the duct server of
            // the same name and stay unchanged.
            return new Guid("61E7B8E1-16D1-4FE4-82F0-327AF736323F");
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
            return Resources.PipeNotDefinedPressureDropServerName;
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
            return Resources.PipeNotDefinedPressureDropServerDescription;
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
            // No schema: this server stores no per-element data, which is why Calculate never sets
            // a default entity.
            return null;
        }
    }
}
