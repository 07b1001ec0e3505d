// Stand-in for the host API's extensible storage (Autodesk.Revit.DB.ExtensibleStorage: Schema,
// SchemaBuilder, Field, Entity): schemas of named fields, registered once per session by GUID, and
// entities holding values of a schema's fields.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public partial class Field
    {
        internal Field(string name, Type valueType)
        {
            FieldName = name;
            ValueType = valueType;
        }

        public string FieldName { get; }
        public Type ValueType { get; }
    }

    public partial class Schema
    {
        private static readonly Dictionary<Guid, Schema> s_schemas = new Dictionary<Guid, Schema>();
        private readonly List<Field> m_fields;

        private Schema(Guid guid, string name, List<Field> fields)
        {
            GUID = guid;
            SchemaName = name;
            m_fields = fields;
        }

        public Guid GUID { get; }
        public string SchemaName { get; }

        public IList<Field> ListFields() => new List<Field>(m_fields);

        public Field GetField(string fieldName) => m_fields.Find(f => f.FieldName == fieldName);

        /// <summary>The schema registered with this GUID; null when none is.</summary>
        public static Schema Lookup(Guid guid)
        {
            lock (s_schemas) return s_schemas.TryGetValue(guid, out Schema s) ? s : null;
        }

        internal static Schema Register(Guid guid, string name, List<Field> fields)
        {
            lock (s_schemas)
            {
                if (s_schemas.ContainsKey(guid)) throw new Exceptions.ArgumentException("A schema with GUID " + guid + " exists already.");
                return s_schemas[guid] = new Schema(guid, name, fields);
            }
        }
    }

    public partial class FieldBuilder
    {
        internal FieldBuilder(Field field) { Field = field; }
        internal Field Field { get; }
    }

    public partial class SchemaBuilder
    {
        private readonly Guid m_guid;
        private readonly List<Field> m_fields = new List<Field>();
        private string m_name;

        public SchemaBuilder(Guid guid) { m_guid = guid; }

        public SchemaBuilder SetSchemaName(string schemaName)
        {
            m_name = schemaName;
            return this;
        }

        public FieldBuilder AddSimpleField(string fieldName, Type fieldType)
        {
            // This stub only refuses an empty or repeated field name and takes any value type;
            // Revit's SchemaBuilder also refuses a name that is not an acceptable identifier (see
            // SchemaBuilder.AcceptableName) and a field type outside its supported set (such as
            // int, double, string, Guid, ElementId, XYZ, UV or Entity).
            if (string.IsNullOrEmpty(fieldName) || m_fields.Exists(f => f.FieldName == fieldName))
                throw new Exceptions.ArgumentException("The field name '" + fieldName + "' is empty or used already.");
            Field field = new Field(fieldName, fieldType);
            m_fields.Add(field);
            return new FieldBuilder(field);
        }

        /// <summary>Registers the schema; a schema needs a name.</summary>
        public Schema Finish()
        {
            if (string.IsNullOrEmpty(m_name)) throw new Exceptions.InvalidOperationException("The schema has no name.");
            return Schema.Register(m_guid, m_name, new List<Field>(m_fields));
        }
    }

    public partial class Entity
    {
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>(StringComparer.Ordinal);

        public Entity() { }

        public Entity(Schema schema) { Schema = schema; }

        public Schema Schema { get; }

        public bool IsValid() => Schema != null;

        public void Set<FieldType>(string fieldName, FieldType value) => m_values[FieldOf(fieldName, typeof(FieldType)).FieldName] = value;

        /// <summary>The field's value; a field never set gives the type's default (a string field: "", an array or map field: an empty one).</summary>
        public FieldType Get<FieldType>(string fieldName)
        {
            Field field = FieldOf(fieldName, typeof(FieldType));
            if (m_values.TryGetValue(field.FieldName, out object v)) return (FieldType)v;
            if (field.ContainerType == ContainerType.Array) return (FieldType)Activator.CreateInstance(typeof(List<>).MakeGenericType(field.ValueType));
            if (field.ContainerType == ContainerType.Map) return (FieldType)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(field.KeyType, field.ValueType));
            return typeof(FieldType) == typeof(string) ? (FieldType)(object)"" : default(FieldType);
        }

        private Field FieldOf(string fieldName, Type type)
        {
            if (Schema == null) throw new Exceptions.InvalidOperationException("The entity is not valid.");
            Field field = Schema.GetField(fieldName);
            if (field == null) throw new Exceptions.ArgumentException("The schema " + Schema.SchemaName + " has no field " + fieldName + ".");
            if (field.StoredType() != type) throw new Exceptions.ArgumentException("The field " + fieldName + " holds " + field.StoredType().Name + ", not " + type.Name + ".");
            return field;
        }
    }
}
