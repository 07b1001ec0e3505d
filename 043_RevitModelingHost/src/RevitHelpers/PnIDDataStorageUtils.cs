/*
 * Keeps P&ID link data inside a Revit document through extensible storage. Schemas are looked up
 * by fixed GUIDs, or built when missing. Three singleton DataStorage elements hold the settings
 * maps, the associated project info and an index. That index maps each P&ID line id or part-end id
 * to its own DataStorage, which holds that key's instance mapping and ignored rows.
 * SetupDataStoragesOnDocumentOpened or UpgradeDataStorage creates the singletons.
 * SetupDataStorages4InstanceMapping then creates and indexes the per-key storages. Only after that
 * can SetInstanceMappingData and SetIgnoredStatus write without throwing. Most readers return
 * empty values when storage is missing.
 */
using Autodesk.ProcessPower.P360.Data;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Plumbing;
using Newtonsoft.Json;
using PnIDModeler;
using static PnIDModeler.ClientApp;
using PnIDModeler.Models;
using PnIDModeler.ViewModels;
using RevitModelingHost.Resources;
using RevitModelingHost.ViewModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;

namespace RevitModelingHost.RevitHelpers
{
    /// <summary>
    /// All members are static and hold no state of their own. Everything persists in the Document
    /// passed in, so calls against two documents touch separate data.
    /// </summary>
    public static class PnIDDataStorageUtils
    {
        #region Fields

        /// <summary>
        /// Each GUID fixes one schema's identity across sessions and documents, and Schema.Lookup
        /// finds a registered schema by it. Changing a value leaves data already saved under the
        /// old GUID unreachable. Project info has two GUIDs: V1 is read only during upgrade, and V2
        /// is the one every accessor uses.
        /// </summary>
        internal static readonly Guid SimpleStringSchemaGuid = new Guid("64A253A9-BE10-49F0-AB53-499B2E6846D7");
        internal static readonly Guid PnIDSettingsSchemaGuid = new Guid("9B4F6180-C43A-4289-BA85-4856358505C8");
        internal static readonly Guid PnIdInstanceMappingSchemaGuid = new Guid("CF2F3719-6676-4CBE-BA39-883661A1A394");
        internal static readonly Guid PnIDProjectInfoSchemaGuidV1 = new Guid("5A38FF26-FF2A-4D40-9916-E8C715341372");
        internal static readonly Guid PnIDProjectInfoSchemaGuidV2 = new Guid("6C18DBBC-9576-4A9B-AD85-0246705DD891");
        internal static readonly Guid PnIDDataStorageId2PnIdSchemaGuid = new Guid("0AD0EFE0-E3CF-4E23-A856-8510B9F57125");

        /// <summary>
        /// Field names are read back by string from stored entities. These literals must therefore
        /// stay exactly as they were when the data was written, spelling included.
        /// </summary>
        private const string PnIdAssociatedProjectId = "PnIdAssociatedProjectId";
        private const string PnIdAssociatedProjectName = "PnIdAssociatedProjectName";
        private const string PnIdAssociatedProjectImage = "PnIdAssociatedProjectImage";
        private const string PnIdAssociatedProjectRegion = "PnIdAssociatedProjectRegion";

        /// <summary>
        /// Fields of the index schema. Each maps a P&amp;ID line id or part-end id to the
        /// DataStorage element holding that key's instance mapping.
        /// </summary>
        private const string PnIdDataStorageId2PnIdLineField = "PnIdDataStorageId2PnIdLineField";
        private const string PnIdDataStorageId2PnIdEquipsField = "PnIdDataStorageId2PnIdEquipsField";

        /// <summary>
        /// Name of the ElementId-to-JSON map kept in each per-key storage. The ignored-row array
        /// beside it is PnIdRevitInstanceMappingIgnoredPart below.
        /// </summary>
        private const string PnIdRevitInstanceMappingDataName = "PnIdRevitInstanceMappingTablePair";

        /// <summary>
        /// Map fields of the settings schema. GetObjectMappingData and SetObjectMappingData choose
        /// one of the first three by TabbedObjectMappingViewModel.MappingType. The system and
        /// property maps have their own accessors.
        /// </summary>
        private const string PnIdRevitPipeObjectMappingDataName = "PnIdRevitPipeObjectMappingPair";
        private const string PnIdRevitAccessoryObjectMappingDataName = "PnIdRevitAccessoryObjectMappingPair";
        private const string PnIdRevitEquipmentObjectMappingDataName = "PnIdRevitEquipmentObjectMappingPair";
        private const string PnIdRevitSystemDataName = "PnIdRevitSystemPathPair";
        private const string PnIdRevitPropertyMappingDataName = "PnIdRevitPropertyMappingPair";
        private const string PnIdRevitInstanceMappingIgnoredPart = "PnIdRevitInstanceMappingIgnoredPart";
        /// <summary>
        /// The single string field of the simple-string schema. It holds the sync-status JSON on
        /// the settings storage, and the random GUID stamp written on PipeSettings and on newly
        /// mapped elements.
        /// </summary>
        public const string PnIdRevitSimpleStringFeild = "PnIdRevitSimpleStringFeild";

        #endregion


        #region BuildSchema.
        /// <summary>
        /// Registers the one-string schema in the current session. The version number only goes
        /// into the documentation text. GetSimpleStringSchema reaches this only after Lookup
        /// misses, so the GUID is registered once per session.
        /// </summary>
        internal static Schema BuildSimpleStringSchema(int version)
        {
            var schemaBuilder = new SchemaBuilder(SimpleStringSchemaGuid);
            schemaBuilder.SetReadAccessLevel(AccessLevel.Public);
            schemaBuilder.SetWriteAccessLevel(AccessLevel.Public);
            schemaBuilder.SetVendorId("JALRANIX");
            schemaBuilder.SetDocumentation("Version" + version.ToString());
            schemaBuilder.SetSchemaName("PnIdRevitSimpleString");
            schemaBuilder.AddSimpleField(PnIdRevitSimpleStringFeild, typeof(String));
            return schemaBuilder.Finish();
        }

        /// <summary>
        /// Declares four ElementId-to-string maps and one int-to-string map for property mappings.
        /// Once a document's schema exists under this GUID, Lookup returns that stored definition
        /// first. A field added here would therefore not be seen through it.
        /// </summary>
        internal static Schema BuildPnIdSettingsSchema(int version)
        {
            var schemaBuilder = new SchemaBuilder(PnIDSettingsSchemaGuid);
            schemaBuilder.SetReadAccessLevel(AccessLevel.Public);
            schemaBuilder.SetWriteAccessLevel(AccessLevel.Public);
            schemaBuilder.SetVendorId("JALRANIX");
            schemaBuilder.SetDocumentation("Version" + version.ToString());
            schemaBuilder.SetSchemaName("PnIdRevitMappingSettingsData");
            schemaBuilder.AddMapField(PnIdRevitPipeObjectMappingDataName, typeof(ElementId), typeof(string));
            schemaBuilder.AddMapField(PnIdRevitAccessoryObjectMappingDataName, typeof(ElementId), typeof(string));
            schemaBuilder.AddMapField(PnIdRevitEquipmentObjectMappingDataName, typeof(ElementId), typeof(string));
            schemaBuilder.AddMapField(PnIdRevitSystemDataName, typeof(ElementId), typeof(string));
            schemaBuilder.AddMapField(PnIdRevitPropertyMappingDataName, typeof(int), typeof(string));

            return schemaBuilder.Finish();
        }

        /// <summary>
        /// The schema carried by each per-key DataStorage. It has an ElementId-to-JSON map, each
        /// value a serialized InstanceMappingInfo, and an array of JSON strings for ignored rows.
        /// SetInstanceMappingData and SetIgnoredStatus each rewrite one of the two fields on the
        /// same entity.
        /// </summary>
        internal static Schema BuildPnIdInstanceMappingSchema(int version)
        {
            var schemaBuilder = new SchemaBuilder(PnIdInstanceMappingSchemaGuid);
            schemaBuilder.SetReadAccessLevel(AccessLevel.Public);
            schemaBuilder.SetWriteAccessLevel(AccessLevel.Public);
            schemaBuilder.SetVendorId("JALRANIX");
            schemaBuilder.SetDocumentation("Version" + version.ToString());
            schemaBuilder.SetSchemaName("PnIdInstanceMapping");
            schemaBuilder.AddMapField(PnIdRevitInstanceMappingDataName, typeof(ElementId), typeof(string));
            schemaBuilder.AddArrayField(PnIdRevitInstanceMappingIgnoredPart, typeof(string));

            return schemaBuilder.Finish();
        }

