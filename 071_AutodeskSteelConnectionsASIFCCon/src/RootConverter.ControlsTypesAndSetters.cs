/*
 * Converts IFC2X3 instances from the in-memory P21 model into handles created in
 * ASExporter.EDMFile, through extension methods. Each public ToIFCAnyHandle overload first checks
 * the ASExporter cache, keyed by the instance's EIN. If there is no hit, it creates an entity of
 * the matching IFCEntityType, copies the optional attributes that are present, and registers the
 * new handle under that EIN. The private Set* helpers mirror the IFC inheritance chain: each one
 * writes the attributes its own level declares and then calls the helper for its parent level. The
 * chain always ends in SetRoot, which writes GlobalId, the shared OwnerHistory handle, Name and
 * Description.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB.IFC;
using Revit.IFC.Common.Utility;
using Revit.IFC.Export.Utility;
using Revit.IFC.Common.Enums;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static partial class RootConverter
    {
        #region ToIFCAnyHandle

        /// <summary>
        /// Each of the eight date attributes is passed through SelectConverter and written only
        /// when the result is non-null and has a value, so an unconvertible date leaves that
        /// attribute unset. The duration, float and completion values are unwrapped from the
        /// model's REAL wrapper and written as plain numbers.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcScheduleTimeControl control)
        {
            // The cast to P21Instance is what exposes EIN, the cache key. A hit returns the handle
            // made on an earlier call, so converting the same source instance twice never creates
            // a second entity.
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(((EbInstanceModel.P21Instance)control).EIN);
            if (handle != null)
            {
                return handle;
            }

            // The entity is created before any attribute is known, and the later steps only fill
            // it in. Every attribute whose source value is absent is simply never set on the new
            // handle.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcScheduleTimeControl);

            IFCAnyHandle actualStart = SelectConverter.ToIFCAnyHandle(control.ActualStart);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(actualStart))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "ActualStart", actualStart);
            }

            IFCAnyHandle earlyStart = SelectConverter.ToIFCAnyHandle(control.EarlyStart);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(earlyStart))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "EarlyStart", earlyStart);
            }

            IFCAnyHandle lateStart = SelectConverter.ToIFCAnyHandle(control.LateStart);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(lateStart))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "LateStart", lateStart);
            }

            IFCAnyHandle scheduleStart = SelectConverter.ToIFCAnyHandle(control.ScheduleStart);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(scheduleStart))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "ScheduleStart", scheduleStart);
            }

            IFCAnyHandle actualFinish = SelectConverter.ToIFCAnyHandle(control.ActualFinish);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(actualFinish))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "ActualFinish", actualFinish);
            }

            IFCAnyHandle earlyFinish = SelectConverter.ToIFCAnyHandle(control.EarlyFinish);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(earlyFinish))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "EarlyFinish", earlyFinish);
            }

            IFCAnyHandle lateFinish = SelectConverter.ToIFCAnyHandle(control.LateFinish);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(lateFinish))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "LateFinish", lateFinish);
            }

            IFCAnyHandle scheduleFinish = SelectConverter.ToIFCAnyHandle(control.ScheduleFinish);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(scheduleFinish))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "ScheduleFinish", scheduleFinish);
            }

            // Casting to object forces a reference comparison with null, which bypasses any ==
            // operator overloaded on the wrapped type. Only a present value is then cast to REAL
            // and unwrapped.
            if ((object)control.ScheduleDuration != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "ScheduleDuration", ((EbInstanceModel.REAL)control.ScheduleDuration).Value);
            }

            if ((object)control.ActualDuration != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "ActualDuration", ((EbInstanceModel.REAL)control.ActualDuration).Value);
            }

            if ((object)control.RemainingTime != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "RemainingTime", ((EbInstanceModel.REAL)control.RemainingTime).Value);
            }

            if ((object)control.FreeFloat != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "FreeFloat", ((EbInstanceModel.REAL)control.FreeFloat).Value);
            }

            if ((object)control.TotalFloat != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "TotalFloat", ((EbInstanceModel.REAL)control.TotalFloat).Value);
            }

            // Unlike the numeric fields, IsCritical is written directly from its own Value, with
            // no REAL cast.
            if ((object)control.IsCritical != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "IsCritical", control.IsCritical.Value);
            }

            // StatusTime is a date select, like the start and finish attributes, so it uses the
            // same convert-then-check pattern.
            IFCAnyHandle statusTime = SelectConverter.ToIFCAnyHandle(control.StatusTime);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(statusTime))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "StatusTime", statusTime);
            }

            if ((object)control.StartFloat != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "StartFloat", ((EbInstanceModel.REAL)control.StartFloat).Value);
            }

            if ((object)control.FinishFloat != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "FinishFloat", ((EbInstanceModel.REAL)control.FinishFloat).Value);
            }

            if ((object)control.Completion != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Completion", ((EbInstanceModel.REAL)control.Completion).Value);
            }

            // SetObject writes ObjectType and then the root attributes. No guid is passed, so the
            // GlobalId comes from the source instance.
            SetObject(control, handle);
            // Registration happens only after every attribute has been written. From then on, the
            // lookup at the top of this method returns this handle for the same EIN.
            ASExporter.RegisterToCache(((EbInstanceModel.P21Instance)control).EIN, handle);
            return handle;
        }

        /// <summary>
        /// IfcProcess carries nothing beyond the object-level attributes, so only SetObject fills
        /// the new entity.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcProcess process)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(((EbInstanceModel.P21Instance)process).EIN);
            if (handle != null)
            {
                return handle;
            }

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcProcess);

            SetObject(process, handle);
            ASExporter.RegisterToCache(((EbInstanceModel.P21Instance)process).EIN, handle);
            return handle;
        }

        /// <summary>
        /// Follows the same cache, create, SetObject and register sequence as the IfcProcess
        /// overload.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcResource resource)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(((EbInstanceModel.P21Instance)resource).EIN);
            if (handle != null)
            {
                return handle;
            }

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcResource);

            SetObject(resource, handle);
            ASExporter.RegisterToCache(((EbInstanceModel.P21Instance)resource).EIN, handle);
            return handle;
        }

        /// <summary>
        /// Follows the same sequence for IfcCondition, with only the object-level attributes
        /// written.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcCondition condition)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(((EbInstanceModel.P21Instance)condition).EIN);
            if (handle != null)
            {
                return handle;
            }

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCondition);

            SetObject(condition, handle);
            ASExporter.RegisterToCache(((EbInstanceModel.P21Instance)condition).EIN, handle);
            return handle;
        }

        /// <summary>
        /// This overload accepts any IfcTypeObject but dispatches on the runtime type, so a type
        /// product still gets its RepresentationMaps and Tag.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcTypeObject typeObj)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(((EbInstanceModel.P21Instance)typeObj).EIN);
            if (handle != null)
            {
                return handle;
            }

            // The IfcTypeProduct overload does its own cache lookup and registration. Without this
            // branch, a type product would be exported as a plain IfcTypeObject entity and its
            // product-level attributes would be lost.
            if (typeObj is IFC2X3.IfcTypeProduct)
            {
                return ((IFC2X3.IfcTypeProduct)typeObj).ToIFCAnyHandle();
            }

            // Reached only for type objects that are not type products. SetTypeObject writes
            // ApplicableOccurrence, HasPropertySets and the root attributes.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTypeObject);

            SetTypeObject(typeObj, handle);
            ASExporter.RegisterToCache(((EbInstanceModel.P21Instance)typeObj).EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcTypeProduct product)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(((EbInstanceModel.P21Instance)product).EIN);
            if (handle != null)
            {
                return handle;
            }

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTypeProduct);

            // Each map is converted by OtherConverters, and failed conversions are dropped. For
            // example, three maps with one failure produce a list of two. The attribute is written
            // only if at least one handle survives.
            if (product.RepresentationMaps != null && product.RepresentationMaps.Count > 0)
            {
                List<IFCAnyHandle> representationMaps = new List<IFCAnyHandle>();
                foreach (IFC2X3.IfcRepresentationMap representationMap in product.RepresentationMaps)
                {
                    IFCAnyHandle representationMapHandle = OtherConverters.ToIFCAnyHandle(representationMap);
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(representationMapHandle))
                    {
                        representationMaps.Add(representationMapHandle);
                    }
                }

                if (representationMaps.Count > 0)
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "RepresentationMaps", representationMaps);
                }
            }

            // Tag is unwrapped from the model's STRING wrapper before it is written.
            if ((object)product.Tag != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Tag", ((EbInstanceModel.STRING)product.Tag).Value);
            }

            // Type products go through SetTypeObject, not SetObject, because they take part in the
            // type hierarchy and have no ObjectType attribute.
            SetTypeObject(product, handle);
            ASExporter.RegisterToCache(((EbInstanceModel.P21Instance)product).EIN, handle);
            return handle;
        }
        #endregion

        #region Utilies

        /// <summary>
        /// A non-empty guid argument replaces the source GlobalId. Both null and empty strings fall
        /// back to root.GlobalId. OwnerHistory is the single handle held by ExporterCacheManager
        /// and is written to every entity, while Name and Description are written only when
        /// present.
        /// </summary>
        private static void SetRoot(this IFC2X3.IfcRoot root, IFCAnyHandle handle, string guid = null)
        {
            string globalId = string.IsNullOrEmpty(guid) ? (string)root.GlobalId : guid;
            IFCAnyHandle ownerHistoryHandle = ExporterCacheManager.OwnerHistoryHandle;
            // No Revit element is passed, so SetGlobalId has only the string value to work from.
            ExporterUtil.SetGlobalId(handle, globalId, (Autodesk.Revit.DB.Element)null);
            IFCAnyHandleUtil.SetAttribute(handle, "OwnerHistory", ownerHistoryHandle);
            if ((object)root.Name != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Name", ((EbInstanceModel.STRING)root.Name).Value);
            }
            if ((object)root.Description != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Description", ((EbInstanceModel.STRING)root.Description).Value);
            }
        }

        /// <summary>
        /// Each related object is converted through its own ToIFCAnyHandle, which may create it on
        /// demand or reuse a cached handle. Null or empty results are skipped, and the list is
        /// written only if it ends up non-empty.
        /// </summary>
        private static void SetRelAssigns(this IFC2X3.IfcRelAssigns rel, IFCAnyHandle handle)
        {
            if (rel.RelatedObjects != null && rel.RelatedObjects.Count > 0)
            {
                List<IFCAnyHandle> objs = new List<IFCAnyHandle>();
                foreach (IFC2X3.IfcObjectDefinition obj in rel.RelatedObjects)
                {
                    IFCAnyHandle h = obj.ToIFCAnyHandle();
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(h))
                    {
                        objs.Add(h);
                    }
                }

                if (objs.Count > 0)
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "RelatedObjects", objs);
                }
            }

            if ((object)rel.RelatedObjectsType != null)
            {
                // The enumeration goes through EnumsConverters so that the source enum value
                // becomes the export-side enumeration.
                IFCAnyHandleUtil.SetAttribute(handle, "RelatedObjectsType", EnumsConverters.ToIFCEnumeration(rel.RelatedObjectsType));
            }
            SetRoot(rel, handle);
        }

        /// <summary>
        /// Writes RelatingControl first, then hands over to SetRelAssigns. That helper adds
        /// RelatedObjects, RelatedObjectsType and finally the root attributes.
        /// </summary>
        private static void SetRelAssignsToControl(this IFC2X3.IfcRelAssignsToControl rel, IFCAnyHandle handle)
        {
            if ((object)rel.RelatingControl != null)
            {
                // Converting the control may create it on demand. A schedule time control, for
                // instance, would go through the overload above and be cached there.
                IFCAnyHandle ctrl = rel.RelatingControl.ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(ctrl))
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "RelatingControl", ctrl);
                }
            }
            SetRelAssigns(rel, handle);
        }

        /// <summary>
        /// Converts both sides of the decomposition, the single relating object and the collection
        /// of related objects. Each side is written only when its conversion yields a usable
        /// handle.
        /// </summary>
        private static void SetRelDecomposes(this IFC2X3.IfcRelDecomposes rel, IFCAnyHandle handle)
        {
            if ((object)rel.RelatingObject != null)
            {
                IFCAnyHandle obj = rel.RelatingObject.ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(obj))
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "RelatingObject", obj);
                }
            }

            if (rel.RelatedObjects != null && rel.RelatedObjects.Count > 0)
            {
                List<IFCAnyHandle> objs = new List<IFCAnyHandle>();
                foreach (IFC2X3.IfcObjectDefinition obj in rel.RelatedObjects)
                {
                    IFCAnyHandle h = obj.ToIFCAnyHandle();
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(h))
                    {
                        objs.Add(h);
                    }
                }

                if (objs.Count > 0)
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "RelatedObjects", objs);
                }
            }
            SetRoot(rel, handle);
        }

        /// <summary>
        /// The related objects here are iterated as IfcRoot, so the IfcRoot overload of
        /// ToIFCAnyHandle resolves each one. The other relationship helpers use narrower types.
        /// </summary>
        private static void SetRelAssociates(this IFC2X3.IfcRelAssociates rel, IFCAnyHandle handle)
        {
            if (rel.RelatedObjects != null && rel.RelatedObjects.Count > 0)
            {
                List<IFCAnyHandle> objs = new List<IFCAnyHandle>();
                foreach (IFC2X3.IfcRoot obj in rel.RelatedObjects)
                {
                    IFCAnyHandle h = obj.ToIFCAnyHandle();
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(h))
                    {
                        objs.Add(h);
                    }
                }

                if (objs.Count > 0)
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "RelatedObjects", objs);
                }
            }
            SetRoot(rel, handle);
        }

        /// <summary>
        /// Related objects are iterated as IfcObject and converted the same way as in the other
        /// relationship helpers, dropping failures.
        /// </summary>
        private static void SetRelDefines(this IFC2X3.IfcRelDefines rel, IFCAnyHandle handle)
        {
            if (rel.RelatedObjects != null && rel.RelatedObjects.Count > 0)
            {
                List<IFCAnyHandle> objs = new List<IFCAnyHandle>();
                foreach (IFC2X3.IfcObject obj in rel.RelatedObjects)
                {
                    IFCAnyHandle h = obj.ToIFCAnyHandle();
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(h))
                    {
                        objs.Add(h);
                    }
                }

                if (objs.Count > 0)
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "RelatedObjects", objs);
                }
            }
            SetRoot(rel, handle);
        }

        /// <summary>
        /// The connection geometry goes through ConnectionGeometryConverter. Both elements are cast
        /// to IfcProduct so that the product-level overload converts them.
        /// </summary>
        private static void SetRelConnectsElements(this IFC2X3.IfcRelConnectsElements rel, IFCAnyHandle handle)
        {
            if ((object)rel.ConnectionGeometry != null)
            {
                IFCAnyHandle geom = ConnectionGeometryConverter.ToIFCAnyHandle(rel.ConnectionGeometry);
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(geom))
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "ConnectionGeometry", geom);
                }
            }

            if ((object)rel.RelatingElement != null)
            {
                IFCAnyHandle elem = ((IFC2X3.IfcProduct)rel.RelatingElement).ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(elem))
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "RelatingElement", elem);
                }
            }

            if ((object)rel.RelatedElement != null)
            {
                IFCAnyHandle elem = ((IFC2X3.IfcProduct)rel.RelatedElement).ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(elem))
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "RelatedElement", elem);
                }
            }
            SetRoot(rel, handle);
        }

        /// <summary>
        /// Writes the property definition and then calls SetRelDefines. That helper adds
        /// RelatedObjects and ends in SetRoot, so the whole relationship is filled by this single
        /// call.
        /// </summary>
        private static void SetRelDefinesByProperties(this IFC2X3.IfcRelDefinesByProperties rel, IFCAnyHandle handle)
        {
            if ((object)rel.RelatingPropertyDefinition != null)
            {
                IFCAnyHandle definition = rel.RelatingPropertyDefinition.ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(definition))
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "RelatingPropertyDefinition", definition);
                }
            }
            SetRelDefines(rel, handle);
        }

        /// <summary>
        /// Passes the optional guid through to SetRoot, so callers at the product or element level
        /// can override the exported GlobalId.
        /// </summary>
        private static void SetObject(this IFC2X3.IfcObject obj, IFCAnyHandle handle, string guid = null)
        {
            if ((object)obj.ObjectType != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "ObjectType", ((EbInstanceModel.STRING)obj.ObjectType).Value);
            }
            SetRoot(obj, handle, guid);
        }

        /// <summary>
        /// Placement and representation are each built by their own converter and attached only
        /// when the conversion succeeds. The method then continues to SetObject with the same guid.
        /// </summary>
        private static void SetProduct(this IFC2X3.IfcProduct product, IFCAnyHandle handle, string guid = null)
        {
            if ((object)product.ObjectPlacement != null)
            {
                IFCAnyHandle objectPlacement = ObjectPlacementConverter.ToIFCAnyHandle(product.ObjectPlacement);
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(objectPlacement))
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "ObjectPlacement", objectPlacement);
                }
            }

            if ((object)product.Representation != null)
            {
                IFCAnyHandle representation = ProductRepresentationConverter.ToIFCAnyHandle(product.Representation);
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(representation))
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "Representation", representation);
                }
            }

            SetObject(product, handle, guid);
        }

        /// <summary>
        /// Writes the element-level Tag and then continues to SetProduct, forwarding the guid.
        /// </summary>
        private static void SetElement(this IFC2X3.IfcElement element, IFCAnyHandle handle, string guid = null)
        {
            if ((object)element.Tag != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Tag", ((EbInstanceModel.STRING)element.Tag).Value);
            }
            SetProduct(element, handle, guid);
        }

        /// <summary>
        /// This level adds no attributes of its own and only keeps the chain intact by forwarding
        /// to SetElement with the guid.
        /// </summary>
        private static void SetBuildingElement(this IFC2X3.IfcBuildingElement element, IFCAnyHandle handle, string guid = null)
        {
            SetElement(element, handle, guid);
        }

        /// <summary>
        /// Writes SteelGrade and then calls SetBuildingElement without a guid. Reinforcing elements
        /// therefore always export their source GlobalId.
        /// </summary>
        private static void SetReinforcingElement(this IFC2X3.IfcReinforcingElement element, IFCAnyHandle handle)
        {
            if ((object)element.SteelGrade != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "SteelGrade", ((EbInstanceModel.STRING)element.SteelGrade).Value);
            }
            SetBuildingElement(element, handle);
        }

        /// <summary>
        /// HasPropertySets is checked for null but not for Count. An empty collection produces an
        /// empty list, which the Count check below then skips.
        /// </summary>
        private static void SetTypeObject(this IFC2X3.IfcTypeObject typeObj, IFCAnyHandle handle)
        {
            if ((object)typeObj.ApplicableOccurrence != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "ApplicableOccurrence", ((EbInstanceModel.STRING)typeObj.ApplicableOccurrence).Value);
            }

            if (typeObj.HasPropertySets != null)
            {
                List<IFCAnyHandle> setDefs = new List<IFCAnyHandle>();
                foreach (IFC2X3.IfcPropertySetDefinition setDef in typeObj.HasPropertySets)
                {
                    IFCAnyHandle h = setDef.ToIFCAnyHandle();
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(h))
                    {
                        setDefs.Add(h);
                    }
                }

                if (setDefs.Count > 0)
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "HasPropertySets", setDefs);
                }
            }
            SetRoot(typeObj, handle);
        }

        /// <summary>
        /// Structural members skip the element and building-element levels. After PredefinedType,
        /// the chain goes straight to SetProduct, then SetObject, then SetRoot.
        /// </summary>
        private static void SetStructuralCurveMember(this IFC2X3.IfcStructuralCurveMember member, IFCAnyHandle handle)
        {
            if ((object)member.PredefinedType != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "PredefinedType", EnumsConverters.ToIFCEnumeration(member.PredefinedType));
            }
            SetProduct(member, handle);
        }

        /// <summary>
        /// Thickness is a length, so it goes through Utils.ToScaledLength before it is written.
        /// </summary>
        private static void SetStructuralSurfaceMember(this IFC2X3.IfcStructuralSurfaceMember member, IFCAnyHandle handle)
        {
            if ((object)member.PredefinedType != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "PredefinedType", EnumsConverters.ToIFCEnumeration(member.PredefinedType));
            }

            if ((object)member.Thickness != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Thickness", Utils.ToScaledLength(((EbInstanceModel.REAL)member.Thickness).Value));
            }
            SetProduct(member, handle);
        }

        /// <summary>
        /// The boundary condition is built by BoundaryConditionConverter and attached only when the
        /// result is usable. The method then continues to SetProduct.
        /// </summary>
        private static void SetStructuralConnection(this IFC2X3.IfcStructuralConnection connection, IFCAnyHandle handle)
        {
            if ((object)connection.AppliedCondition != null)
            {
                IFCAnyHandle cond = BoundaryConditionConverter.ToIFCAnyHandle(connection.AppliedCondition);
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(cond))
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "AppliedCondition", cond);
                }
            }
            SetProduct(connection, handle);
        }

        /// <summary>
        /// The applied load comes from StructuralLoadConverter, and GlobalOrLocal goes through
        /// EnumsConverters. Both are optional, and the chain continues to SetProduct.
        /// </summary>
        private static void SetStructuralActivity(this IFC2X3.IfcStructuralActivity activity, IFCAnyHandle handle)
        {
            if ((object)activity.AppliedLoad != null)
            {
                IFCAnyHandle load = StructuralLoadConverter.ToIFCAnyHandle(activity.AppliedLoad);
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(load))
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "AppliedLoad", load);
                }
            }

            if ((object)activity.GlobalOrLocal != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "GlobalOrLocal", EnumsConverters.ToIFCEnumeration(activity.GlobalOrLocal));
            }
            SetProduct(activity, handle);
        }

        /// <summary>
        /// DestabilizingLoad is written from its Value without any wrapper cast. CausedBy is
        /// converted through its own ToIFCAnyHandle before the method delegates to
        /// SetStructuralActivity.
        /// </summary>
        private static void SetStructuralAction(this IFC2X3.IfcStructuralAction action, IFCAnyHandle handle)
        {
            if ((object)action.DestabilizingLoad != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "DestabilizingLoad", action.DestabilizingLoad.Value);
            }

            if ((object)action.CausedBy != null)
            {
                IFCAnyHandle cb = action.CausedBy.ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(cb))
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "CausedBy", cb);
                }
            }
            SetStructuralActivity(action, handle);
        }

        /// <summary>
        /// The full chain for a linear action runs here, then SetStructuralAction,
        /// SetStructuralActivity, SetProduct, SetObject and SetRoot. Each step adds only its own
        /// attributes.
        /// </summary>
        private static void SetStructuralLinearAction(this IFC2X3.IfcStructuralLinearAction action, IFCAnyHandle handle)
        {
            if ((object)action.ProjectedOrTrue != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "ProjectedOrTrue", EnumsConverters.ToIFCEnumeration(action.ProjectedOrTrue));
            }
            SetStructuralAction(action, handle);
        }

        /// <summary>
        /// Matches the linear-action helper line for line; the two differ only in the source type
        /// they accept.
        /// </summary>
        private static void SetStructuralPlanarAction(this IFC2X3.IfcStructuralPlanarAction action, IFCAnyHandle handle)
        {
            if ((object)action.ProjectedOrTrue != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "ProjectedOrTrue", EnumsConverters.ToIFCEnumeration(action.ProjectedOrTrue));
            }
            SetStructuralAction(action, handle);
        }

        #endregion
    }
}
