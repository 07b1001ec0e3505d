/*
 * Converts IFC2X3 relationship, object, product, port, annotation and structural-action entities
 * into handles in the exporter's EDM file, with one extension overload per source type. Each
 * overload first looks up the source entity's EIN in the exporter cache and returns the stored
 * handle, so repeated references share one instance. Base-type overloads test the runtime type,
 * most specific subtypes first, and forward to the matching overload or to a shared handle; only
 * when no listed subtype matches do they create an instance themselves. Relationship converters
 * recurse into their referenced objects and keep only handles that have a value. They then
 * normally apply the shared root or subtype setter and register the new handle under the EIN.
 */
using System.Collections.Generic;

using Autodesk.Revit.DB.IFC;

using IFC2X3;

using Revit.IFC.Common.Enums;
using Revit.IFC.Common.Utility;
using Revit.IFC.Export.Utility;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static partial class RootConverter
    {
        /// <summary>
        /// Builds the containment relationship. Related elements are converted one by one through
        /// the IfcProduct overload, and any that come back null or without a value are dropped. The
        /// attribute is set only if at least one survives. For example, three related products of
        /// which one yields no value give a two-item RelatedElements list, while zero survivors
        /// leave the attribute unset.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelContainedInSpatialStructure rel)
        {
            // A cache hit by EIN ends the call before any new instance is created. This keeps a
            // relationship reached from several places as a single entity in the file.
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
            if (hnd != null)
                return hnd;

            // The instance is created before its references are resolved, so the nested
            // conversions below run while this handle is not yet cached.
            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelContainedInSpatialStructure);

            if (rel.RelatedElements != null && rel.RelatedElements.Count > 0)
            {
                List<Autodesk.Revit.DB.IFC.IFCAnyHandle> related = new List<Autodesk.Revit.DB.IFC.IFCAnyHandle>();
                foreach (IfcProduct product in rel.RelatedElements)
                {
                    Autodesk.Revit.DB.IFC.IFCAnyHandle prod = product.ToIFCAnyHandle();
                    // IsNullOrHasNoValue rejects both a null reference and a handle without a
                    // value, so failed conversions never reach the attribute list.
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(prod))
                        related.Add(prod);
                }
                if (related.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(hnd, "RelatedElements", related);
            }

            if (rel.RelatingStructure != null)
            {
                // The cast makes C# bind the IfcProduct overload, because extension methods are
                // chosen by static type; that overload then dispatches on the structure's runtime
                // type.
                Autodesk.Revit.DB.IFC.IFCAnyHandle relateTo = ((IfcProduct)rel.RelatingStructure).ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(relateTo))
                    IFCAnyHandleUtil.SetAttribute(hnd, "RelatingStructure", relateTo);
            }

            // Root attributes are written after the references, and registration comes last. In
            // these converters, a handle is therefore cached only once its attributes are filled
            // in.
            SetRoot(rel, hnd);
            ASExporter.RegisterToCache(rel.EIN, hnd);
            return hnd;
        }

        /// <summary>
        /// Follows the same pattern as the containment converter, with the covered element as the
        /// single relating side and the coverings as the filtered list. A relating element that
        /// converts to no value leaves RelatingBuildingElement unset rather than stopping the
        /// conversion.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelCoversBldgElements rel)
        {
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
            if (hnd != null)
                return hnd;

            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelCoversBldgElements);
            if (rel.RelatingBuildingElement != null)
            {
                Autodesk.Revit.DB.IFC.IFCAnyHandle coverTo = ((IfcProduct)rel.RelatingBuildingElement).ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(coverTo))
                    IFCAnyHandleUtil.SetAttribute(hnd, "RelatingBuildingElement", coverTo);
            }
            if (rel.RelatedCoverings != null && rel.RelatedCoverings.Count > 0)
            {
                List<Autodesk.Revit.DB.IFC.IFCAnyHandle> related = new List<Autodesk.Revit.DB.IFC.IFCAnyHandle>();
                foreach (IfcProduct product in rel.RelatedCoverings)
                {
                    Autodesk.Revit.DB.IFC.IFCAnyHandle prod = product.ToIFCAnyHandle();
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(prod))
                        related.Add(prod);
                }
                if (related.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(hnd, "RelatedCoverings", related);
            }

            SetRoot(rel, hnd);
            ASExporter.RegisterToCache(rel.EIN, hnd);
            return hnd;
        }

        /// <summary>
        /// Mirrors the building-element covering converter but targets a space. RelatedSpace is the
        /// single reference and RelatedCoverings the filtered list, and each is set only when it
        /// yields a handle with a value.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelCoversSpaces rel)
        {
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
            if (hnd != null)
                return hnd;

            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelCoversSpaces);
            if (rel.RelatedSpace != null)
            {
                Autodesk.Revit.DB.IFC.IFCAnyHandle coverTo = ((IfcProduct)rel.RelatedSpace).ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(coverTo))
                    IFCAnyHandleUtil.SetAttribute(hnd, "RelatedSpace", coverTo);
            }
            if (rel.RelatedCoverings != null && rel.RelatedCoverings.Count > 0)
            {
                List<Autodesk.Revit.DB.IFC.IFCAnyHandle> related = new List<Autodesk.Revit.DB.IFC.IFCAnyHandle>();
                foreach (IfcProduct product in rel.RelatedCoverings)
                {
                    Autodesk.Revit.DB.IFC.IFCAnyHandle prod = product.ToIFCAnyHandle();
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(prod))
                        related.Add(prod);
                }
                if (related.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(hnd, "RelatedCoverings", related);
            }

            SetRoot(rel, hnd);
            ASExporter.RegisterToCache(rel.EIN, hnd);
            return hnd;
        }

        /// <summary>
        /// Links an opening to the element that fills it. The opening uses its own overload
        /// directly, while the filling element is cast to IfcProduct so it goes through the general
        /// dispatch. Either side may be missing; its attribute then stays unset, but the
        /// relationship still gets root attributes and is cached.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelFillsElement rel)
        {
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
            if (hnd != null)
                return hnd;

            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelFillsElement);
            if (rel.RelatingOpeningElement != null)
            {
                Autodesk.Revit.DB.IFC.IFCAnyHandle ope = rel.RelatingOpeningElement.ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(ope))
                    IFCAnyHandleUtil.SetAttribute(hnd, "RelatingOpeningElement", ope);
            }
            if (rel.RelatedBuildingElement != null)
            {
                Autodesk.Revit.DB.IFC.IFCAnyHandle element = ((IfcProduct)rel.RelatedBuildingElement).ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(element))
                    IFCAnyHandleUtil.SetAttribute(hnd, "RelatedBuildingElement", element);
            }

            SetRoot(rel, hnd);
            ASExporter.RegisterToCache(rel.EIN, hnd);
            return hnd;
        }

        /// <summary>
        /// Collects the control elements into a filtered list and converts the relating flow
        /// element through the overload for its declared type. Both references are optional, and
        /// the handle is cached whatever was set.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelFlowControlElements rel)
        {
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
            if (hnd != null)
                return hnd;

            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelFlowControlElements);

            if (rel.RelatedControlElements != null && rel.RelatedControlElements.Count > 0)
            {
                List<Autodesk.Revit.DB.IFC.IFCAnyHandle> related = new List<Autodesk.Revit.DB.IFC.IFCAnyHandle>();
                foreach (IfcProduct product in rel.RelatedControlElements)
                {
                    Autodesk.Revit.DB.IFC.IFCAnyHandle prod = product.ToIFCAnyHandle();
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(prod))
                        related.Add(prod);
                }
                if (related.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(hnd, "RelatedControlElements", related);
            }

            if (rel.RelatingFlowElement != null)
            {
                Autodesk.Revit.DB.IFC.IFCAnyHandle flowElement = rel.RelatingFlowElement.ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(flowElement))
                    IFCAnyHandleUtil.SetAttribute(hnd, "RelatingFlowElement", flowElement);
            }

            SetRoot(rel, hnd);
            ASExporter.RegisterToCache(rel.EIN, hnd);
            return hnd;
        }

        /// <summary>
        /// The host element goes through the IfcProduct dispatch, and the projecting feature
        /// through the overload for its declared type. Each attribute is written only when its
        /// conversion yields a value.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelProjectsElement rel)
        {
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
            if (hnd != null)
                return hnd;

            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelProjectsElement);
            if (rel.RelatingElement != null)
            {
                Autodesk.Revit.DB.IFC.IFCAnyHandle element = ((IfcProduct)rel.RelatingElement).ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(element))
                    IFCAnyHandleUtil.SetAttribute(hnd, "RelatingElement", element);
            }

            if (rel.RelatedFeatureElement != null)
            {
                Autodesk.Revit.DB.IFC.IFCAnyHandle feature = rel.RelatedFeatureElement.ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(feature))
                    IFCAnyHandleUtil.SetAttribute(hnd, "RelatedFeatureElement", feature);
            }

            SetRoot(rel, hnd);
            ASExporter.RegisterToCache(rel.EIN, hnd);
            return hnd;
        }

        /// <summary>
        /// Unlike the other relationship converters, this one needs both ends. The host and the
        /// opening are converted first, using null-conditional calls so that a missing source
        /// reference gives a null handle instead of an exception.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelVoidsElement rel)
        {
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
            if (hnd != null)
                return hnd;

            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelVoidsElement);
            Autodesk.Revit.DB.IFC.IFCAnyHandle host = ((IfcProduct)rel.RelatingBuildingElement)?.ToIFCAnyHandle();
            Autodesk.Revit.DB.IFC.IFCAnyHandle opening = rel.RelatedOpeningElement?.ToIFCAnyHandle();
            // If either end is null or has no value, the bare instance is returned here without
            // root attributes and without being cached. A later call for the same EIN therefore
            // starts again with a new instance.
            if (IFCAnyHandleUtil.IsNullOrHasNoValue(host) || IFCAnyHandleUtil.IsNullOrHasNoValue(opening))
                return hnd;
            IFCAnyHandleUtil.SetAttribute(hnd, "RelatingBuildingElement", host);
            IFCAnyHandleUtil.SetAttribute(hnd, "RelatedOpeningElement", opening);
            // The GUID is built from the entity type and the two resolved handles rather than
            // taken from the source object, so it depends on which host and opening are linked. It
            // is passed to SetRoot, which the other converters call without an identifier.
            string guid = GUIDUtil.GenerateIFCGuidFrom(GUIDUtil.CreateGUIDString(IFCEntityType.IfcRelVoidsElement, host, opening), true);
            SetRoot(rel, hnd, guid);
            ASExporter.RegisterToCache(rel.EIN, hnd);
            return hnd;
        }

        /// <summary>
        /// Serves as the entry point for any object definition. Site, building and project
        /// definitions are not converted; they are replaced by the handles the exporter cache
        /// manager already holds, and these are returned without being registered under the EIN.
        /// Other objects and type objects are forwarded to their own overloads. Only a definition
        /// of none of these kinds gets a plain IfcObjectDefinition instance here.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcObjectDefinition def)
        {
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(def.EIN);
            if (hnd != null)
                return hnd;

            if (def is IfcSite)
                return ExporterCacheManager.SiteHandle;
            if (def is IfcBuilding)
                return ExporterCacheManager.BuildingHandle;
            // This check comes before the IfcObject test because a project is also an object.
            // Reaching the IfcObject overload would send it to the project converter instead of
            // returning the shared project handle.
            if (def is IfcProject)
                return ExporterCacheManager.ProjectHandle;
            if (def is IfcObject)
                return ((IfcObject)def).ToIFCAnyHandle();
            if (def is IfcTypeObject)
                return ((IfcTypeObject)def).ToIFCAnyHandle();

            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcObjectDefinition);
            SetRoot(def, hnd);
            ASExporter.RegisterToCache(def.EIN, hnd);
            return hnd;
        }

        /// <summary>
        /// Forwards to the converter for the first matching subtype, in the order tested below. The
        /// casts make C# pick the more specific extension overload. Only objects of none of these
        /// kinds get a generic IfcObject instance filled by SetObject.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcObject obj)
        {
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(obj.EIN);
            if (hnd != null)
                return hnd;

            if (obj is IfcActor)
                return ((IfcActor)obj).ToIFCAnyHandle();
            if (obj is IfcControl)
                return ((IfcControl)obj).ToIFCAnyHandle();
            if (obj is IfcGroup)
                return ((IfcGroup)obj).ToIFCAnyHandle();
            if (obj is IfcProcess)
                return ((IfcProcess)obj).ToIFCAnyHandle();
            if (obj is IfcProduct)
                return ((IfcProduct)obj).ToIFCAnyHandle();
            if (obj is IfcProject)
                return ((IfcProject)obj).ToIFCAnyHandle();
            if (obj is IfcResource)
                return ((IfcResource)obj).ToIFCAnyHandle();

            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcObject);
            SetObject(obj, hnd);
            ASExporter.RegisterToCache(obj.EIN, hnd);
            return hnd;
        }

        /// <summary>
        /// Occupants are forwarded so that their PredefinedType can be written; any other actor
        /// becomes a plain IfcActor filled by SetActor.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcActor actor)
        {
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(actor.EIN);
            if (hnd != null)
                return hnd;

            if (actor is IfcOccupant)
                return ((IfcOccupant)actor).ToIFCAnyHandle();

            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcActor);
            SetActor(actor, hnd);
            ASExporter.RegisterToCache(actor.EIN, hnd);
            return hnd;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcOccupant occupant)
        {
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(occupant.EIN);
            if (hnd != null)
                return hnd;

            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcOccupant);
            // PredefinedType is optional. When it is absent, the attribute is left unset and only
            // the actor attributes are written.
            if (occupant.PredefinedType != null)
                IFCAnyHandleUtil.SetAttribute(hnd, "PredefinedType", occupant.PredefinedType.ToIFCEnumeration());
            SetActor(occupant, hnd);
            ASExporter.RegisterToCache(occupant.EIN, hnd);
            return hnd;
        }

        /// <summary>
        /// Acts as the central dispatch that the relationship converters above use for their
        /// product references. Elements go to the element converter with a null argument. A product
        /// matching none of the listed kinds becomes a generic IfcProduct instance filled by
        /// SetProduct.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcProduct product)
        {
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(product.EIN);
            if (hnd != null)
                return hnd;

            if (product is IfcElement)
                return ((IfcElement)product).ToIFCAnyHandle(null);
            if (product is IfcPort)
                return ((IfcPort)product).ToIFCAnyHandle();
            if (product is IfcStructuralItem)
                return ((IfcStructuralItem)product).ToIFCAnyHandle();
            if (product is IfcStructuralActivity)
                return ((IfcStructuralActivity)product).ToIFCAnyHandle();
            if (product is IfcAnnotation)
                return ((IfcAnnotation)product).ToIFCAnyHandle();

            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcProduct);
            SetProduct(product, hnd);
            ASExporter.RegisterToCache(product.EIN, hnd);
            return hnd;
        }

        /// <summary>
        /// Distribution ports are forwarded so their flow direction can be written; other ports get
        /// a plain IfcPort with product attributes.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPort port)
        {
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(port.EIN);
            if (hnd != null)
                return hnd;

            if (port is IfcDistributionPort)
                return ((IfcDistributionPort)port).ToIFCAnyHandle();

            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPort);
            SetProduct(port, hnd);
            ASExporter.RegisterToCache(port.EIN, hnd);
            return hnd;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcDistributionPort port)
        {
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(port.EIN);
            if (hnd != null)
                return hnd;

            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDistributionPort);
            // FlowDirection is written only when the source has one, converted to the schema
            // enumeration value.
            if (port.FlowDirection != null)
                IFCAnyHandleUtil.SetAttribute(hnd, "FlowDirection", port.FlowDirection.ToIFCEnumeration());
            SetProduct(port, hnd);
            ASExporter.RegisterToCache(port.EIN, hnd);
            return hnd;
        }

        /// <summary>
        /// Annotations carry no attributes beyond the product ones, so this converter only creates
        /// the instance, fills the product attributes and caches it.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcAnnotation annotation)
        {
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(annotation.EIN);
            if (hnd != null)
                return hnd;

            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcAnnotation);
            SetProduct(annotation, hnd);
            ASExporter.RegisterToCache(annotation.EIN, hnd);
            return hnd;
        }

        /// <summary>
        /// Splits structural activities into actions and reactions. An activity of neither kind
        /// gets a generic IfcStructuralActivity instance filled by SetStructuralActivity.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralActivity activity)
        {
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(activity.EIN);
            if (hnd != null)
                return hnd;

            if (activity is IfcStructuralAction)
                return ((IfcStructuralAction)activity).ToIFCAnyHandle();
            if (activity is IfcStructuralReaction)
                return ((IfcStructuralReaction)activity).ToIFCAnyHandle();

            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralActivity);
            SetStructuralActivity(activity, hnd);
            ASExporter.RegisterToCache(activity.EIN, hnd);
            return hnd;
        }

        /// <summary>
        /// Dispatches point, linear and planar actions to their own converters, testing them in
        /// that order.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralAction action)
        {
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(action.EIN);
            if (hnd != null)
                return hnd;

            if (action is IfcStructuralPointAction)
                return ((IfcStructuralPointAction)action).ToIFCAnyHandle();
            if (action is IfcStructuralLinearAction)
                return ((IfcStructuralLinearAction)action).ToIFCAnyHandle();
            if (action is IfcStructuralPlanarAction)
                return ((IfcStructuralPlanarAction)action).ToIFCAnyHandle();

            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralLinearAction);
            SetStructuralAction(action, hnd);
            ASExporter.RegisterToCache(action.EIN, hnd);
            return hnd;
        }

        /// <summary>
        /// Point actions have no extra attributes here, so the shared structural-action setter
        /// fills everything before the handle is cached.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralPointAction action)
        {
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(action.EIN);
            if (hnd != null)
                return hnd;

            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralPointAction);
            SetStructuralAction(action, hnd);
            ASExporter.RegisterToCache(action.EIN, hnd);
            return hnd;
        }

        /// <summary>
        /// Varying linear actions are checked first because they are also linear actions. Without
        /// this test they would be exported as plain linear actions and lose their varying load
        /// data.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralLinearAction action)
        {
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(action.EIN);
            if (hnd != null)
                return hnd;

            if (action is IfcStructuralLinearActionVarying)
                return ((IfcStructuralLinearActionVarying)action).ToIFCAnyHandle();

            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralLinearAction);
            SetStructuralLinearAction(action, hnd);
            ASExporter.RegisterToCache(action.EIN, hnd);
            return hnd;
        }

        /// <summary>
        /// Writes the varying load location and the list of subsequent loads, both optional, then
        /// the attributes shared with plain linear actions. Loads that convert to no value are
        /// skipped. With two subsequent loads of which one has no value, the list holds one entry;
        /// with none left, the attribute is not set.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralLinearActionVarying action)
        {
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(action.EIN);
            if (hnd != null)
                return hnd;

            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralLinearActionVarying);
            if (action.VaryingAppliedLoadLocation != null)
            {
                Autodesk.Revit.DB.IFC.IFCAnyHandle loadLocation = action.VaryingAppliedLoadLocation.ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(loadLocation))
                    IFCAnyHandleUtil.SetAttribute(hnd, "VaryingAppliedLoadLocation", loadLocation);
            }

            if (action.SubsequentAppliedLoads != null && action.SubsequentAppliedLoads.Count > 0)
            {
                List<Autodesk.Revit.DB.IFC.IFCAnyHandle> loads = new List<Autodesk.Revit.DB.IFC.IFCAnyHandle>();
                foreach (IfcStructuralLoad load in action.SubsequentAppliedLoads)
                {
                    Autodesk.Revit.DB.IFC.IFCAnyHandle ld = load.ToIFCAnyHandle();
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(ld))
                        loads.Add(ld);
                }
                if (loads.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(hnd, "SubsequentAppliedLoads", loads);
            }

            SetStructuralLinearAction(action, hnd);
            ASExporter.RegisterToCache(action.EIN, hnd);
            return hnd;
        }

        /// <summary>
        /// Uses the same split as the linear converter: varying planar actions go to their own
        /// overload, and all others become an IfcStructuralPlanarAction filled by the planar-action
        /// setter.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralPlanarAction action)
        {
            IFCAnyHandle hnd = ASExporter.GetHandleFromCache(action.EIN);
            if (hnd != null)
                return hnd;

            if (action is IfcStructuralPlanarActionVarying)
                return ((IfcStructuralPlanarActionVarying)action).ToIFCAnyHandle();

            hnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralPlanarAction);
            SetStructuralPlanarAction(action, hnd);
            ASExporter.RegisterToCache(action.EIN, hnd);
            return hnd;
        }
    }
}
