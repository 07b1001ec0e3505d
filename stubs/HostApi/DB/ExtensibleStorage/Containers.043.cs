// Stand-in for the host API's extensible storage containers (Autodesk.Revit.DB.ExtensibleStorage): array and
// map fields, and entities kept on elements (Element.GetEntity/SetEntity/DeleteEntity, GetEntitySchemaGuids).
// The same text as the matching members of branch wM's DB/ExtensibleStorage/Containers.034.cs (043 uses them).
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public enum ContainerType { Simple, Array, Map }

    public partial class Field
    {
        public ContainerType ContainerType { get; internal set; }
        public Type KeyType { get; internal set; }
        public Schema Schema { get; internal set; }

        /// <summary>The type a value of the field is set and read as: T, IList&lt;T&gt; or IDictionary&lt;K,T&gt;.</summary>
        internal Type StoredType()
        {
            if (ContainerType == ContainerType.Array) return typeof(IList<>).MakeGenericType(ValueType);
            if (ContainerType == ContainerType.Map) return typeof(IDictionary<,>).MakeGenericType(KeyType, ValueType);
            return ValueType;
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
}
