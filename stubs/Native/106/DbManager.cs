// Stands in for the native half of part 106's DbManager: the property database writer. Entities
// (elements, types, linked documents), attributes and values are kept in managed tables and saved
// as the gzip JSON tables of a property database (objects_ids, objects_attrs, objects_vals,
// objects_avs, objects_offs, plus the viewable map) in the output folder. Entity ids start at 1;
// 0 means "not found".
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Autodesk.RevitExtractor.Data;
using System.Text;
using System.Web.Script.Serialization;
using Autodesk.ExtractorUtility;
using Autodesk.Revit.DB;
using RVT2LMV.RvtExtractorUtils;

namespace RVT2LMV
{
    public unsafe partial class DbManager
    {
        /// <summary>
        /// Keeps an in-memory property database and saves it as gzip JSON tables. Slot 0 of each
        /// table is a placeholder, so entity ids start at 1 and 0 can mean "not found". Attributes
        /// are deduplicated by category plus name, and values by runtime type name plus invariant
        /// text, so the int 1 and the string "1" stay separate values. AddElementToDB adds an
        /// element only once, keyed by its database id. It then adds the element's name, category,
        /// parent and type link, followed by either the property provider's list or the element's
        /// own parameters. SaveProperties flattens each entity's attribute/value index pairs into
        /// one avs list and an offs list, where entity i spans offs[i] to offs[i+1]. For example,
        /// entity 1 with two pairs and entity 2 with one pair give offs [0, 0, 4, 6].
        /// ConstructPropertyDB reads the document only while no entity exists yet.
        /// </summary>
        private readonly List<string> m_entityKeys = new List<string> { string.Empty };
        private readonly Dictionary<string, long> m_entityIds = new Dictionary<string, long>(StringComparer.Ordinal);
        private readonly List<object[]> m_attributes = new List<object[]> { new object[0] };
        private readonly Dictionary<string, int> m_attributeIds = new Dictionary<string, int>(StringComparer.Ordinal);
        private readonly List<object> m_values = new List<object> { string.Empty };
        private readonly Dictionary<string, int> m_valueIds = new Dictionary<string, int>(StringComparer.Ordinal);
        private readonly List<List<int>> m_avs = new List<List<int>> { new List<int>() };
        private readonly Dictionary<string, List<string>> m_viewables = new Dictionary<string, List<string>>(StringComparer.Ordinal);
        private readonly Dictionary<long, HashSet<long>> m_viewableElements = new Dictionary<long, HashSet<long>>();
        private readonly HashSet<long> m_typeEntities = new HashSet<long>();
        private string m_outputFolder;

        public DbManager(Document doc, string outputFolder, string rvtPath, string indexJsonPath, bool exportInstanceofAttr,
            bool extendedProperties, IParamDefManager paramDefManager, IPropertyProvider propertyProvider, ElementFilter filter)
        {
            m_doc = doc;
            m_outputFolder = outputFolder;
            m_rvtPath = rvtPath;
            m_indexJsonPath = indexJsonPath;
            m_exportInstanceofAttr = exportInstanceofAttr;
            m_extendedProperties = extendedProperties;
            m_paramDefManager = paramDefManager;
            m_propertyProvider = propertyProvider;
            m_filter = filter;
            m_units = doc.GetUnits();
            m_dbPath = Path.Combine(outputFolder, "objects_attrs.json.gz");
            m_linkedDocs = new List<RevitLinkInstance>();
            m_linkedDocInfo = new List<ModelInformation>();
            m_allViews = new Dictionary<string, ElementId>();
            m_unitsAccuracyCache = new Dictionary<ForgeTypeId, double>();
            m_childParentMap = new Dictionary<ElementId, ElementId>();
            m_ForcedParameters = new List<BuiltInParameter>();
            m_reInst = REUtils.Instance();
        }

        public virtual long FindEntityId(string key)
            => key != null && m_entityIds.TryGetValue(key, out long id) ? id : 0L;

        private bool IsPropertiesAlreadyAdded(string uniqueId) => FindEntityId(uniqueId) != 0;

        private long NewEntity(string key)
        {
            long id = m_entityKeys.Count;
            m_entityKeys.Add(key);
            m_entityIds[key] = id;
            m_avs.Add(new List<int>());
            return id;
        }

