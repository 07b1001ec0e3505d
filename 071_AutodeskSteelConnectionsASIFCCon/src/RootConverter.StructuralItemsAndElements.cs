/*
 * Converts structural analysis items, reactions, varying planar actions and building elements from
 * the EbInstanceModel IFC2X3 objects into handles created in ASExporter.EDMFile. Every converter
 * first looks up the source object's EIN in the exporter cache and returns the handle it finds
 * there. Otherwise it creates an instance of the matching IFC entity, copies its own attributes,
 * hands the inherited attributes to a shared Set helper, and then registers the new handle under
 * the same EIN. Converters for base types test the runtime type and forward to a more specific
 * overload before they fall back to creating the base entity. Element converters pass a guid
 * string down to those helpers.
 */
using Autodesk.Revit.DB.IFC;
using EbInstanceModel;
using IFC2X3;
using Revit.IFC.Common.Enums;
using Revit.IFC.Common.Utility;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static partial class RootConverter
    {
        /// <summary>
        /// Builds the varying planar action from two parts. The varying location and the subsequent
        /// loads go through their own converters, and SetStructuralPlanarAction supplies the
        /// inherited planar action attributes.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralPlanarActionVarying action)
        {
            // A cached handle means this EIN was already exported, so the same source object is
            // never written as a second entity.
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(action.EIN);
            if (ifcObject != null)
                return ifcObject;
            // The entity is created before any child is converted, but it only goes into the cache
            // at the end, after every attribute has been set.
            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralPlanarActionVarying);
            // An absent location leaves the attribute unset. A handle that comes back null or
            // without a value is also dropped rather than written.
            if (action.VaryingAppliedLoadLocation != null)
            {
                IFCAnyHandle handle = action.VaryingAppliedLoadLocation.ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(handle))
                    IFCAnyHandleUtil.SetAttribute(ifcObject, "VaryingAppliedLoadLocation", handle);
            }
            // A null or empty collection skips the whole block, so the attribute is not touched.
            if (action.SubsequentAppliedLoads != null && action.SubsequentAppliedLoads.Count > 0)
            {
                List<IFCAnyHandle> list1 = new List<IFCAnyHandle>();
                // Each load goes through the IfcStructuralLoad converter, so loads that were
                // already exported reuse their cached handles.
                foreach (IfcStructuralLoad item in action.SubsequentAppliedLoads)
                {
                    IFCAnyHandle handle = item.ToIFCAnyHandle();
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(handle))
                        list1.Add(handle);
                }
                // Handles that are null or have no value are filtered out. For example, three
                // loads where one converts to nothing give a two-element aggregate. If all of them
                // fail, the attribute is left unset instead of being written as an empty list.
                if (list1.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(ifcObject, "SubsequentAppliedLoads", list1);
            }
            // The shared helper runs after the entity's own attributes, so it fills only the
            // attributes inherited from the planar action chain.
            SetStructuralPlanarAction(action, ifcObject);
            ASExporter.RegisterToCache(action.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// Only IfcStructuralPointReaction is told apart. Any other reaction is written as the base
        /// IfcStructuralReaction entity and carries only the attributes SetStructuralActivity sets.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralReaction reaction)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(reaction.EIN);
            if (ifcObject != null)
                return ifcObject;
            // The choice rests on the runtime type of the source object, not on the static type of
            // the reference passed in.
            if (reaction is IfcStructuralPointReaction)
                ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralPointReaction);
            else
                ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralReaction);
            SetStructuralActivity(reaction, ifcObject);
            ASExporter.RegisterToCache(reaction.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// Sends members and connections to their own converters, and those may forward again to a
        /// still more specific overload. Each of those overloads checks the cache again, which
        /// finds nothing new because this call has not registered anything yet.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralItem item)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(item.EIN);
            if (ifcObject != null)
                return ifcObject;
            if (item is IfcStructuralMember)
                return (item as IfcStructuralMember).ToIFCAnyHandle();
            if (item is IfcStructuralConnection)
                return (item as IfcStructuralConnection).ToIFCAnyHandle();
            // Only an item that is neither a member nor a connection reaches this point. It gets
            // the generic IfcStructuralItem entity, filled by SetProduct with a null third
            // argument.
            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralItem);
            SetProduct(item, ifcObject, null);
            ASExporter.RegisterToCache(item.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// Tests curve members first, then surface members. A member of neither kind becomes a
        /// plain IfcStructuralMember filled only through SetProduct, so none of the curve or
        /// surface attributes are written for it.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralMember member)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(member.EIN);
            if (ifcObject != null)
                return ifcObject;
            if (member is IfcStructuralCurveMember)
                return (member as IfcStructuralCurveMember).ToIFCAnyHandle();
            if (member is IfcStructuralSurfaceMember)
                return (member as IfcStructuralSurfaceMember).ToIFCAnyHandle();
            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralMember);
            SetProduct(member, ifcObject, null);
            ASExporter.RegisterToCache(member.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// The varying subtype is forwarded, so a varying member passed in as a plain curve member
        /// still gets the IfcStructuralCurveMemberVarying entity type.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralCurveMember member)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(member.EIN);
            if (ifcObject != null)
                return ifcObject;
            if (member is IfcStructuralCurveMemberVarying)
                return (member as IfcStructuralCurveMemberVarying).ToIFCAnyHandle();
            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralCurveMember);
            // Both the plain and the varying curve entities share SetStructuralCurveMember for
            // their attributes.
            SetStructuralCurveMember(member, ifcObject);
            ASExporter.RegisterToCache(member.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// Adds nothing of its own beyond the entity type. All of its attributes come from
        /// SetStructuralCurveMember, just as in the plain curve member converter.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralCurveMemberVarying member)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(member.EIN);
            if (ifcObject != null)
                return ifcObject;
            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralCurveMemberVarying);
            SetStructuralCurveMember(member, ifcObject);
            ASExporter.RegisterToCache(member.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// Works the same way as the curve member converter. A varying surface member is forwarded,
        /// and the rest get the plain surface entity filled by SetStructuralSurfaceMember.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralSurfaceMember member)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(member.EIN);
            if (ifcObject != null)
                return ifcObject;
            if (member is IfcStructuralSurfaceMemberVarying)
                return (member as IfcStructuralSurfaceMemberVarying).ToIFCAnyHandle();
            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralSurfaceMember);
            SetStructuralSurfaceMember(member, ifcObject);
            ASExporter.RegisterToCache(member.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// Writes the varying thickness data first, then lets SetStructuralSurfaceMember fill the
        /// inherited surface member attributes.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralSurfaceMemberVarying member)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(member.EIN);
            if (ifcObject != null)
                return ifcObject;
            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralSurfaceMemberVarying);
            // Each thickness entry is cast to REAL and passed through Utils.ToScaledLength, so the
            // exported values use the target length scale. An entry that is not a REAL makes the
            // cast throw. A null or empty collection leaves the attribute unset.
            if (member.SubsequentThickness != null && member.SubsequentThickness.Count > 0)
                IFCAnyHandleUtil.SetAttribute(ifcObject, "SubsequentThickness", member.SubsequentThickness.Select(xx => { return Utils.ToScaledLength(((REAL)xx).Value); }).ToList());
            if (member.VaryingThicknessLocation != null)
            {
                // The location is converted through its own converter. A null or valueless result
                // is skipped, so the attribute is never set to an empty handle.
                IFCAnyHandle location = member.VaryingThicknessLocation.ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(location))
                    IFCAnyHandleUtil.SetAttribute(ifcObject, "VaryingThicknessLocation", location);
            }
            SetStructuralSurfaceMember(member, ifcObject);
            ASExporter.RegisterToCache(member.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// Tries the curve, point and surface connection types in that order, and the first match
        /// takes the object. Any other connection becomes a base IfcStructuralConnection entity.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralConnection connection)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(connection.EIN);
            if (ifcObject != null)
                return ifcObject;
            if (connection is IfcStructuralCurveConnection)
                return (connection as IfcStructuralCurveConnection).ToIFCAnyHandle();
            if (connection is IfcStructuralPointConnection)
                return (connection as IfcStructuralPointConnection).ToIFCAnyHandle();
            if (connection is IfcStructuralSurfaceConnection)
                return (connection as IfcStructuralSurfaceConnection).ToIFCAnyHandle();
            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralConnection);
            // SetStructuralConnection fills the attributes for the base entity and for every
            // subtype entity here. The subtype converters differ only in the entity type they
            // create.
            SetStructuralConnection(connection, ifcObject);
            ASExporter.RegisterToCache(connection.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// Writes no curve-specific attributes. Everything comes from SetStructuralConnection.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralCurveConnection connection)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(connection.EIN);
            if (ifcObject != null)
                return ifcObject;
            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralCurveConnection);
            SetStructuralConnection(connection, ifcObject);
            ASExporter.RegisterToCache(connection.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// Like the curve variant, this converter only picks the entity type.
        /// SetStructuralConnection fills the attributes.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralPointConnection connection)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(connection.EIN);
            if (ifcObject != null)
                return ifcObject;
            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralPointConnection);
            SetStructuralConnection(connection, ifcObject);
            ASExporter.RegisterToCache(connection.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// Follows the same pattern as the curve and point connection converters, differing only in
        /// the entity type.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralSurfaceConnection connection)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(connection.EIN);
            if (ifcObject != null)
                return ifcObject;
            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralSurfaceConnection);
            SetStructuralConnection(connection, ifcObject);
            ASExporter.RegisterToCache(connection.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// The guid argument is passed unchanged to whichever overload or helper builds the entity,
        /// so the caller decides the identifier.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcElement element, string guid)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(element.EIN);
            if (ifcObject != null)
                return ifcObject;

            // The subtype checks run in order and the first match wins. An object that matches two
            // checks goes to the overload listed first. If you add a type, put it before any
            // broader type it derives from.
            if (element is IfcBuildingElement)
                return (element as IfcBuildingElement).ToIFCAnyHandle(guid);
            if (element is IfcFurnishingElement)
                return (element as IfcFurnishingElement).ToIFCAnyHandle(guid);
            if (element is IfcElectricalElement)
                return (element as IfcElectricalElement).ToIFCAnyHandle(guid);
            if (element is IfcDistributionElement)
                return (element as IfcDistributionElement).ToIFCAnyHandle(guid);
            if (element is IfcTransportElement)
                return (element as IfcTransportElement).ToIFCAnyHandle(guid);
            if (element is IfcEquipmentElement)
                return (element as IfcEquipmentElement).ToIFCAnyHandle(guid);
            if (element is IfcFeatureElement)
                return (element as IfcFeatureElement).ToIFCAnyHandle(guid);
            if (element is IfcElementAssembly)
                return (element as IfcElementAssembly).ToIFCAnyHandle(guid);
            if (element is IfcVirtualElement)
                return (element as IfcVirtualElement).ToIFCAnyHandle(guid);
            if (element is IfcElementComponent)
                return (element as IfcElementComponent).ToIFCAnyHandle(guid);
            // This fallback is reached only when none of the ten checks match. The object then
            // gets a generic IfcElement entity filled by SetElement.
            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcElement);
            SetElement(element, ifcObject, guid);
            ASExporter.RegisterToCache(element.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// Writes no furnishing-specific attributes. SetElement supplies everything, using the
        /// given guid.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcFurnishingElement element, string guid)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(element.EIN);
            if (ifcObject != null)
                return ifcObject;
            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFurnishingElement);
            SetElement(element, ifcObject, guid);
            ASExporter.RegisterToCache(element.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// Creates an IfcElectricalElement entity and fills it only through SetElement.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcElectricalElement element, string guid)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(element.EIN);
            if (ifcObject != null)
                return ifcObject;
            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcElectricalElement);
            SetElement(element, ifcObject, guid);
            ASExporter.RegisterToCache(element.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// The optional enumerations are copied only when present. Each one is converted with
        /// ToIFCEnumeration before SetElement adds the inherited element attributes.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcElementAssembly element, string guid)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(element.EIN);
            if (ifcObject != null)
                return ifcObject;

            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcElementAssembly);
            if (element.AssemblyPlace != null)
                IFCAnyHandleUtil.SetAttribute(ifcObject, "AssemblyPlace", element.AssemblyPlace.ToIFCEnumeration());
            if (element.PredefinedType != null)
                IFCAnyHandleUtil.SetAttribute(ifcObject, "PredefinedType", element.PredefinedType.ToIFCEnumeration());
            SetElement(element, ifcObject, guid);
            ASExporter.RegisterToCache(element.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// Creates an IfcVirtualElement entity with no attributes of its own beyond those
        /// SetElement writes.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcVirtualElement element, string guid)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(element.EIN);
            if (ifcObject != null)
                return ifcObject;

            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcVirtualElement);
            SetElement(element, ifcObject, guid);
            ASExporter.RegisterToCache(element.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// Tries twenty building element subtypes in sequence, and the first match decides the
        /// overload. For example, an IfcPlate is tested against the earlier checks, including
        /// IfcBuildingElementComponent, before the plate check is reached.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcBuildingElement element, string guid)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(element.EIN);
            if (ifcObject != null)
                return ifcObject;

            if (element is IfcBuildingElementProxy)
                return (element as IfcBuildingElementProxy).ToIFCAnyHandle(guid);
            if (element is IfcCovering)
                return (element as IfcCovering).ToIFCAnyHandle(guid);
            if (element is IfcBeam)
                return (element as IfcBeam).ToIFCAnyHandle(guid);
            if (element is IfcColumn)
                return (element as IfcColumn).ToIFCAnyHandle(guid);
            if (element is IfcCurtainWall)
                return (element as IfcCurtainWall).ToIFCAnyHandle(guid);
            if (element is IfcDoor)
                return (element as IfcDoor).ToIFCAnyHandle(guid);
            if (element is IfcMember)
                return (element as IfcMember).ToIFCAnyHandle(guid);
            if (element is IfcRailing)
                return (element as IfcRailing).ToIFCAnyHandle(guid);
            if (element is IfcRamp)
                return (element as IfcRamp).ToIFCAnyHandle(guid);
            if (element is IfcRampFlight)
                return (element as IfcRampFlight).ToIFCAnyHandle(guid);
            if (element is IfcWall)
                return (element as IfcWall).ToIFCAnyHandle(guid);
            if (element is IfcSlab)
                return (element as IfcSlab).ToIFCAnyHandle(guid);
            if (element is IfcStairFlight)
                return (element as IfcStairFlight).ToIFCAnyHandle(guid);
            if (element is IfcWindow)
                return (element as IfcWindow).ToIFCAnyHandle(guid);
            if (element is IfcStair)
                return (element as IfcStair).ToIFCAnyHandle(guid);
            if (element is IfcRoof)
                return (element as IfcRoof).ToIFCAnyHandle(guid);
            if (element is IfcPile)
                return (element as IfcPile).ToIFCAnyHandle(guid);
            if (element is IfcFooting)
                return (element as IfcFooting).ToIFCAnyHandle(guid);
            if (element is IfcBuildingElementComponent)
                return (element as IfcBuildingElementComponent).ToIFCAnyHandle(guid);
            if (element is IfcPlate)
                return (element as IfcPlate).ToIFCAnyHandle(guid);
            // An object that matches none of the subtype checks is written as a generic
            // IfcBuildingElement through SetBuildingElement.
            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcBuildingElement);
            SetBuildingElement(element, ifcObject, guid);
            ASExporter.RegisterToCache(element.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// A plate carries no extra attributes, so only SetBuildingElement populates it.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPlate plate, string guid)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(plate.EIN);
            if (ifcObject != null)
                return ifcObject;

            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPlate);
            SetBuildingElement(plate, ifcObject, guid);
            ASExporter.RegisterToCache(plate.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// PredefinedType is written only when it is set. The building element attributes are added
        /// afterwards.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcFooting footing, string guid)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(footing.EIN);
            if (ifcObject != null)
                return ifcObject;

            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFooting);
            if (footing.PredefinedType != null)
                IFCAnyHandleUtil.SetAttribute(ifcObject, "PredefinedType", footing.PredefinedType.ToIFCEnumeration());
            SetBuildingElement(footing, ifcObject, guid);
            ASExporter.RegisterToCache(footing.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// The two optional enumerations, PredefinedType and ConstructionType, are checked and
        /// written independently, so either one can appear without the other.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPile pile, string guid)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(pile.EIN);
            if (ifcObject != null)
                return ifcObject;

            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPile);
            if (pile.PredefinedType != null)
                IFCAnyHandleUtil.SetAttribute(ifcObject, "PredefinedType", pile.PredefinedType.ToIFCEnumeration());
            if (pile.ConstructionType != null)
                IFCAnyHandleUtil.SetAttribute(ifcObject, "ConstructionType", pile.ConstructionType.ToIFCEnumeration());
            SetBuildingElement(pile, ifcObject, guid);
            ASExporter.RegisterToCache(pile.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// A ShapeType that is present is converted with ToIFCEnumeration. If it is absent, the
        /// attribute stays unset.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRoof roof, string guid)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(roof.EIN);
            if (ifcObject != null)
                return ifcObject;
            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRoof);
            if (roof.ShapeType != null)
                IFCAnyHandleUtil.SetAttribute(ifcObject, "ShapeType", roof.ShapeType.ToIFCEnumeration());
            SetBuildingElement(roof, ifcObject, guid);
            ASExporter.RegisterToCache(roof.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// Follows the same pattern as the roof converter: an optional ShapeType, then the shared
        /// building element attributes.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStair stair, string guid)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(stair.EIN);
            if (ifcObject != null)
                return ifcObject;
            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStair);
            if (stair.ShapeType != null)
                IFCAnyHandleUtil.SetAttribute(ifcObject, "ShapeType", stair.ShapeType.ToIFCEnumeration());
            SetBuildingElement(stair, ifcObject, guid);
            ASExporter.RegisterToCache(stair.EIN, ifcObject);
            return ifcObject;
        }
        /// <summary>
        /// Height and width are each optional. When present, each is cast to REAL and scaled by
        /// Utils.ToScaledLength, the same conversion used for surface member thicknesses.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcWindow window, string guid)
        {
            IFCAnyHandle ifcObject = ASExporter.GetHandleFromCache(window.EIN);
            if (ifcObject != null)
                return ifcObject;
            ifcObject = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcWindow);
            if (window.OverallHeight != null)
                IFCAnyHandleUtil.SetAttribute(ifcObject, "OverallHeight", Utils.ToScaledLength(((REAL)window.OverallHeight).Value));
            if (window.OverallWidth != null)
                IFCAnyHandleUtil.SetAttribute(ifcObject, "OverallWidth", Utils.ToScaledLength(((REAL)window.OverallWidth).Value));
            SetBuildingElement(window, ifcObject, guid);
            ASExporter.RegisterToCache(window.EIN, ifcObject);
            return ifcObject;
        }
    }
}
