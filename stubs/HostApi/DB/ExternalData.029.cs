// Stand-in for the host API members that the external-data API (part 029) and its callers use:
// APIObject, Color, Reference, Transform, Outline, View, DisplayStyle, FailureResolution, ISingleServerService,
// IExternalData, the external-data services (ExternalDataTypeService, ExternalDataManagerService,
// ExternalUIService, DirectContext3DService) and the removal of an element from the document.
using System;
using System.Runtime.CompilerServices;

// The external-data API keeps its instances as elements of the stand-in document.
[assembly: InternalsVisibleTo("AutodeskRevit")]

namespace Autodesk.Revit.DB
{
    public enum ElementReferenceType
    {
        REFERENCE_TYPE_NONE = 0,
        REFERENCE_TYPE_LINEAR = 1,
        REFERENCE_TYPE_SURFACE = 2,
        REFERENCE_TYPE_FOREIGN = 3,
        REFERENCE_TYPE_INSTANCE = 4,
        REFERENCE_TYPE_CUT_EDGE = 5,
        REFERENCE_TYPE_MESH = 6,
        REFERENCE_TYPE_SUBELEMENT = 7,
    }

    public partial class APIObject
    {
    }

    /// <summary>A reference to an element (and, for linked or external data, an object key in it).</summary>
    public partial class Reference : APIObject
    {
        public Reference(Element element)
        {
            ElementId = element.Id;
            ElementReferenceType = ElementReferenceType.REFERENCE_TYPE_NONE;
        }

        internal Reference(ElementId elementId, ElementReferenceType type, string stableRepresentation)
        {
            ElementId = elementId;
            ElementReferenceType = type;
            StableRepresentation = stableRepresentation;
        }

        public ElementId ElementId { get; }
        public ElementReferenceType ElementReferenceType { get; }
        internal string StableRepresentation { get; }
        public string ConvertToStableRepresentation(Document document) => StableRepresentation ?? ElementId.ToString();
    }

    public partial class FailureResolution
    {
        private readonly object m_proxy;

        protected FailureResolution() { }

        /// <summary>A resolution of the API's internal layer: it keeps that layer's object.</summary>
        internal FailureResolution(object proxy) { m_proxy = proxy; }

        internal object getProxy() => m_proxy;
    }

    public partial class Document
    {
        /// <summary>Removes an element; false when there is none of this id.</summary>
        internal bool RemoveElement(ElementId id) => id != null && m_elements.Remove(id.Value);
    }
}

namespace Autodesk.Revit.DB.ExternalService
{
    public interface IExternalData
    {
    }

    public interface ISingleServerService
    {
    }

    public partial class ExternalServices
    {
        public static partial class BuiltInExternalServices
        {
            public static readonly ExternalServiceId ExternalDataTypeService = new ExternalServiceId(new Guid("5a0c1d3e-0001-4e0b-9d1a-000000000029"), "ExternalDataTypeService", true);
            public static readonly ExternalServiceId ExternalDataManagerService = new ExternalServiceId(new Guid("5a0c1d3e-0001-4e0b-9d1a-00000000002a"), "ExternalDataManagerService", true);
            public static readonly ExternalServiceId ExternalUIService = new ExternalServiceId(new Guid("5a0c1d3e-0001-4e0b-9d1a-00000000002b"), "ExternalUIService", false);
            public static readonly ExternalServiceId DirectContext3DService = new ExternalServiceId(new Guid("5a0c1d3e-0001-4e0b-9d1a-00000000002c"), "DirectContext3DService", true);
        }
    }
}
