// Stands in for host API element services that the steel connections part (028) uses: a bounding
// box filter, element lookup by unique id, element id parameter values, and the steel element
// properties attached to elements.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>The element whose unique id is given, or null.</summary>
        public Element GetElement(string uniqueId) => AllElements.FirstOrDefault(e => e.UniqueId == uniqueId);
    }

}

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        /// <summary>A stable text id: a fixed episode prefix and the element id in hexadecimal.</summary>
        public string UniqueId => Id == null ? null : "5a2f0c3e-0000-0000-0000-000000000000-" + Id.IntegerValue.ToString("x8");
    }
}

namespace Autodesk.Revit.DB.Steel
{
    /// <summary>
    /// The steel properties the host keeps on an element: the id of the steel object it stands for.
    /// The links are kept per document, both ways.
    /// </summary>
    public partial class SteelElementProperties
    {
        private static readonly Dictionary<Document, Dictionary<ElementId, SteelElementProperties>> s_byElement = new Dictionary<Document, Dictionary<ElementId, SteelElementProperties>>();

        private SteelElementProperties(Element element, Guid uid) { Element = element; UniqueID = uid; }

        internal Element Element { get; }
        public Guid UniqueID { get; set; }
        public bool HasGraphics { get; set; }
        public bool IsDetachedFromFamily { get; set; }

        private static Dictionary<ElementId, SteelElementProperties> Table(Document doc)
        {
            if (!s_byElement.TryGetValue(doc, out var table))
                s_byElement[doc] = table = new Dictionary<ElementId, SteelElementProperties>();
            return table;
        }

        /// <summary>Links the element to the steel object; an element that already has a link keeps it and the result is false.</summary>
        public static bool AddToElement(Element element, Guid uid, bool bContinuesAsSeparateTransaction = false)
        {
            if (element == null || element.Document == null || !CanHaveCell(element))
                return false;
            var table = Table(element.Document);
            if (table.ContainsKey(element.Id))
                return false;
            table[element.Id] = new SteelElementProperties(element, uid);
            return true;
        }

        public static SteelElementProperties GetSteelElementProperties(Element element)
        {
            if (element == null || element.Document == null) return null;
            return Table(element.Document).TryGetValue(element.Id, out var props) ? props : null;
        }

        /// <summary>Only model elements can carry steel properties; element types cannot.</summary>
        public static bool CanHaveCell(Element element) => element != null && !(element is ElementType);

        public static void RemoveFromElement(Element element)
        {
            if (element?.Document != null)
                Table(element.Document).Remove(element.Id);
        }

        public static Guid GetExternalId(Document doc, ElementId id)
        {
            return doc != null && id != null && Table(doc).TryGetValue(id, out var props) ? props.UniqueID : Guid.Empty;
        }

        public static ElementId GetRevitId(Document doc, Guid uid)
        {
            if (doc == null) return ElementId.InvalidElementId;
            foreach (var kv in Table(doc))
                if (kv.Value.UniqueID == uid) return kv.Key;
            return ElementId.InvalidElementId;
        }

        public static IEnumerable<Guid> GetAllExternalIds(Document doc) => doc == null ? Enumerable.Empty<Guid>() : Table(doc).Values.Select(p => p.UniqueID).ToList();

        public static void RemoveLink(Document doc, ElementId id)
        {
            if (doc != null && id != null) Table(doc).Remove(id);
        }

        public static void RemoveLink(Document doc, Guid uid)
        {
            var id = GetRevitId(doc, uid);
            if (id != ElementId.InvalidElementId) Table(doc).Remove(id);
        }
    }
}

namespace Autodesk.Revit.DB.Structure
{
    /// <summary>A structural connection: the elements it joins and its connection type.</summary>
    public partial class StructuralConnectionHandler : Element
    {
        private List<ElementId> m_connected = new List<ElementId>();
        private ElementId m_typeId = ElementId.InvalidElementId;

        internal StructuralConnectionHandler(Document document, ElementId id, Category category) : base(document, id, category) { }