        /// <summary>
        /// Takes the GUID as a parameter so the four string fields can be declared under V2. Both
        /// GetAssociatedProjectInfoSchema and UpgradeDataStorage pass V2 with version 2.
        /// </summary>
        internal static Schema BuildAssociatedProjectInfoSchema(Guid guid, int version)
        {
            var schemaBuilder = new SchemaBuilder(guid);
            schemaBuilder.SetReadAccessLevel(AccessLevel.Public);
            schemaBuilder.SetWriteAccessLevel(AccessLevel.Public);
            schemaBuilder.SetVendorId("JALRANIX");
            schemaBuilder.SetDocumentation("Version" + version.ToString());
            schemaBuilder.SetSchemaName("PnIdRevitAssociatedProjectInfo");
            schemaBuilder.AddSimpleField(PnIdAssociatedProjectId, typeof(string));
            schemaBuilder.AddSimpleField(PnIdAssociatedProjectName, typeof(string));
            schemaBuilder.AddSimpleField(PnIdAssociatedProjectImage, typeof(string));
            schemaBuilder.AddSimpleField(PnIdAssociatedProjectRegion, typeof(string));

            return schemaBuilder.Finish();
        }

        /// <summary>
        /// The index schema. Its keys are P&amp;ID line ids or part-end ids, and its values are ids
        /// of DataStorage elements made by SetupDataStorages4InstanceMapping. Key and value types
        /// are the reverse of the settings maps.
        /// </summary>
        internal static Schema BuildDataStorageId2PnIdSchema(int version)
        {
            var schemaBuilder = new SchemaBuilder(PnIDDataStorageId2PnIdSchemaGuid);
            schemaBuilder.SetReadAccessLevel(AccessLevel.Public);
            schemaBuilder.SetWriteAccessLevel(AccessLevel.Public);
            schemaBuilder.SetVendorId("JALRANIX");
            schemaBuilder.SetDocumentation("Version" + version.ToString());
            schemaBuilder.SetSchemaName("PnIdRevitInstanceMapping");
            schemaBuilder.AddMapField(PnIdDataStorageId2PnIdLineField, typeof(string), typeof(ElementId));
            schemaBuilder.AddMapField(PnIdDataStorageId2PnIdEquipsField, typeof(string), typeof(ElementId));

            return schemaBuilder.Finish();
        }

        #endregion

        #region Data Storage Management

        /// <summary>
        /// Returns the first DataStorage that carries an entity of the schema, or null when either
        /// argument is null or none exists. If several storages carry the same schema, only the one
        /// the collector yields first is used.
        /// </summary>
        internal static DataStorage LookupDataStorage(Document document, Schema schema)
        {
            if (document == null || schema == null) return null;
            ICollection<ElementId> eids = new List<ElementId>();
            FilteredElementCollector collector = new FilteredElementCollector(document);
            collector.OfClass(typeof(DataStorage));
            // The filter matches by schema GUID. A DataStorage whose entity of this schema was
            // deleted therefore no longer matches, even though the element remains.
            collector.WherePasses(new ExtensibleStorageFilter(schema.GUID));
            return collector.FirstElement() as DataStorage;
        }

        /// <summary>
        /// Posts a document failure with the schema-lost id and names the storage as the failing
        /// element, so the message points at the element whose data was dropped.
        /// </summary>
        internal static void PostEntityInvalidWarning(Document doc, DataStorage storage)
        {
            var failure = new FailureMessage(GlobalInfo.SchemaLostWarningId);
            failure.SetFailingElement(storage.Id);
            doc.PostFailure(failure);
        }

        /// <summary>
        /// Replaces a missing or invalid entity with an empty one of the same schema, after posting
        /// the warning; a valid entity is left untouched. Null arguments make this a no-op.
        /// SetupDataStoragesOnDocumentOpened can therefore pass a storage that LookupDataStorage
        /// did not find. It modifies the element, so a transaction must be open.
        /// </summary>
        internal static void ValidateAndFixDataStorage(Document doc, DataStorage storage, Schema schema)
        {
            if (doc == null || storage == null || schema == null) return;
            var entity = storage.GetEntity(schema);
            if (entity == null || !entity.IsValid())
            {
                PostEntityInvalidWarning(doc, storage);
                // The broken entity is deleted before the empty one is set, so the storage ends
                // with exactly one entity of this schema and none of the old contents.
                storage.DeleteEntity(schema);
                storage.SetEntity(new Entity(schema));
            }
        }
        /// <summary>
        /// Reads what setSyncStatus wrote: a JSON object of project item id to sequence number. It
        /// sits in the simple-string entity of the settings storage, not in a settings schema
        /// field. For example, a stored string {"abc":7} comes back as one entry, abc = 7. Returns
        /// null, not an empty dictionary, when there is no settings storage or no valid
        /// simple-string entity.
        /// </summary>
        internal static Dictionary<string, long> getSyncStatus(Document doc)
        {
            var datastorage = LookupDataStorage(doc, GetPnIdSettingsSchema());
            if (datastorage == null)
            {
                return null;
            }
            var schema = GetSimpleStringSchema();
            var entity = datastorage.GetEntity(schema);
            if (entity == null || !entity.IsValid())
            {
                return null;
            }
            var jsonstring= entity.Get<string>(PnIdRevitSimpleStringFeild);
            Dictionary<string,long> dic = JsonConvert.DeserializeObject<Dictionary<string, long>>(jsonstring);

            return dic;
        }
        /// <summary>
        /// Serializes the whole dictionary and overwrites any earlier string; entries are not
        /// merged. Without a settings storage it does nothing. On first use it creates the
        /// simple-string entity. Needs an open transaction, which SetupDataStorages4InstanceMapping
        /// supplies when it calls this.
        /// </summary>
        internal static void setSyncStatus(Document doc,Dictionary<string,long> syncstatus)
        {
            var datastorage = LookupDataStorage(doc, GetPnIdSettingsSchema());
            if (datastorage == null)
            {
                return;
            }
            var schema = GetSimpleStringSchema();
            var entity = datastorage.GetEntity(schema);
            if (entity == null || !entity.IsValid())
            {
                entity = new Entity(schema);
            }
            string jsonstring = JsonConvert.SerializeObject(syncstatus);
            entity.Set<string>(PnIdRevitSimpleStringFeild, jsonstring);
            datastorage.SetEntity(entity);
        }
        /// <summary>
        /// Gives the new element an empty entity at once. LookupDataStorage can then find it
        /// through the extensible-storage filter, which a bare DataStorage would not match.
        /// </summary>
        private static DataStorage CreateDataStorage(Document document, Schema schema)
        {
            if (document == null || schema == null) return null;
            var storage = DataStorage.Create(document);
            storage.SetEntity(new Entity(schema));
            return storage;
        }

        /// <summary>
        /// Deletes, in one Delete call, every per-key storage listed in the index and the index
        /// storage itself. It also deletes the settings storage unless bKeepSettingData is true.
        /// The project-info storage is not deleted in either case. The index is read before
        /// anything is deleted, since the per-key ids are known only from it. Needs an open
        /// transaction.
        /// </summary>
        internal static void ClearDataStoragesOnPnIdProjectChanged(Document doc, bool bKeepSettingData)
        {
            // A set drops duplicate ids before they reach the single Delete call.
            var storageIds = new HashSet<ElementId>();
            if (!bKeepSettingData)
            {
                var settingsStorage = LookupDataStorage(doc, GetPnIdSettingsSchema());
                var projInfoStorage = LookupDataStorage(doc, GetAssociatedProjectInfoSchema());
                if (settingsStorage != null) storageIds.Add(settingsStorage.Id);
            }
            var mapDataStorage2PnIdLine = GetDataStorageId2PnIdLineData(doc);
            foreach (var pair in mapDataStorage2PnIdLine)
            {
                storageIds.Add(pair.Value);
            }
            var mapDataStorage2PnIdEquip = GetDataStorageId2PnIdEquipmentData(doc);
            foreach (var pair in mapDataStorage2PnIdEquip)
            {
                storageIds.Add(pair.Value);
            }
            var mappingStorage = LookupDataStorage(doc, GetDataStorageId2PnIdSchema());
            if (mappingStorage != null) storageIds.Add(mappingStorage.Id);
            doc.Delete(storageIds);
        }

