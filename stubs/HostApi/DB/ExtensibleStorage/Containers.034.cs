// Stand-in for the host API's extensible storage (Autodesk.Revit.DB.ExtensibleStorage): array and map
// fields, a field's spec, values set and read through a Field (with or without a display unit), and
// entities kept on elements (Element.GetEntity/SetEntity/DeleteEntity, GetEntitySchemaGuids).
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public enum ContainerType { Simple, Array, Map }

    public partial class Field
    {
        public ContainerType ContainerType { get; internal set; }
        public Type KeyType { get; internal set; }
        public ForgeTypeId Spec { get; internal set; } = new ForgeTypeId();
        public Schema Schema { get; internal set; }

        /// <summary>The type a value of the field is set and read as: T, IList&lt;T&gt; or IDictionary&lt;K,T&gt;.</summary>
        internal Type StoredType()
        {
            if (ContainerType == ContainerType.Array) return typeof(IList<>).MakeGenericType(ValueType);
            if (ContainerType == ContainerType.Map) return typeof(IDictionary<,>).MakeGenericType(KeyType, ValueType);
            return ValueType;
        }
    }

    public partial class FieldBuilder
    {
        public FieldBuilder SetSpec(ForgeTypeId spec)
        {
            Field.Spec = spec ?? new ForgeTypeId();
            return this;
        }
    }

    public partial class SchemaBuilder
    {
        public FieldBuilder AddArrayField(string fieldName, Type fieldType)
        {
            FieldBuilder builder = AddSimpleField(fieldName, fieldType);
            builder.Field.ContainerType = ContainerType.Array;
            return builder;
        }

        public FieldBuilder AddMapField(string fieldName, Type keyType, Type valueType)
        {
            FieldBuilder builder = AddSimpleField(fieldName, valueType);
            builder.Field.ContainerType = ContainerType.Map;
            builder.Field.KeyType = keyType;
            return builder;
        }
    }

    public partial class Entity
    {
        private Field Checked(Field field, Type type)
        {
            if (Schema == null) throw new Exceptions.InvalidOperationException("The entity is not valid.");
            if (field == null || Schema.GetField(field.FieldName) == null) throw new Exceptions.ArgumentException("The field is not of the entity's schema.");
            if (field.StoredType() != type) throw new Exceptions.ArgumentException("The field " + field.FieldName + " holds " + field.StoredType().Name + ", not " + type.Name + ".");
            return field;
        }

        public void Set<FieldType>(Field field, FieldType value) => m_values[Checked(field, typeof(FieldType)).FieldName] = value;

        /// <summary>Sets a value given in a display unit; the stand-in keeps values as given.</summary>
        public void Set<FieldType>(Field field, FieldType value, ForgeTypeId unitTypeId) => Set(field, value);

        public FieldType Get<FieldType>(Field field)
        {
            Checked(field, typeof(FieldType));
            if (m_values.TryGetValue(field.FieldName, out object v)) return (FieldType)v;
            return typeof(FieldType) == typeof(string) ? (FieldType)(object)"" : default(FieldType);
        }

        public FieldType Get<FieldType>(Field field, ForgeTypeId unitTypeId) => Get<FieldType>(field);
    }
}

namespace Autodesk.Revit.DB
{
    using Autodesk.Revit.DB.ExtensibleStorage;

    public partial class Element
    {
        private readonly Dictionary<Guid, Entity> m_entities = new Dictionary<Guid, Entity>();

        /// <summary>The element's entity of the schema; an invalid entity when it has none.</summary>
        public Entity GetEntity(Schema schema)
        {
            return schema != null && m_entities.TryGetValue(schema.GUID, out Entity e) ? e : new Entity();
        }

        public void SetEntity(Entity entity)
        {
            if (entity == null || !entity.IsValid()) throw new Exceptions.ArgumentException("The entity is not valid.");
            m_entities[entity.Schema.GUID] = entity;
        }

        public bool DeleteEntity(Schema schema)
        {
            return schema != null && m_entities.Remove(schema.GUID);
        }

        /// <summary>The GUIDs of the schemas the element has entities of.</summary>
        public IList<Guid> GetEntitySchemaGuids() => new List<Guid>(m_entities.Keys);
    }

    public partial class Document
    {
        private Units m_units;

        /// <summary>The document's unit settings (metric or imperial as the document shows, until set).</summary>
        public Units GetUnits() => m_units ?? (m_units = new Units(DisplayUnitSystem == DisplayUnit.METRIC ? UnitSystem.Metric : UnitSystem.Imperial));
        public void SetUnits(Units units) => m_units = units;
    }

    public partial class FormatOptions
    {
        /// <summary>The unit symbol shown: none (the empty identifier) in the stand-in.</summary>
        public ForgeTypeId GetSymbolTypeId() => new ForgeTypeId();
    }
}
