/*
 * Converts IFC property entities into handles in the exporter's EDM file, keyed by EIN in a shared
 * cache. The base converter sends each property to the complex or the simple converter. The simple
 * converter sends it on to one of six concrete value kinds. Each converter creates its own entity,
 * sets its own attributes, then adds Name and Description through SetProperty before registering
 * the handle. Complex properties convert their children through the base converter. Enumerated
 * values pull in the separate IfcPropertyEnumeration converter for their reference.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.IFC;
using IFC2X3;
using Revit.IFC.Common.Enums;
using Revit.IFC.Common.Utility;
using Revit.IFC.Export.Exporter;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static class PropertyConverter
    {
        /// <summary>
        /// Entry point for any property. A property that is neither complex nor simple is created
        /// as a plain IfcProperty carrying only its name and description.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcProperty property)
        {
            var handle = ASExporter.GetHandleFromCache(property.EIN);
            if (handle != null)
            {
                return handle;
            }

            if (property is IfcComplexProperty)
            {
                return ((IfcComplexProperty)property).ToIFCAnyHandle();
            }

            if (property is IfcSimpleProperty)
            {
                return ((IfcSimpleProperty)property).ToIFCAnyHandle();
            }

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcProperty);
            SetProperty(property, handle);
            ASExporter.RegisterToCache(property.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Creates the complex-property entity, writes the usage name and children, then adds the
        /// common attributes and caches the handle.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcComplexProperty property)
        {
            var handle = ASExporter.GetHandleFromCache(property.EIN);

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcComplexProperty);
            if (property.UsageName != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "UsageName", property.UsageName.Value);
            }

            if (property.HasProperties != null && property.HasProperties.Count > 0)
            {
                var has = new List<IFCAnyHandle>();

                // Each child goes through the base converter, so nested complex properties
                // recurse. A child whose conversion yields a null or valueless handle is dropped.
                foreach (var item in property.HasProperties)
                {
                    var p = item.ToIFCAnyHandle();

                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(p))
                    {
                        has.Add(p);
                    }
                }

                // If the list was null, empty, or lost every child, HasProperties is left unset
                // rather than written empty.
                if (has.Count > 0)
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "HasProperties", has);
                }
            }

            // Common attributes are added after the type-specific ones, followed by cache
            // registration, just as in the other converters here.
            SetProperty(property, handle);
            ASExporter.RegisterToCache(property.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Dispatches to the six concrete simple-property converters in turn. A simple property of
        /// none of these types becomes a plain IfcSimpleProperty with only its name and
        /// description.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcSimpleProperty property)
        {
            var handle = ASExporter.GetHandleFromCache(property.EIN);
            if (handle != null)
            {
                return handle;
            }

            if (property is IfcPropertySingleValue)
            {
                return ((IfcPropertySingleValue)property).ToIFCAnyHandle();
            }

            if (property is IfcPropertyEnumeratedValue)
            {
                return ((IfcPropertyEnumeratedValue)property).ToIFCAnyHandle();
            }

            if (property is IfcPropertyBoundedValue)
            {
                return ((IfcPropertyBoundedValue)property).ToIFCAnyHandle();
            }

            if (property is IfcPropertyTableValue)
            {
                return ((IfcPropertyTableValue)property).ToIFCAnyHandle();
            }

            if (property is IfcPropertyReferenceValue)
            {
                return ((IfcPropertyReferenceValue)property).ToIFCAnyHandle();
            }

            if (property is IfcPropertyListValue)
            {
                return ((IfcPropertyListValue)property).ToIFCAnyHandle();
            }

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSimpleProperty);
            SetProperty(property, handle);
            ASExporter.RegisterToCache(property.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Converts a single-value property. The nominal value's shape depends on what ToIFCData
        /// reports, and the unit is attached when it converts.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPropertySingleValue property)
        {
            var handle = ASExporter.GetHandleFromCache(property.EIN);
            if (handle != null)
            {
                return handle;
            }

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPropertySingleValue);

            bool isSpan = false;
            // The name is read through the IfcProperty view and cast to string. The flag is set
            // only on an exact, case-sensitive match with "Span", and ToIFCData receives it.
            if ("Span" == (string)((IfcProperty)property).Name)
            {
                isSpan = true;
            }

            bool isMultiple;
            var eValue = property.NominalValue.ToIFCData(out isMultiple, isSpan);

            // A null result leaves NominalValue unset. When isMultiple is false only the first
            // element is written, as a single value. Otherwise the whole collection becomes the
            // attribute.
            if (eValue != null)
            {
                if (!isMultiple)
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "NominalValue", eValue.First());
                }
                else
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "NominalValue", eValue);
                }
            }

            // Attached only when the unit converts to a handle with a value. Otherwise the
            // property carries no unit.
            var unit = property.Unit.ToIFCAnyHandle();
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(unit))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Unit", unit);
            }

            SetProperty(property, handle);
            ASExporter.RegisterToCache(property.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Writes the list of enumeration values and, when present, a reference to the enumeration
        /// they are chosen from.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPropertyEnumeratedValue property)
        {
            var handle = ASExporter.GetHandleFromCache(property.EIN);
            if (handle != null)
            {
                return handle;
            }

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPropertyEnumeratedValue);
            Utils.SetMultipleIfcValue(handle, "EnumerationValues", property.EnumerationValues);
            if (property.EnumerationReference != null)
            {
                // The reference goes through the IfcPropertyEnumeration overload further down,
                // which may return a cached handle shared with other properties.
                var reference = property.EnumerationReference.ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(reference))
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "EnumerationReference", reference);
                }
            }

            SetProperty(property, handle);
            ASExporter.RegisterToCache(property.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Writes both bounds through the single-value helper and then the unit, in that order.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPropertyBoundedValue property)
        {
            var handle = ASExporter.GetHandleFromCache(property.EIN);
            if (handle != null)
            {
                return handle;
            }

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPropertyBoundedValue);
            Utils.SetSingleIfcValue(handle, "UpperBoundValue", property.UpperBoundValue);
            Utils.SetSingleIfcValue(handle, "LowerBoundValue", property.LowerBoundValue);
            var unit = property.Unit.ToIFCAnyHandle();
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(unit))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Unit", unit);
            }

            SetProperty(property, handle);
            ASExporter.RegisterToCache(property.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Table values hold two parallel lists, the defining values and the defined values. Each
        /// list, the expression and the two units are written separately.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPropertyTableValue property)
        {
            var handle = ASExporter.GetHandleFromCache(property.EIN);
            if (handle != null)
            {
                return handle;
            }

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPropertyTableValue);
            Utils.SetMultipleIfcValue(handle, "DefiningValues", property.DefiningValues);
            Utils.SetMultipleIfcValue(handle, "DefinedValues", property.DefinedValues);
            if (property.Expression != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Expression", property.Expression.Value);
            }

            // Each unit is set only when its conversion yields a valued handle, so one unit can be
            // present without the other.
            var definUnit = property.DefiningUnit.ToIFCAnyHandle();
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(definUnit))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "DefiningUnit", definUnit);
            }

            var definedUnit = property.DefinedUnit.ToIFCAnyHandle();
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(definedUnit))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "DefinedUnit", definedUnit);
            }

            SetProperty(property, handle);
            ASExporter.RegisterToCache(property.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Writes the usage name and the converted referenced object, then the common attributes.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPropertyReferenceValue property)
        {
            var handle = ASExporter.GetHandleFromCache(property.EIN);
            if (handle != null)
            {
                return handle;
            }

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPropertyReferenceValue);
            if (property.UsageName != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "UsageName", property.UsageName.Value);
            }

            // The referenced object is converted with its own ToIFCAnyHandle. The attribute is set
            // only when that yields a valued handle.
            var propertyReference = property.PropertyReference.ToIFCAnyHandle();
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(propertyReference))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "PropertyReference", propertyReference);
            }

            SetProperty(property, handle);
            ASExporter.RegisterToCache(property.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Writes the list values and the optional unit, then the common attributes.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPropertyListValue property)
        {
            var handle = ASExporter.GetHandleFromCache(property.EIN);
            if (handle != null)
            {
                return handle;
            }

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPropertyListValue);
            Utils.SetMultipleIfcValue(handle, "ListValues", property.ListValues);
            var unit = property.Unit.ToIFCAnyHandle();
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(unit))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Unit", unit);
            }

            SetProperty(property, handle);
            ASExporter.RegisterToCache(property.EIN, handle);

            return handle;
        }

        /// <summary>
        /// Unlike every other converter in this file, this one never calls SetProperty. It sets
        /// Name itself and writes no Description.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPropertyEnumeration property)
        {
            var handle = ASExporter.GetHandleFromCache(property.EIN);
            if (handle != null)
            {
                return handle;
            }

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPropertyEnumeration);

            if (property.Name != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Name", property.Name.Value);
            }
            Utils.SetMultipleIfcValue(handle, "EnumerationValues", property.EnumerationValues);
            var unit = property.Unit.ToIFCAnyHandle();
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(unit))
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Unit", unit);
            }

            ASExporter.RegisterToCache(property.EIN, handle);

            return handle;
        }

        #region Common Attributes

        /// <summary>
        /// Common tail step for the property converters: sets Name and Description, each only when
        /// present.
        /// </summary>
        private static void SetProperty(this IfcProperty property, IFCAnyHandle handle)
        {
            if (property.Name != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Name", property.Name.Value);
            }
            if (property.Description != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Description", property.Description.Value);
            }
        }

        #endregion
    }
}