        /// <summary>
        /// Ensures the settings, project-info and index storages exist with valid entities.
        /// Existing ones are repaired first, and the method stops when all three were found.
        /// Otherwise it stamps PipeSettings and creates each missing storage with an empty entity.
        /// Per-key instance-mapping storages are not touched here. Needs an open transaction, as
        /// the one UpgradeDataStorage holds when it calls this.
        /// </summary>
        internal static void SetupDataStoragesOnDocumentOpened(Document doc)
        {
            var settingsSchema = GetPnIdSettingsSchema();
            var settingsStorage = LookupDataStorage(doc, settingsSchema);
            ValidateAndFixDataStorage(doc, settingsStorage, settingsSchema);
            var projInfoSchema = GetAssociatedProjectInfoSchema();
            var projInfoStorage = LookupDataStorage(doc, projInfoSchema);
            ValidateAndFixDataStorage(doc, projInfoStorage, projInfoSchema);
            var mappingSchema = GetDataStorageId2PnIdSchema();
            var mappingStorage = LookupDataStorage(doc, mappingSchema);
            ValidateAndFixDataStorage(doc, mappingStorage, mappingSchema);

            //if schemas and storages are all setup
            if (settingsStorage != null && projInfoStorage != null && mappingStorage != null) return;

            // PipeSettings gets a simple-string entity. The first time it is created empty; later
            // runs overwrite it with a new random GUID. Its stored value therefore changes on
            // every call that reaches this point.
            PipeSettings pipeSettings = PipeSettings.GetPipeSettings(doc);
            var simpleStringSchema = GetSimpleStringSchema();
            var settingsEntity = pipeSettings.GetEntity(simpleStringSchema);
            if (settingsEntity == null || !settingsEntity.IsValid())
            {
                //settings entity has not been setup yet
                pipeSettings.SetEntity(new Entity(simpleStringSchema));
            }
            else
            {
                settingsEntity.Set<string>(PnIdRevitSimpleStringFeild, Guid.NewGuid().ToString());
                pipeSettings.SetEntity(settingsEntity);
            }

            // Only storages that were not found are created; found ones were already validated
            // above.
            if (settingsStorage == null)
                CreateDataStorage(doc, settingsSchema);
            if (projInfoStorage == null)
                CreateDataStorage(doc, projInfoSchema);
            if (mappingStorage == null)
                CreateDataStorage(doc, mappingSchema);
        }

        /// <summary>
        /// Each Get*Schema returns the schema already loaded for its GUID and builds it only on a
        /// miss. Callers go through these getters so the Build methods run only when no schema with
        /// that GUID is loaded.
        /// </summary>
        internal static Schema GetPnIdSettingsSchema()
        {
            var schema = Schema.Lookup(PnIDSettingsSchemaGuid);
            if (schema == null) schema = BuildPnIdSettingsSchema(1);
            return schema;
        }

        internal static Schema GetPnIdInstanceMappingSchema()
        {
            var schema = Schema.Lookup(PnIdInstanceMappingSchemaGuid);
            if (schema == null) schema = BuildPnIdInstanceMappingSchema(1);
            return schema;
        }

        internal static Schema GetSimpleStringSchema()
        {
            var schema = Schema.Lookup(SimpleStringSchemaGuid);
            if (schema == null) schema = BuildSimpleStringSchema(1);
            return schema;
        }

        /// <summary>
        /// Always resolves to V2. A document whose project info still sits under V1 shows empty
        /// values here until UpgradeDataStorage has moved them.
        /// </summary>
        internal static Schema GetAssociatedProjectInfoSchema()
        {
            var schema = Schema.Lookup(PnIDProjectInfoSchemaGuidV2);
            if (schema == null) schema = BuildAssociatedProjectInfoSchema(PnIDProjectInfoSchemaGuidV2, 2);
            return schema;
        }

        internal static Schema GetDataStorageId2PnIdSchema()
        {
            var schema = Schema.Lookup(PnIDDataStorageId2PnIdSchemaGuid);
            if (schema == null) schema = BuildDataStorageId2PnIdSchema(1);
            return schema;
        }

        /// <summary>
        /// Returns the line-id-to-storage map, or an empty dictionary when the index storage or its
        /// entity is missing. SetupDataStorages4InstanceMapping adds entries to the returned map
        /// and passes it to the setter. Only the setter writes a change to the document.
        /// </summary>
        internal static IDictionary<string, ElementId> GetDataStorageId2PnIdLineData(Document doc)
        {
            IDictionary<string, ElementId> mappingData=new Dictionary<string, ElementId>();
            var schema = GetDataStorageId2PnIdSchema();
            var storage = LookupDataStorage(doc, schema);
            if (storage == null)
            {
                return mappingData;
            }
            var entity = storage.GetEntity(schema);
            if (entity == null)
            {
                return mappingData;
            }
            mappingData = entity.Get<IDictionary<string, ElementId>>(PnIdDataStorageId2PnIdLineField);
            return mappingData;
        }

        /// <summary>
        /// Replaces the whole line map field. A missing index storage is reported to the user and
        /// nothing is written, so SetupDataStoragesOnDocumentOpened must have run first. Null
        /// arguments return silently.
        /// </summary>
        internal static void SetDataStorageId2PnIdLineData(Document doc, IDictionary<string, ElementId> mappingData)
        {
            if (doc == null || mappingData == null) return;
            var schema = GetDataStorageId2PnIdSchema();
            var storage = LookupDataStorage(doc, schema);
            if (storage == null)
            {
                HostApp.ReportError(ResourceMain.PnIDProjectSettingsNotReady, "");
                return;
            }
            var entity = storage.GetEntity(schema);
            if (entity == null) return;
            entity.Set<IDictionary<string, ElementId>>(PnIdDataStorageId2PnIdLineField, mappingData);
            storage.SetEntity(entity);
        }

        /// <summary>
        /// Works like the line getter, but for the part-end map. getAllIntanceMappingDataStorages
        /// turns these keys into part-id PnIDKeys.
        /// </summary>
        internal static IDictionary<string, ElementId> GetDataStorageId2PnIdEquipmentData(Document doc)
        {
            IDictionary<string, ElementId> mappingData=new Dictionary<string, ElementId>();
            var schema = GetDataStorageId2PnIdSchema();
            var storage = LookupDataStorage(doc, schema);

            if (storage == null)
            {
                return mappingData;
            }
            var entity = storage.GetEntity(schema);
            if (entity == null) return mappingData;
            mappingData = entity.Get<IDictionary<string, ElementId>>(PnIdDataStorageId2PnIdEquipsField);
            return mappingData;
        }

        /// <summary>
        /// Replaces the whole part-end map field, with the same reporting and null handling as the
        /// line setter.
        /// </summary>
        internal static void SetDataStorageId2PnIdEquipmentData(Document doc, IDictionary<string, ElementId> mappingData)
        {
            if (doc == null || mappingData == null) return;
            var schema = GetDataStorageId2PnIdSchema();
            var storage = LookupDataStorage(doc, schema);
            if (storage == null)
            {
                HostApp.ReportError(ResourceMain.PnIDProjectSettingsNotReady, "");
                return;
            }
            var entity = storage.GetEntity(schema);
            if (entity == null) return;
            entity.Set<IDictionary<string, ElementId>>(PnIdDataStorageId2PnIdEquipsField, mappingData);
            storage.SetEntity(entity);
        }

