/*
 * Turns IFC2X3 product representations into IFCAnyHandle instances in ASExporter.EDMFile, reusing
 * the cached handle for an EIN when one exists. The base-type method passes
 * IfcProductDefinitionShape and IfcMaterialDefinitionRepresentation to their own overloads. For
 * any other type it creates a plain IfcProductRepresentation. Every path fills Name, Description
 * and the converted Representations list through SetProductRepresentation, and the material
 * overload also links RepresentedMaterial via OtherConverters. Each handle is registered under its
 * EIN only after its attributes are filled.
 */
using Autodesk.Revit.DB.IFC;
using IFC2X3;
using Revit.IFC.Common.Enums;
using Revit.IFC.Common.Utility;
using System.Collections.Generic;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
        /// <summary>
        /// This static class contains extention methods which convert schema <b>IFC2X3.IfcProductRepresentation</b> instances to 
        /// <see cref="Autodesk.Revit.DB.IFC.IFCAnyHandle"/>.
        /// </summary>
        public static class ProductRepresentationConverter
        {

            /// <summary>
            /// Converts input instance to it's <see cref="IFCAnyHandle"/> reference.
            /// </summary>
            public static IFCAnyHandle ToIFCAnyHandle(this IfcProductRepresentation representation)
            {
                // Returning the cached handle keeps one entity per EIN even when the same
                // representation is reached from several products.
                var handle = ASExporter.GetHandleFromCache(representation.EIN);
                if (handle != null) return handle;

                // The dispatched overloads do their own cache lookup and registration, so their
                // handle is returned as is.
                if (representation is IfcProductDefinitionShape)
                    return (representation as IfcProductDefinitionShape).ToIFCAnyHandle();
                if (representation is IfcMaterialDefinitionRepresentation)
                    return (representation as IfcMaterialDefinitionRepresentation).ToIFCAnyHandle();

                // no known conversion found, use the super class
                handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcProductRepresentation);
                representation.SetProductRepresentation(handle);
                ASExporter.RegisterToCache(representation.EIN, handle);
                return handle;
            }

            /// <summary>
            /// Converts input instance to it's <see cref="IFCAnyHandle"/> reference.
            /// </summary>
            public static IFCAnyHandle ToIFCAnyHandle(this IfcProductDefinitionShape representation)
            {
                var handle = ASExporter.GetHandleFromCache(representation.EIN);
                if (handle != null) return handle;

                // This subtype adds no attributes of its own; everything comes from the shared
                // helper.
                handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcProductDefinitionShape);
                representation.SetProductRepresentation(handle);
                ASExporter.RegisterToCache(representation.EIN, handle);
                return handle;
            }

            /// <summary>
            /// Converts input instance to it's <see cref="IFCAnyHandle"/> reference.
            /// </summary>
            public static IFCAnyHandle ToIFCAnyHandle(this IfcMaterialDefinitionRepresentation representation)
            {
                var handle = ASExporter.GetHandleFromCache(representation.EIN);
                if (handle != null) return handle;

                handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcMaterialDefinitionRepresentation);
                // A null material skips conversion. A material that converts to no handle also
                // leaves RepresentedMaterial unset.
                if(representation.RepresentedMaterial!=null)
                {
                    var material = OtherConverters.ToIFCAnyHandle(representation.RepresentedMaterial);
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(material))
                        IFCAnyHandleUtil.SetAttribute(handle, "RepresentedMaterial", material);
                }

                representation.SetProductRepresentation(handle);

                ASExporter.RegisterToCache(representation.EIN, handle);
                return handle;
            }

        /// <summary>
        /// Sets an <see cref="IfcProductRepresentation"/> instance to IFCAnyHandle
        /// </summary>
            private static void SetProductRepresentation(this IfcProductRepresentation representation, IFCAnyHandle handle)
            {
                // Name and Description are optional, and each is written only when its wrapper is
                // non-null.
                if(representation.Name!=null)
                     IFCAnyHandleUtil.SetAttribute(handle, "Name", representation.Name.Value);

                if (representation.Description != null)
                    IFCAnyHandleUtil.SetAttribute(handle, "Description", representation.Description.Value);

                // A null or empty Representations collection leaves the attribute unset.
                if(representation.Representations!=null && representation.Representations.Count >0)
                {
                    var representations = new List<IFCAnyHandle>();
                    foreach (var rep in representation.Representations)
                    {
                        // Each item goes through RepresentationConverter. Example: two
                        // representations where one converts to a null handle yield a one-element
                        // list. The attribute is written only when at least one handle remains.
                        var representaion = RepresentationConverter.ToIFCAnyHandle(rep);
                        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(representaion))
                            representations.Add(representaion);
                    }
                    if(representations.Count>0)
                        IFCAnyHandleUtil.SetAttribute(handle, "Representations", representations);
                }

            }
        }
    
}
