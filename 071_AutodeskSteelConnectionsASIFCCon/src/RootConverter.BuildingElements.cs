/*
 * Turns in-memory IFC2X3 building, reinforcement and distribution elements into entity instances
 * in the exporter's EDM file, with one extension overload per element type. Every overload first
 * looks the element up in ASExporter's handle cache by its EIN and returns the cached handle on a
 * hit, so each source element yields a single IFC instance however often it is reached. On a miss
 * the overload creates an instance of the matching IFC entity type and copies that type's own
 * optional attributes. It then hands the handle to SetBuildingElement, SetReinforcingElement or
 * SetElement for the inherited attributes, and only then registers it in the cache. Overloads for
 * supertypes such as walls, components, reinforcing and distribution elements test for known
 * subtypes first and delegate to the subtype overload, creating a supertype instance only when no
 * test matches.
 */
using EbInstanceModel;
using IFC2X3;
using Revit.IFC.Common.Enums;
using Revit.IFC.Common.Utility;
using Autodesk.Revit.DB.IFC;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static partial class RootConverter
    {
        /// <summary>
        /// Builds an IfcStairFlight instance. The four stair attributes are each written only when
        /// the source field is not null, so a flight with NumberOfRiser set but RiserHeight null
        /// gets the riser count and leaves the height attribute unset.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStairFlight stair, string guid)
        {
            // The cache is keyed by EIN alone, so a repeat call for the same element returns the
            // first handle without creating or changing anything. This holds even when the call
            // comes through a different overload.
            var handle = ASExporter.GetHandleFromCache(stair.EIN);
            if (handle != null)
            {
                return handle;
            }
            // The new instance is created in the shared ASExporter.EDMFile but is not cached yet,
            // so a cache lookup cannot find it until the registration at the end.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStairFlight);

            // The riser and tread counts are written as stored, while the riser height and tread
            // length below pass through ToScaledLength.
            if (stair.NumberOfRiser != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "NumberOfRiser", stair.NumberOfRiser.Value);
            }
         
            if (stair.NumberOfTreads != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "NumberOfTreads", stair.NumberOfTreads.Value);
            }
            
            if (stair.RiserHeight != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "RiserHeight", stair.RiserHeight.Value.ToScaledLength());
            }
            
            if (stair.TreadLength != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "TreadLength", stair.TreadLength.Value.ToScaledLength());
            }

            // The common building-element attributes are set after the stair's own attributes, and
            // the guid is passed on unchanged.
            SetBuildingElement(stair, handle, guid);

            // Registration comes last, so if an earlier step throws, no handle is cached for this
            // EIN and a later call starts over with a fresh instance.
            ASExporter.RegisterToCache(stair.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Creates an IfcSlab. When PredefinedType is present it is turned into an IFC enumeration
        /// value by ToIFCEnumeration before being set; a null type leaves the attribute unset.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcSlab slab, string guid)
        {
            var handle = ASExporter.GetHandleFromCache(slab.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSlab);

            if (slab.PredefinedType != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "PredefinedType", slab.PredefinedType.ToIFCEnumeration());
            }
            
            SetBuildingElement(slab, handle, guid);

            ASExporter.RegisterToCache(slab.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Ramp flights carry no attributes of their own here, so the instance only receives the
        /// common building-element data from SetBuildingElement.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRampFlight ramp, string guid)
        {
            var handle = ASExporter.GetHandleFromCache(ramp.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRampFlight);

            SetBuildingElement(ramp, handle, guid);

            ASExporter.RegisterToCache(ramp.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Creates an IfcRamp and copies ShapeType as an enumeration when it is set. The ramp's
        /// flights are not converted by this overload.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRamp ramp, string guid)
        {
            var handle = ASExporter.GetHandleFromCache(ramp.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRamp);

            if (ramp.ShapeType != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "ShapeType", ramp.ShapeType.ToIFCEnumeration());
            }
      
            SetBuildingElement(ramp, handle, guid);

            ASExporter.RegisterToCache(ramp.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Creates an IfcRailing. PredefinedType is handled like the slab's, through
        /// ToIFCEnumeration and only when not null.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRailing railing, string guid)
        {
            var handle = ASExporter.GetHandleFromCache(railing.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRailing);

            if (railing.PredefinedType != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "PredefinedType", railing.PredefinedType.ToIFCEnumeration());
            }
         
            SetBuildingElement(railing, handle, guid);

            ASExporter.RegisterToCache(railing.EIN, handle);

            return handle;
        }

        /// <summary>
        /// IfcMember has no member-specific attributes here, so SetBuildingElement alone fills the
        /// instance after creation.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcMember member, string guid)
        {
            var handle = ASExporter.GetHandleFromCache(member.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcMember);

            SetBuildingElement(member, handle, guid);

            ASExporter.RegisterToCache(member.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Creates an IfcDoor. OverallHeight and OverallWidth are both lengths and go through
        /// ToScaledLength, and either may be null independently of the other.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcDoor door, string guid)
        {
            var handle = ASExporter.GetHandleFromCache(door.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDoor);

            if (door.OverallHeight != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "OverallHeight", door.OverallHeight.Value.ToScaledLength());
            }

            if (door.OverallWidth != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "OverallWidth", door.OverallWidth.Value.ToScaledLength());
            }

            SetBuildingElement(door, handle, guid);

            ASExporter.RegisterToCache(door.EIN, handle);

            return handle;
        }

        /// <summary>
        /// A curtain wall is exported as a bare IfcCurtainWall plus the common building-element
        /// data.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcCurtainWall wall, string guid)
        {
            var handle = ASExporter.GetHandleFromCache(wall.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCurtainWall);

            SetBuildingElement(wall, handle, guid);

            ASExporter.RegisterToCache(wall.EIN, handle);

            return handle;
        }

        /// <summary>
        /// A column follows the same create, fill, register path with no column-specific attributes
        /// copied.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcColumn column, string guid)
        {
            var handle = ASExporter.GetHandleFromCache(column.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcColumn);

            SetBuildingElement(column, handle, guid);

            ASExporter.RegisterToCache(column.EIN, handle);

            return handle;
        }

        /// <summary>
        /// A beam is handled exactly like a column, differing only in the entity type created.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcBeam beam, string guid)
        {
            var handle = ASExporter.GetHandleFromCache(beam.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcBeam);

            SetBuildingElement(beam, handle, guid);

            ASExporter.RegisterToCache(beam.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Creates an IfcCovering. PredefinedType, when set, is converted by ToIFCEnumeration.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcCovering covering, string guid)
        {
            var handle = ASExporter.GetHandleFromCache(covering.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCovering);

            if (covering.PredefinedType != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "PredefinedType", covering.PredefinedType.ToIFCEnumeration());
            }

            SetBuildingElement(covering, handle, guid);

            ASExporter.RegisterToCache(covering.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Creates an IfcBuildingElementProxy. The optional CompositionType is copied as an
        /// enumeration value.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcBuildingElementProxy proxy, string guid)
        {
            var handle = ASExporter.GetHandleFromCache(proxy.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcBuildingElementProxy);

            if (proxy.CompositionType != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "CompositionType", proxy.CompositionType.ToIFCEnumeration());
            }

            SetBuildingElement(proxy, handle, guid);

            ASExporter.RegisterToCache(proxy.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Dispatches components by runtime type. The cache check runs before the subtype tests, so
        /// a component already converted through any overload is returned at once. The subtype
        /// overloads take no guid, so the guid given here is not passed to them.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcBuildingElementComponent element, string guid)
        {
            var handle = ASExporter.GetHandleFromCache(element.EIN);
            if (handle != null)
            {
                return handle;
            }

            // Trace: an IfcReinforcingBar passed in as a component misses the cache, matches here,
            // and goes to the IfcReinforcingElement overload, which sends it on to the bar
            // overload. That overload caches the bar instance under the bar's EIN, and a repeat
            // call returns it at the cache check above.
            if (element is IfcReinforcingElement)
            {
                return ToIFCAnyHandle((IfcReinforcingElement)element);
            }

            if (element is IfcBuildingElementPart)
            {
                return ToIFCAnyHandle((IfcBuildingElementPart)element);
            }

            // Only a component that is neither a reinforcing element nor a part becomes a plain
            // IfcBuildingElementComponent instance.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcBuildingElementComponent);

            SetBuildingElement(element, handle, guid);

            ASExporter.RegisterToCache(element.EIN, handle);
            
            return handle;
        }

        /// <summary>
        /// Reinforcing elements get their inherited attributes from SetReinforcingElement instead
        /// of SetBuildingElement, and no guid is involved anywhere in this branch.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcReinforcingElement element)
        {
            var handle = ASExporter.GetHandleFromCache(element.EIN);
            if (handle != null)
            {
                return handle;
            }

            // The four subtype tests run in this order and the first match delegates. An element
            // matching none of them falls through to a generic IfcReinforcingElement instance.
            if (element is IfcReinforcingBar)
            {
                return ToIFCAnyHandle((IfcReinforcingBar)element);
            }

            if (element is IfcReinforcingMesh)
            {
                return ToIFCAnyHandle((IfcReinforcingMesh)element);
            }

            if (element is IfcTendon)
            {
                return ToIFCAnyHandle((IfcTendon)element);
            }

            if (element is IfcTendonAnchor)
            {
                return ToIFCAnyHandle((IfcTendonAnchor)element);
            }

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcReinforcingElement);

            SetReinforcingElement(element, handle);

            ASExporter.RegisterToCache(element.EIN, handle);
            
            return handle;
        }

        /// <summary>
        /// Creates an IfcReinforcingBar. Diameter and length go through ToScaledLength,
        /// cross-section area through ToScaledArea, and BarRole and BarSurface through
        /// ToIFCEnumeration; each one is skipped when null.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcReinforcingBar bar)
        {
            var handle = ASExporter.GetHandleFromCache(bar.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcReinforcingBar);

            if (bar.NominalDiameter != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "NominalDiameter", bar.NominalDiameter.Value.ToScaledLength());
            }

            if (bar.CrossSectionArea != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "CrossSectionArea", bar.CrossSectionArea.Value.ToScaledArea());
            }

            if (bar.BarLength != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "BarLength", bar.BarLength.Value.ToScaledLength());
            }

            if (bar.BarRole != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "BarRole", bar.BarRole.ToIFCEnumeration());
            }

            if (bar.BarSurface != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "BarSurface", bar.BarSurface.ToIFCEnumeration());
            }
     
            // The bar's own attributes are set before the inherited reinforcing-element ones, and
            // the cache registration follows both.
            SetReinforcingElement(bar, handle);

            ASExporter.RegisterToCache(bar.EIN, handle);
            
            return handle;
        }

        /// <summary>
        /// Creates an IfcReinforcingMesh. Each of its eight attributes is optional and set
        /// independently: the lengths, diameters and spacings through ToScaledLength, and the two
        /// cross-section areas through ToScaledArea.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcReinforcingMesh mesh)
        {
            var handle = ASExporter.GetHandleFromCache(mesh.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcReinforcingMesh);

            if (mesh.MeshLength != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "MeshLength", mesh.MeshLength.Value.ToScaledLength());
            }

            if (mesh.MeshWidth != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "MeshWidth", mesh.MeshWidth.Value.ToScaledLength());
            }

            if (mesh.LongitudinalBarNominalDiameter != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "LongitudinalBarNominalDiameter", mesh.LongitudinalBarNominalDiameter.Value.ToScaledLength());
            }

            if (mesh.TransverseBarNominalDiameter != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "TransverseBarNominalDiameter", mesh.TransverseBarNominalDiameter.Value.ToScaledLength());
            }

            // The two areas go through ToScaledArea, kept apart from the length conversion used
            // for the other six mesh attributes.
            if (mesh.LongitudinalBarCrossSectionArea != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "LongitudinalBarCrossSectionArea", mesh.LongitudinalBarCrossSectionArea.Value.ToScaledArea());
            }

            if (mesh.TransverseBarCrossSectionArea != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "TransverseBarCrossSectionArea", mesh.TransverseBarCrossSectionArea.Value.ToScaledArea());
            }

            if (mesh.LongitudinalBarSpacing != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "LongitudinalBarSpacing", mesh.LongitudinalBarSpacing.Value.ToScaledLength());
            }

            if (mesh.TransverseBarSpacing != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "TransverseBarSpacing", mesh.TransverseBarSpacing.Value.ToScaledLength());
            }

            SetReinforcingElement(mesh, handle);

            ASExporter.RegisterToCache(mesh.EIN, handle);
            
            return handle;
        }

        /// <summary>
        /// Creates an IfcTendon. PredefinedType is converted with ToIFCEnumeration, and each
        /// numeric attribute that follows is written only when set.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcTendon tendon)
        {
            var handle = ASExporter.GetHandleFromCache(tendon.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTendon);

            if (tendon.PredefinedType != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "PredefinedType", tendon.PredefinedType.ToIFCEnumeration());
            }

            if (tendon.NominalDiameter != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "NominalDiameter", tendon.NominalDiameter.Value.ToScaledLength());
            }

            if (tendon.CrossSectionArea != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "CrossSectionArea", tendon.CrossSectionArea.Value.ToScaledArea());
            }

            if (tendon.TensionForce != null)
            {
                // TensionForce, PreStress and FrictionCoefficient are written exactly as stored,
                // with no unit scaling. Only the diameter, the area, AnchorageSlip and
                // MinCurvatureRadius are converted.
                IFCAnyHandleUtil.SetAttribute(handle, "TensionForce", tendon.TensionForce.Value);
            }

            if (tendon.PreStress != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "PreStress", tendon.PreStress.Value);
            }

            if (tendon.FrictionCoefficient != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "FrictionCoefficient", tendon.FrictionCoefficient.Value);
            }

            if (tendon.AnchorageSlip != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "AnchorageSlip", tendon.AnchorageSlip.Value.ToScaledLength());
            }

            if (tendon.MinCurvatureRadius != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "MinCurvatureRadius", tendon.MinCurvatureRadius.Value.ToScaledLength());
            }

            SetReinforcingElement(tendon, handle);

            ASExporter.RegisterToCache(tendon.EIN, handle);
            
            return handle;
        }

        /// <summary>
        /// No anchor-specific attributes are copied, so SetReinforcingElement supplies everything
        /// the instance receives.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcTendonAnchor tendon)
        {
            var handle = ASExporter.GetHandleFromCache(tendon.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTendonAnchor);

            SetReinforcingElement(tendon, handle);

            ASExporter.RegisterToCache(tendon.EIN, handle);
            
            return handle;
        }

        /// <summary>
        /// Reached directly or from the component dispatch. It passes a null guid to
        /// SetBuildingElement because this overload has no guid parameter.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcBuildingElementPart element)
        {
            var handle = ASExporter.GetHandleFromCache(element.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcBuildingElementPart);

            SetBuildingElement(element, handle, null);

            ASExporter.RegisterToCache(element.EIN, handle);
            
            return handle;
        }

        /// <summary>
        /// Dispatches walls. A standard-case wall is delegated before any plain IfcWall instance is
        /// created, so it never becomes a generic wall here, and the guid is not forwarded to it.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcWall wall, string guid)
        {
            var handle = ASExporter.GetHandleFromCache(wall.EIN);
            if (handle != null)
            {
                return handle;
            }

            if (wall is IfcWallStandardCase)
            {
                return ToIFCAnyHandle((IfcWallStandardCase) wall);
            }
            
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcWall);

            SetBuildingElement(wall, handle, guid);

            ASExporter.RegisterToCache(wall.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Handles standard-case walls. Like the other guid-less overloads, it passes null as the
        /// guid to SetBuildingElement.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcWallStandardCase wall)
        {
            var handle = ASExporter.GetHandleFromCache(wall.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcWallStandardCase);

            SetBuildingElement(wall, handle, null);

            ASExporter.RegisterToCache(wall.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Distribution elements take their inherited attributes from SetElement rather than
        /// SetBuildingElement. Flow and control elements are sent to their own overloads before any
        /// generic instance is made.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcDistributionElement element, string guid)
        {
            var handle = ASExporter.GetHandleFromCache(element.EIN);
            if (handle != null)
            {
                return handle;
            }

            if (element is IfcDistributionFlowElement)
            {
                return ToIFCAnyHandle((IfcDistributionFlowElement)element);
            }

            if (element is IfcDistributionControlElement)
            {
                return ToIFCAnyHandle((IfcDistributionControlElement)element);
            }

            // Only an element that is neither a flow nor a control element reaches this point and
            // uses the caller's guid.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDistributionElement);

            SetElement(element, handle, guid);

            ASExporter.RegisterToCache(element.EIN, handle);
            
            return handle;
        }

        /// <summary>
        /// Nine subtype tests run in this order and the first match delegates. Only an element
        /// matching none of them becomes a generic IfcDistributionFlowElement.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcDistributionFlowElement element)
        {
            var handle = ASExporter.GetHandleFromCache(element.EIN);
            if (handle != null)
            {
                return handle;
            }

            if (element is IfcFlowFitting)
            {
                return ToIFCAnyHandle((IfcFlowFitting)element);
            }

            if (element is IfcFlowSegment)
            {
                return ToIFCAnyHandle((IfcFlowSegment)element);
            }

            if (element is IfcFlowController)
            {
                return ToIFCAnyHandle((IfcFlowController)element);
            }

            if (element is IfcFlowTerminal)
            {
                return ToIFCAnyHandle((IfcFlowTerminal)element);
            }

            if (element is IfcFlowMovingDevice)
            {
                return ToIFCAnyHandle((IfcFlowMovingDevice)element);
            }

            if (element is IfcEnergyConversionDevice)
            {
                return ToIFCAnyHandle((IfcEnergyConversionDevice)element);
            }

            if (element is IfcFlowStorageDevice)
            {
                return ToIFCAnyHandle((IfcFlowStorageDevice)element);
            }

            if (element is IfcFlowTreatmentDevice)
            {
                return ToIFCAnyHandle((IfcFlowTreatmentDevice)element);
            }

            if (element is IfcDistributionChamberElement)
            {
                return ToIFCAnyHandle((IfcDistributionChamberElement)element);
            }

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDistributionFlowElement);

            // There is no guid parameter here, so SetElement receives null for it.
            SetElement(element, handle, null);

            ASExporter.RegisterToCache(element.EIN, handle);
            
            return handle;
        }

        /// <summary>
        /// Flow fittings have no attributes of their own here, so SetElement with a null guid fills
        /// in the rest.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcFlowFitting flow)
        {
            var handle = ASExporter.GetHandleFromCache(flow.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFlowFitting);

            SetElement(flow, handle, null);

            ASExporter.RegisterToCache(flow.EIN, handle);
            
            return handle;
        }

        /// <summary>
        /// Flow segments take the same path as fittings, with only the created entity type
        /// differing.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcFlowSegment flow)
        {
            var handle = ASExporter.GetHandleFromCache(flow.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFlowSegment);

            SetElement(flow, handle, null);

            ASExporter.RegisterToCache(flow.EIN, handle);
            
            return handle;
        }
    }
}