        /// <summary>
        /// Writes only values that differ from what is stored. Empty name, image and region are
        /// skipped, so they never erase stored values; an empty projectId stops the call. Each
        /// comparison reads the field again through its getter, which repeats the storage lookup.
        /// Example: stored id p1, name A and region r1, called with (r1, p1, B): only the name
        /// changes, and SetEntity runs once.
        /// </summary>
        internal static void SetAssociatedProjectInfoData(Document doc, string region, string projectId,
            string projectName = null, string projectImage = null)
        {
            if (doc == null || string.IsNullOrEmpty(projectId)) return;
            var schema = GetAssociatedProjectInfoSchema();
            var storage = LookupDataStorage(doc, schema);
            if (storage == null)
            {
                HostApp.ReportError("P&ID project's settings is not set up.", "");
                return;
            }
            var entity = storage.GetEntity(schema);
            if (entity == null) return;
            bool needUpdate = false;
            if (GetAssociatedProjectIdData(doc) != projectId)
            {
                entity.Set<string>(PnIdAssociatedProjectId, projectId);
                needUpdate = true;
            }
            if (!string.IsNullOrEmpty(projectName) && GetAssociatedProjectNameData(doc) != projectName)
            {
                entity.Set<string>(PnIdAssociatedProjectName, projectName);
                needUpdate = true;
            }
            if (!string.IsNullOrEmpty(projectImage) && GetAssociatedProjectImageData(doc) != projectImage)
            {
                entity.Set<string>(PnIdAssociatedProjectImage, projectImage);
                needUpdate = true;
            }
            if (!string.IsNullOrEmpty(region) && GetAssociatedProjectRegion(doc) != region)
            {
                entity.Set<string>(PnIdAssociatedProjectRegion, region);
                needUpdate = true;
            }

            // Changes are made on the local entity and reach the document only through this single
            // SetEntity.
            if (needUpdate) storage.SetEntity(entity);
        }

        /// <summary>
        /// Returns string.Empty when there is no project-info storage or entity; otherwise it
        /// returns whatever the field holds.
        /// </summary>
        internal static string GetAssociatedProjectIdData(Document doc)
        {
            var data = string.Empty;
            var schema = GetAssociatedProjectInfoSchema();
            var storage = LookupDataStorage(doc, schema);
            if (storage == null)
            {
                return data;
            }
            var entity = storage.GetEntity(schema);
            if (entity == null) return data;
            data = entity.Get<string>(PnIdAssociatedProjectId);
            return data;
        }

        /// <summary>
        /// Unlike the name and image setters, a missing storage is reported here and nothing is
        /// created.
        /// </summary>
        internal static void SetAssociatedProjectIdData(Document doc, string projectId)
        {
            if (doc == null || string.IsNullOrEmpty(projectId)) return;
            var schema = GetAssociatedProjectInfoSchema();
            var storage = LookupDataStorage(doc, schema);
            if (storage == null)
            {
                HostApp.ReportError(ResourceMain.PnIDProjectSettingsNotReady, "");
                return;
            }
            var entity = storage.GetEntity(schema);
            if (entity == null) return;
            if (GetAssociatedProjectIdData(doc) != projectId)
            {
                entity.Set<string>(PnIdAssociatedProjectId, projectId);
                storage.SetEntity(entity);
            }
        }

        internal static string GetAssociatedProjectNameData(Document doc)
        {
            var data = string.Empty;
            var schema = GetAssociatedProjectInfoSchema();
            var storage = LookupDataStorage(doc, schema);
            if (storage == null)
            {
                return data;
            }
            var entity = storage.GetEntity(schema);
            if (entity == null) return data;
            data = entity.Get<string>(PnIdAssociatedProjectName);
            return data;
        }

        /// <summary>
        /// A missing project-info storage is created rather than reported, so this can run before
        /// SetupDataStoragesOnDocumentOpened. It still needs an open transaction.
        /// </summary>
        internal static void SetAssociatedProjectNameData(Document doc, string projectName)
        {
            if (doc == null || string.IsNullOrEmpty(projectName)) return;
            var schema = GetAssociatedProjectInfoSchema();
            var storage = LookupDataStorage(doc, schema);
            if (storage == null)
            {
                storage = CreateDataStorage(doc, schema);
            }
            var entity = storage.GetEntity(schema);
            if (entity == null) return;
            if (!string.IsNullOrEmpty(projectName) && GetAssociatedProjectNameData(doc) != projectName)
            {
                entity.Set<string>(PnIdAssociatedProjectName, projectName);
                storage.SetEntity(entity);
            }

        }

        internal static string GetAssociatedProjectImageData(Document doc)
        {
            var data = string.Empty;
            var schema = GetAssociatedProjectInfoSchema();
            var storage = LookupDataStorage(doc, schema);
            if (storage == null)
            {
                return data;
            }
            var entity = storage.GetEntity(schema);
            if (entity == null) return data;
            data = entity.Get<string>(PnIdAssociatedProjectImage);
            return data;
        }

        /// <summary>
        /// Creates the storage when missing, like the name setter. It writes only when the new
        /// image text differs from the stored one.
        /// </summary>
        internal static void SetAssociatedProjectImageData(Document doc, string projectImage)
        {
            if (doc == null || string.IsNullOrEmpty(projectImage)) return;
            var schema = GetAssociatedProjectInfoSchema();
            var storage = LookupDataStorage(doc, schema);
            if (storage == null)
            {
                storage = CreateDataStorage(doc, schema);
            }
            var entity = storage.GetEntity(schema);
            if (entity == null) return;
            if (!string.IsNullOrEmpty(projectImage) && GetAssociatedProjectImageData(doc) != projectImage)
            {
                entity.Set<string>(PnIdAssociatedProjectImage, projectImage);
                storage.SetEntity(entity);
            }

        }
        /// <summary>
        /// For a document upgraded from V1, this holds the constant region that UpgradeDataStorage
        /// wrote.
        /// </summary>
        internal static string GetAssociatedProjectRegion(Document doc)
        {
            var data = string.Empty;
            var schema = GetAssociatedProjectInfoSchema();
            var storage = LookupDataStorage(doc, schema);
            if (storage == null)
            {
                return data;
            }
            var entity = storage.GetEntity(schema);
            if (entity == null) return data;
            data = entity.Get<string>(PnIdAssociatedProjectRegion);
            return data;
        }

        /// <summary>
        /// A missing storage is reported, as with the id setter. The region is written only when it
        /// differs from the stored value.
        /// </summary>
        internal static void SetAssociatedProjectRegion(Document doc, string projectRegion)
        {
            if (doc == null || string.IsNullOrEmpty(projectRegion)) return;
            var schema = GetAssociatedProjectInfoSchema();
            var storage = LookupDataStorage(doc, schema);
            if (storage == null)
            {
                HostApp.ReportError(ResourceMain.PnIDProjectSettingsNotReady,"");
                return;
            }
            var entity = storage.GetEntity(schema);
            if (entity == null) return;
            if (GetAssociatedProjectRegion(doc) != projectRegion)
            {
                entity.Set<string>(PnIdAssociatedProjectRegion, projectRegion);
                storage.SetEntity(entity);
            }
        }

        /// <summary>
        /// Decodes a base64 string, such as the stored project image, into a WPF BitmapImage. The
        /// stream is assigned between BeginInit and EndInit. Text that is not valid base64 makes
        /// Convert.FromBase64String throw FormatException before any image is set up.
        /// </summary>
        internal static BitmapImage convertStringToBitmapImage(string imgstr)
        {
            BitmapImage bitmapimage = new BitmapImage();
            bitmapimage.BeginInit();
            bitmapimage.StreamSource = new MemoryStream(Convert.FromBase64String(imgstr));
            bitmapimage.EndInit();
            return bitmapimage;
        }


        /// <summary>
        /// Picks one of the three ElementId-to-string maps of the settings entity by mapping type.
        /// Any other mapping type, or a missing storage or entity, leaves the initial empty
        /// dictionary.
        /// </summary>
        internal static IDictionary<ElementId, string> GetObjectMappingData(Document doc,
            TabbedObjectMappingViewModel.MappingType eMappingType)
        {
            IDictionary<ElementId, string> mappingData = new Dictionary<ElementId, string>();
            var schema = GetPnIdSettingsSchema();
            var storage = LookupDataStorage(doc, schema);
            if (storage == null)
            {
                return mappingData;
            }
            var entity = storage.GetEntity(schema);
            if (entity == null)
            {
                return mappingData;
            }
            if (eMappingType == TabbedObjectMappingViewModel.MappingType.ePipe)
            {
                mappingData = entity.Get<IDictionary<ElementId, string>>(PnIdRevitPipeObjectMappingDataName);
            }
            else if (eMappingType == TabbedObjectMappingViewModel.MappingType.ePipeAccessory)
            {
                mappingData = entity.Get<IDictionary<ElementId, string>>(PnIdRevitAccessoryObjectMappingDataName);
            }
            else if (eMappingType == TabbedObjectMappingViewModel.MappingType.eMechanical)
            {
                mappingData = entity.Get<IDictionary<ElementId, string>>(PnIdRevitEquipmentObjectMappingDataName);
            }
            return mappingData;
        }

