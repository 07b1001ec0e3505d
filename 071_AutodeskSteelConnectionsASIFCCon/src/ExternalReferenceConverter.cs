using IFC2X3;
using Autodesk.Revit.DB.IFC;
using EbInstanceModel;
using Revit.IFC.Common.Utility;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    /// <summary>
    /// Provides extension methods to convert ExternalReference object to IFC handles.
    /// </summary>
    public static class ExternalReferenceConverter
    {
        /// <summary>
        /// Converts the ExternalReference to IfcAnyHandle object.
        /// </summary>
        /// <remarks>
        /// WARNING: the object ExternalReference must be non-null, this check is performed by the caller, but is worth remembering.
        /// </remarks>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcExternalReference reference)
        {
            // Checked before dispatch so a reference already converted as any subtype returns its
            // existing handle without a second instance.
            var handle = ASExporter.GetHandleFromCache(reference.EIN);

            if (handle != null)
                return handle;

            // Order of the type tests matters only if one subtype derives from another; the first
            // match wins and the generic IfcExternalReference instance below is skipped.
            if (reference is IfcLibraryReference)
                return ToIFCAnyHandle(reference as IfcLibraryReference);

            if (reference is IfcClassificationReference)
                return ToIFCAnyHandle(reference as IfcClassificationReference);

            if (reference is IfcDocumentReference)
                return ToIFCAnyHandle(reference as IfcDocumentReference);

            if (reference is IfcExternallyDefinedSurfaceStyle)
                return ToIFCAnyHandle(reference as IfcExternallyDefinedSurfaceStyle);

            if (reference is IfcExternallyDefinedSymbol)
                return ToIFCAnyHandle(reference as IfcExternallyDefinedSymbol);

            // Fallback for a reference of no listed subtype; it carries only the shared Location,
            // ItemReference and Name attributes.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, global::Revit.IFC.Common.Enums.IFCEntityType.IfcExternalReference); // create the entity we are going to map
            SetExternalReference(reference, handle);

            ASExporter.RegisterToCache(reference.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts the IfcLibraryReference to IfcAnyHandle object.
        /// </summary>
        /// <remarks>
        /// WARNING: the object IfcLibraryReference must be non-null, this check is performed by the caller, but is worth remembering.
        /// </remarks>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcLibraryReference reference)
        {
            var handle = ASExporter.GetHandleFromCache(reference.EIN);

            if (handle != null)
                return handle;

            // A library reference adds nothing beyond the shared attributes, so it only differs
            // from the generic case by entity type.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, global::Revit.IFC.Common.Enums.IFCEntityType.IfcLibraryReference); // create the entity we are going to map
            SetExternalReference(reference, handle);

            ASExporter.RegisterToCache(reference.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts the IfcClassificationReference to IfcAnyHandle object.
        /// </summary>
        /// <remarks>
        /// WARNING: the object IfcClassificationReference must be non-null, this check is performed by the caller, but is worth remembering.
        /// </remarks>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcClassificationReference classification)
        {
            var handle = ASExporter.GetHandleFromCache(classification.EIN);

            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, global::Revit.IFC.Common.Enums.IFCEntityType.IfcClassificationReference); // create the entity we are going to map

            // Unlike the other converters, the converted source is set without an
            // IsNullOrHasNoValue check, so whatever the converter returns is written.
            if (classification.ReferencedSource != null)
            {
                var tmp = Converters.OtherConverters.ToIFCAnyHandle(classification.ReferencedSource);
                IFCAnyHandleUtil.SetAttribute(handle, "ReferencedSource", tmp);
            }

            // Shared attributes are written after ReferencedSource; the order of SetAttribute
            // calls on different attribute names does not change the result.
            SetExternalReference(classification, handle);

            ASExporter.RegisterToCache(classification.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts the IfcDocumentReference to IfcAnyHandle object.
        /// </summary>
        /// <remarks>
        /// WARNING: the object IfcDocumentReference must be non-null, this check is performed by the caller, but is worth remembering.
        /// </remarks>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcDocumentReference doc)
        {
            var handle = ASExporter.GetHandleFromCache(doc.EIN);

            if (handle != null)
                return handle;

            // Document references carry only the shared attributes here.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, global::Revit.IFC.Common.Enums.IFCEntityType.IfcDocumentReference); // create the entity we are going to map
            SetExternalReference(doc, handle);

            ASExporter.RegisterToCache(doc.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts the IfcExternallyDefinedSurfaceStyle to IfcAnyHandle object.
        /// </summary>
        /// <remarks>
        /// WARNING: the object IfcExternallyDefinedSurfaceStyle must be non-null, this check is performed by the caller, but is worth remembering.
        /// </remarks>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcExternallyDefinedSurfaceStyle style)
        {
            var handle = ASExporter.GetHandleFromCache(style.EIN);

            if (handle != null)
                return handle;

            // Surface styles are handled as external references and get only the shared
            // attributes.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, global::Revit.IFC.Common.Enums.IFCEntityType.IfcExternallyDefinedSurfaceStyle); // create the entity we are going to map
            SetExternalReference(style, handle);

            ASExporter.RegisterToCache(style.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts the IfcExternallyDefinedSymbol to IfcAnyHandle object.
        /// </summary>
        /// <remarks>
        /// WARNING: the object IfcExternallyDefinedSymbol must be non-null, this check is performed by the caller, but is worth remembering.
        /// </remarks>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcExternallyDefinedSymbol symbol)
        {
            var handle = ASExporter.GetHandleFromCache(symbol.EIN);

            if (handle != null)
                return handle;

            // Symbols are handled as external references and get only the shared attributes.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, global::Revit.IFC.Common.Enums.IFCEntityType.IfcExternallyDefinedSymbol); // create the entity we are going to map
            SetExternalReference(symbol, handle);

            ASExporter.RegisterToCache(symbol.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Copies the three optional attributes common to every external reference; a null wrapper
        /// leaves its attribute unset, while a non-null wrapper writes its Value as is.
        /// </summary>
        static void SetExternalReference(this IfcExternalReference reference, IFCAnyHandle handle)
        {
            if (reference.Location != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Location", reference.Location.Value);
            if (reference.ItemReference != null)
                IFCAnyHandleUtil.SetAttribute(handle, "ItemReference", reference.ItemReference.Value);
            if (reference.Name != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Name", reference.Name.Value);
        }
    }
}
