/*
 * Reads and writes add-in data on the active Revit document's Project Information through
 * extensible storage, and exports the model to gbXML in a fresh temp folder. The model id and
 * dashboard token are only read, each from its own schema. The latest analysis run (a GUID string,
 * model name, result URL and run type) is kept under a third schema that GetInsightXAnalysisSchema
 * finds or creates. StoreResultPath writes those four fields together, and the readers return an
 * empty string or -1 until it has run.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.UI;
using static EnergyAnalysis.Constants;

namespace EnergyAnalysis.Helpers
{
    public class RevitApiHelper
    {
        UIApplication _uiapp = null;
        /// <summary>
        /// These GUIDs identify the extensible storage schemas and must stay unchanged, or data
        /// already saved in documents can no longer be found.
        /// </summary>
        static readonly System.Guid _modelIdSchemaGuid = new Guid("CD69C847-6EB1-457E-BF1E-D08BE0F99033");
        static readonly System.Guid _dashboardTokenSchemaGuid = new Guid("a69c42c7-0894-4d5d-92bd-253430477978");
        static readonly System.Guid InsightXAnalysisSchema = new Guid("564B30C4-0422-4BE6-AAB5-161FB1954F39");

        public RevitApiHelper(UIApplication uiapp)
        {
            _uiapp = uiapp;
        }

        /// <summary>
        /// Retrieves Insight360 Model info from a model.
        /// </summary>
        /// <param name="modelId">Insight360 model id</param>
        /// <param name="dashboardToken">Dashboard activation token</param>
        public void GetModelInfo(out int? modelId, out Guid? dashboardToken)
        {
            modelId = null;
            dashboardToken = null;

            int id;
            if (_TryGetFieldValue(_modelIdSchemaGuid, "Insight360ModelId", out id))
            {
                modelId = id;
            }

            Guid token;
            if (_TryGetFieldValue(_dashboardTokenSchemaGuid, "DashboardToken", out token))
            {
                dashboardToken = token;
            }
        }

        /// <summary>
        /// Retrieves value of a simple field in project information from extensible storage, returns the default value if not found.
        /// </summary>
        /// <typeparam name="T">Simple field type</typeparam>
        /// <param name="schemaGuid">The schema guid of the field</param>
        /// <param name="fieldName">The name of the simple field</param>
        /// <param name="value">The field value</param>
        /// <returns>True if the field was found and read, false otherwise</returns>
        private bool _TryGetFieldValue<T>(System.Guid schemaGuid, string fieldName, out T value)
        {
            try
            {
                // Lookup finds only schemas already present in the session; a null result means
                // nothing can be read, and the method reports false.
                var schema = Autodesk.Revit.DB.ExtensibleStorage.Schema.Lookup(schemaGuid);

                if (schema != null)
                {
                    var field = schema.GetField(fieldName);

                    if (field != null)
                    {
                        Entity entity = _uiapp.ActiveUIDocument.Document.ProjectInformation.GetEntity(schema);

                        if (entity != null)
                        {
                            // T must match the field's declared type; a mismatch throws inside the
                            // try, where it is logged and reported as not found.
                            value = entity.Get<T>(field);
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
              LogCommentToJournal log = new LogCommentToJournal(this._uiapp);
                log.LogException(ex.ToString());
            }

            // Reached on any miss or caught exception: value becomes default(T), for example 0 for
            // int or Guid.Empty for Guid, and the result is false.
            value = default(T);
            return false;
        }

        public void StoreResultPath(UIApplication uiapp, InsightRunType runType, string resultPath, string adskguid, string modelName)
        {
            UIDocument uidoc = uiapp.ActiveUIDocument;
            using (Transaction t = new Transaction(uidoc.Document))
            {
                // If Start does not return Started, the method returns without writing or
                // reporting anything.
                if (t.Start("Saving") == TransactionStatus.Started)
                {
                    var schema = GetInsightXAnalysisSchema();

                    var entity = uidoc.Document.ProjectInformation.GetEntity(schema);

                    // GetEntity returns an invalid entity when this schema was never saved on
                    // Project Information, so a new entity is made to hold the fields.
                    if (!entity.IsValid())
                    {
                        entity = new Entity(schema);
                    }
                    // Every call overwrites all four fields, so only the most recent run is kept;
                    // the names must match those built in GetInsightXAnalysisSchema exactly.
                    entity.Set<string>("JalranixGuid", adskguid);
                    entity.Set<string>("LatestModelName", modelName);
                    entity.Set<string>("LatestResultUrl", resultPath);
                    entity.Set<int>("LatestRunType", (int)runType);
                    // If anything throws before Commit, the using block disposes the transaction
                    // uncommitted.
                    uidoc.Document.ProjectInformation.SetEntity(entity);

                    t.Commit();
                }
            }
        }

        /// <summary>
        /// Returns the stored run type as the int value of InsightRunType, or -1 when no run has
        /// been stored; like the other readers, it may create the schema as a side effect.
        /// </summary>
        public int GetLatestRunTypeSubmitted()
        {
            var schema = GetInsightXAnalysisSchema();

            var entity = _uiapp.ActiveUIDocument.Document.ProjectInformation.GetEntity(schema);
            if (entity.IsValid())
            {
                var field = schema.GetField("LatestRunType");
                if (field != null)
                {
                    return entity.Get<int>(field);
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns string.Empty when no run has been stored; GetResultJalranixGuid and
        /// GetResultModelName follow the same pattern for their own fields.
        /// </summary>
        public string GetResultPath()
        {
            var resultPath = string.Empty;

            var schema = GetInsightXAnalysisSchema();

            var entity = _uiapp.ActiveUIDocument.Document.ProjectInformation.GetEntity(schema);
            if (entity.IsValid())
            {
                var field = schema.GetField("LatestResultUrl");
                if (field != null)
                {
                    resultPath = entity.Get<string>(field);
                }
            }
            return resultPath;
        }

        public string GetResultJalranixGuid()
        {
            var adskguid = string.Empty;
            var schema = GetInsightXAnalysisSchema();

            var entity = _uiapp.ActiveUIDocument.Document.ProjectInformation.GetEntity(schema);
            if (entity.IsValid())
            {
                var field = schema.GetField("JalranixGuid");
                if (field != null)
                {
                    adskguid = entity.Get<string>(field);
                }
            }
            return adskguid;
        }

        public string GetResultModelName()
        {
            var modelName = string.Empty;
            var schema = GetInsightXAnalysisSchema();

            var entity = _uiapp.ActiveUIDocument.Document.ProjectInformation.GetEntity(schema);
            if (entity.IsValid())
            {
                var field = schema.GetField("LatestModelName");
                if (field != null)
                {
                    modelName = entity.Get<string>(field);
                }
            }
            return modelName;
        }

        /// <summary>
        /// The first call in a session builds the schema with its four simple fields; after Finish
        /// registers it, Lookup finds it.
        /// </summary>
        public Schema GetInsightXAnalysisSchema()
        {
            var schema = Schema.Lookup(InsightXAnalysisSchema);

            if (schema == null)
            {
                // A schema's fields are fixed once it is built, so adding or renaming a field here
                // needs a new GUID rather than an edit to this list.
                SchemaBuilder schemaBuilder = new SchemaBuilder(InsightXAnalysisSchema);
                schemaBuilder.SetSchemaName("InsightX");
                schemaBuilder.AddSimpleField("JalranixGuid", typeof(string));
                schemaBuilder.AddSimpleField("LatestModelName", typeof(string));
                schemaBuilder.AddSimpleField("LatestResultUrl", typeof(string));
                schemaBuilder.AddSimpleField("LatestRunType", typeof(int));
                schemaBuilder.Finish();
                schema = Schema.Lookup(InsightXAnalysisSchema);
            }

            return schema;
        }

        public string GetUniqueTempDirectory()
        {
            // A new GUID-named subfolder of the temp path keeps each export apart from earlier
            // ones; the folder is created here and not removed.
            string localurl = Path.GetFullPath(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            Directory.CreateDirectory(localurl);
            return localurl;
        }

        public XmlDocument ExportGbxml(UIApplication uiapp, string transactionTextCaption, string gbxmlName, ref string gbxmlPath)
        {
            UIDocument uidoc = uiapp.ActiveUIDocument;

            string customFilename = GetUniqueTempDirectory();
      
            Uri uri = new Uri($"{customFilename}\\{gbxmlName}.xml");

            var xmlDoc = new XmlDocument();
            try
            {
                var option = new GBXMLExportOptions
                {
                    ExportEnergyModelType = ExportEnergyModelType.BuildingElement,
                    ExportAnalyticalSystems = true
                };

                uidoc.Document.Export(customFilename, gbxmlName , option);
                xmlDoc.Load(uri.AbsoluteUri);
                // gbxmlPath is set only after both export and load succeed, and it receives the
                // URI string rather than a disk path.
                gbxmlPath = uri.AbsoluteUri;
            }
            catch (Exception ex)
            {
              // Any failure is logged in full and replaced by a generic exception without an inner
              // exception, leaving gbxmlPath unchanged.
              LogCommentToJournal log = new LogCommentToJournal(this._uiapp);
                log.LogException(ex.ToString());
                throw new Exception("Gbxml Export Failed.");
            }

            return xmlDoc;
        }
    }
}