        /// <summary>
        /// Overwrites the map chosen by mapping type. For any other type no field changes, though
        /// SetEntity still runs with the entity as read. A missing settings storage is reported and
        /// nothing is written.
        /// </summary>
        internal static void SetObjectMappingData(Document doc, TabbedObjectMappingViewModel.MappingType eMappingType,
            IDictionary<ElementId, string> mappingData)
        {
            if (doc == null || mappingData == null) return;
            var schema = GetPnIdSettingsSchema();
            var storage = LookupDataStorage(doc, schema);
            if (storage == null)
            {
                HostApp.ReportError(ResourceMain.PnIDProjectSettingsNotReady, "");
                return;
            }
            var entity = storage.GetEntity(schema);
            if (entity == null) return;
            if (eMappingType == TabbedObjectMappingViewModel.MappingType.ePipe)
            {
                entity.Set<IDictionary<ElementId, string>>(PnIdRevitPipeObjectMappingDataName, mappingData);
            }
            else if (eMappingType == TabbedObjectMappingViewModel.MappingType.ePipeAccessory)
            {
                entity.Set<IDictionary<ElementId, string>>(PnIdRevitAccessoryObjectMappingDataName, mappingData);
            }
            else if (eMappingType == TabbedObjectMappingViewModel.MappingType.eMechanical)
            {
                entity.Set<IDictionary<ElementId, string>>(PnIdRevitEquipmentObjectMappingDataName, mappingData);
            }
            storage.SetEntity(entity);
        }

        /// <summary>
        /// Returns the system map from the settings entity, or an empty dictionary when the storage
        /// or entity is missing.
        /// </summary>
        internal static IDictionary<ElementId, string> GetSystemMappingData(Document doc)
        {
            IDictionary<ElementId, string> mappingData = new Dictionary<ElementId, string>();
            var schema = GetPnIdSettingsSchema();
            var storage = LookupDataStorage(doc, schema);
            if (storage == null)
            {
                return mappingData;
            }
            var entity = storage.GetEntity(schema);
            if (entity == null)
            {
                return mappingData;
            }
            mappingData = entity.Get<IDictionary<ElementId, string>>(PnIdRevitSystemDataName);
            return mappingData;
        }

        /// <summary>
        /// Replaces the whole system map. A missing settings storage is reported; null arguments
        /// return silently.
        /// </summary>
        internal static void SetSystemMappingData(Document doc, IDictionary<ElementId, string> mappingData)
        {
            if (doc == null || mappingData == null) return;
            var schema = GetPnIdSettingsSchema();
            var storage = LookupDataStorage(doc, schema);
            if (storage == null)
            {
                HostApp.ReportError(ResourceMain.PnIDProjectSettingsNotReady, "");
                return;
            }
            var entity = storage.GetEntity(schema);
            if (entity == null) return;
            entity.Set<IDictionary<ElementId, string>>(PnIdRevitSystemDataName, mappingData);
            storage.SetEntity(entity);
        }

        /// <summary>
        /// Same read path as the system map, but its keys are ints rather than ElementIds.
        /// </summary>
        internal static IDictionary<int, string> GetPropertyMappingData(Document doc)
        {
            IDictionary<int, string> mappingData = new Dictionary<int, string>();
            var schema = GetPnIdSettingsSchema();
            var storage = LookupDataStorage(doc, schema);
            if (storage == null)
            {
                return mappingData;
            }
            var entity = storage.GetEntity(schema);
            if (entity == null)
            {
                return mappingData;
            }
            mappingData = entity.Get<IDictionary<int, string>>(PnIdRevitPropertyMappingDataName);
            return mappingData;
        }

        /// <summary>
        /// Replaces the whole int-keyed property map, with the same reporting and null handling as
        /// the other settings setters.
        /// </summary>
        internal static void SetPropertyMappingData(Document doc, IDictionary<int, string> mappingData)
        {
            if (doc == null || mappingData == null) return;
            var schema = GetPnIdSettingsSchema();
            var storage = LookupDataStorage(doc, schema);
            if (storage == null)
            {
                HostApp.ReportError(ResourceMain.PnIDProjectSettingsNotReady, "");
                return;
            }
            var entity = storage.GetEntity(schema);
            if (entity == null) return;
            entity.Set<IDictionary<int, string>>(PnIdRevitPropertyMappingDataName, mappingData);
            storage.SetEntity(entity);
        }

        /// <summary>
        /// Merges into one ElementId-to-JSON dictionary the instance maps of every element that
        /// carries the instance-mapping schema, not only DataStorage elements. Returns null when
        /// doc is null, and an empty dictionary when nothing is found.
        /// </summary>
        internal static IDictionary<ElementId, string> GetInstanceMappingData(Document doc)
        {
            IDictionary<ElementId, string> mappingData = new Dictionary<ElementId, string>();
            var schema = GetPnIdInstanceMappingSchema();
            if (doc == null || schema == null) return null;
            ICollection<ElementId> eids = new List<ElementId>();
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            collector.WherePasses(new ExtensibleStorageFilter(schema.GUID));
            var iter = collector.GetElementIterator();
            iter.Reset();
            while (iter.MoveNext())
            {
                var elem = iter.Current;
                var entity = elem.GetEntity(schema);
                if (entity != null)
                {
                    var mappingdatatemp =
                        entity.Get<IDictionary<ElementId, string>>(PnIdRevitInstanceMappingDataName);
                    if (mappingdatatemp != null)
                        foreach (var pair in mappingdatatemp)
                        {
                            // Uses indexer assignment rather than Add, so an ElementId mapped in
                            // two storages does not throw. The storage visited later wins, which
                            // makes the result follow collector order.
                            mappingData[pair.Key] = pair.Value;
                        }
                }
            }
            return mappingData;
        }

        /// <summary>
        /// Resolves one P&amp;ID key to its DataStorage through the index. Returns null when the
        /// key is not indexed or the element is not a DataStorage. It rebuilds the full key map on
        /// every call.
        /// </summary>
        internal static DataStorage getIntanceMappingDataStorage(PnIDKey pnid, Document doc)
        {
            var allstorage = getAllIntanceMappingDataStorages(doc);
            if (allstorage.ContainsKey(pnid))
            {
                var storage = doc.GetElement(allstorage[pnid]) as DataStorage;
                return storage;
            }
            return null;
        }

        /// <summary>
        /// Combines both index maps into one PnIDKey-keyed dictionary. Line entries become line-id
        /// keys and part-end entries become part-id keys. A line and a part sharing an id string
        /// are therefore stored under different key kinds.
        /// </summary>
        internal static IDictionary<PnIDKey, ElementId> getAllIntanceMappingDataStorages(Document doc)
        {
            IDictionary<PnIDKey, ElementId> allstorages = new Dictionary<PnIDKey, ElementId>();
            var mapDataStorage2PnIdLine = GetDataStorageId2PnIdLineData(doc);
            var mapDataStorage2PnIdEquip = GetDataStorageId2PnIdEquipmentData(doc);
            foreach (var pair in mapDataStorage2PnIdLine)
            {
                allstorages[PnIDKey.NewLineIdKey(pair.Key)] = pair.Value;
            }
            foreach (var pair in mapDataStorage2PnIdEquip)
            {
                allstorages[PnIDKey.NewPartIdKey(pair.Key)] = pair.Value;
            }
            return allstorages;
        }