        private void AddAttributeValue(long entityId, string name, string category, string displayName, int dataType, int flags, object value)
        {
            string attrKey = category + "\u0001" + name;
            if (!m_attributeIds.TryGetValue(attrKey, out int attr))
            {
                attr = m_attributes.Count;
                m_attributes.Add(new object[] { name, category, dataType, string.Empty, string.Empty, displayName, flags });
                m_attributeIds[attrKey] = attr;
            }
            object stored = value ?? string.Empty;
            string valueKey = stored.GetType().Name + "\u0001" + Convert.ToString(stored, System.Globalization.CultureInfo.InvariantCulture);
            if (!m_valueIds.TryGetValue(valueKey, out int val))
            {
                val = m_values.Count;
                m_values.Add(stored);
                m_valueIds[valueKey] = val;
            }
            m_avs[(int)entityId].Add(attr);
            m_avs[(int)entityId].Add(val);
            m_counterParameter++;
        }

        private static int DataTypeOf(object value)
            => value is int || value is bool ? 2 : value is double ? 3 : 20;

        private void AddElementToDB(Document doc, Element elem, long parentEntityId, bool isLinkPrototypeDocument)
        {
            string key = CalculateElementUqniueIdInPropertyDatabase(elem, isLinkPrototypeDocument);
            if (IsPropertiesAlreadyAdded(key)) return;
            long entity = NewEntity(key);
            bool isType = elem is ElementType;
            if (isType) { m_counterElementType++; m_typeEntities.Add(entity); } else m_counterElement++;

            AddAttributeValue(entity, "name", "__name__", "name", 20, 0, elem.Name);
            if (elem.Category != null)
                AddAttributeValue(entity, "Category", "__category__", "Category", 20, 0, elem.Category.Name);
            if (parentEntityId != 0)
            {
                AddAttributeValue(entity, "parent", "__parent__", "parent", 11, 0, parentEntityId);
                m_counterRelationship++;
            }
            if (m_exportInstanceofAttr && !isType)
            {
                ElementId typeId = elem.GetTypeId();
                Element type = typeId != null && typeId != ElementId.InvalidElementId ? doc.GetElement(typeId) : null;
                if (type != null)
                {
                    long typeEntity = FindEntityId(CalculateElementUqniueIdInPropertyDatabase(type, isLinkPrototypeDocument));
                    if (typeEntity != 0) AddAttributeValue(entity, "instanceof_objid", "__instanceof__", "instanceof_objid", 11, 0, typeEntity);
                }
            }

            if (m_propertyProvider != null)
            {
                List<PropertyBase> properties = m_propertyProvider.GetProperties(elem, elem.Parameters.Cast<Parameter>().Select(p => p.Id).ToList());
                if (properties != null)
                {
                    foreach (PropertyBase property in properties)
                    {
                        PropertyDefinition def = property.Definition;
                        if (def == null || string.IsNullOrEmpty(def.Name)) continue;
                        AddAttributeValue(entity, def.Name, def.Category, def.DisplayName, DataTypeOf(property.RawValue), def.Flags, property.RawValue);
                    }
                    return;
                }
            }
            var paramAndFlags = elem.Parameters.Cast<Parameter>().Select(p => new KeyValuePair<Parameter, int>(p, GetParameterFlags(p))).ToList();
            ExportProperties(entity, elem.Name, paramAndFlags);
        }

        private void ExportParameterValue(long rootEntId, Parameter parameter, DefinitionProxy paramDef, string typeName, int flags)
        {
            ElementId id = parameter.Id;
            string name = GetEnglishName(id, paramDef) ?? parameter.Definition?.Name;
            if (string.IsNullOrEmpty(name)) return;
            string category = GetGroupName(id, paramDef) ?? string.Empty;
            string display = GetLocalizedName(id, paramDef) ?? name;
            object value;
            switch (parameter.StorageType)
            {
                case StorageType.Integer: value = parameter.AsInteger(); break;
                case StorageType.Double: value = parameter.AsDouble(); break;
                case StorageType.String: value = parameter.AsString() ?? string.Empty; break;
                default: value = parameter.AsValueString() ?? string.Empty; break;
            }
            AddAttributeValue(rootEntId, name, category, display, DataTypeOf(value), flags, value);
        }

