using Autodesk.C4R.Model.Client;
using Autodesk.C4R.Model.Client.DataContracts;
using Autodesk.Http;
using Autodesk.Http.Fluent;
using ModelBrowserDB;
using Newtonsoft.Json;
using RSCloudClient.ModelData;
using System;
using System.Threading.Tasks;

namespace ModelBrowserDB.C4R
{
    /// <summary>
    /// A collection of utility methods for interfacing with C4R <see cref="T:Autodesk.C4R.Model.Client.IModelsDataClient"/>
    /// </summary>
    public class ManagementServiceClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ManagementServiceClient"/> class.
        /// </summary>
        public ManagementServiceClient()
        {
        }

        /// <summary>
        /// Fetch a SWC model's metadata by its model ID.
        /// </summary>
        /// <param name="region">The region of the model.</param>
        /// <param name="projectGuid">The project GUID of the model.</param>
        /// <param name="modelGuid">The model GUID.</param>
        /// <returns>An instance of <see cref="SWCStatus"/> if a network request is successful, and returns null otherwise.</returns>
        public async Task<SWCStatus> getModelSWCStatusAsync(string region, Guid projectGuid, Guid modelGuid)
        {
            // The log label says getModelAsync rather than this method's name. Search the journal
            // for that label.
            Utility.JournalCollaborationStatus(
                    "ModelBrowserDB.C4R.ManagementServiceClient.getModelAsync",
                    string.Format("get model '{0}' in project '{1}'", modelGuid, projectGuid));

            var request = new GetModelRequest
            {
                ProjectId = projectGuid,
                ModelId = modelGuid
            };

            // The client is chosen per region, so the region must match the model's hosting
            // region.
            Task<GetModelResponse> task = ModelsClientProvider.Instance.GetClient(region).GetModelAsync(request);

            await task.ConfigureAwait(false);

            // If the request fails, it is logged here and null is returned, so callers must handle
            // a null status.
            if (!Utility.CheckRequestSuccess(
                    "ModelBrowserDB.C4R.ManagementServiceClient.getModelAsync",
                    string.Format("get model '{0}' in project '{1}'", modelGuid, projectGuid), task))
            {
                return null;
            }

            GetModelResponse response = task.Result;
            var model = response.Model;
            // A time with Unspecified kind is taken to be UTC. Local and Utc kinds are kept as
            // they are.
            var lastModifiedDate = model.LastTimeModified.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(model.LastTimeModified, DateTimeKind.Utc) : model.LastTimeModified;
            string lastModifiedBy = model.LastUserEdited;
            SWCStatus swcStatus = new SWCStatus()
            { 
                ModifiedDate = lastModifiedDate, 
                ModifiedBy = lastModifiedBy 
            };

            return swcStatus;
        }
        
    }
    /// <summary>
    /// Pull out SWC status info
    /// </summary>
    public class SWCStatus 
    {
        /// <summary>
        /// The JSON names are camelCase, matching the property names consumers read.
        /// </summary>
        [JsonProperty(PropertyName = "modifiedDate")]
        public DateTime ModifiedDate { get; set; }

        [JsonProperty(PropertyName = "modifiedBy")]
        public string ModifiedBy { get; set; }
    }
}