        /// <summary>
        /// Treats two row sets as the same after dropping rows that are neither ignored nor mapped
        /// to any element. The rest must match in count and pair by pair under Equals, once sorted
        /// by key text. Example: old {A ignored, B with no elements} and new {A ignored} both
        /// reduce to {A}, so they are the same and the caller writes nothing.
        /// </summary>
        private static bool isSameMappingRows(HashSet<PnIdRevitMappingRow> row1, HashSet<PnIdRevitMappingRow> row2)
        {
            List<PnIdRevitMappingRow> rows1 = new List<PnIdRevitMappingRow>();
            List<PnIdRevitMappingRow> rows2 = new List<PnIdRevitMappingRow>();
            foreach (var r in row1)
            {
                if (r.IsIgnored || r.ElementIds.Count != 0)
                {
                    rows1.Add(r);
                }
            }
            foreach (var r in row2)
            {
                if (r.IsIgnored || r.ElementIds.Count != 0)
                {
                    rows2.Add(r);
                }
            }
            if (rows1.Count != rows2.Count)
                return false;
            // LINQ OrderBy is stable, so rows with equal key text keep the order in which their
            // HashSet yielded them.
            rows1 = rows1.OrderBy(tt => tt.PnIDKey.ToString()).ToList();
            rows2 = rows2.OrderBy(tt => tt.PnIDKey.ToString()).ToList();
            for (int i = 0; i < rows1.Count; i++)
            {
                if (!rows1[i].Equals(rows2[i]))
                    return false;
            }

            return true;
        }
        /// <summary>
        /// Saves a full ElementId-to-JSON instance mapping. It splits the mapping per P&amp;ID key
        /// and rewrites only the per-key storages whose rows changed. Each new key must already be
        /// indexed by SetupDataStorages4InstanceMapping. Otherwise MissingInstanceMappingStorage is
        /// thrown partway, after earlier keys were already written. Needs an open transaction.
        /// </summary>
        internal static void SetInstanceMappingData(Document doc, IDictionary<ElementId, string> mappingData)
        {
            if (doc == null || mappingData == null) return;
            // Entries whose element is gone are removed from the caller's own dictionary. The keys
            // are copied first because removing entries while enumerating Keys would throw.
            var elementlist = new List<ElementId>(mappingData.Keys);
            foreach (var element in elementlist)
            {
                if (doc.GetElement(element) == null)
                {
                    mappingData.Remove(element);
                }
            }

            // The stored state is read before anything is written, so old and new rows can be
            // compared key by key.
            var oldMappingData = GetInstanceMappingData(doc);
            PnIdRevitMappingTable oldtable = new PnIdRevitMappingTable(oldMappingData, new List<String>());
            PnIdRevitMappingTable newtable = new PnIdRevitMappingTable(mappingData, new List<String>());
            IDictionary<PnIDKey, HashSet<PnIdRevitMappingRow>> oldMappingrows =
                new Dictionary<PnIDKey, HashSet<PnIdRevitMappingRow>>();
            IDictionary<PnIDKey, HashSet<PnIdRevitMappingRow>> newMappingrows =
                new Dictionary<PnIDKey, HashSet<PnIdRevitMappingRow>>();
            foreach (var r in oldtable.GetAllRows())
            {
                // A row is keyed by its line id only when PartEndType is Line; every other end
                // type is keyed by its part id. This matches the two index maps.
                var key = PnIDKey.NewLineIdKey(r.PnIDKey.LineId);
                if (r.PartEndType != PartInfoViewModel.PartEndType.Line)
                {
                    key = PnIDKey.NewPartIdKey(r.PnIDKey.PartId);
                }
                if (!oldMappingrows.ContainsKey(key))
                {
                    oldMappingrows[key] = new HashSet<PnIdRevitMappingRow>();
                }
                oldMappingrows[key].Add(r);
            }
            foreach (var r in newtable.GetAllRows())
            {
                var key = PnIDKey.NewLineIdKey(r.PnIDKey.LineId);
                if (r.PartEndType != PartInfoViewModel.PartEndType.Line)
                {
                    key = PnIDKey.NewPartIdKey(r.PnIDKey.PartId);
                }
                if (!newMappingrows.ContainsKey(key))
                {
                    newMappingrows[key] = new HashSet<PnIdRevitMappingRow>();
                }
                newMappingrows[key].Add(r);
            }
            var schema = GetPnIdInstanceMappingSchema();
            var allstorage = getAllIntanceMappingDataStorages(doc);
            var storageIds = new HashSet<ElementId>();
            // Visits only keys present in the new mapping; keys that disappeared are handled by
            // the next loop.
            foreach (var pair in newMappingrows)
            {
                var pnid = pair.Key;
                if (!allstorage.ContainsKey(pnid))
                {
                    throw new MissingInstanceMappingStorage();
                }
                var storage = doc.GetElement(allstorage[pnid]) as DataStorage;
                if (storage == null)
                {
                    throw new MissingInstanceMappingStorage();
                }
                // A missing or invalid entity is replaced by a fresh one, which starts with no
                // ignored rows. A valid entity keeps its ignored-part array, because only the map
                // field is set below.
                var entity = storage.GetEntity(schema);
                if (entity == null || !entity.IsValid())
                {
                    entity = new Entity(schema);
                }

                // A key with no stored rows gets its whole map written, and every mapped element
                // is collected for stamping.
                if (!oldMappingrows.ContainsKey(pnid))
                {
                    IDictionary<ElementId, string> mappingdatatemp = new Dictionary<ElementId, string>();
                    foreach (var r in pair.Value)
                    {
                        // Every element of a row gets the same JSON value: the row's key, tag and
                        // end type.
                        var infor = new InstanceMappingInfo(r.PnIDKey, r.PnIDTag, r.PartEndType);
                        var jsonstring = JsonConvert.SerializeObject(infor);
                        foreach (var id in r.ElementIds)
                        {
                            mappingdatatemp[id] = jsonstring;
                            // Only elements under keys that are new to the mapping are collected
                            // here. Changed keys add their newly mapped elements below.
                            storageIds.Add(id);
                        }
                    }
                    entity.Set<IDictionary<ElementId, string>>(PnIdRevitInstanceMappingDataName, mappingdatatemp);
                    storage.SetEntity(entity);
                }
                else
                {
                    var oldmappingrows = oldMappingrows[pnid];
                    var newmappingrows = pair.Value;
                    // Keys whose rows compare the same are skipped entirely, so neither their
                    // storage nor their elements change.
                    if (!isSameMappingRows(oldmappingrows, newmappingrows))
                    {
                        // This set starts with all ids of the new rows; removing the old rows' ids
                        // below leaves only newly mapped elements. Example: old ids {1,2} and new
                        // ids {2,3} leave {3}. Element 3 is stamped; element 1, now unmapped, is
                        // not.
                        var oldelementids = new HashSet<ElementId>();
                        IDictionary<ElementId, string> mappingdatatemp = new Dictionary<ElementId, string>();
                        foreach (var r in newmappingrows)
                        {
                            var infor = new InstanceMappingInfo(r.PnIDKey, r.PnIDTag, r.PartEndType);
                            var jsonstring = JsonConvert.SerializeObject(infor);
                            foreach (var id in r.ElementIds)
                            {
                                mappingdatatemp[id] = jsonstring;
                                oldelementids.Add(id);
                            }
                        }
                        entity.Set<IDictionary<ElementId, string>>(PnIdRevitInstanceMappingDataName, mappingdatatemp);
                        storage.SetEntity(entity);

                        foreach (var r in oldmappingrows)
                        {
                            foreach (var id in r.ElementIds)
                            {
                                oldelementids.Remove(id);
                            }
                        }
                        storageIds.UnionWith(oldelementids);
                    }
                }
            }

            // Keys stored before but absent now get an empty map and keep their storage. The index
            // is read with the indexer, so a key no longer listed there throws
            // KeyNotFoundException.
            foreach (var pair in oldMappingrows)
            {
                if (!newMappingrows.ContainsKey(pair.Key))
                {
                    var storage = doc.GetElement(allstorage[pair.Key]) as DataStorage;
                    if (storage == null)
                    {
                        throw new MissingInstanceMappingStorage();
                    }
                    var entity = storage.GetEntity(schema);
                    if (entity == null || !entity.IsValid())
                    {
                        entity = new Entity(schema);
                    }
                    IDictionary<ElementId, string> mappingdatatemp = new Dictionary<ElementId, string>();
                    entity.Set<IDictionary<ElementId, string>>(PnIdRevitInstanceMappingDataName, mappingdatatemp);
                    storage.SetEntity(entity);
                }
            }

            // Each collected element gets the simple-string stamp: an empty entity the first time,
            // a new random GUID afterwards. Its stored value therefore changes whenever it becomes
            // newly mapped. Ids that no longer resolve to an element are skipped.
            foreach (var id in storageIds)
            {
                var elem = doc.GetElement(id);
                if (elem == null) continue;
                var entity = elem.GetEntity(GetSimpleStringSchema());
                if (entity == null || !entity.IsValid())
                {
                    elem.SetEntity(new Entity(GetSimpleStringSchema()));
                }
                else
                {
                    entity.Set<string>(PnIdRevitSimpleStringFeild, Guid.NewGuid().ToString());
                    elem.SetEntity(entity);
                }
            }
        }