        /// <summary>Creates a connection of the type between the elements (in an open transaction).</summary>
        public static StructuralConnectionHandler Create(Document doc, IList<ElementId> elementIds, ElementId typeId)
        {
            doc.EnsureModifiable();
            var handler = (StructuralConnectionHandler)doc.AddElement(null, new Category(BuiltInCategory.OST_StructConnections, "Structural Connections"));
            handler.m_connected = elementIds.ToList();
            handler.m_typeId = typeId ?? ElementId.InvalidElementId;
            return handler;
        }

        public IList<ElementId> GetConnectedElementIds() => m_connected.ToList();
        public ElementId GetTypeId() => m_typeId;

        public void ChangeTypeId(ElementId typeId)
        {
            Document.EnsureModifiable();
            m_typeId = typeId;
        }
    }

    /// <summary>A structural connection type, named after its connection and identified by its type guid.</summary>
    public partial class StructuralConnectionHandlerType : ElementType
    {
        internal StructuralConnectionHandlerType(Document document, ElementId id, Category category) : base(document, id, category) { }

        public Guid ConnectionGuid { get; private set; }
        public string FamilyName { get; set; }
        private List<ConnectionInputPointInfo> m_inputPoints = new List<ConnectionInputPointInfo>();

        public static StructuralConnectionHandlerType Create(Document doc, string name, Guid guid, string familyName, ElementId categoryId)
            => Create(doc, name, guid, familyName, categoryId, new List<ConnectionInputPointInfo>());

        public static StructuralConnectionHandlerType Create(Document doc, string name, Guid guid, string familyName, ElementId categoryId, List<ConnectionInputPointInfo> inputPoints)
        {
            doc.EnsureModifiable();
            var type = (StructuralConnectionHandlerType)doc.AddElement(null, new Category(BuiltInCategory.OST_StructConnectionHandlerTypes, "Structural Connection Types"));
            type.Name = name;
            type.ConnectionGuid = guid;
            type.FamilyName = familyName;
            type.m_inputPoints = inputPoints?.ToList() ?? new List<ConnectionInputPointInfo>();
            return type;
        }

        public IList<ConnectionInputPointInfo> GetInputPointsInfo() => m_inputPoints.ToList();
    }
}

namespace Autodesk.Revit.DB.Steel
{
    /// <summary>An element standing for a steel object (plate, bolt, weld, ...) of the kind given.</summary>
    public partial class SteelProxyElement : Element
    {
        internal SteelProxyElement(Document document, ElementId id, Category category) : base(document, id, category) { }

        public GeomObjectType GeomObjectType { get; private set; }

        public static SteelProxyElement Create(Document doc, GeomObjectType type)
        {
            doc.EnsureModifiable();
            var proxy = (SteelProxyElement)doc.AddElement(null, new Category(BuiltInCategory.OST_StructConnectionPlates, "Structural Connection Plates"));
            proxy.GeomObjectType = type;
            return proxy;
        }
    }
}

namespace Autodesk.Revit.DB.Steel
{
    public partial class SteelConnectionUtil
    {
        /// <summary>Creates a connection of the type between the referenced elements; the input points are kept on it.</summary>
        public static Structure.StructuralConnectionHandler CreateStructuralConnectionHandler(Document doc, List<Reference> references, ElementId typeId, string name, List<Structure.ConnectionInputPoint> inputPoints)
        {
            var handler = Structure.StructuralConnectionHandler.Create(doc, references.Select(r => r.ElementId).ToList(), typeId);
            if (!string.IsNullOrEmpty(name)) handler.Name = name;
            handler.InputPoints = inputPoints?.ToList() ?? new List<Structure.ConnectionInputPoint>();
            return handler;
        }

        /// <summary>Creates a connection of the type between the referenced elements along the given curves.</summary>
        public static Structure.StructuralConnectionHandler CreateStructuralConnectionHandler(Document doc, List<Reference> references, ElementId typeId, string name, List<Curve> curves)
        {
            var handler = Structure.StructuralConnectionHandler.Create(doc, references.Select(r => r.ElementId).ToList(), typeId);
            if (!string.IsNullOrEmpty(name)) handler.Name = name;
            return handler;
        }
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public partial class StructuralConnectionHandler
    {
        internal List<ConnectionInputPoint> InputPoints { get; set; } = new List<ConnectionInputPoint>();
    }
}
