/*
 * Maps C# classes onto Revit extensible-storage schemas by reflection. A class marked with
 * REXSchemaAttribute names a schema, and each property marked with REXSchemaPropertyAttribute
 * becomes a field named after that property. REXSchemaMaker looks up or builds the schema and
 * copies values from properties into an Entity and back. REXSchemaClass applies this to one
 * element: Load reads the element's entity into the properties, and Save or GetEntity write them
 * out again. A null schema id is resolved from the class attribute and written back by ref, so
 * later Save, Exists and Remove calls reuse it. REXStorageExtensionHeader is one such class; its
 * schema id is derived from an extension id, and Dispose writes it back unless it is read-only or
 * was built to remove data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB;
using System.Reflection;

namespace REX.Common.Revit.Storage
{
    public class REXSchemaClass
    {
        /// <summary>
        /// Null means "not resolved yet"; GenerateSchema replaces it with the class attribute's id
        /// through its ref parameter.
        /// </summary>
        protected Guid? schemaID;
        protected Element element;
        

        /// <summary>
        /// Loads at once; IsLoaded tells whether the element held an entity for this schema.
        /// </summary>
        public REXSchemaClass(Element element, Guid schemaID)
        {
            this.Load(element, schemaID);
        }

        public virtual bool Load(Element element)
        {
            return this.Load(element, schemaID);
        }

        /// <summary>
        /// Remembers both arguments before looking anything up, so a later Save() targets this
        /// element even if loading fails. Returns false when the type has no REXSchemaAttribute or
        /// the element has no entity of the schema; a failed call leaves IsLoaded unchanged.
        /// </summary>
        public virtual bool Load(Element element, Guid? schemaID)
        {
            this.element = element;
            this.schemaID = schemaID;

            // Passing the field by ref keeps the resolved id for later Save, Exists and Remove
            // calls.
            var schema = REXSchemaMaker.GenerateSchema(this.GetType(), ref this.schemaID);
            if (schema != null)
            {
                var entity = element.GetEntity(schema);
                // An entity without a schema is treated as no stored data.
                if (entity != null && entity.Schema != null)
                {
                    REXSchemaMaker.SetParamsEntityBased(this, entity);
                    IsLoaded = true;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the element remembered by Load or a constructor; without one there is nothing to
        /// save.
        /// </summary>
        public virtual bool Save()
        {
            if (element == null) return false;
            else return Save(element);
        }

        /// <summary>
        /// Writes to the given element without changing the remembered one; Revit's SetEntity
        /// replaces any entity of the same schema already on it.
        /// </summary>
        public virtual bool Save(Element element)
        {
            var entity = GetEntity();
            if (entity != null)
            {
                element.SetEntity(entity);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads schemaID.Value, so the id must already be set by a constructor or an earlier Load.
        /// </summary>
        public virtual bool Exists(Element element)
        {
            return Exists(element, schemaID.Value);
        }


        /// <summary>
        /// schemaID is a parameter here, so its resolution inside GenerateSchema does not change
        /// the field.
        /// </summary>
        public bool Exists(Element element, Guid? schemaID)
        {
            var schema = REXSchemaMaker.GenerateSchema(this.GetType(), ref schemaID);
            if (schema != null && element.GetEntity(schema) != null)
                return true;
            else return false;
        }

        public virtual bool Remove(Element element)
        {
            // An id that was never resolved is taken as nothing to remove, and counts as success.
            if (schemaID == null) return true;    
            return Remove(element, schemaID.Value);
        }

        /// <summary>
        /// Returns DeleteEntity's result, or false when the type has no schema attribute.
        /// </summary>
        public bool Remove(Element element, Guid? schemaID)
        {
            var schema = REXSchemaMaker.GenerateSchema(this.GetType(), ref schemaID);
            if (schema != null)
                return element.DeleteEntity(schema);
            else return false;
        }

        /// <summary>
        /// Fills properties from an existing entity without remembering an element or schema id, so
        /// Save() returns false until Load sets an element.
        /// </summary>
        public REXSchemaClass(Entity entity)
        {
            REXSchemaMaker.SetParamsEntityBased(this, entity);
            IsLoaded = true;
        }
        public REXSchemaClass() { }


        public void SetProperties(Entity entity)
        {
            REXSchemaMaker.SetParamsEntityBased(this, entity);
        }

        /// <summary>
        /// Resolves or creates the schema first, because the Entity constructor needs it; fields
        /// are then filled from the matching properties.
        /// </summary>
        public Entity GetEntity()
        {
            var schema = REXSchemaMaker.GenerateSchema(this.GetType(), ref schemaID);
            var entity = new Entity(schema);
            REXSchemaMaker.SetEntityParamBased(entity, this);
            return entity;
        }

        /// <summary>
        /// The caller's entity decides which fields are written; each field needs a property of the
        /// same name.
        /// </summary>
        public void FillEntity(Entity entity)
        {
            REXSchemaMaker.SetEntityParamBased(entity, this);
        }


        /// <summary>
        /// Set to true by a successful Load or by the entity constructor.
        /// </summary>
        public bool IsLoaded { get; set; } = false;

    }

    public class REXSchemaMaker
    {
        /// <summary>
        /// Returns null when the type lacks REXSchemaAttribute. Schema.Lookup returns a schema
        /// already registered in the session, and only when there is none is a new one built from
        /// the attributed public properties, so property changes do not alter a schema that already
        /// exists.
        /// </summary>
        public static Schema GenerateSchema(Type type, ref Guid? schemaID)
        {
            REXSchemaAttribute info = GetSchemaInformation(type);
            if (info != null)
            {
                // Written back through ref so the caller keeps the resolved id.
                if (schemaID == null) schemaID = info.SchemaID;
               
                var schema = Schema.Lookup(schemaID.Value);

                if(schema == null)
                {
                    SchemaBuilder builder = new SchemaBuilder(schemaID.Value);
                    builder.SetSchemaName(info.Name);
                    PropertyInfo[] properties = type.GetProperties();

                    foreach (var prop in properties)
                    {
                        REXSchemaPropertyAttribute attr = GetSchemaUnitAttribute(prop);
                        if (attr != null)
                        {
                            // A simple field takes the property's own type.
                            if (attr.FieldType == REXFieldType.Unknown)
                            {
                                var field = builder.AddSimpleField(prop.Name, prop.PropertyType);
                                // A double field always gets a spec; for example DateTimeSave,
                                // marked "Custom", gets SpecTypeId.Custom.
                                if (!attr.Unit.Empty() || prop.PropertyType == typeof(double))
                                {
                                    field.SetSpec(attr.Unit);
                                }
                            }
                            else if (attr.FieldType == REXFieldType.List)
                            {
                                // An array field of the attribute's ValueType; values are read and
                                // written as IList of that type.
                                var field = builder.AddArrayField(prop.Name, attr.ValueType);
                                if (!attr.Unit.Empty()) field.SetSpec(attr.Unit);
                            }
                            else if (attr.FieldType == REXFieldType.Dictionary)
                            {
                                // A map field, read and written as IDictionary of KeyType and
                                // ValueType.
                                var field = builder.AddMapField(prop.Name, attr.KeyType, attr.ValueType);
                                if (!attr.Unit.Empty()) field.SetSpec(attr.Unit);
                            }
                        }
                    }

                    // Finish registers the schema so the next Lookup with this id finds it.
                    schema = builder.Finish();
                }

                return schema;
            }

            return null;
        }

        /// <summary>
        /// Walks the entity schema's fields, not the object's properties, and looks up the property
        /// of the same name. Entity.Set is generic and overloaded, so the overload is found by
        /// reflection and closed over the field's value type before it is invoked.
        /// </summary>
        public static void SetEntityParamBased(Entity entity, object obj)
        {
            Type type = obj.GetType();

            var fields = entity.Schema.ListFields();
            Type entityType = typeof(Entity);
            foreach (var field in fields)
            {
                PropertyInfo propInfo = type.GetProperty(field.FieldName);
                REXSchemaPropertyAttribute attribute = GetSchemaUnitAttribute(propInfo);
                var value = propInfo.GetValue(obj, null);
                // All public Entity methods named Set; the overload is picked below by its
                // parameter list.
                var methods = entityType.GetMethods().Where((o) => o.Name == "Set");

                // A property without the attribute, or with an empty Unit, uses the unitless Set;
                // otherwise the unit variant receives DisplayUnit.
                if (attribute == null || attribute.Unit.Empty())
                {
                    MethodInfo SetMethod = null;
                    foreach (var method in methods)
                    {
                        var mParamArray = method.GetParameters();
                        if (mParamArray.Length == 2)
                        {
                            // Takes the first two-parameter Set whose first parameter is a Field.
                            if (mParamArray[0].ParameterType == typeof(Field))
                            {      
                                SetMethod = method;
                                break;
                            }
                        }
                    }

                    
                    Type valueType = field.ValueType;


                    // Container fields need the collection interface as type argument; an array of
                    // int, for example, calls Set with IList<int>.
                    if (field.ContainerType == ContainerType.Array)
                        valueType = CreateGeneric(typeof(IList<>), field.ValueType);

                    if (field.ContainerType == ContainerType.Map)
                        valueType = CreateGeneric(typeof(IDictionary<,>), field.KeyType, field.ValueType); 


                    var genericMethod = SetMethod.MakeGenericMethod(new Type[] { valueType });
                    genericMethod.Invoke(entity, new object[] { field, value });
                }
                else
                {           
                    MethodInfo SetMethod2 = null;
                    foreach (var method in methods)
                    {
                        var mParamArray = method.GetParameters();
                        if (mParamArray.Length == 3)
                        {
                            // The unit overload takes a Field first and a ForgeTypeId third.
                            if (mParamArray[0].ParameterType == typeof(Field) && mParamArray[2].ParameterType == typeof(Autodesk.Revit.DB.ForgeTypeId))
                            {
                                SetMethod2 = method;
                                break;
                            }    
                        }
                    }

                    Type valueType = field.ValueType;
                    if (field.ContainerType == ContainerType.Array)
                        valueType = CreateGeneric(typeof(IList<>), field.ValueType);

                    if (field.ContainerType == ContainerType.Map)
                        valueType = CreateGeneric(typeof(IDictionary<,>), field.KeyType, field.ValueType);


                    var genericMethod = SetMethod2.MakeGenericMethod(new Type[] { valueType });
                    value = genericMethod.Invoke(entity, new object[] { field, value, attribute.DisplayUnit });
                }
            }            
        }


        /// <summary>
        /// Closes an open generic over one or two arguments; IDictionary&lt;,&gt; with string and
        /// int gives IDictionary&lt;string,int&gt;.
        /// </summary>
        public static Type CreateGeneric(Type generic, Type innerType, Type innerType2 = null)
        {
            if (innerType2 == null)
                return generic.MakeGenericType(new Type[] { innerType });
            else return generic.MakeGenericType(new Type[] { innerType, innerType2 });

        }


        /// <summary>
        /// The reverse of SetEntityParamBased: each schema field is read with Entity.Get and stored
        /// in the property of the same name. GetMethod with exact parameter types picks the
        /// Get(Field) or Get(Field, ForgeTypeId) overload, which is then closed over the same value
        /// type rules.
        /// </summary>
        public static void SetParamsEntityBased(object obj, Entity entity)
        {
            Type type = obj.GetType();

            var fields = entity.Schema.ListFields();
            Type eType = typeof(Entity);
            foreach (var field in fields)
            {
                PropertyInfo propInfo = type.GetProperty(field.FieldName);
                var attribute = GetSchemaUnitAttribute(propInfo);

                object value;

                Type valueType = field.ValueType;
                if (field.ContainerType == ContainerType.Array)
                    valueType = CreateGeneric(typeof(IList<>), field.ValueType);

                if (field.ContainerType == ContainerType.Map)
                    valueType = CreateGeneric(typeof(IDictionary<,>), field.KeyType, field.ValueType);


                // A property without the attribute or with an empty unit uses the unitless Get;
                // other attributed properties are read with their DisplayUnit.
                if (attribute == null || attribute.Unit.Empty())
                {
                    var getMethod = eType.GetMethod("Get", new Type[] { typeof(Field) });
                    var genericMethod = getMethod.MakeGenericMethod(new Type[] { valueType });
                    value = genericMethod.Invoke(entity, new object[] { field });

                }
                else
                {
                    var getMethod = eType.GetMethod("Get", new Type[] { typeof(Field), typeof(Autodesk.Revit.DB.ForgeTypeId) });
                    var genericMethod = getMethod.MakeGenericMethod(new Type[] { valueType });
                    value = genericMethod.Invoke(entity, new object[] { field, attribute.DisplayUnit });

                }

                // The property needs a public setter to receive the value.
                propInfo.SetValue(obj, value, null);
            }
        }

        /// <summary>
        /// Returns the first REXSchemaAttribute declared on the type itself (inherited ones are not
        /// searched), or null.
        /// </summary>
        public static REXSchemaAttribute GetSchemaInformation(Type type)
        {
            foreach (var a in type.GetCustomAttributes(false))
            {
                if (a is REXSchemaAttribute)
                {
                    return a as REXSchemaAttribute;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the property's first REXSchemaPropertyAttribute, or null when it has none.
        /// </summary>
        public static REXSchemaPropertyAttribute GetSchemaUnitAttribute(PropertyInfo propertyInfo)
        {
            foreach (var a in propertyInfo.GetCustomAttributes(false))
            {
                if (a is REXSchemaPropertyAttribute)
                {
                    return a as REXSchemaPropertyAttribute;
                }
            }
            return null;
        }
    }

    public class REXSchemaAttribute : Attribute
    {
        public Guid SchemaID { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// A null or empty id skips parsing, so SchemaID keeps its default;
        /// REXStorageExtensionHeader supplies its id through schemaID instead.
        /// </summary>
        public REXSchemaAttribute(string schemaId, string name)
        {
            if (!string.IsNullOrEmpty(schemaId))
                this.SchemaID = new Guid(schemaId);

            this.Name = name;
        }
    }

    public class REXSchemaPropertyAttribute : Attribute
    { 
        public ForgeTypeId Unit { get; set; }
        public ForgeTypeId DisplayUnit { get; set; }

        public REXFieldType FieldType { get; set; }
        public Type KeyType { get; set; }
        public Type ValueType { get; set; }


        /// <summary>
        /// Only the exact string "Custom" gives a spec or unit; any other value gives an empty
        /// ForgeTypeId, which makes the property unitless when read and written.
        /// </summary>
        public REXSchemaPropertyAttribute(string unitType, string displayUnit)
        {
            if (unitType == "Custom") this.Unit = SpecTypeId.Custom;
            else this.Unit = new ForgeTypeId();

            if (displayUnit == "Custom") this.DisplayUnit = UnitTypeId.Custom;
            else this.DisplayUnit = new ForgeTypeId();
        }

        /// <summary>
        /// A plain simple field with no unit.
        /// </summary>
        public REXSchemaPropertyAttribute()
        {
            this.Unit = new ForgeTypeId();
            this.DisplayUnit = new ForgeTypeId();
        }

        /// <summary>
        /// Marks the property as an array field of the given element type.
        /// </summary>
        public REXSchemaPropertyAttribute(Type type)
        {
            this.Unit = new ForgeTypeId();
            this.DisplayUnit = new ForgeTypeId();
            this.ValueType = type;
            this.FieldType = REXFieldType.List;
        }

        /// <summary>
        /// Marks the property as a map field with the given key and value types.
        /// </summary>
        public REXSchemaPropertyAttribute(Type keyType, Type valueType)
        {
            this.Unit = new ForgeTypeId();
            this.DisplayUnit= new ForgeTypeId();
            this.ValueType = valueType;
            this.KeyType = keyType;
            this.FieldType = REXFieldType.Dictionary;
        }
    }

    /// <summary>
    /// The attribute supplies the schema name only; constructors that get an extension id derive
    /// schemaID from it.
    /// </summary>
    [REXSchemaAttribute("", "REXStorageExtensionHeader")]
    public class REXStorageExtensionHeader : REXSchemaClass, IDisposable
    {

        private REXExtension extension;
        private string extensionGuid;
        private bool remove;

        public bool ReadOnly { get; set; }


        /// <summary>
        /// Passed with the extension id into REXGuid.SetDataToGuid to form the schema id.
        /// </summary>
        private int version = 2;

        /// <summary>
        /// Strings start as empty rather than null, and ReadOnly starts true so Dispose writes
        /// nothing unless a caller clears it.
        /// </summary>
        public REXStorageExtensionHeader()
            : base()
        {
            this.Name = "";
            this.Guid = "";
            this.RunContext = "";
            this.RegionalSettingsXML = "";
            ReadOnly = true;
        }

        public REXStorageExtensionHeader(REXExtension extension) : this()
        {
            ReadOnly = true;
            this.extension = extension;

            // Without an extension no schema id is derived.
            if (extension == null) return;
          
            // Kept as text so IsThisExtensionData can compare it with the stored Guid property.
            this.extensionGuid = extension.ThisApplication.GetUniqueId().ToString();
            this.schemaID = REXGuid.SetDataToGuid(new Guid(extensionGuid), 2L, 0L, 0L, (long)version);
        }


        public REXStorageExtensionHeader(Element element, REXExtension extension, bool remove = false, bool load = true) : this(extension)
        {
            // Stored so Dispose does not write back a header that was just removed.
            this.remove = remove;
            this.element = element;

            // Removing takes precedence over loading; only a successful load is passed to the
            // extension's data by LoadHeader.
            if (remove) Remove(element);
            else if (load) Load(element);
            if (extension != null && IsLoaded && load)
                extension.GetData().LoadHeader(this);
        }






        public REXStorageExtensionHeader(Element element, string extensionGuid, bool remove = false, bool load = true)
            : this()
        {
            this.extensionGuid = extensionGuid;
            this.element = element;

            // An empty id returns before any schema id is set or data loaded.
            if (string.IsNullOrEmpty(extensionGuid)) return;
            this.schemaID = REXGuid.SetDataToGuid(new Guid(extensionGuid), 2L, 0L, 0L, (long)version);

            if (remove) Remove(element);
            else if (load) Load(element);


            if (extension != null && IsLoaded && load)
                extension.GetData().LoadHeader(this);
        }

        /// <summary>
        /// True when the stored Guid matches the id this header was created for.
        /// </summary>
        public bool IsThisExtensionData { get { return Guid == this.extensionGuid; } }

        [REXSchemaPropertyAttribute]
        public string Name { get; set; }

        [REXSchemaPropertyAttribute]
        public string Guid { get; set; }

        [REXSchemaPropertyAttribute]
        public int InternalVersion { get; set; }

        [REXSchemaPropertyAttribute]
        public int Version { get; set; }

        /// <summary>
        /// Stored as doubles with the custom spec and unit, so they pass through the unit variants
        /// of Get and Set.
        /// </summary>
        [REXSchemaPropertyAttribute("Custom", "Custom")]
        public double DateTimeSave { get; set; }

        [REXSchemaPropertyAttribute("Custom", "Custom")]
        public double DateTimeCreation { get; set; }

        [REXSchemaPropertyAttribute]
        public int InterfaceType { get; set; }

        [REXSchemaPropertyAttribute]
        public int StandardRunContext { get; set; }

        [REXSchemaPropertyAttribute]
        public string RunContext { get; set; }

        [REXSchemaPropertyAttribute]
        public bool IsRegionalSettings { get; set; }

        [REXSchemaPropertyAttribute]
        public string RegionalSettingsXML { get; set; }

        [REXSchemaPropertyAttribute]
        public bool DataSerialized { get; set; }
        [REXSchemaPropertyAttribute]
        public bool EnableDynamicUpdate { get; set; }

        public void Dispose()
        {
            // SaveHeader is called before Save, so any changes it makes to this header are part of
            // what Save writes.
            if (!ReadOnly && !remove)
            {
                if (extension != null)
                    extension.GetData().SaveHeader(this);
                Save();
            }
        }
    }
}