        /// <summary>
        /// Concatenates the ignored-part arrays of all elements carrying the instance-mapping
        /// schema. Duplicates are kept and the order follows the collector. Returns null for a null
        /// document.
        /// </summary>
        internal static IList<string> GetIgnoredStatus(Document doc)
        {
            IList<string> mappingData = new List<string>();
            var schema = GetPnIdInstanceMappingSchema();
            if (doc == null || schema == null) return null;
            ICollection<ElementId> eids = new List<ElementId>();
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            collector.WherePasses(new ExtensibleStorageFilter(schema.GUID));
            var iter = collector.GetElementIterator();
            iter.Reset();
            while (iter.MoveNext())
            {
                var elem = iter.Current;
                var entity = elem.GetEntity(schema);
                if (entity != null)
                {
                    var mappingdatatemp =
                        entity.Get<IList<string>>(PnIdRevitInstanceMappingIgnoredPart);
                    if (mappingdatatemp != null)
                        foreach (var pair in mappingdatatemp)
                        {
                            mappingData.Add(pair);
                        }
                }
            }
            return mappingData;
        }
        /// <summary>
        /// Applies the same per-key diff as SetInstanceMappingData, but to the ignored-part array.
        /// Both tables get an empty element map, so only the ignored strings feed them. Only rows
        /// flagged IsIgnored are written back as InstanceMappingInfo JSON. No element is stamped. A
        /// new key without an indexed storage throws MissingInstanceMappingStorage.
        /// </summary>
        internal static void SetIgnoredStatus(Document doc, IList<string> mappingData)
        {
            if (doc == null || mappingData == null) return;
            var oldMappingData = GetIgnoredStatus(doc);
            PnIdRevitMappingTable oldtable = new PnIdRevitMappingTable(new Dictionary<ElementId, string>(), oldMappingData);
            PnIdRevitMappingTable newtable = new PnIdRevitMappingTable(new Dictionary<ElementId, string>(), mappingData);
            IDictionary<PnIDKey, HashSet<PnIdRevitMappingRow>> oldMappingrows =
                new Dictionary<PnIDKey, HashSet<PnIdRevitMappingRow>>();
            IDictionary<PnIDKey, HashSet<PnIdRevitMappingRow>> newMappingrows =
                new Dictionary<PnIDKey, HashSet<PnIdRevitMappingRow>>();
            foreach (var r in oldtable.GetAllRows())
            {
                var key = PnIDKey.NewLineIdKey(r.PnIDKey.LineId);
                if (r.PartEndType != PartInfoViewModel.PartEndType.Line)
                {
                    key = PnIDKey.NewPartIdKey(r.PnIDKey.PartId);
                }
                if (!oldMappingrows.ContainsKey(key))
                {
                    oldMappingrows[key] = new HashSet<PnIdRevitMappingRow>();
                }
                oldMappingrows[key].Add(r);
            }
            foreach (var r in newtable.GetAllRows())
            {
                var key = PnIDKey.NewLineIdKey(r.PnIDKey.LineId);
                if (r.PartEndType != PartInfoViewModel.PartEndType.Line)
                {
                    key = PnIDKey.NewPartIdKey(r.PnIDKey.PartId);
                }
                if (!newMappingrows.ContainsKey(key))
                {
                    newMappingrows[key] = new HashSet<PnIdRevitMappingRow>();
                }
                newMappingrows[key].Add(r);
            }

            var schema = GetPnIdInstanceMappingSchema();
            var allstorage = getAllIntanceMappingDataStorages(doc);
            var storageIds = new HashSet<ElementId>();
            foreach (var pair in newMappingrows)
            {
                var pnid = pair.Key;
                if (!allstorage.ContainsKey(pnid))
                {
                    throw new MissingInstanceMappingStorage();
                }
                var storage = doc.GetElement(allstorage[pnid]) as DataStorage;
                if (storage == null)
                {
                    throw new MissingInstanceMappingStorage();
                }
                // Only the array field is replaced below, so a valid entity keeps its instance
                // map.
                var entity = storage.GetEntity(schema);
                if (entity == null || !entity.IsValid())
                {
                    entity = new Entity(schema);
                }

                if (!oldMappingrows.ContainsKey(pnid))
                {
                    IList<string> mappingdatatemp = new List<string>();
                    foreach (var r in pair.Value)
                    {
                        if (r.IsIgnored)
                        {
                            var infor = new InstanceMappingInfo(r.PnIDKey, r.PnIDTag, r.PartEndType);
                            var jsonstring = JsonConvert.SerializeObject(infor);
                            mappingdatatemp.Add(jsonstring);
                        }
                    }
                    entity.Set<IList<string>>(PnIdRevitInstanceMappingIgnoredPart, mappingdatatemp);
                    storage.SetEntity(entity);
                }
                else
                {
                    var oldmappingrows = oldMappingrows[pnid];
                    var newmappingrows = pair.Value;
                    // The row filter keeps every ignored row, so any change in ignored rows makes
                    // this key be rewritten.
                    if (!isSameMappingRows(oldmappingrows, newmappingrows))
                    {
                        IList<string> mappingdatatemp = new List<string>();
                        foreach (var r in pair.Value)
                        {
                            if (r.IsIgnored)
                            {
                                var infor = new InstanceMappingInfo(r.PnIDKey, r.PnIDTag, r.PartEndType);
                                var jsonstring = JsonConvert.SerializeObject(infor);
                                mappingdatatemp.Add(jsonstring);
                            }
                        }
                        entity.Set<IList<string>>(PnIdRevitInstanceMappingIgnoredPart, mappingdatatemp);
                        storage.SetEntity(entity);
                    }
                }
            }

            // Keys no longer present get an empty array. The storage stays, and so does its
            // instance map when the entity was valid.
            foreach (var pair in oldMappingrows)
            {
                if (!newMappingrows.ContainsKey(pair.Key))
                {
                    var storage = doc.GetElement(allstorage[pair.Key]) as DataStorage;
                    if (storage == null)
                    {
                        throw new MissingInstanceMappingStorage();
                    }
                    var entity = storage.GetEntity(schema);
                    if (entity == null || !entity.IsValid())
                    {
                        entity = new Entity(schema);
                    }
                    IList<string> mappingdatatemp = new List<string>();
                    entity.Set<IList<string>>(PnIdRevitInstanceMappingIgnoredPart, mappingdatatemp);
                    storage.SetEntity(entity);
                }
            }
        }

