/*
 * Turns IFC2X3 model objects (flow and distribution elements, fasteners, feature and edge-feature
 * elements, the project, groups and controls) into entity handles in the exporter's EDM file.
 * Every method takes the same path: look up the source object's EIN in the ASExporter cache and
 * return any handle found; otherwise create an instance of the matching entity type, copy the few
 * attributes that type adds, let a shared setter fill the inherited attributes, and register the
 * new handle under the EIN. Methods for base types check the runtime type first and forward to a
 * more specific overload, so a subtype gets its own entity type. Because the cache is shared by
 * all of these methods, converting the same object twice, by any route, yields one handle.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB.IFC;
using Revit.IFC.Common.Utility;
using Revit.IFC.Common.Enums;
using Revit.IFC.Export.Utility;
using EbInstanceModel;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static partial class RootConverter
    {
        #region IfcRoot

        #region Processor

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcFlowController flow)
        {
            // The cache lookup comes first so that each EIN maps to a single handle; without it a
            // second reference to the same object would add a duplicate instance to the file.
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(flow.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFlowController);
            // The null third argument fills the guid slot; overloads that take a guid parameter
            // pass their caller's value here instead.
            SetElement(flow, handle, null);
            // Registration happens only after the attributes are set, so if creation or SetElement
            // throws, nothing is cached and a later call starts over.
            ASExporter.RegisterToCache(flow.EIN, handle);

            return handle;
        }

        #endregion

        #region Distribution Element

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcFlowTerminal flow)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(flow.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFlowTerminal);

            SetElement(flow, handle, null);
            ASExporter.RegisterToCache(flow.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcFlowMovingDevice flow)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(flow.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFlowMovingDevice);

            SetElement(flow, handle, null);
            ASExporter.RegisterToCache(flow.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcEnergyConversionDevice device)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(device.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcEnergyConversionDevice);

            SetElement(device, handle, null);
            ASExporter.RegisterToCache(device.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcFlowStorageDevice device)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(device.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFlowStorageDevice);

            SetElement(device, handle, null);
            ASExporter.RegisterToCache(device.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcFlowTreatmentDevice device)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(device.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFlowTreatmentDevice);

            SetElement(device, handle, null);
            ASExporter.RegisterToCache(device.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcDistributionChamberElement element)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(element.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDistributionChamberElement);

            SetElement(element, handle, null);
            ASExporter.RegisterToCache(element.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcDistributionControlElement element)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(element.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDistributionControlElement);
            // The attribute is written only when the source value is present; a null
            // ControlElementId leaves it unset on the handle.
            if (element.ControlElementId != null) IFCAnyHandleUtil.SetAttribute(handle, "ControlElementId", element.ControlElementId.Value);

            SetElement(element, handle, null);
            ASExporter.RegisterToCache(element.EIN, handle);

            return handle;
        }

        /// <summary>
        /// The cache check runs before the type dispatch, so an already converted fastener or
        /// accessory is returned directly. A fastener or discrete accessory is forwarded to its own
        /// overload, which passes null to SetElement, so the guid given here reaches SetElement
        /// only for an element that is neither subtype.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcElementComponent element, string guid)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(element.EIN);
            if (handle != null)
                return handle;

            // A fastener goes to the fastener overload, which may in turn forward a mechanical
            // fastener; that chain keeps the most specific entity type for each object.
            if (element is IFC2X3.IfcFastener)
                return ((IFC2X3.IfcFastener)element).ToIFCAnyHandle();

            if (element is IFC2X3.IfcDiscreteAccessory)
                return ((IFC2X3.IfcDiscreteAccessory)element).ToIFCAnyHandle();

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcElementComponent);

            SetElement(element, handle, guid);
            ASExporter.RegisterToCache(element.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcFastener fastener)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(fastener.EIN);
            if (handle != null)
                return handle;

            // A mechanical fastener needs its own entity type because it carries NominalDiameter
            // and NominalLength, which the plain fastener path never writes.
            if (fastener is IFC2X3.IfcMechanicalFastener)
                return ((IFC2X3.IfcMechanicalFastener)fastener).ToIFCAnyHandle();

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFastener);

            SetElement(fastener, handle, null);
            ASExporter.RegisterToCache(fastener.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcMechanicalFastener fastener)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(fastener.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcMechanicalFastener);
            // Both nominal sizes pass through ToScaledLength before they are stored, the same
            // treatment given to Radius, Width and Height below. Each is written only when not
            // null, so a fastener with just a diameter gets no length attribute.
            if (fastener.NominalDiameter != null) IFCAnyHandleUtil.SetAttribute(handle, "NominalDiameter", fastener.NominalDiameter.Value.ToScaledLength());
            if (fastener.NominalLength != null) IFCAnyHandleUtil.SetAttribute(handle, "NominalLength", fastener.NominalLength.Value.ToScaledLength());

            SetElement(fastener, handle, null);
            ASExporter.RegisterToCache(fastener.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcDiscreteAccessory accessory)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(accessory.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDiscreteAccessory);

            SetElement(accessory, handle, null);
            ASExporter.RegisterToCache(accessory.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcTransportElement element, string guid)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(element.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTransportElement);
            // OperationType is converted with ToIFCEnumeration, while CapacityByWeight and
            // CapacityByNumber are copied as their raw values with no length scaling.
            if (element.OperationType != null) IFCAnyHandleUtil.SetAttribute(handle, "OperationType", element.OperationType.ToIFCEnumeration());
            if (element.CapacityByWeight != null) IFCAnyHandleUtil.SetAttribute(handle, "CapacityByWeight", element.CapacityByWeight.Value);
            if (element.CapacityByNumber != null) IFCAnyHandleUtil.SetAttribute(handle, "CapacityByNumber", element.CapacityByNumber.Value);

            // Unlike the feature and fastener subtypes, a transport element has no further
            // dispatch, so the caller's guid always reaches SetElement here.
            SetElement(element, handle, guid);
            ASExporter.RegisterToCache(element.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcEquipmentElement element, string guid)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(element.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcEquipmentElement);

            // An equipment element adds no attributes of its own; only the inherited ones are
            // filled, using the caller's guid.
            SetElement(element, handle, guid);
            ASExporter.RegisterToCache(element.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcFeatureElement element, string guid)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(element.EIN);
            if (handle != null)
                return handle;

            // Additions and subtractions are forwarded to overloads without a guid parameter, so
            // the guid given here is used only for a feature element that is neither subtype.
            if (element is IFC2X3.IfcFeatureElementAddition)
                return ((IFC2X3.IfcFeatureElementAddition)element).ToIFCAnyHandle();

            if (element is IFC2X3.IfcFeatureElementSubtraction)
                return ((IFC2X3.IfcFeatureElementSubtraction)element).ToIFCAnyHandle();

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFeatureElement);

            SetElement(element, handle, guid);
            ASExporter.RegisterToCache(element.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcFeatureElementAddition element)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(element.EIN);
            if (handle != null)
                return handle;

            // A projection element is the only subtype checked here; any other addition is written
            // as the general addition entity.
            if (element is IFC2X3.IfcProjectionElement)
                return ((IFC2X3.IfcProjectionElement)element).ToIFCAnyHandle();

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFeatureElementAddition);

            SetElement(element, handle, null);
            ASExporter.RegisterToCache(element.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcProjectionElement element)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(element.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcProjectionElement);

            SetElement(element, handle, null);
            ASExporter.RegisterToCache(element.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcFeatureElementSubtraction element)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(element.EIN);
            if (handle != null)
                return handle;

            // Openings are checked before edge features; an opening gets a guid built from its
            // EIN, and an edge feature may be forwarded once more to the rounded or chamfer
            // overload.
            if (element is IFC2X3.IfcOpeningElement)
                return ((IFC2X3.IfcOpeningElement)element).ToIFCAnyHandle();

            if (element is IFC2X3.IfcEdgeFeature)
                return ((IFC2X3.IfcEdgeFeature)element).ToIFCAnyHandle();

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFeatureElementSubtraction);

            SetElement(element, handle, null);
            ASExporter.RegisterToCache(element.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcOpeningElement element)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(element.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcOpeningElement);

            // The guid is built from the entity type and the text "EIN: " plus the EIN, for
            // example "EIN: 42" for EIN 42, so it is tied to the source object's EIN rather than
            // supplied by a caller.
            string guid = GUIDUtil.GenerateIFCGuidFrom(GUIDUtil.CreateGUIDString(IFCEntityType.IfcOpeningElement, "EIN: " + element.EIN), true);
            SetElement(element, handle, guid);
            ASExporter.RegisterToCache(element.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcEdgeFeature feature)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(feature.EIN);
            if (handle != null)
                return handle;

            // Rounded edges are checked before chamfers; a bare edge feature is written as the
            // general entity with neither radius nor width and height.
            if (feature is IFC2X3.IfcRoundedEdgeFeature)
                return ((IFC2X3.IfcRoundedEdgeFeature)feature).ToIFCAnyHandle();

            if (feature is IFC2X3.IfcChamferEdgeFeature)
                return ((IFC2X3.IfcChamferEdgeFeature)feature).ToIFCAnyHandle();

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcEdgeFeature);

            // All three edge-feature methods fill inherited attributes through SetEdgeFeature
            // instead of SetElement, and none of them passes a guid.
            SetEdgeFeature(feature, handle);
            ASExporter.RegisterToCache(feature.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRoundedEdgeFeature feature)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(feature.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRoundedEdgeFeature);
            // The radius is written only when present and is scaled with ToScaledLength like the
            // other lengths in this file.
            if (feature.Radius != null) IFCAnyHandleUtil.SetAttribute(handle, "Radius", feature.Radius.Value.ToScaledLength());

            SetEdgeFeature(feature, handle);
            ASExporter.RegisterToCache(feature.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcChamferEdgeFeature feature)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(feature.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcChamferEdgeFeature);
            // Width and Height are tested separately, so a chamfer may end up with one, both or
            // neither of them.
            if (feature.Width != null) IFCAnyHandleUtil.SetAttribute(handle, "Width", feature.Width.Value.ToScaledLength());
            if (feature.Height != null) IFCAnyHandleUtil.SetAttribute(handle, "Height", feature.Height.Value.ToScaledLength());

            SetEdgeFeature(feature, handle);
            ASExporter.RegisterToCache(feature.EIN, handle);

            return handle;
        }

        #endregion

        #region Object Definition

        /// <summary>
        /// The project handle collects its representation contexts and unit assignment by
        /// converting each through its own ToIFCAnyHandle, so those objects pass through the same
        /// EIN cache before the project is registered.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcProject project)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(project.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcProject);
            if (project.LongName != null) IFCAnyHandleUtil.SetAttribute(handle, "LongName", project.LongName.Value);
            if (project.Phase != null) IFCAnyHandleUtil.SetAttribute(handle, "Phase", project.Phase.Value);
            // A null or empty context collection skips this block, leaving RepresentationContexts
            // unset.
            if (project.RepresentationContexts != null && project.RepresentationContexts.Count > 0)
            {
                IList<IFCAnyHandle> contextHandles = new List<IFCAnyHandle>();
                foreach (IFC2X3.IfcRepresentationContext context in project.RepresentationContexts)
                {
                    IFCAnyHandle contextHandle = context.ToIFCAnyHandle();
                    // Contexts whose conversion yields a null or valueless handle are dropped
                    // rather than failing the project; for example, three contexts of which one
                    // converts to nothing give a list of two.
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(contextHandle)) contextHandles.Add(contextHandle);
                }
                // The list is written only when at least one context survived, so an empty
                // aggregate is never set on the project.
                if (contextHandles.Count > 0) IFCAnyHandleUtil.SetAttribute(handle, "RepresentationContexts", contextHandles);
            }
            if (project.UnitsInContext != null)
            {
                IFCAnyHandle unitHandle = project.UnitsInContext.ToIFCAnyHandle();
                // UnitsInContext is set only when the converted unit assignment has a value;
                // otherwise the project is written without it.
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(unitHandle)) IFCAnyHandleUtil.SetAttribute(handle, "UnitsInContext", unitHandle);
            }

            // Project, group and control go through SetObject rather than SetElement, and each
            // passes null for the guid.
            SetObject(project, handle, null);
            ASExporter.RegisterToCache(project.EIN, handle);

            return handle;
        }

        #endregion

        #region Control

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcGroup group)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(group.EIN);
            if (handle != null)
                return handle;

            // A condition is forwarded to its own overload so it gets the condition entity type;
            // any other group is written as the general group entity.
            if (group is IFC2X3.IfcCondition)
                return ((IFC2X3.IfcCondition)group).ToIFCAnyHandle();

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcGroup);

            SetObject(group, handle, null);
            ASExporter.RegisterToCache(group.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcControl control)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(control.EIN);
            if (handle != null)
                return handle;

            // A schedule time control is forwarded to its own overload; every other control falls
            // through to the general control entity with only inherited attributes.
            if (control is IFC2X3.IfcScheduleTimeControl)
                return ((IFC2X3.IfcScheduleTimeControl)control).ToIFCAnyHandle();

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcControl);

            SetObject(control, handle, null);
            ASExporter.RegisterToCache(control.EIN, handle);

            return handle;
        }
        #endregion

        #endregion
    }
}
