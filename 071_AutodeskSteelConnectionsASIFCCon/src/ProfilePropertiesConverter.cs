/*
 * Converts profile-property entities into IFC handles in the exporter's EDM file. A handle already
 * cached for the same EIN is reused instead of being created again. The public ToIFCAnyHandle and
 * ToIFCAnyaHandle extensions form a dispatch chain from the base type down to the most specific
 * subtype. Each converter creates the entity of its own type and fills its own attributes. It then
 * calls its parent type's setter, which calls its own parent's, so a handle collects the
 * attributes of every level. The handle is registered in the shared cache under the source EIN
 * only after its attributes are set.
 */
using Autodesk.Revit.DB.IFC;
using EbInstanceModel;
using IFC2X3;
using Revit.IFC.Common.Enums;
using Revit.IFC.Common.Utility;
using Revit.IFC.Export.Exporter;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static class ProfilePropertiesConverter
    {
        /// <summary>
        /// Entry point for any profile-properties entity. It checks the cache, then tests for the
        /// general and rib-plate subtypes. Only an entity of neither type is created as a plain
        /// IfcProfileProperties, carrying just a name and a definition.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcProfileProperties profile)
        {
            // Each subtype converter repeats this lookup, so calling one directly also reuses a
            // cached handle.
            var handle = ASExporter.GetHandleFromCache(profile.EIN);
            if (handle != null)
            {
                return handle;
            }

            // Example: a steel profile passed here goes to the general converter, then
            // ToIFCAnyaHandle for structural, then the steel overload. It ends in the most
            // specific converter.
            if (profile is IfcGeneralProfileProperties)
            {
                return ToIFCAnyHandle((IfcGeneralProfileProperties)profile);
            }

            if (profile is IfcRibPlateProfileProperties)
            {
                return ToIFCAnyHandle((IfcRibPlateProfileProperties)profile);
            }

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcProfileProperties);
            SetProfileProperties(profile, handle);
            // Registration follows the setter, so this handle enters the cache already filled.
            ASExporter.RegisterToCache(profile.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Handles general profiles, and sends structural ones (and through them steel ones)
        /// further down the chain.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcGeneralProfileProperties profile)
        {
            var handle = ASExporter.GetHandleFromCache(profile.EIN);
            if (handle != null)
            {
                return handle;
            }

            if (profile is IfcStructuralProfileProperties)
            {
                return ToIFCAnyaHandle((IfcStructuralProfileProperties)profile);
            }

            // Created with the general profile-properties entity type, then filled with the general
            // attributes plus the name and definition from the base setter.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcGeneralProfileProperties);
            SetGeneralProfileProperties(profile, handle);
            ASExporter.RegisterToCache(profile.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Creates a plain structural entity only for structural profiles that are not steel. Its
        /// handle gets structural, general, name and definition attributes.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyaHandle(this IfcStructuralProfileProperties profile)
        {
            var handle = ASExporter.GetHandleFromCache(profile.EIN);
            if (handle != null)
            {
                return handle;
            }

            if (profile is IfcStructuralSteelProfileProperties)
            {
                return ToIFCAnyaHandle((IfcStructuralSteelProfileProperties)profile);
            }

            handle = IFCAnyHandleUtil.CreateInstance(
                ASExporter.EDMFile,
                IFCEntityType.IfcStructuralProfileProperties);
            SetStructuralProfileProperties(profile, handle);
            ASExporter.RegisterToCache(profile.EIN, handle);

            return handle;
        }

        /// <summary>
        /// The most specific converter in the chain. It sets the four steel-only attributes first,
        /// then relies on the inherited setters for everything else.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyaHandle(this IfcStructuralSteelProfileProperties profile)
        {
            var handle = ASExporter.GetHandleFromCache(profile.EIN);
            if (handle != null)
            {
                return handle;
            }

            handle = IFCAnyHandleUtil.CreateInstance(
                ASExporter.EDMFile,
                IFCEntityType.IfcStructuralSteelProfileProperties);

            // Shear areas are scaled as areas, while the two plastic shape factors are written
            // exactly as given, with no scaling.
            if (profile.ShearAreaZ != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "ShearAreaZ", profile.ShearAreaZ.Value.ToScaledArea());
            }
            if (profile.ShearAreaY != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "ShearAreaY", profile.ShearAreaY.Value.ToScaledArea());
            }
            if (profile.PlasticShapeFactorY != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "PlasticShapeFactorY", profile.PlasticShapeFactorY.Value);
            }
            if (profile.PlasticShapeFactorZ != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "PlasticShapeFactorZ", profile.PlasticShapeFactorZ.Value);
            }

            // SetStructuralProfileProperties chains to the general and base setters. As a result,
            // this handle also receives every structural, general, name and definition attribute
            // present on the source.
            SetStructuralProfileProperties(profile, handle);
            ASExporter.RegisterToCache(profile.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Rib plates sit beside general profiles rather than under them. This converter therefore
        /// calls only the base setter, and its handle never gets general or structural attributes.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRibPlateProfileProperties profile)
        {
            var handle = ASExporter.GetHandleFromCache(profile.EIN);
            if (handle != null)
            {
                return handle;
            }

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRibPlateProfileProperties);

            // Thickness, rib height, rib width and rib spacing are all lengths, so each goes
            // through ToScaledLength. Any null value is simply left unset.
            if (profile.Thickness != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Thickness", profile.Thickness.Value.ToScaledLength());
            }
            if (profile.RibHeight != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "RibHeight", profile.RibHeight.Value.ToScaledLength());
            }
            if (profile.RibWidth != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "RibWidth", profile.RibWidth.Value.ToScaledLength());
            }
            if (profile.RibSpacing != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "RibSpacing", profile.RibSpacing.Value.ToScaledLength());
            }
            if (profile.Direction != null)
            {
                // Direction is turned into its IFC enumeration form rather than written as a raw
                // value.
                IFCAnyHandleUtil.SetAttribute(handle, "Direction", profile.Direction.ToIFCEnumeration());
            }

            SetProfileProperties(profile, handle);
            ASExporter.RegisterToCache(profile.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Base setter shared by every converter here: it sets the profile name and the linked
        /// profile definition, each only when present.
        /// </summary>
        private static void SetProfileProperties(this IfcProfileProperties profile, IFCAnyHandle handle)
        {
            if (profile.ProfileName != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "ProfileName", profile.ProfileName.Value);
            }
            if (profile.ProfileDefinition != null)
            {
                // The definition goes through its own ToIFCAnyHandle. If that yields a null or
                // valueless handle, the attribute is left unset rather than written empty.
                var profileDef = profile.ProfileDefinition.ToIFCAnyHandle();

                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(profileDef))
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "ProfileDefinition", profileDef);
                }
            }
        }

        /// <summary>
        /// Called only by converters of general profiles and their subtypes, after their own
        /// attributes. It ends by delegating to the base setter.
        /// </summary>
        private static void SetGeneralProfileProperties(this IfcGeneralProfileProperties profile, IFCAnyHandle handle)
        {
            if (profile.PhysicalWeight != null)
            {
                // PhysicalWeight is written unscaled. Perimeter and both plate thicknesses are
                // scaled as lengths, and CrossSectionArea as an area.
                IFCAnyHandleUtil.SetAttribute(handle, "PhysicalWeight", profile.PhysicalWeight.Value);
            }
            if (profile.Perimeter != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Perimeter", profile.Perimeter.Value.ToScaledLength());
            }
            if (profile.MinimumPlateThickness != null)
            {
                IFCAnyHandleUtil.SetAttribute(
                    handle,
                    "MinimumPlateThickness",
                    profile.MinimumPlateThickness.Value.ToScaledLength());
            }
            if (profile.MaximumPlateThickness != null)
            {
                IFCAnyHandleUtil.SetAttribute(
                    handle,
                    "MaximumPlateThickness",
                    profile.MaximumPlateThickness.Value.ToScaledLength());
            }
            if (profile.CrossSectionArea != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "CrossSectionArea", profile.CrossSectionArea.Value.ToScaledArea());
            }
            SetProfileProperties(profile, handle);
        }

        /// <summary>
        /// Sets the structural section constants, then hands off to the general setter. A call here
        /// therefore fills every level from structural down to name and definition.
        /// </summary>
        private static void SetStructuralProfileProperties(
            this IfcStructuralProfileProperties profile,
            IFCAnyHandle handle)
        {
            // Torsional constant, the three moments of inertia and the warping constant are
            // written as given, without any scaling.
            if (profile.TorsionalConstantX != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "TorsionalConstantX", profile.TorsionalConstantX.Value);
            }
            if (profile.MomentOfInertiaYZ != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "MomentOfInertiaYZ", profile.MomentOfInertiaYZ.Value);
            }
            if (profile.MomentOfInertiaY != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "MomentOfInertiaY", profile.MomentOfInertiaY.Value);
            }
            if (profile.MomentOfInertiaZ != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "MomentOfInertiaZ", profile.MomentOfInertiaZ.Value);
            }
            if (profile.WarpingConstant != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "WarpingConstant", profile.WarpingConstant.Value);
            }
            // Shear-centre coordinates are positions, so they are scaled as lengths. The shear
            // deformation areas below are scaled as areas.
            if (profile.ShearCentreZ != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "ShearCentreZ", profile.ShearCentreZ.Value.ToScaledLength());
            }
            if (profile.ShearCentreY != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "ShearCentreY", profile.ShearCentreY.Value.ToScaledLength());
            }
            if (profile.ShearDeformationAreaZ != null)
            {
                IFCAnyHandleUtil.SetAttribute(
                    handle,
                    "ShearDeformationAreaZ",
                    profile.ShearDeformationAreaZ.Value.ToScaledArea());
            }
            if (profile.ShearDeformationAreaY != null)
            {
                IFCAnyHandleUtil.SetAttribute(
                    handle,
                    "ShearDeformationAreaY",
                    profile.ShearDeformationAreaY.Value.ToScaledArea());
            }
            if (profile.MaximumSectionModulusY != null)
            {
                // Section moduli, including the torsional one, are scaled as volumes. Each
                // optional value is set only when the source has it.
                IFCAnyHandleUtil.SetAttribute(
                    handle,
                    "MaximumSectionModulusY",
                    profile.MaximumSectionModulusY.Value.ToScaledVolume());
            }
            if (profile.MinimumSectionModulusY != null)
            {
                IFCAnyHandleUtil.SetAttribute(
                    handle,
                    "MinimumSectionModulusY",
                    profile.MinimumSectionModulusY.Value.ToScaledVolume());
            }
            if (profile.MaximumSectionModulusZ != null)
            {
                IFCAnyHandleUtil.SetAttribute(
                    handle,
                    "MaximumSectionModulusZ",
                    profile.MaximumSectionModulusZ.Value.ToScaledVolume());
            }
            if (profile.MinimumSectionModulusZ != null)
            {
                IFCAnyHandleUtil.SetAttribute(
                    handle,
                    "MinimumSectionModulusZ",
                    profile.MinimumSectionModulusZ.Value.ToScaledVolume());
            }
            if (profile.TorsionalSectionModulus != null)
            {
                IFCAnyHandleUtil.SetAttribute(
                    handle,
                    "TorsionalSectionModulus",
                    profile.TorsionalSectionModulus.Value.ToScaledVolume());
            }
            if (profile.CentreOfGravityInX != null)
            {
                // Centre-of-gravity coordinates are scaled as lengths, like the shear-centre ones.
                IFCAnyHandleUtil.SetAttribute(
                    handle,
                    "CentreOfGravityInX",
                    profile.CentreOfGravityInX.Value.ToScaledLength());
            }
            if (profile.CentreOfGravityInY != null)
            {
                IFCAnyHandleUtil.SetAttribute(
                    handle,
                    "CentreOfGravityInY",
                    profile.CentreOfGravityInY.Value.ToScaledLength());
            }

            // Runs last, so the structural attributes above are already in place when the general
            // and base attributes are added.
            SetGeneralProfileProperties(profile, handle);
        }
    }
}
