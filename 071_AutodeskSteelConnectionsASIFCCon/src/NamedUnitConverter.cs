/*
 * Turns IFC2X3 named-unit objects into entity handles in the exporter's output file, and reuses
 * the cached handle for a unit's EIN when one exists. The general overload passes
 * context-dependent, conversion-based and SI units to their own overloads by runtime type, and
 * creates a plain IfcNamedUnit for any other unit. Each overload creates its entity, sets its own
 * attributes, then calls SetNamedUnit for Dimensions and UnitType, and registers the handle under
 * the EIN before returning it.
 */
using Autodesk.Revit.DB.IFC;
using Revit.IFC.Common.Enums;
using Revit.IFC.Common.Utility;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static class NamedUnitConverter
    {
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcNamedUnit unit)
        {
            // Checking the cache first means a unit referenced from several places maps to one
            // entity in the file.
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(unit.EIN);

            if (handle != null)
                return handle;

            // Each subtype overload checks the cache again itself, so delegating here is harmless
            // when the EIN is already cached.
            if (unit is IFC2X3.IfcContextDependentUnit)
                return (unit as IFC2X3.IfcContextDependentUnit).ToIFCAnyHandle();

            if (unit is IFC2X3.IfcConversionBasedUnit)
                return (unit as IFC2X3.IfcConversionBasedUnit).ToIFCAnyHandle();

            if (unit is IFC2X3.IfcSIUnit)
                return (unit as IFC2X3.IfcSIUnit).ToIFCAnyHandle();

            // Reached only when the unit is none of the three subtypes tested above.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcNamedUnit);

            unit.SetNamedUnit(handle);

            // Keyed by EIN, so later calls for this unit return this handle instead of creating
            // another.
            ASExporter.RegisterToCache(unit.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcContextDependentUnit unit)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(unit.EIN);

            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcContextDependentUnit);

            if (unit.Name != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Name", unit.Name.Value);

            unit.SetNamedUnit(handle);

            ASExporter.RegisterToCache(unit.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcConversionBasedUnit unit)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(unit.EIN);

            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcConversionBasedUnit);

            if (unit.Name != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Name", unit.Name.Value);

            if (unit.ConversionFactor != null)
            {
                // If the factor converts to a null or valueless handle, ConversionFactor is left
                // unset.
                IFCAnyHandle factor = unit.ConversionFactor.ToIFCAnyHandle();

                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(factor))
                    IFCAnyHandleUtil.SetAttribute(handle, "ConversionFactor", factor);
            }

            unit.SetNamedUnit(handle);

            ASExporter.RegisterToCache(unit.EIN, handle);

            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcSIUnit unit)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(unit.EIN);

            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSIUnit);

            // Prefix and Name are enumerations here, written through ToIFCEnumeration rather than
            // as a raw Name.Value string.
            if (unit.Prefix != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Prefix", unit.Prefix.ToIFCEnumeration());

            if (unit.Name != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Name", unit.Name.ToIFCEnumeration());

            unit.SetNamedUnit(handle);

            ASExporter.RegisterToCache(unit.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Sets the attributes shared by every named unit; Dimensions is converted and attached
        /// only when it yields a handle with a value.
        /// </summary>
        private static void SetNamedUnit(this IFC2X3.IfcNamedUnit unit, IFCAnyHandle handle)
        {
            if (unit.Dimensions != null)
            {
                IFCAnyHandle dim = unit.Dimensions.ToIFCAnyHandle();

                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(dim))
                    IFCAnyHandleUtil.SetAttribute(handle, "Dimensions", dim);
            }

            if (unit.UnitType != null)
                IFCAnyHandleUtil.SetAttribute(handle, "UnitType", unit.UnitType.ToIFCEnumeration());
        }
    }
}