        /// <summary>
        /// Empties stored data without deleting any element. It clears the settings maps, the
        /// ignored arrays on instance-mapping holders and every project-info field. Each Clear is
        /// guarded by GetField, so only names the schema at hand defines are cleared. A missing
        /// settings storage or entity ends the call before the other two schemas are reached. Needs
        /// an open transaction.
        /// </summary>
        internal static void ClearDataStorage(Document doc)
        {
            if (doc == null) return;
            var schema = GetPnIdSettingsSchema();
            var storage = LookupDataStorage(doc, schema);
            if (storage == null)
            {
                return;
            }
            var entity = storage.GetEntity(schema);
            if (entity == null)
            {
                return;
            }
            // The instance-map and ignored-part names are not fields of the settings schema, so
            // these two guards skip them here.
            if (schema.GetField(PnIdRevitInstanceMappingDataName) != null)
                entity.Clear(PnIdRevitInstanceMappingDataName);
            if (schema.GetField(PnIdRevitPipeObjectMappingDataName) != null)
                entity.Clear(PnIdRevitPipeObjectMappingDataName);
            if (schema.GetField(PnIdRevitAccessoryObjectMappingDataName) != null)
                entity.Clear(PnIdRevitAccessoryObjectMappingDataName);
            if (schema.GetField(PnIdRevitEquipmentObjectMappingDataName) != null)
                entity.Clear(PnIdRevitEquipmentObjectMappingDataName);
            if (schema.GetField(PnIdRevitSystemDataName) != null)
                entity.Clear(PnIdRevitSystemDataName);
            if (schema.GetField(PnIdRevitPropertyMappingDataName) != null)
                entity.Clear(PnIdRevitPropertyMappingDataName);
            if (schema.GetField(PnIdRevitInstanceMappingIgnoredPart) != null)
                entity.Clear(PnIdRevitInstanceMappingIgnoredPart);
            storage.SetEntity(entity);
            // On instance-mapping holders, only the ignored-part name is a field of that schema.
            // The property guard is skipped and the instance map stays as it was.
            schema = GetPnIdInstanceMappingSchema();
            ICollection<ElementId> eids = new List<ElementId>();
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            collector.WherePasses(new ExtensibleStorageFilter(schema.GUID));
            var iter = collector.GetElementIterator();
            iter.Reset();
            while (iter.MoveNext())
            {
                var elem = iter.Current;
                entity = elem.GetEntity(schema);
                if (entity != null)
                {
                    if (schema.GetField(PnIdRevitPropertyMappingDataName) != null)
                        entity.Clear(PnIdRevitPropertyMappingDataName);
                    if (schema.GetField(PnIdRevitInstanceMappingIgnoredPart) != null)
                        entity.Clear(PnIdRevitInstanceMappingIgnoredPart);
                    elem.SetEntity(entity);
                }
            }


            // Project info is cleared field by field, so the storage stays findable by
            // LookupDataStorage afterwards.
            schema = GetAssociatedProjectInfoSchema();
            storage = LookupDataStorage(doc, schema);
            if (storage == null)
            {
                return;
            }
            entity = storage.GetEntity(schema);
            if (entity == null)
            {
                return;
            }
            if (schema.GetField(PnIdAssociatedProjectId) != null)
                entity.Clear(PnIdAssociatedProjectId);
            if (schema.GetField(PnIdAssociatedProjectName) != null)
                entity.Clear(PnIdAssociatedProjectName);
            if (schema.GetField(PnIdAssociatedProjectImage) != null)
                entity.Clear(PnIdAssociatedProjectImage);
            if (schema.GetField(PnIdAssociatedProjectRegion) != null)
                entity.Clear(PnIdAssociatedProjectRegion);

            storage.SetEntity(entity);
        }

        /// <summary>
        /// Gives every P&amp;ID line id and part-end id its own DataStorage and records it in the
        /// index. This happens inside a transaction the method opens itself, so no transaction may
        /// already be open on doc. Returns false without a modeler context or a selected project
        /// id. Returns true when both sets are empty or every key is already indexed.
        /// </summary>
        public static bool SetupDataStorages4InstanceMapping(Document doc,HashSet<string> allLines, HashSet<string> allLineEnds)
        {
            // The modeler context is found by the document's hash code, so a document with no
            // registered context stops here.
            var pnidContext = PnIdModelerContext.getPnIDModelerContext(doc.GetHashCode());
            if (pnidContext == null) return false;
            var projectId = pnidContext.SelectedProject.Id;
            if (string.IsNullOrEmpty(projectId)) return false;
            var allPnIDLines = allLines;
            var allPnIDPartEnds = allLineEnds;
            if (allPnIDPartEnds.Count == 0 && allPnIDLines.Count == 0) return true;
            var mapDataStorage2PnIdLine = GetDataStorageId2PnIdLineData(doc);
            var mapDataStorage2PnIdEquip = GetDataStorageId2PnIdEquipmentData(doc);
            using (var transaction = new Transaction(doc, ResourceMain.SyncPNIDProject))
            {
                transaction.Start();
                bool asNeed = false;
                foreach (var pnidLine in allPnIDLines)
                    if (!mapDataStorage2PnIdLine.ContainsKey(pnidLine))
                    {
                        asNeed = true;
                        // The storage is created with no entity; only the index entry ties it to
                        // its key until SetInstanceMappingData or SetIgnoredStatus writes one.
                        var storage = DataStorage.Create(doc);
                        mapDataStorage2PnIdLine[pnidLine] = storage.Id;
                    }

                foreach (var pnidEquip in allPnIDPartEnds)
                    if (!mapDataStorage2PnIdEquip.ContainsKey(pnidEquip))
                    {
                        asNeed = true;
                        var storage = DataStorage.Create(doc);
                        mapDataStorage2PnIdEquip[pnidEquip] = storage.Id;
                    }
                // Only when a storage was created are both index maps and the sync status written
                // and the transaction committed. The return value then says whether the commit
                // succeeded.
                if (asNeed)
                {
                    SetDataStorageId2PnIdLineData(doc, mapDataStorage2PnIdLine);
                    SetDataStorageId2PnIdEquipmentData(doc, mapDataStorage2PnIdEquip);
                    if (pnidContext.ProjectInfos != null)
                    {
                        // Sync status is rebuilt from the context's project infos, as id to
                        // sequence, and replaces whatever was stored.
                        Dictionary<string,long> status =new Dictionary<string, long>();
                        foreach (ProjectItemInfo item in pnidContext.ProjectInfos)
                        {
                            status[item.Id] = item.Sequence;
                        }
                        setSyncStatus(doc, status);
                    }
                    var status0 = transaction.Commit();
                    if (status0 == TransactionStatus.Committed)
                        return true;
                    return false;
                }
            }
            // Reached when nothing was created. The started transaction is disposed without a
            // commit, which rolls it back with no changes made.
            return true;
        }

        /// <summary>
        /// Moves project info from the V1 schema to V2 inside its own transaction. It returns at
        /// once when Lookup finds no V1 schema or no storage holds a V1 entity. A document that was
        /// already upgraded is therefore left unchanged.
        /// </summary>
        internal static void UpgradeDataStorage(Document doc)
        {
            var filter = new ElementClassFilter(typeof(DataStorage));
            var oldSchemaV1 = Schema.Lookup(PnIDDataStorageUtils.PnIDProjectInfoSchemaGuidV1);
            if (oldSchemaV1 == null) return;
            var newSchema = Schema.Lookup(PnIDDataStorageUtils.PnIDProjectInfoSchemaGuidV2);
            if (newSchema == null)
                newSchema = BuildAssociatedProjectInfoSchema(PnIDDataStorageUtils.PnIDProjectInfoSchemaGuidV2, 2);

            var oldStorage = LookupDataStorage(doc, oldSchemaV1);
            if (oldStorage == null) return;
            using (var t = new Transaction(doc, ResourceMain.UpgradePNIDSchema))
            {
                t.Start();
                // The V2 storage is found or created inside the transaction, because creating an
                // element needs one.
                var newStorage = LookupDataStorage(doc, newSchema);
                if (newStorage == null) newStorage = CreateDataStorage(doc, newSchema);
                var oldEntity = oldStorage.GetEntity(oldSchemaV1);
                if (oldEntity.IsValid())
                {
                    // The three fields shared by both versions are copied as they are; V1 had no
                    // region field, so the constant below fills it.
                    var newEntity = new Entity(newSchema);
                    newEntity.Set(PnIdAssociatedProjectId, oldEntity.Get<string>(PnIdAssociatedProjectId));
                    newEntity.Set(PnIdAssociatedProjectName, oldEntity.Get<string>(PnIdAssociatedProjectName));
                    newEntity.Set(PnIdAssociatedProjectImage, oldEntity.Get<string>(PnIdAssociatedProjectImage));
                    // all old Data has region us
                    newEntity.Set(PnIdAssociatedProjectRegion, AdWebServices.US);
                    // The V1 entity is removed, so a later call finds no V1 storage and returns
                    // early.
                    oldStorage.DeleteEntity(oldSchemaV1);
                    newStorage.SetEntity(newEntity);
                }
                else
                {
                    // An invalid V1 entity is dropped with a warning, and no V1 values are carried
                    // over. SetupDataStoragesOnDocumentOpened then creates or repairs the
                    // singleton storages within this same transaction.
                    PostEntityInvalidWarning(doc, oldStorage);
                    oldStorage.DeleteEntity(oldSchemaV1);
                    SetupDataStoragesOnDocumentOpened(doc);
                }

                t.Commit();
            }
        }




        #endregion

    }
}
