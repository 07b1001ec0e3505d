/*
 * Converts IFC2X3 physical-quantity objects from the in-memory model into entity handles in
 * ASExporter.EDMFile, one handle per source object. Each ToIFCAnyHandle overload first looks up
 * the object's EIN in the ASExporter cache and returns any handle it finds, so a quantity reached
 * from several places maps to one entity. The general overloads pick a more specific overload by
 * runtime type. The leaf overloads create the entity, copy their single measured value, then call
 * the shared setters, which copy Unit, Name and Description. A new handle is registered under its
 * EIN only after its attributes are set.
 */
using Autodesk.Revit.DB.IFC;
using EbInstanceModel;
using IFC2X3;
using Revit.IFC.Common.Enums;
using Revit.IFC.Common.Utility;
using System.Collections.Generic;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static class PhysicalQuantityConverter
    {
        /// <summary>
        /// Entry point for any quantity. Type checks send simple and complex quantities to their
        /// own overloads, which do their own caching. Only an object that is neither falls through
        /// to a bare IfcPhysicalQuantity that carries just Name and Description.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPhysicalQuantity quantity)
        {
            // A cache hit returns before any type check, so the same EIN always yields the first
            // handle created for it.
            var handle = ASExporter.GetHandleFromCache(quantity.EIN);
            if (handle != null)
            {
                return handle;
            }
            if (quantity is IfcPhysicalSimpleQuantity)
            {
                return ((IfcPhysicalSimpleQuantity)quantity).ToIFCAnyHandle();
            }
            if (quantity is IfcPhysicalComplexQuantity)
            {
                return ((IfcPhysicalComplexQuantity)quantity).ToIFCAnyHandle();
            }
            // Fallback for a quantity that matches neither branch above; only the shared Name and
            // Description are copied onto the new entity.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPhysicalQuantity);
            quantity.SetPhysicalQuantity(handle);
            ASExporter.RegisterToCache(quantity.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Tests the six concrete simple-quantity kinds in turn. An unmatched subtype becomes a
        /// plain IfcPhysicalSimpleQuantity with only Unit, Name and Description set.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPhysicalSimpleQuantity quantity)
        {
            var handle = ASExporter.GetHandleFromCache(quantity.EIN);
            if (handle != null)
            {
                return handle;
            }
            if (quantity is IfcQuantityLength)
            {
                return ((IfcQuantityLength)quantity).ToIFCAnyHandle();
            }
            if (quantity is IfcQuantityArea)
            {
                return ((IfcQuantityArea)quantity).ToIFCAnyHandle();
            }
            if (quantity is IfcQuantityVolume)
            {
                return ((IfcQuantityVolume)quantity).ToIFCAnyHandle();
            }
            if (quantity is IfcQuantityCount)
            {
                return ((IfcQuantityCount)quantity).ToIFCAnyHandle();
            }
            if (quantity is IfcQuantityWeight)
            {
                return ((IfcQuantityWeight)quantity).ToIFCAnyHandle();
            }
            if (quantity is IfcQuantityTime)
            {
                return ((IfcQuantityTime)quantity).ToIFCAnyHandle();
            }
            // Reached only when none of the six type checks matched.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPhysicalSimpleQuantity);
            quantity.SetPhysicalSimpleQuantity(handle);
            ASExporter.RegisterToCache(quantity.EIN, handle);
            return handle;
        }
        public static IFCAnyHandle ToIFCAnyHandle(this IfcQuantityLength quantity)
        {
            var handle = ASExporter.GetHandleFromCache(quantity.EIN);
            if (handle != null)
            {
                return handle;
            }
            // The length is written only when present, and a null LengthValue leaves the attribute
            // unset. The area, volume, count, weight and time overloads below follow the same
            // pattern with their own attribute name.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcQuantityLength);
            if (quantity.LengthValue != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "LengthValue", ((REAL)quantity.LengthValue).Value);
            }
            // Unit, Name and Description are copied before the handle is cached, so a later cache
            // hit returns a complete entity.
            quantity.SetPhysicalSimpleQuantity(handle);
            ASExporter.RegisterToCache(quantity.EIN, handle);
            return handle;
        }
        public static IFCAnyHandle ToIFCAnyHandle(this IfcQuantityArea quantity)
        {
            var handle = ASExporter.GetHandleFromCache(quantity.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcQuantityArea);
            if (quantity.AreaValue != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "AreaValue", ((REAL)quantity.AreaValue).Value);
            }
            quantity.SetPhysicalSimpleQuantity(handle);
            ASExporter.RegisterToCache(quantity.EIN, handle);
            return handle;
        }
        public static IFCAnyHandle ToIFCAnyHandle(this IfcQuantityVolume quantity)
        {
            var handle = ASExporter.GetHandleFromCache(quantity.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcQuantityVolume);
            if (quantity.VolumeValue != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "VolumeValue", ((REAL)quantity.VolumeValue).Value);
            }
            quantity.SetPhysicalSimpleQuantity(handle);
            ASExporter.RegisterToCache(quantity.EIN, handle);
            return handle;
        }
        public static IFCAnyHandle ToIFCAnyHandle(this IfcQuantityCount quantity)
        {
            var handle = ASExporter.GetHandleFromCache(quantity.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcQuantityCount);
            if (quantity.CountValue != null)
            {
                // CountValue is read through the REAL wrapper, the same way as the measured values
                // in the other overloads.
                IFCAnyHandleUtil.SetAttribute(handle, "CountValue", ((REAL)quantity.CountValue).Value);
            }
            quantity.SetPhysicalSimpleQuantity(handle);
            ASExporter.RegisterToCache(quantity.EIN, handle);
            return handle;
        }
        public static IFCAnyHandle ToIFCAnyHandle(this IfcQuantityWeight quantity)
        {
            var handle = ASExporter.GetHandleFromCache(quantity.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcQuantityWeight);
            if (quantity.WeightValue != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "WeightValue", ((REAL)quantity.WeightValue).Value);
            }
            quantity.SetPhysicalSimpleQuantity(handle);
            ASExporter.RegisterToCache(quantity.EIN, handle);
            return handle;
        }
        public static IFCAnyHandle ToIFCAnyHandle(this IfcQuantityTime quantity)
        {
            var handle = ASExporter.GetHandleFromCache(quantity.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcQuantityTime);
            if (quantity.TimeValue != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "TimeValue", ((REAL)quantity.TimeValue).Value);
            }
            quantity.SetPhysicalSimpleQuantity(handle);
            ASExporter.RegisterToCache(quantity.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Builds a grouped quantity. Its members are converted first, then Discrimination, Quality
        /// and Usage are copied, and finally Name and Description. No Unit is set, because
        /// SetPhysicalQuantity is called directly.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPhysicalComplexQuantity quantity)
        {
            var handle = ASExporter.GetHandleFromCache(quantity.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPhysicalComplexQuantity);
            // A null or empty member collection skips member conversion, and HasQuantities is left
            // unset.
            if (quantity.HasQuantities != null && quantity.HasQuantities.Count > 0)
            {
                var hasQuantities = new List<IFCAnyHandle>();
                foreach (IfcPhysicalQuantity item in quantity.HasQuantities)
                {
                    // Each member goes through the general overload, so a nested complex quantity
                    // recurses and a member that is already exported reuses its cached handle.
                    var curquantity = item.ToIFCAnyHandle();
                    // A member that converts to a null or valueless handle is dropped instead of
                    // being added to the list.
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(curquantity))
                    {
                        hasQuantities.Add(curquantity);
                    }
                }
                // If no member produced a usable handle, HasQuantities stays unset rather than
                // being written as an empty list.
                if (hasQuantities.Count > 0)
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "HasQuantities", (IList<IFCAnyHandle>)hasQuantities);
                }
            }
            // Each of these text attributes is copied only when it is non-null and its string is
            // non-empty.
            if (quantity.Discrimination != null && !string.IsNullOrEmpty(((STRING)quantity.Discrimination).Value))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Discrimination", ((STRING)quantity.Discrimination).Value);
            }
            if (quantity.Quality != null && !string.IsNullOrEmpty(((STRING)quantity.Quality).Value))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Quality", ((STRING)quantity.Quality).Value);
            }
            if (quantity.Usage != null && !string.IsNullOrEmpty(((STRING)quantity.Usage).Value))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Usage", ((STRING)quantity.Usage).Value);
            }
            quantity.SetPhysicalQuantity(handle);
            // The handle is registered only after the members are converted, so this quantity's
            // EIN is not yet in the cache while the member loop runs.
            ASExporter.RegisterToCache(quantity.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Copies the two attributes that every quantity kind shares. A null wrapper or an empty
        /// string skips the attribute, leaving it unset.
        /// </summary>
        static void SetPhysicalQuantity(this IfcPhysicalQuantity quantity, IFCAnyHandle handle)
        {
            if (quantity.Name != null && !string.IsNullOrEmpty(((STRING)quantity.Name).Value))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Name", ((STRING)quantity.Name).Value);
            }
            if (quantity.Description != null && !string.IsNullOrEmpty(((STRING)quantity.Description).Value))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Description", ((STRING)quantity.Description).Value);
            }
        }
        /// <summary>
        /// Sets Unit, then delegates to SetPhysicalQuantity, so one call gives a simple quantity
        /// its Unit, Name and Description.
        /// </summary>
        static void SetPhysicalSimpleQuantity(this IfcPhysicalSimpleQuantity quantity, IFCAnyHandle handle)
        {
            if (quantity.Unit != null)
            {
                // The unit is converted by its own ToIFCAnyHandle, and a null or valueless result
                // leaves Unit unset.
                var unit = quantity.Unit.ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(unit))
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "Unit", unit);
                }
            }
            quantity.SetPhysicalQuantity(handle);
        }
    }
}
