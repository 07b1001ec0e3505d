/*
 * Turns IFC2X3 representation objects into entity instances in the exporter's EDM file. Each
 * public ToIFCAnyHandle overload returns any handle cached under the object's EIN, or routes a
 * more derived runtime type to its own overload, or creates an instance of its own entity type,
 * fills it and caches it. The private SetRepresentation fills every type the same way: it pulls in
 * the context through the context converter and each item through that item's own converter.
 * Converting one representation can therefore create or reuse many dependent instances.
 */
using System.Linq;
using System.Collections.Generic;
using IFC2X3;
using Autodesk.Revit.DB.IFC;
using Revit.IFC.Common.Enums;
using Revit.IFC.Common.Utility;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static class RepresentationConverter
    {
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRepresentation representation)
        {
            // Get from Cache
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(representation.EIN);
            // Returning the cached handle keeps a representation used in several places as a
            // single instance.
            if (handle != null) return handle;

            // Overloads bind by static type, so these runtime checks send style and shape models
            // to the overloads that create their specific entity types; anything else becomes a
            // plain IfcRepresentation.
            if (representation is IfcStyleModel) {
                return ((IfcStyleModel)representation).ToIFCAnyHandle();
            } else if (representation is IfcShapeModel) {
                return ((IfcShapeModel)representation).ToIFCAnyHandle();
            }

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRepresentation);
            representation.SetRepresentation(handle);
            ASExporter.RegisterToCache(representation.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcStyleModel styleModel)
        {
            // Get from Cache
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(styleModel.EIN);
            if (handle != null) return handle;

            // Only IfcStyledRepresentation is split off; every other style model is created as an
            // IfcStyleModel.
            if(styleModel is IfcStyledRepresentation) {
                return ((IfcStyledRepresentation)styleModel).ToIFCAnyHandle();
            }

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStyleModel);
            styleModel.SetRepresentation(handle);
            ASExporter.RegisterToCache(styleModel.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcStyledRepresentation styledRepresentation)
        {
            // Get from Cache
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(styledRepresentation.EIN);
            if (handle != null) return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStyledRepresentation);
            styledRepresentation.SetRepresentation(handle);
            ASExporter.RegisterToCache(styledRepresentation.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcShapeModel shapeModel)
        {
            // Get from Cache
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(shapeModel.EIN);
            if (handle != null) return handle;

            // Shape and topology representations are both shape models, so each is matched before
            // falling back to the plain IfcShapeModel entity.
            if (shapeModel is IfcShapeRepresentation) {
                return ((IfcShapeRepresentation)shapeModel).ToIFCAnyHandle();
            } else if (shapeModel is IfcTopologyRepresentation) {
                return ((IfcTopologyRepresentation)shapeModel).ToIFCAnyHandle();
            }


            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcShapeModel);
            shapeModel.SetRepresentation(handle);
            ASExporter.RegisterToCache(shapeModel.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcShapeRepresentation shape)
        {
            // Get from Cache
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(shape.EIN);
            if (handle != null) return handle;

            // This is a leaf type with no further dispatch, so only the shared attributes from
            // SetRepresentation are written.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcShapeRepresentation);
            shape.SetRepresentation(handle);
            ASExporter.RegisterToCache(shape.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcTopologyRepresentation topology)
        {
            // Get from Cache
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(topology.EIN);
            if (handle != null) return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTopologyRepresentation);
            topology.SetRepresentation(handle);
            ASExporter.RegisterToCache(topology.EIN, handle);
            return handle;
        }

        #region Private
            /// <summary>
            /// Every overload uses this helper to write the attributes declared on
            /// IfcRepresentation onto whichever entity instance it created; the caller caches the
            /// handle after this returns.
            /// </summary>
            private static void SetRepresentation(this IfcRepresentation representation, IFCAnyHandle handle)
            {
                // An explicit context takes precedence. The exporter-wide geometricContext is used
                // only when ContextOfItems is null, not when an explicit context converts to no
                // handle; in that case ContextOfItems stays unset.
                if (representation.ContextOfItems != null) {
                    IFCAnyHandle context = representation.ContextOfItems.ToIFCAnyHandle();
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(context)) {
                        IFCAnyHandleUtil.SetAttribute(handle, "ContextOfItems", context);
                    }
                } else if(!IFCAnyHandleUtil.IsNullOrHasNoValue(ASExporter.geometricContext)) {
                    IFCAnyHandleUtil.SetAttribute(handle, "ContextOfItems", ASExporter.geometricContext);
                }

                if (representation.RepresentationIdentifier != null) {
                    IFCAnyHandleUtil.SetAttribute(handle, "RepresentationIdentifier", representation.RepresentationIdentifier.Value);
                }
                if (representation.RepresentationType != null) {
                    IFCAnyHandleUtil.SetAttribute(handle, "RepresentationType", representation.RepresentationType.Value);
                }

                // A null or empty Items collection leaves the attribute unset.
                if(representation.Items != null && representation.Items.Count > 0) {
                    List<IFCAnyHandle> items = new List<IFCAnyHandle>();
                    foreach (var item in representation.Items) {
                        // Each item converts through its own converter, which may return a cached
                        // handle. Items that yield no handle are dropped, so three items with one
                        // failure give a two-element list.
                        IFCAnyHandle item_handle = item.ToIFCAnyHandle();
                        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(item_handle)) {
                            items.Add(item_handle);
                        }
                    }
                    // If every item is dropped, Items is not written at all rather than being set
                    // to an empty list.
                    if (items.Count > 0) {
                        IFCAnyHandleUtil.SetAttribute(handle, "Items", items);
                    }
                }
            }

        #endregion
    }
}
