/*
 * Converts objects of an in-memory IFC2X3 model into IFCAnyHandle instances in the exporter's
 * output file (ASExporter.EDMFile), covering IfcRoot and the property-definition and relationship
 * branches beneath it. Each overload first looks up the source object's EIN in ASExporter's handle
 * cache and returns any hit, so an object converted once maps to one handle however often it is
 * reached. Overloads for broader types test the runtime type against narrower ones and forward to
 * the matching overload, and only create an instance of their own entity type when no narrower
 * case applies. A created handle gets its type-specific attributes, is then passed to a shared
 * Set* helper, and is registered in the cache under the same EIN before being returned.
 */
using Autodesk.Revit.DB.IFC;
using EbInstanceModel;
using IFC2X3;
using Revit.IFC.Common.Enums;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static partial class RootConverter
    {
        /// <summary>
        /// Entry point for any IfcRoot. The subtype checks run in order and the first match wins,
        /// so an object matching none of the three branches falls through to a plain IfcRoot
        /// instance.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRoot root)
        {
            // A cache hit skips all dispatch. The subtype overloads repeat this lookup with the
            // same EIN key, so a forwarded object is checked again but gives the same result.
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(root.EIN);
            if (handle != null) { return handle; }

            // Each branch returns the narrower overload's handle directly, so the registration at
            // the end of this method is reached only for the fallback instance.
            if (root is IfcPropertyDefinition) { return (root as IfcPropertyDefinition).ToIFCAnyHandle(); }
            if (root is IfcRelationship) { return (root as IfcRelationship).ToIFCAnyHandle(); }
            if (root is IfcObjectDefinition) { return (root as IfcObjectDefinition).ToIFCAnyHandle(); }

            // Fallback for an object that matched none of the known subtypes. Apart from what
            // SetRoot writes, no attributes are set on it here.
            handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRoot);
            SetRoot(root, handle, null);

            // Registering under the EIN makes later calls for the same object return this handle
            // instead of creating a duplicate.
            ASExporter.RegisterToCache(root.EIN, handle);
            return handle;            
        }

        /// <summary>
        /// Dispatches IfcPropertyDefinition. Property set definitions go to their own overload;
        /// anything else becomes a bare IfcPropertyDefinition instance handed to SetRoot.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPropertyDefinition def)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(def.EIN);
            if (handle != null) { return handle; }

            if (def is IfcPropertySetDefinition) { return (def as IfcPropertySetDefinition).ToIFCAnyHandle(); }

            handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPropertyDefinition);
            SetRoot(def, handle, null);

            ASExporter.RegisterToCache(def.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Splits property set definitions into IfcPropertySet and IfcElementQuantity.
        /// IfcPropertySet is tested first, so it wins if both type tests would match.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPropertySetDefinition def)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(def.EIN);
            if (handle != null) { return handle; }

            if (def is IfcPropertySet) { return (def as IfcPropertySet).ToIFCAnyHandle(); }
            if (def is IfcElementQuantity) { return (def as IfcElementQuantity).ToIFCAnyHandle(); }

            handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPropertySetDefinition);
            SetRoot(def, handle, null);

            ASExporter.RegisterToCache(def.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Builds an IfcPropertySet whose HasProperties list holds the converted handles of the
        /// source properties.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPropertySet pset)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(pset.EIN);
            if (handle != null) { return handle; }
            handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPropertySet);

            // A null or empty HasProperties collection leaves the attribute unset rather than
            // writing an empty list.
            if (pset.HasProperties != null && pset.HasProperties.Count > 0)
            {
                var set = new System.Collections.Generic.List<IFCAnyHandle>();
                foreach (IfcProperty p in pset.HasProperties)
                {
                    // Each property is converted through PropertyConverter, and a result that is
                    // null or has no value is dropped. With three source properties of which one
                    // fails, the list written has two entries.
                    IFCAnyHandle property = PropertyConverter.ToIFCAnyHandle(p);
                    if (!global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(property)) { set.Add(property); }
                }
                // If every child conversion failed, the list is empty and the attribute is
                // skipped, the same outcome as an empty source collection.
                if (set.Count > 0) { global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.SetAttribute(handle, "HasProperties", set); }
            }

            // SetRoot runs after the type-specific attribute is set, and cache registration
            // follows only once the whole set has been built.
            SetRoot(pset, handle, null);

            ASExporter.RegisterToCache(pset.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Builds an IfcElementQuantity from its optional method of measurement and its list of
        /// physical quantities.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcElementQuantity quantity)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(quantity.EIN);
            if (handle != null) { return handle; }

            handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcElementQuantity);
            // MethodOfMeasurement is written only when it is present and is a STRING. Any other
            // value type is left out rather than converted.
            if (quantity.MethodOfMeasurement != null && (quantity.MethodOfMeasurement as STRING) != null)
            {
                global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.SetAttribute(handle, "MethodOfMeasurement", (quantity.MethodOfMeasurement as STRING).Value);
            }

            if (quantity.Quantities != null && quantity.Quantities.Count > 0)
            {
                var set = new System.Collections.Generic.List<IFCAnyHandle>();
                foreach (IfcPhysicalQuantity p in quantity.Quantities)
                {
                    // Quantities are converted through PhysicalQuantityConverter with the same
                    // filtering as the properties above. Failed conversions are dropped, and an
                    // empty or all-failed collection leaves Quantities unset.
                    IFCAnyHandle property = PhysicalQuantityConverter.ToIFCAnyHandle(p);
                    if (!global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(property)) { set.Add(property); }
                }
                if (set.Count > 0) { global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.SetAttribute(handle, "Quantities", set); }
            }

            SetRoot(quantity, handle, null);

            ASExporter.RegisterToCache(quantity.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Relationship dispatcher. The five branches are tried in this order and the first type
        /// match decides the overload; an unmatched relationship becomes a plain IfcRelationship
        /// handed to SetRoot.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelationship rel)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(rel.EIN);
            if (handle != null) { return handle; }
    
            if (rel is IfcRelAssigns) { return (rel as IfcRelAssigns).ToIFCAnyHandle(); }
            if (rel is IfcRelDecomposes) { return (rel as IfcRelDecomposes).ToIFCAnyHandle(); }
            if (rel is IfcRelAssociates) { return (rel as IfcRelAssociates).ToIFCAnyHandle(); }
            if (rel is IfcRelDefines) { return (rel as IfcRelDefines).ToIFCAnyHandle(); }
            if (rel is IfcRelConnects) { return (rel as IfcRelConnects).ToIFCAnyHandle(); }

            handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelationship);
            SetRoot(rel, handle, null);

            ASExporter.RegisterToCache(rel.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Assignment dispatcher over six assignment kinds. The fallback IfcRelAssigns is passed to
        /// SetRelAssigns instead of SetRoot, and each specific overload below also ends with
        /// SetRelAssigns or SetRelAssignsToControl.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelAssigns rel)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(rel.EIN);
            if (handle != null) { return handle; }

            if (rel is IfcRelAssignsToProcess) { return (rel as IfcRelAssignsToProcess).ToIFCAnyHandle(); }
            if (rel is IfcRelAssignsToProduct) { return (rel as IfcRelAssignsToProduct).ToIFCAnyHandle(); }
            if (rel is IfcRelAssignsToControl) { return (rel as IfcRelAssignsToControl).ToIFCAnyHandle(); }
            if (rel is IfcRelAssignsToResource) { return (rel as IfcRelAssignsToResource).ToIFCAnyHandle(); }
            if (rel is IfcRelAssignsToActor) { return (rel as IfcRelAssignsToActor).ToIFCAnyHandle(); }
            if (rel is IfcRelAssignsToGroup) { return (rel as IfcRelAssignsToGroup).ToIFCAnyHandle(); }

            handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelAssigns);
            SetRelAssigns(rel, handle);

            ASExporter.RegisterToCache(rel.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelAssignsToProcess rel)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(rel.EIN);
            if (handle != null) { return handle; }

            handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelAssignsToProcess);
            // RelatingProcess is optional here. A null source, or a converted handle that is null
            // or has no value, leaves the attribute unset.
            if (rel.RelatingProcess != null)
            {
                IFCAnyHandle process = rel.RelatingProcess.ToIFCAnyHandle();
                if (!global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(process)) { global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.SetAttribute(handle, "RelatingProcess", process); }
            }

            if (rel.QuantityInProcess != null)
            {
                // QuantityInProcess is converted through OtherConverters rather than the extension
                // overloads in this class, with the same null and no-value filtering.
                IFCAnyHandle quantity = OtherConverters.ToIFCAnyHandle(rel.QuantityInProcess);
                if (!global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(quantity)) { global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.SetAttribute(handle, "QuantityInProcess", quantity); }
            }

            // The type-specific attributes are set before SetRelAssigns, and registration waits
            // until both steps are done.
            SetRelAssigns(rel, handle);

            ASExporter.RegisterToCache(rel.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelAssignsToProduct rel)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(rel.EIN);
            if (handle != null) { return handle; }

            // The relating product is converted through its own ToIFCAnyHandle extension and
            // attached only when that returns a usable handle.
            handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelAssignsToProduct);
            if (rel.RelatingProduct != null) {
                IFCAnyHandle product = rel.RelatingProduct.ToIFCAnyHandle();
                if (!global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(product)) { global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.SetAttribute(handle, "RelatingProduct", product); }
            }

            SetRelAssigns(rel, handle);

            ASExporter.RegisterToCache(rel.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Control assignments branch three ways. Task assignments return from their own overload,
        /// project orders get an IfcRelAssignsToProjectOrder instance, and anything else gets an
        /// IfcRelAssignsToControl; both of the latter share SetRelAssignsToControl and set no
        /// attributes of their own here.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelAssignsToControl rel)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(rel.EIN);
            if (handle != null) { return handle; }

            if (rel is IfcRelAssignsTasks) { return (rel as IfcRelAssignsTasks).ToIFCAnyHandle(); }

            if (rel is IfcRelAssignsToProjectOrder)
            {
                handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelAssignsToProjectOrder);
            }
            else
            {
                handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelAssignsToControl);
            }

            // Applied after the entity type is chosen, so project orders and plain control
            // assignments receive the same attribute handling.
            SetRelAssignsToControl(rel, handle);

            ASExporter.RegisterToCache(rel.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelAssignsTasks rel)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(rel.EIN);
            if (handle != null) { return handle; }

            // Task assignments add an optional TimeForTask before the shared control-assignment
            // step.
            handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelAssignsTasks);
            if (rel.TimeForTask != null)
            {
                IFCAnyHandle schedule = rel.TimeForTask.ToIFCAnyHandle();
                // Unlike the other attribute checks in this file, only a null result is rejected
                // here. A handle that exists but has no value would still be set.
                if (schedule != null) { global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.SetAttribute(handle, "TimeForTask", schedule); }
            }

            SetRelAssignsToControl(rel, handle);

            ASExporter.RegisterToCache(rel.EIN, handle);
            return handle;

        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelAssignsToResource rel)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(rel.EIN);
            if (handle != null) { return handle; }

            // RelatingResource is optional and follows the same convert-then-filter pattern as the
            // relating process and product.
            handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelAssignsToResource);
            if (rel.RelatingResource != null)
            {
                IFCAnyHandle resource = rel.RelatingResource.ToIFCAnyHandle();
                if (!global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(resource)) { global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.SetAttribute(handle, "RelatingResource", resource); }
            }

            SetRelAssigns(rel, handle);

            ASExporter.RegisterToCache(rel.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelAssignsToActor rel)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(rel.EIN);
            if (handle != null) { return handle; }

            // IfcRelOccupiesSpaces only changes the created entity type. Its relating actor and
            // acting role are filled by the same code as a plain actor assignment.
            if (rel is IfcRelOccupiesSpaces)
            {
                handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelOccupiesSpaces);
            }
            else
            {
                handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelAssignsToActor);
            }
            if (rel.RelatingActor != null)
            {
                IFCAnyHandle actor = rel.RelatingActor.ToIFCAnyHandle();
                if (!global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(actor)) { global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.SetAttribute(handle, "RelatingActor", actor); }
            }
            if (rel.ActingRole != null)
            {
                // ActingRole is converted through ActorRoleConverter instead of an extension
                // overload, and is kept only when the result has a value.
                IFCAnyHandle role = ActorRoleConverter.ToIFCAnyHandle(rel.ActingRole);
                if (!global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(role)) { global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.SetAttribute(handle, "ActingRole", role); }

            }
            SetRelAssigns(rel, handle);

            ASExporter.RegisterToCache(rel.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelAssignsToGroup rel)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(rel.EIN);
            if (handle != null) { return handle; }

            // Group assignments carry one optional RelatingGroup, converted and filtered like the
            // other relating objects.
            handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelAssignsToGroup);
            if (rel.RelatingGroup != null)
            {
                IFCAnyHandle resource = rel.RelatingGroup.ToIFCAnyHandle();
                if (!global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(resource)) { global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.SetAttribute(handle, "RelatingGroup", resource); }
            }

            SetRelAssigns(rel, handle);

            ASExporter.RegisterToCache(rel.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Decomposition dispatcher. Aggregates and nests get their own entity types, and any other
        /// decomposition becomes a plain IfcRelDecomposes.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelDecomposes rel)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(rel.EIN);
            if (handle != null) { return handle; }

            if (rel is IfcRelAggregates) { return (rel as IfcRelAggregates).ToIFCAnyHandle(); }
            if (rel is IfcRelNests) { return (rel as IfcRelNests).ToIFCAnyHandle(); }

            handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelDecomposes);
            // All three decomposition kinds share SetRelDecomposes and set no attributes of their
            // own in this file, so they differ only in the entity type created.
            SetRelDecomposes(rel, handle);

            ASExporter.RegisterToCache(rel.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Same steps as the fallback above, using IfcRelAggregates as the entity type. The
        /// repeated cache check covers direct calls that bypass the dispatcher.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelAggregates rel)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(rel.EIN);
            if (handle != null) { return handle; }

            handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelAggregates);
            SetRelDecomposes(rel, handle);

            ASExporter.RegisterToCache(rel.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Mirror of the aggregates overload, creating IfcRelNests instead.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelNests rel)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(rel.EIN);
            if (handle != null) { return handle; }

            handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelNests);
            SetRelDecomposes(rel, handle);

            ASExporter.RegisterToCache(rel.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Association dispatcher over eight association kinds, tested in this order. An unmatched
        /// association becomes a plain IfcRelAssociates handed to SetRelAssociates.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelAssociates rel)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(rel.EIN);
            if (handle != null) { return handle; }

            if (rel is IfcRelAssociatesClassification) { return (rel as IfcRelAssociatesClassification).ToIFCAnyHandle(); }
            if (rel is IfcRelAssociatesDocument) { return (rel as IfcRelAssociatesDocument).ToIFCAnyHandle(); }
            if (rel is IfcRelAssociatesLibrary) { return (rel as IfcRelAssociatesLibrary).ToIFCAnyHandle(); }
            if (rel is IfcRelAssociatesMaterial) { return (rel as IfcRelAssociatesMaterial).ToIFCAnyHandle(); }
            if (rel is IfcRelAssociatesProfileProperties) { return (rel as IfcRelAssociatesProfileProperties).ToIFCAnyHandle(); }
            if (rel is IfcRelAssociatesAppliedValue) { return (rel as IfcRelAssociatesAppliedValue).ToIFCAnyHandle(); }
            if (rel is IfcRelAssociatesApproval) { return (rel as IfcRelAssociatesApproval).ToIFCAnyHandle(); }
            if (rel is IfcRelAssociatesConstraint) { return (rel as IfcRelAssociatesConstraint).ToIFCAnyHandle(); }

            handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelAssociates);
            SetRelAssociates(rel, handle);

            ASExporter.RegisterToCache(rel.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Classification, document, library and material associations share one pattern. Each
        /// converts its relating value through SelectConverter, sets it only when the handle has a
        /// value, and then applies SetRelAssociates.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelAssociatesClassification rel)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(rel.EIN);
            if (handle != null) { return handle; }

            handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelAssociatesClassification);

            // The relating value is converted through SelectConverter rather than an extension
            // overload, and the result is filtered by IsNullOrHasNoValue before use.
            IFCAnyHandle classification = SelectConverter.ToIFCAnyHandle(rel.RelatingClassification);
            if (!global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(classification))
            {
                global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.SetAttribute(handle, "RelatingClassification", classification);
            }

            SetRelAssociates(rel, handle);

            ASExporter.RegisterToCache(rel.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelAssociatesDocument rel)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(rel.EIN);
            if (handle != null) { return handle; }

            handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelAssociatesDocument);

            // As with classifications, an unusable document handle leaves RelatingDocument unset,
            // but the association is still produced and cached.
            IFCAnyHandle document = SelectConverter.ToIFCAnyHandle(rel.RelatingDocument);
            if (!global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(document))
            {
                global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.SetAttribute(handle, "RelatingDocument", document);
            }

            SetRelAssociates(rel, handle);

            ASExporter.RegisterToCache(rel.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelAssociatesLibrary rel)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(rel.EIN);
            if (handle != null) { return handle; }

            handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelAssociatesLibrary);

            // Library references follow the same select-conversion and filtering path as
            // classifications and documents.
            IFCAnyHandle library = SelectConverter.ToIFCAnyHandle(rel.RelatingLibrary);
            if (!global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(library))
            {
                global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.SetAttribute(handle, "RelatingLibrary", library);
            }

            SetRelAssociates(rel, handle);

            ASExporter.RegisterToCache(rel.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcRelAssociatesMaterial rel)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(rel.EIN);
            if (handle != null) { return handle; }

            handle = global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRelAssociatesMaterial);

            // A material association whose material fails to convert is still created, registered
            // and returned, only without RelatingMaterial.
            IFCAnyHandle material = SelectConverter.ToIFCAnyHandle(rel.RelatingMaterial);
            if (!global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(material))
            {
                global::Revit.IFC.Common.Utility.IFCAnyHandleUtil.SetAttribute(handle, "RelatingMaterial", material);
            }

            SetRelAssociates(rel, handle);

            ASExporter.RegisterToCache(rel.EIN, handle);
            return handle;
        }
    }
}