        private void ExportExtraMetadata(Document doc)
        {
            if (m_rootEntId == 0)
            {
                m_rootEntId = NewEntity("doc_" + (doc.Title ?? string.Empty));
                AddAttributeValue(m_rootEntId, "name", "__name__", "name", 20, 0, doc.Title ?? Path.GetFileNameWithoutExtension(m_rvtPath));
            }
        }

        private void CacheNestedFamilyRelationship(Document doc)
        {
            using (FilteredElementCollector collector = new FilteredElementCollector(doc))
            {
                foreach (Element e in collector.OfClass(typeof(FamilyInstance)))
                {
                    if (e is FamilyInstance host)
                        foreach (ElementId sub in host.GetSubComponentIds())
                            m_childParentMap[sub] = host.Id;
                }
            }
        }

        private void ExportLinkedModelData(Document doc, Element elem)
        {
            if (!(elem is RevitLinkInstance link)) return;
            m_linkedDocs.Add(link);
            Document linked = link.GetLinkDocument();
            if (linked == null) return;
            string path = linked.PathName ?? string.Empty;
            long size = File.Exists(path) ? new FileInfo(path).Length : 0;
            m_linkedDocInfo.Add(new ModelInformation { ModelName = Path.GetFileName(path), ModelSize = size });
            RevitLinkInstance previous = m_RevitLinkInstance;
            m_RevitLinkInstance = link;
            try { ExportLinkedModelData(linked); }
            finally { m_RevitLinkInstance = previous; }
        }

        private void AddCrossLink(Document doc, ElementId hostId, long entityId, string relationName, string relationType)
        {
            using (Element host = doc.GetElement(hostId))
            {
                long hostEntity = host == null ? 0 : FindEntityId(host.UniqueId);
                if (hostEntity == 0) return;
                AddAttributeValue(hostEntity, relationName, relationType, relationName, 11, 0, entityId);
                m_counterRelationship++;
            }
        }

        private void ExportElementsFlags()
        {
            foreach (long entity in m_typeEntities)
                AddAttributeValue(entity, "isType", "__flags__", "isType", 2, 1, 1);
        }

        /// <summary>Adds the elements of the document (and its links) to the database.</summary>
        public virtual void ConstructPropertyDB()
        {
            if (m_entityKeys.Count > 1) return;
            ExportDataFromDoc(m_doc);
        }

        /// <summary>Saves the tables; with saveAll the elements are read from the document first.</summary>
        public virtual void SaveProperties(bool saveAll)
        {
            if (saveAll) ConstructPropertyDB();
            Directory.CreateDirectory(m_outputFolder);
            var offs = new List<int>();
            var avs = new List<int>();
            foreach (List<int> entity in m_avs)
            {
                offs.Add(avs.Count);
                avs.AddRange(entity);
            }
            offs.Add(avs.Count);
            WriteGz("objects_ids.json.gz", m_entityKeys);
            WriteGz("objects_attrs.json.gz", m_attributes);
            WriteGz("objects_vals.json.gz", m_values);
            WriteGz("objects_avs.json.gz", avs);
            WriteGz("objects_offs.json.gz", offs);
            WriteGz("objects_viewables.json.gz", m_viewables);
        }

        private void WriteGz(string name, object data)
        {
            var serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            byte[] bytes = Encoding.UTF8.GetBytes(serializer.Serialize(data));
            using (var file = File.Create(Path.Combine(m_outputFolder, name)))
            using (var gz = new GZipStream(file, CompressionMode.Compress))
                gz.Write(bytes, 0, bytes.Length);
        }

        /// <summary>Records that the element is shown by the view (both by unique id).</summary>
        public virtual void OnExportViewableIdToDb(string elemUniqueId, string viewUniqueId)
        {
            if (!m_viewables.TryGetValue(viewUniqueId, out List<string> elements))
                m_viewables[viewUniqueId] = elements = new List<string>();
            if (!elements.Contains(elemUniqueId)) elements.Add(elemUniqueId);
        }

        public virtual void AddViewableToElement(ViewIdentifier* viewId, long entityId)
        {
            long view = viewId == null ? 0 : viewId->id;
            if (!m_viewableElements.TryGetValue(view, out HashSet<long> entities))
                m_viewableElements[view] = entities = new HashSet<long>();
            entities.Add(entityId);
        }
    }
}
