/*
 * Turns structural load objects into IFC entity instances created in ASExporter.EDMFile, with one
 * handle per EIN. Every public overload follows the same path. It returns a handle already cached
 * under the object's EIN; otherwise it hands a more specific runtime type down to that type's own
 * overload. Failing that, it creates the entity of the matching type, copies each non-null
 * attribute, adds inherited attributes through the private Set helpers and registers the finished
 * handle under the EIN. The helpers chain upward, so SetStructuralLoadSingleForce and
 * SetStructuralLoadSingleDisplacement both end in SetStructuralLoad, which writes Name. Forces,
 * moments and temperatures are copied unscaled; only translational displacements pass through
 * Utils.ToScaledLength.
 */
using IFC2X3;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.IFC;
using Autodesk.Revit.DB.ExtensibleStorage;
using Revit.IFC.Export.Utility;
using Revit.IFC.Export.Toolkit;
using Revit.IFC.Common.Utility;
using Revit.IFC.Common.Enums;
using Revit.IFC.Export.Exporter;
using EbInstanceModel;
namespace Autodesk.SteelConnections.ASIFC.Converters
{
    /// <summary>
    /// Provides methods to convert IfcStructuralLoad into IFC structured AnyHandle objects.
    /// </summary>
    public static class StructuralLoadConverter
    {
        /// <summary>
        /// Converts IfcStructuralLoad into IFC structured AnyHandle objects.
        /// </summary>
        /// <param name="load">The IfcStructuralLoad to convert.</param>
        /// <returns>The IFCAnyHandle object.</returns>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralLoad load)
        {
            // A load already converted under this EIN gets back its existing handle, so an object
            // referenced from several places maps to one IFC instance rather than to duplicates.
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(load.EIN);
            if (handle != null)
                return handle;

            // The cast makes overload resolution pick the IfcStructuralLoadStatic overload, which
            // dispatches further; without this check a static load passed in as IfcStructuralLoad
            // would be written as a bare IfcStructuralLoad, and its force, displacement or
            // temperature values would be dropped.
            if (load is IfcStructuralLoadStatic)
                return (load as IfcStructuralLoadStatic).ToIFCAnyHandle();

            // Reached only for a load whose runtime type is none of the handled subtypes; such an
            // entity carries just the Name attribute.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralLoad);
            load.SetStructuralLoad(handle);
            // Registration comes after all attributes are written, so a later cache hit on this
            // EIN returns the handle as populated here.
            ASExporter.RegisterToCache(load.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts IfcStructuralLoadStatic into IFC structured AnyHandle objects.
        /// </summary>
        /// <param name="load">The IfcStructuralLoadStatic to convert.</param>
        /// <returns>The IFCAnyHandle object.</returns>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralLoadStatic load)
        {
            // Checked again because this overload can be called directly as well as from the
            // IfcStructuralLoad dispatch.
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(load.EIN);
            if (handle != null)
                return handle;

            // Each recognised subtype goes to its own overload; warping forces and displacement
            // distortions are not tested here because the single-force and single-displacement
            // overloads dispatch them in turn.
            if (load is IfcStructuralLoadSingleForce)
                return (load as IfcStructuralLoadSingleForce).ToIFCAnyHandle();
            if (load is IfcStructuralLoadLinearForce)
                return (load as IfcStructuralLoadLinearForce).ToIFCAnyHandle();
            if (load is IfcStructuralLoadPlanarForce)
                return (load as IfcStructuralLoadPlanarForce).ToIFCAnyHandle();
            if (load is IfcStructuralLoadSingleDisplacement)
                return (load as IfcStructuralLoadSingleDisplacement).ToIFCAnyHandle();
            if (load is IfcStructuralLoadTemperature)
                return (load as IfcStructuralLoadTemperature).ToIFCAnyHandle();

            // Fallback for a static load of no recognised subtype, so only Name is written.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralLoadStatic);
            load.SetStructuralLoad(handle);
            ASExporter.RegisterToCache(load.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts IfcStructuralLoadSingleForce into IFC structured AnyHandle objects.
        /// </summary>
        /// <param name="load">The IfcStructuralLoadSingleForce to convert.</param>
        /// <returns>The IFCAnyHandle object.</returns>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralLoadSingleForce load)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(load.EIN);
            if (handle != null)
                return handle;

            // A warping load is sent on before any entity is created, so it becomes an
            // IfcStructuralLoadSingleForceWarping that carries WarpingMoment as well as the six
            // force and moment components.
            if (load is IfcStructuralLoadSingleForceWarping)
                return (load as IfcStructuralLoadSingleForceWarping).ToIFCAnyHandle();

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralLoadSingleForce);
            // Writes the six force and moment components and then Name; the warping overload uses
            // the same helper.
            load.SetStructuralLoadSingleForce(handle);
            ASExporter.RegisterToCache(load.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts IfcStructuralLoadSingleForceWarping into IFC structured AnyHandle objects.
        /// </summary>
        /// <param name="load">The IfcStructuralLoadSingleForceWarping to convert.</param>
        /// <returns>The IFCAnyHandle object.</returns>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralLoadSingleForceWarping load)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(load.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralLoadSingleForceWarping);
            // WarpingMoment is copied unscaled, and a null value leaves the attribute unset.
            if (load.WarpingMoment != null)
                IFCAnyHandleUtil.SetAttribute(handle, "WarpingMoment", load.WarpingMoment.Value);
            // The warping entity also carries the single-force attributes, so the shared helper
            // fills them after the warping-specific value.
            load.SetStructuralLoadSingleForce(handle);
            ASExporter.RegisterToCache(load.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts IfcStructuralLoadLinearForce into IFC structured AnyHandle objects.
        /// </summary>
        /// <param name="load">The IfcStructuralLoadLinearForce to convert.</param>
        /// <returns>The IFCAnyHandle object.</returns>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralLoadLinearForce load)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(load.EIN);
            if (handle != null)
                return handle;

            // Linear force components are copied as stored, with no unit scaling; for example, a
            // LinearForceZ of -2.5 is written as -2.5, and a null LinearMomentX leaves that
            // attribute absent.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralLoadLinearForce);
            if (load.LinearForceX != null)
                IFCAnyHandleUtil.SetAttribute(handle, "LinearForceX", load.LinearForceX.Value);
            if (load.LinearForceY != null)
                IFCAnyHandleUtil.SetAttribute(handle, "LinearForceY", load.LinearForceY.Value);
            if (load.LinearForceZ != null)
                IFCAnyHandleUtil.SetAttribute(handle, "LinearForceZ", load.LinearForceZ.Value);
            if (load.LinearMomentX != null)
                IFCAnyHandleUtil.SetAttribute(handle, "LinearMomentX", load.LinearMomentX.Value);
            if (load.LinearMomentY != null)
                IFCAnyHandleUtil.SetAttribute(handle, "LinearMomentY", load.LinearMomentY.Value);
            if (load.LinearMomentZ != null)
                IFCAnyHandleUtil.SetAttribute(handle, "LinearMomentZ", load.LinearMomentZ.Value);
            // Only Name is added here; the single-force helper is not used, so no ForceX to
            // MomentZ values are written for this entity.
            load.SetStructuralLoad(handle);
            ASExporter.RegisterToCache(load.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts IfcStructuralLoadPlanarForce into IFC structured AnyHandle objects.
        /// </summary>
        /// <param name="load">The IfcStructuralLoadPlanarForce to convert.</param>
        /// <returns>The IFCAnyHandle object.</returns>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralLoadPlanarForce load)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(load.EIN);
            if (handle != null)
                return handle;

            // Planar force components are copied unscaled, as the linear ones are, and each null
            // component is skipped.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralLoadPlanarForce);
            if (load.PlanarForceX != null)
                IFCAnyHandleUtil.SetAttribute(handle, "PlanarForceX", load.PlanarForceX.Value);
            if (load.PlanarForceY != null)
                IFCAnyHandleUtil.SetAttribute(handle, "PlanarForceY", load.PlanarForceY.Value);
            if (load.PlanarForceZ != null)
                IFCAnyHandleUtil.SetAttribute(handle, "PlanarForceZ", load.PlanarForceZ.Value);
            load.SetStructuralLoad(handle);
            ASExporter.RegisterToCache(load.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts IfcStructuralLoadSingleDisplacement into IFC structured AnyHandle objects.
        /// </summary>
        /// <param name="load">The IfcStructuralLoadSingleDisplacement to convert.</param>
        /// <returns>The IFCAnyHandle object.</returns>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralLoadSingleDisplacement load)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(load.EIN);
            if (handle != null)
                return handle;

            // Distortion loads are dispatched before creation, so the Distortion value is written
            // in addition to the displacement components.
            if (load is IfcStructuralLoadSingleDisplacementDistortion)
                return (load as IfcStructuralLoadSingleDisplacementDistortion).ToIFCAnyHandle();

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralLoadSingleDisplacement);
            // The shared helper fills the displacement components, scaling translations but not
            // rotations, and then writes Name.
            load.SetStructuralLoadSingleDisplacement(handle);
            ASExporter.RegisterToCache(load.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts IfcStructuralLoadSingleDisplacementDistortion into IFC structured AnyHandle objects.
        /// </summary>
        /// <param name="load">The IfcStructuralLoadSingleDisplacementDistortion to convert.</param>
        /// <returns>The IFCAnyHandle object.</returns>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralLoadSingleDisplacementDistortion load)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(load.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralLoadSingleDisplacementDistortion);
            // Distortion is copied unscaled, unlike the translational displacement values the
            // helper writes next.
            if (load.Distortion != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Distortion", load.Distortion.Value);
            // As with warping, the subtype-specific value is written before the inherited
            // displacement components.
            load.SetStructuralLoadSingleDisplacement(handle);
            ASExporter.RegisterToCache(load.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts IfcStructuralLoadTemperature into IFC structured AnyHandle objects.
        /// </summary>
        /// <param name="load">The IfcStructuralLoadTemperature to convert.</param>
        /// <returns>The IFCAnyHandle object.</returns>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralLoadTemperature load)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(load.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralLoadTemperature);
            // Temperature differences are copied as given; DeltaT_Constant, DeltaT_Y and DeltaT_Z
            // are each optional and skipped when null.
            if (load.DeltaT_Constant != null)
                IFCAnyHandleUtil.SetAttribute(handle, "DeltaT_Constant", load.DeltaT_Constant.Value);
            if (load.DeltaT_Y != null)
                IFCAnyHandleUtil.SetAttribute(handle, "DeltaT_Y", load.DeltaT_Y.Value);
            if (load.DeltaT_Z != null)
                IFCAnyHandleUtil.SetAttribute(handle, "DeltaT_Z", load.DeltaT_Z.Value);
            load.SetStructuralLoad(handle);
            ASExporter.RegisterToCache(load.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Set the structural load.
        /// </summary>
        /// <param name="load">The load object.</param>
        /// <param name="handle">The handle.</param>
        private static void SetStructuralLoad(this IfcStructuralLoad load, IFCAnyHandle handle)
        {
            // Called at the end of every overload's chain, so Name is written once per handle, and
            // only when the load has one.
            if (load.Name != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Name", load.Name.Value);
        }

        /// <summary>
        /// Set the structural load single force.
        /// </summary>
        /// <param name="load">The load object.</param>
        /// <param name="handle">The handle.</param>
        private static void SetStructuralLoadSingleForce(this IfcStructuralLoadSingleForce load, IFCAnyHandle handle)
        {
            // These six components are shared by plain and warping single forces, and each null
            // component is skipped.
            if (load.ForceX != null)
                IFCAnyHandleUtil.SetAttribute(handle, "ForceX", load.ForceX.Value);
            if (load.ForceY != null)
                IFCAnyHandleUtil.SetAttribute(handle, "ForceY", load.ForceY.Value);
            if (load.ForceZ != null)
                IFCAnyHandleUtil.SetAttribute(handle, "ForceZ", load.ForceZ.Value);
            if (load.MomentX != null)
                IFCAnyHandleUtil.SetAttribute(handle, "MomentX", load.MomentX.Value);
            if (load.MomentY != null)
                IFCAnyHandleUtil.SetAttribute(handle, "MomentY", load.MomentY.Value);
            if (load.MomentZ != null)
                IFCAnyHandleUtil.SetAttribute(handle, "MomentZ", load.MomentZ.Value);
            load.SetStructuralLoad(handle);
        }

        /// <summary>
        /// Set the structural load single displacement.
        /// </summary>
        /// <param name="load">The load object.</param>
        /// <param name="handle">The handle.</param>
        private static void SetStructuralLoadSingleDisplacement(this IfcStructuralLoadSingleDisplacement load, IFCAnyHandle handle)
        {
            // Translations pass through Utils.ToScaledLength while the rotations below are written
            // as stored; for example, a DisplacementX of 5 is written as ToScaledLength(5), and a
            // RotationalDisplacementRX of 0.01 is written as 0.01.
            if (load.DisplacementX != null)
                IFCAnyHandleUtil.SetAttribute(handle, "DisplacementX", Utils.ToScaledLength(load.DisplacementX.Value));
            if (load.DisplacementY != null)
                IFCAnyHandleUtil.SetAttribute(handle, "DisplacementY", Utils.ToScaledLength(load.DisplacementY.Value));
            if (load.DisplacementZ != null)
                IFCAnyHandleUtil.SetAttribute(handle, "DisplacementZ", Utils.ToScaledLength(load.DisplacementZ.Value));
            if (load.RotationalDisplacementRX != null)
                IFCAnyHandleUtil.SetAttribute(handle, "RotationalDisplacementRX", load.RotationalDisplacementRX.Value);
            if (load.RotationalDisplacementRY != null)
                IFCAnyHandleUtil.SetAttribute(handle, "RotationalDisplacementRY", load.RotationalDisplacementRY.Value);
            if (load.RotationalDisplacementRZ != null)
                IFCAnyHandleUtil.SetAttribute(handle, "RotationalDisplacementRZ", load.RotationalDisplacementRZ.Value);
            load.SetStructuralLoad(handle);
        }
    }
}
