/*
 * Holds the data shapes shared with the page and the add-in's request queue. JSRevitDocState is
 * the JSON shape the page reads, filled by RevitDocData.GetJSRevitDocState from a snapshot kept
 * apart from the live document. ChangesRequest labels one requested action and may carry a changes
 * collector along with it.
 */
using Autodesk.Revit.DB;
using System;

namespace Autodesk.LightboxUI
{
    public class JSRevitDocState
    {
        /// <summary>
        /// The explicit lowercase names are the keys the page reads, so renaming a C# property does
        /// not change the JSON. For example, a count of 3 serializes as
        /// "cloudmodelreferencesnumber":3.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "cloudmodelreferencesnumber")]
        public int CloudModelReferencesNumber { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "currentcloudmodel")]
        public string CurrentCloudModel { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "currentcloudmodelview")]
        public string CurrentCloudModelView { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "currentcloudmodelhasassociations")]
        public bool CurrentCloudModelHasAssociations { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "currentcloudmodelversion")]
        public int CurrentCloudModelVersion { get; set; }

    }

    /// <summary>
    /// Class used to pass the RVT document state to the UI
    /// It exists independent of the Revit document to allow asynchronous access to the required data
    /// </summary>
    class RevitDocData
    {
        public Document RevitDocument { get; set; }
        public int CloudModelViewReferencesNo { get; set; }
        public string CurrentCloudModelName { get; set; }
        public string CurrentCloudModelViewName { get; set; }
        public bool CurrentCloudModelHasAssociations { get; set; }
        public int CurrentCloudModelVersion { get; set; }

        /// <summary>
        /// Copies the five values one to one into a new object; RevitDocument is not included, so
        /// only plain values reach JSON.
        /// </summary>
        public JSRevitDocState GetJSRevitDocState()
        {
            JSRevitDocState jsDocData = new JSRevitDocState()
            {
                CloudModelReferencesNumber = CloudModelViewReferencesNo
                , CurrentCloudModel = CurrentCloudModelName
                , CurrentCloudModelView = CurrentCloudModelViewName
                , CurrentCloudModelHasAssociations = CurrentCloudModelHasAssociations
                , CurrentCloudModelVersion = CurrentCloudModelVersion
            };

            return jsDocData;
        }

        /// <summary>
        /// Clears only the current-model fields and leaves the reference count untouched.
        /// Afterwards GetJSRevitDocState yields "" for the name and view, false for associations
        /// and -1 for the version.
        /// </summary>
        public void ResetCurrentCloudModelData()
        {
            CurrentCloudModelName = string.Empty;
            CurrentCloudModelViewName = string.Empty;
            CurrentCloudModelHasAssociations = false;
            CurrentCloudModelVersion = -1;
        }
    }

    class ChangesRequest
    {
        /// <summary>
        /// The kind of work a queued request asks for; the handler switches on it.
        /// </summary>
        public enum Type
        {
            kDisplayTempGraphics,
            kClearTempGraphics,

            kApplyRules,
            kIgnoreChanges
        }

        /// <summary>
        /// Fixed at construction, while ChangesData can be attached afterwards and may stay null
        /// for kinds that need no data.
        /// </summary>
        public Type RequestType { get; private set; }

        public ExternalModelChangesDataCollector ChangesData { get; set; }

        public ChangesRequest(Type requestType)
        {
            RequestType = requestType;
        }
    }
}
