/*
 * Converts IFC2X3 model objects into instances in the export file held by ASExporter.EDMFile, with
 * one extension method per entity type and a helper that maps a numeric logical onto IFCLogical.
 * Most converters follow the same path. They look the object's EIN up in the exporter cache and
 * return any handle found; otherwise they create an instance of the matching IFC entity, copy each
 * attribute that is present, and register the new handle under the EIN before returning it. Nested
 * objects are converted by calling the matching overload, so one top-level call can build a whole
 * tree of instances, and the cache makes a shared sub-object map to a single handle. Collections
 * are converted element by element, dropping results that are null or have no value, and an
 * attribute whose resulting list is empty is left unset.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.IFC;
using Revit.IFC.Common.Enums;
using Revit.IFC.Common.Utility;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static partial class OtherConverters
    {
        /// <summary>
        /// Maps the wrapped number onto the three IFC logical states. A null wrapper gives Unknown,
        /// 0 gives False, 1 gives True, and any other number also gives Unknown. For example, a
        /// Value of 2 or -1 yields Unknown rather than raising, so callers can pass the result
        /// straight to SetAttribute.
        /// </summary>
        public static IFCLogical ToIFCLogical(this EbInstanceModel.LOGICAL value)
        {
            if(value != null)
            {
                // Only the exact values 0 and 1 are meaningful here; every other value falls into
                // the final else and becomes Unknown.
                if(value.Value == 0)
                    return IFCLogical.False;
                else if(value.Value == 1)
                    return IFCLogical.True;
                else
                    return IFCLogical.Unknown;
            }
            else
                return IFCLogical.Unknown;            
        }

        /// <summary>
        /// Converts a repeat factor. The cache is consulted first, keyed by EIN, so a factor
        /// referenced from several places becomes one instance in the file, and a new
        /// IfcOneDirectionRepeatFactor is created only on a miss.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcOneDirectionRepeatFactor factor) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(factor.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcOneDirectionRepeatFactor);
            #region Optional fields
            // RepeatFactor is itself converted through another overload. The attribute is set only
            // when that conversion yields a handle with a value, so an empty result leaves the
            // slot unset instead of writing a null reference.
            if(factor.RepeatFactor != null)
            {
                IFCAnyHandle item = factor.RepeatFactor.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                    IFCAnyHandleUtil.SetAttribute(handle, "RepeatFactor", item); 
            }
            #endregion

            // Registration comes after every attribute, including nested conversions, has been
            // set. Until then a lookup for the same EIN misses, so the cache only answers for
            // conversions that have finished.
            ASExporter.RegisterToCache(factor.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Builds an IfcUnitAssignment whose Units attribute lists the converted handles of the
        /// source units, keeping their original order.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcUnitAssignment unit) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(unit.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcUnitAssignment);
            #region Optional fields
            // A null or empty Units collection skips the whole block, leaving Units unset on the
            // new instance.
            if((unit.Units != null) && (unit.Units.Count > 0))
            {
                List<IFCAnyHandle> list = new List<IFCAnyHandle>();
                // Each unit goes through the IfcUnit overload. A unit whose handle is null or has
                // no value is dropped, so three source units with one unconvertible entry become a
                // two-element list.
                foreach(IFC2X3.IfcUnit v in unit.Units)
                {
                    IFCAnyHandle item = v.ToIFCAnyHandle();
                    if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                        list.Add(item);
                }
                // The list is written only when something survived the filter, so an assignment
                // whose units all failed carries no Units attribute rather than an empty
                // aggregate.
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "Units", list);
            }
            #endregion

            ASExporter.RegisterToCache(unit.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Builds an IfcDerivedUnit from its element list plus the optional unit type and
        /// user-defined type, with the same cache-first, register-last flow as the other
        /// converters.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcDerivedUnit unit) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(unit.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDerivedUnit);
            #region Optional fields
            // Elements follow the collection pattern: each IfcDerivedUnitElement is converted by
            // the overload below, empty results are dropped, and an all-empty result leaves
            // Elements unset.
            if((unit.Elements != null) && (unit.Elements.Count > 0))
            {
                List<IFCAnyHandle> list = new List<IFCAnyHandle>();
                foreach(IFC2X3.IfcDerivedUnitElement v in unit.Elements)
                {
                    IFCAnyHandle item = v.ToIFCAnyHandle();
                    if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                        list.Add(item);
                }
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "Elements", list);
            }
            // UnitType is an enumeration and goes through ToIFCEnumeration. UserDefinedType is a
            // wrapped value and is written as its raw Value.
            if(unit.UnitType != null)
                IFCAnyHandleUtil.SetAttribute(handle, "UnitType", unit.UnitType.ToIFCEnumeration()); 
            if(unit.UserDefinedType != null)
                IFCAnyHandleUtil.SetAttribute(handle, "UserDefinedType", unit.UserDefinedType.Value); 
            #endregion

            ASExporter.RegisterToCache(unit.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Converts one factor of a derived unit: the referenced unit and the exponent applied to
        /// it.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcDerivedUnitElement unit) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(unit.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDerivedUnitElement);
            #region Optional fields
            // The nested Unit is converted through its own overload and attached only when the
            // result has a value.
            if(unit.Unit != null)
            {
                IFCAnyHandle item = unit.Unit.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                    IFCAnyHandleUtil.SetAttribute(handle, "Unit", item); 
            }
            // Exponent is copied as its raw Value with no range check, so a negative exponent such
            // as -2 is written exactly as given.
            if(unit.Exponent != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Exponent", unit.Exponent.Value); 
            #endregion

            ASExporter.RegisterToCache(unit.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Builds a classification notation from its facets, preserving their order in the
        /// NotationFacets list.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcClassificationNotation clas) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(clas.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcClassificationNotation);
            #region Optional fields
            if((clas.NotationFacets != null) && (clas.NotationFacets.Count > 0))
            {
                List<IFCAnyHandle> list = new List<IFCAnyHandle>();
                foreach(IFC2X3.IfcClassificationNotationFacet v in clas.NotationFacets)
                {
                    // Each facet is converted by the IfcClassificationNotationFacet overload that
                    // follows; facets yielding no usable handle are skipped.
                    IFCAnyHandle item = v.ToIFCAnyHandle();
                    if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                        list.Add(item);
                }
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "NotationFacets", list);
            }
            #endregion

            ASExporter.RegisterToCache(clas.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Converts a single notation facet, whose only attribute is NotationValue, copied as its
        /// raw Value when present.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcClassificationNotationFacet notation) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(notation.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcClassificationNotationFacet);
            #region Optional fields
            if(notation.NotationValue != null)
                IFCAnyHandleUtil.SetAttribute(handle, "NotationValue", notation.NotationValue.Value); 
            #endregion

            ASExporter.RegisterToCache(notation.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Builds an IfcDocumentInformation with identification strings, related references,
        /// descriptive strings, an owner, several date and time values, an electronic format and
        /// two enumerations.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcDocumentInformation doc) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(doc.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDocumentInformation);
            // These three attributes sit outside the optional region but are still guarded by null
            // checks, so a missing DocumentId, Name or Description simply leaves that attribute
            // unset.
            if(doc.DocumentId != null)
                IFCAnyHandleUtil.SetAttribute(handle, "DocumentId", doc.DocumentId.Value);
            if(doc.Name != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Name", doc.Name.Value);
            if(doc.Description != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Description", doc.Description.Value);

            #region Optional fields
            // Document references are converted one by one in source order; an empty result list
            // leaves DocumentReferences unset.
            if((doc.DocumentReferences != null) && (doc.DocumentReferences.Count > 0))
            {
                List<IFCAnyHandle> list = new List<IFCAnyHandle>();
                foreach(IFC2X3.IfcDocumentReference v in doc.DocumentReferences)
                {
                    IFCAnyHandle item = v.ToIFCAnyHandle();
                    if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                        list.Add(item);
                }
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "DocumentReferences", list);
            }
            // Purpose, IntendedUse, Scope and Revision are plain wrapped strings, each written as
            // its raw Value only when the wrapper is non-null.
            if(doc.Purpose != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Purpose", doc.Purpose.Value); 
            if(doc.IntendedUse != null)
                IFCAnyHandleUtil.SetAttribute(handle, "IntendedUse", doc.IntendedUse.Value); 
            if(doc.Scope != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Scope", doc.Scope.Value); 
            if(doc.Revision != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Revision", doc.Revision.Value); 
            // DocumentOwner is converted directly, and its handle is attached only when it is
            // non-null and has a value.
            IFCAnyHandle handle14 = doc.DocumentOwner.ToIFCAnyHandle();
            if(!IFCAnyHandleUtil.IsNullOrHasNoValue(handle14))
                IFCAnyHandleUtil.SetAttribute(handle, "DocumentOwner", handle14); 
            // Each date and time field is converted through its own overload and set only when
            // that produces a handle with a value. A missing or empty CreationTime therefore does
            // not affect LastRevisionTime, ValidFrom or ValidUntil.
            if(doc.CreationTime != null)
            {
                IFCAnyHandle item = doc.CreationTime.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                    IFCAnyHandleUtil.SetAttribute(handle, "CreationTime", item); 
            }
            if(doc.LastRevisionTime != null)
            {
                IFCAnyHandle item = doc.LastRevisionTime.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                    IFCAnyHandleUtil.SetAttribute(handle, "LastRevisionTime", item); 
            }
            // ElectronicFormat goes through the IfcDocumentElectronicFormat overload defined in
            // this class, which shares the same cache, so documents with the same format object
            // share one instance.
            if(doc.ElectronicFormat != null)
            {
                IFCAnyHandle item = doc.ElectronicFormat.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                    IFCAnyHandleUtil.SetAttribute(handle, "ElectronicFormat", item); 
            }
            if(doc.ValidFrom != null)
            {
                IFCAnyHandle item = doc.ValidFrom.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                    IFCAnyHandleUtil.SetAttribute(handle, "ValidFrom", item); 
            }
            if(doc.ValidUntil != null)
            {
                IFCAnyHandle item = doc.ValidUntil.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                    IFCAnyHandleUtil.SetAttribute(handle, "ValidUntil", item); 
            }
            // Confidentiality and Status are enumerations and are written through ToIFCEnumeration
            // rather than as raw values.
            if(doc.Confidentiality != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Confidentiality", doc.Confidentiality.ToIFCEnumeration()); 
            if(doc.Status != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Status", doc.Status.ToIFCEnumeration()); 
            #endregion

            // The handle is registered only now, after all nested conversions above have finished.
            ASExporter.RegisterToCache(doc.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Converts a document's electronic format. FileExtension, MimeContentType and MimeSubtype
        /// are each written as raw strings when their wrappers are non-null.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcDocumentElectronicFormat format) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(format.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDocumentElectronicFormat);
            #region Optional fields
            if(format.FileExtension != null)
                IFCAnyHandleUtil.SetAttribute(handle, "FileExtension", format.FileExtension.Value); 
            if(format.MimeContentType != null)
                IFCAnyHandleUtil.SetAttribute(handle, "MimeContentType", format.MimeContentType.Value); 
            if(format.MimeSubtype != null)
                IFCAnyHandleUtil.SetAttribute(handle, "MimeSubtype", format.MimeSubtype.Value); 
            #endregion

            ASExporter.RegisterToCache(format.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Converts a calendar date by copying the day, month and year components that are present.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcCalendarDate date) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(date.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCalendarDate);
            #region Optional fields
            // The components are written as given with no validation, so day 31 with month 2
            // passes through unchanged, and a date with only YearComponent set gets only that
            // attribute.
            if(date.DayComponent != null)
                IFCAnyHandleUtil.SetAttribute(handle, "DayComponent", date.DayComponent.Value); 
            if(date.MonthComponent != null)
                IFCAnyHandleUtil.SetAttribute(handle, "MonthComponent", date.MonthComponent.Value); 
            if(date.YearComponent != null)
                IFCAnyHandleUtil.SetAttribute(handle, "YearComponent", date.YearComponent.Value); 
            #endregion

            ASExporter.RegisterToCache(date.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Creates the font instance with no attributes copied and caches it immediately, so every
        /// later call with the same EIN returns this same handle.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcExternallyDefinedTextFont font) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(font.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcExternallyDefinedTextFont);

            ASExporter.RegisterToCache(font.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Builds library information from name, version, publisher, version date and a list of
        /// library references.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcLibraryInformation information) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(information.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcLibraryInformation);
            #region Optional fields
            if(information.Name != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Name", information.Name.Value); 
            if(information.Version != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Version", information.Version.Value); 
            // The publisher is converted directly, and its handle is attached only when it is
            // non-null and has a value.
            IFCAnyHandle handle7 = information.Publisher.ToIFCAnyHandle();
            if(!IFCAnyHandleUtil.IsNullOrHasNoValue(handle7))
                IFCAnyHandleUtil.SetAttribute(handle, "Publisher", handle7); 
            // VersionDate is a nested date converted through its own overload; an empty result
            // leaves the attribute unset.
            if(information.VersionDate != null)
            {
                IFCAnyHandle item = information.VersionDate.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                    IFCAnyHandleUtil.SetAttribute(handle, "VersionDate", item); 
            }
            // Library references are converted in order through the IfcLibraryReference overload,
            // dropping entries without a usable handle.
            if((information.LibraryReference != null) && (information.LibraryReference.Count > 0))
            {
                List<IFCAnyHandle> list = new List<IFCAnyHandle>();
                foreach(IFC2X3.IfcLibraryReference v in information.LibraryReference)
                {
                    IFCAnyHandle item = v.ToIFCAnyHandle();
                    if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                        list.Add(item);
                }
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "LibraryReference", list);
            }
            #endregion

            ASExporter.RegisterToCache(information.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Builds an IfcClassification from source, edition, edition date and name. The strings are
        /// written raw and the date is converted as a nested instance.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcClassification classification) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(classification.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcClassification);
            #region Optional fields
            if(classification.Source != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Source", classification.Source.Value); 
            if(classification.Edition != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Edition", classification.Edition.Value); 
            // EditionDate becomes a separate instance whose handle is attached only when it has a
            // value; cached dates are reused across classifications.
            if(classification.EditionDate != null)
            {
                IFCAnyHandle item = classification.EditionDate.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                    IFCAnyHandleUtil.SetAttribute(handle, "EditionDate", item); 
            }
            if(classification.Name != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Name", classification.Name.Value); 
            #endregion

            ASExporter.RegisterToCache(classification.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts a monetary unit whose single attribute, Currency, is written through
        /// ToIFCEnumeration when present.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcMonetaryUnit unit) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(unit.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcMonetaryUnit);
            #region Optional fields
            if(unit.Currency != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Currency", unit.Currency.ToIFCEnumeration()); 
            #endregion

            ASExporter.RegisterToCache(unit.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Builds a measure-with-unit pair: a value component that may expand to one or more
        /// IFCData entries, and a unit component converted to a handle.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcMeasureWithUnit unit) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(unit.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcMeasureWithUnit);
            // ValueComponent is a wrapper, and the test looks at its inner Value, so a wrapper
            // whose Value is null leaves ValueComponent unset.
            if(unit.ValueComponent.Value != null)
            {
                bool flag = false;
                // ToIFCData returns the converted data and reports through flag whether the value
                // must be written as a list; a null list leaves the attribute unset.
                List<IFCData> list = unit.ValueComponent.ToIFCData(out flag, false);
                if(list != null)
                {
                    // When flag is set the whole list is written as an aggregate. Otherwise only
                    // the first element is written, so a result of [x] becomes the scalar x.
                    if(flag)
                        IFCAnyHandleUtil.SetAttribute(handle, "ValueComponent", list);
                    else
                        IFCAnyHandleUtil.SetAttribute(handle, "ValueComponent", list.First());
                }
            }
            // UnitComponent is likewise tested on its inner Value before being converted to a
            // handle, and it is attached only when that handle has a value.
            if(unit.UnitComponent.Value != null)
            {
                IFCAnyHandle item = unit.UnitComponent.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                    IFCAnyHandleUtil.SetAttribute(handle, "UnitComponent", item); 
            }

            ASExporter.RegisterToCache(unit.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Converts dimensional exponents, except that derived ones return null before the cache is
        /// even consulted. In that case nothing is created or registered, and a caller that filters
        /// with IsNullOrHasNoValue leaves its attribute unset.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcDimensionalExponents dim) {
            if(dim.IsDerived)
                return null;
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(dim.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDimensionalExponents);
            #region Optional fields
            // The seven exponents are copied independently as raw values. For example,
            // LengthExponent 1 and TimeExponent -1 with the rest null produce an instance with
            // only those two attributes.
            if(dim.LengthExponent != null)
                IFCAnyHandleUtil.SetAttribute(handle, "LengthExponent", dim.LengthExponent.Value); 
            if(dim.MassExponent != null)
                IFCAnyHandleUtil.SetAttribute(handle, "MassExponent", dim.MassExponent.Value); 
            if(dim.TimeExponent != null)
                IFCAnyHandleUtil.SetAttribute(handle, "TimeExponent", dim.TimeExponent.Value); 
            if(dim.ElectricCurrentExponent != null)
                IFCAnyHandleUtil.SetAttribute(handle, "ElectricCurrentExponent", dim.ElectricCurrentExponent.Value); 
            if(dim.ThermodynamicTemperatureExponent != null)
                IFCAnyHandleUtil.SetAttribute(handle, "ThermodynamicTemperatureExponent", dim.ThermodynamicTemperatureExponent.Value); 
            if(dim.AmountOfSubstanceExponent != null)
                IFCAnyHandleUtil.SetAttribute(handle, "AmountOfSubstanceExponent", dim.AmountOfSubstanceExponent.Value); 
            if(dim.LuminousIntensityExponent != null)
                IFCAnyHandleUtil.SetAttribute(handle, "LuminousIntensityExponent", dim.LuminousIntensityExponent.Value); 
            #endregion

            ASExporter.RegisterToCache(dim.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Builds a virtual grid intersection from its intersecting axes and the offset distances
        /// measured from them.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcVirtualGridIntersection location) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(location.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcVirtualGridIntersection);
            #region Optional fields
            if((location.IntersectingAxes != null) && (location.IntersectingAxes.Count > 0))
            {
                List<IFCAnyHandle> list = new List<IFCAnyHandle>();
                // Each axis is converted by the IfcGridAxis overload below, so an axis shared by
                // several intersections is created once and reused from the cache.
                foreach(IFC2X3.IfcGridAxis v in location.IntersectingAxes)
                {
                    IFCAnyHandle item = v.ToIFCAnyHandle();
                    if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                        list.Add(item);
                }
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "IntersectingAxes", list);
            }
            // Each offset distance passes through ToScaledLength and is written as a list in
            // source order. The attribute is written only when the source holds at least one
            // distance.
            if((location.OffsetDistances != null) && (location.OffsetDistances.Count > 0))
                IFCAnyHandleUtil.SetAttribute(handle, "OffsetDistances", location.OffsetDistances.Select(xx => xx.Value.ToScaledLength()).ToList()); 
            #endregion

            ASExporter.RegisterToCache(location.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Converts a grid axis: its tag as a raw string, its curve as a nested instance and
        /// SameSense as a raw value.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcGridAxis axis) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(axis.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcGridAxis);
            #region Optional fields
            if(axis.AxisTag != null)
                IFCAnyHandleUtil.SetAttribute(handle, "AxisTag", axis.AxisTag.Value); 
            // AxisCurve is converted through the matching curve overload and attached only when
            // the resulting handle has a value.
            if(axis.AxisCurve != null)
            {
                IFCAnyHandle item = axis.AxisCurve.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                    IFCAnyHandleUtil.SetAttribute(handle, "AxisCurve", item);
            }
            if(axis.SameSense != null)
                IFCAnyHandleUtil.SetAttribute(handle, "SameSense", axis.SameSense.Value);
            #endregion

            ASExporter.RegisterToCache(axis.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Builds a person-and-organization pairing from a person, an organization and an optional
        /// list of roles.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcPersonAndOrganization po) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(po.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPersonAndOrganization);
            #region Optional fields
            // ThePerson and TheOrganization are converted through the IfcPerson and
            // IfcOrganization overloads in this class, so the same person or organization linked
            // from several pairings becomes one instance.
            if(po.ThePerson != null)
            {
                IFCAnyHandle item = po.ThePerson.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                    IFCAnyHandleUtil.SetAttribute(handle, "ThePerson", item); 
            }
            if(po.TheOrganization != null)
            {
                IFCAnyHandle item = po.TheOrganization.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                    IFCAnyHandleUtil.SetAttribute(handle, "TheOrganization", item); 
            }
            // Roles are converted one by one, and the attribute is written only if at least one
            // role produced a handle with a value.
            if((po.Roles != null) && (po.Roles.Count > 0))
            {
                List<IFCAnyHandle> list = new List<IFCAnyHandle>();
                foreach(IFC2X3.IfcActorRole v in po.Roles)
                {
                    IFCAnyHandle item = v.ToIFCAnyHandle();
                    if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                        list.Add(item);
                }
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "Roles", list);
            }
            #endregion

            ASExporter.RegisterToCache(po.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Builds an organization from identifier, name, description, roles and addresses,
        /// converting the two collections separately.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcOrganization organization) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(organization.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcOrganization);
            #region Optional fields
            if(organization.Id != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Id", organization.Id.Value); 
            if(organization.Name != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Name", organization.Name.Value); 
            if(organization.Description != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Description", organization.Description.Value); 
            // Role handles are gathered into their own list; an empty outcome leaves Roles unset
            // without affecting Addresses.
            if((organization.Roles != null) && (organization.Roles.Count > 0))
            {
                List<IFCAnyHandle> list = new List<IFCAnyHandle>();
                foreach(IFC2X3.IfcActorRole v in organization.Roles)
                {
                    IFCAnyHandle item = v.ToIFCAnyHandle();
                    if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                        list.Add(item);
                }
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "Roles", list);
            }
            // Addresses go through the IfcAddress overload and are filtered the same way, using a
            // fresh list so roles and addresses never mix.
            if((organization.Addresses != null) && (organization.Addresses.Count > 0))
            {
                List<IFCAnyHandle> list = new List<IFCAnyHandle>();
                foreach(IFC2X3.IfcAddress v in organization.Addresses)
                {
                    IFCAnyHandle item = v.ToIFCAnyHandle();
                    if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                        list.Add(item);
                }
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "Addresses", list);
            }
            #endregion

            ASExporter.RegisterToCache(organization.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Builds a person from identifier, names, titles, roles and addresses. Names and titles
        /// are written as lists of raw strings, while roles and addresses become nested instances.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcPerson person) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(person.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPerson);
            #region Optional fields
            if(person.Id != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Id", person.Id.Value); 
            if(person.FamilyName != null)
                IFCAnyHandleUtil.SetAttribute(handle, "FamilyName", person.FamilyName.Value); 
            if(person.GivenName != null)
                IFCAnyHandleUtil.SetAttribute(handle, "GivenName", person.GivenName.Value); 
            // Only null is tested here, so an empty MiddleNames collection is still written as an
            // empty list. The two title lists below also require at least one entry.
            if(person.MiddleNames != null)
                IFCAnyHandleUtil.SetAttribute(handle, "MiddleNames", person.MiddleNames.Select(xx => xx.Value).ToList()); 
            // PrefixTitles and SuffixTitles are unwrapped to their raw Value strings in source
            // order.
            if((person.PrefixTitles != null) && (person.PrefixTitles.Count > 0))
                IFCAnyHandleUtil.SetAttribute(handle, "PrefixTitles", person.PrefixTitles.Select(xx => xx.Value).ToList());
            if((person.SuffixTitles != null) && (person.SuffixTitles.Count > 0))
                IFCAnyHandleUtil.SetAttribute(handle, "SuffixTitles", person.SuffixTitles.Select(xx => xx.Value).ToList());
            // Roles and addresses follow the usual filtered-collection pattern, each with its own
            // list, so an empty result for one leaves only that attribute unset.
            if((person.Roles != null) && (person.Roles.Count > 0))
            {
                List<IFCAnyHandle> list = new List<IFCAnyHandle>();
                foreach(IFC2X3.IfcActorRole v in person.Roles)
                {
                    IFCAnyHandle item = v.ToIFCAnyHandle();
                    if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                        list.Add(item);
                }
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "Roles", list);
            }
            if((person.Addresses != null) && (person.Addresses.Count > 0))
            {
                List<IFCAnyHandle> list = new List<IFCAnyHandle>();
                foreach(IFC2X3.IfcAddress v in person.Addresses)
                {
                    IFCAnyHandle item = v.ToIFCAnyHandle();
                    if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                        list.Add(item);
                }
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "Addresses", list);
            }
            #endregion

            ASExporter.RegisterToCache(person.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Builds a presentation style assignment whose Styles attribute holds select values rather
        /// than entity handles.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcPresentationStyleAssignment presentation) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(presentation.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPresentationStyleAssignment);
            #region Optional fields
            if((presentation.Styles != null) && (presentation.Styles.Count > 0))
            {
                // Styles are select values, so each is converted to IFCData instead of to a
                // handle, and a plain null test replaces IsNullOrHasNoValue when filtering.
                List<IFCData> list = new List<IFCData>();
                foreach(IFC2X3.IfcPresentationStyleSelect v in presentation.Styles)
                {
                    IFCData item = v.ToIFCData();
                    if(item != null)
                        list.Add(item);
                }
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "Styles", list);
            }
            #endregion

            ASExporter.RegisterToCache(presentation.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Converts a material whose only attribute copied is Name, written as its raw Value when
        /// present.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcMaterial material) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(material.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcMaterial);
            #region Optional fields
            if(material.Name != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Name", material.Name.Value); 
            #endregion

            ASExporter.RegisterToCache(material.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Builds a material list from its materials. The local list is named l because the
        /// parameter already uses the name list.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcMaterialList list) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(list.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcMaterialList);
            #region Optional fields
            if((list.Materials != null) && (list.Materials.Count > 0))
            {
                List<IFCAnyHandle> l = new List<IFCAnyHandle>();
                // Each material goes through the IfcMaterial overload, so a material shared by
                // several lists is created once and then reused from the cache.
                foreach(IFC2X3.IfcMaterial v in list.Materials)
                {
                    IFCAnyHandle item = v.ToIFCAnyHandle();
                    if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                        l.Add(item);
                }
                if(l.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "Materials", l);
            }
            #endregion

            ASExporter.RegisterToCache(list.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Builds a representation map from its mapping origin and the representation it maps.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRepresentationMap map) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(map.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRepresentationMap);
            #region Optional fields
            // MappingOrigin is converted directly, and its handle is attached only when it is
            // non-null and has a value.
            IFCAnyHandle handle3 = map.MappingOrigin.ToIFCAnyHandle();
            if(!IFCAnyHandleUtil.IsNullOrHasNoValue(handle3))
                IFCAnyHandleUtil.SetAttribute(handle, "MappingOrigin", handle3);
            // MappedRepresentation is converted through its own overload and set only when the
            // result has a value.
            if(map.MappedRepresentation != null)
            {
                IFCAnyHandle item = map.MappedRepresentation.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                    IFCAnyHandleUtil.SetAttribute(handle, "MappedRepresentation", item); 
            }
            #endregion

            ASExporter.RegisterToCache(map.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Copies the four lighting colours of a surface style, each converted to its own colour
        /// instance.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcSurfaceStyleLighting style) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(style.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSurfaceStyleLighting);
            // The four colours are handled identically and independently; any colour whose
            // conversion yields no usable handle is simply left out, so the rest are still
            // written.
            IFCAnyHandle handle2 = style.DiffuseTransmissionColour.ToIFCAnyHandle();
            if(!IFCAnyHandleUtil.IsNullOrHasNoValue(handle2))
                IFCAnyHandleUtil.SetAttribute(handle, "DiffuseTransmissionColour", handle2);
            IFCAnyHandle handle3 = style.DiffuseReflectionColour.ToIFCAnyHandle();
            if(!IFCAnyHandleUtil.IsNullOrHasNoValue(handle3))
                IFCAnyHandleUtil.SetAttribute(handle, "DiffuseReflectionColour", handle3);
            IFCAnyHandle handle4 = style.TransmissionColour.ToIFCAnyHandle();
            if(!IFCAnyHandleUtil.IsNullOrHasNoValue(handle4))
                IFCAnyHandleUtil.SetAttribute(handle, "TransmissionColour", handle4);
            IFCAnyHandle handle5 = style.ReflectanceColour.ToIFCAnyHandle();
            if(!IFCAnyHandleUtil.IsNullOrHasNoValue(handle5))
                IFCAnyHandleUtil.SetAttribute(handle, "ReflectanceColour", handle5);

            ASExporter.RegisterToCache(style.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Converts a surface refraction style by copying RefractionIndex and DispersionFactor as
        /// raw values when present.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcSurfaceStyleRefraction style) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(style.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSurfaceStyleRefraction);
            #region Optional fields
            if(style.RefractionIndex != null)
                IFCAnyHandleUtil.SetAttribute(handle, "RefractionIndex", style.RefractionIndex.Value); 
            if(style.DispersionFactor != null)
                IFCAnyHandleUtil.SetAttribute(handle, "DispersionFactor", style.DispersionFactor.Value); 
            #endregion

            ASExporter.RegisterToCache(style.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Builds a surface style with textures, holding the converted handles of its textures in
        /// source order.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcSurfaceStyleWithTextures style) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(style.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSurfaceStyleWithTextures);
            #region Optional fields
            if((style.Textures != null) && (style.Textures.Count > 0))
            {
                List<IFCAnyHandle> list = new List<IFCAnyHandle>();
                foreach(IFC2X3.IfcSurfaceTexture v in style.Textures)
                {
                    // Each texture is converted through the IfcSurfaceTexture overload; textures
                    // without a usable handle are dropped, and an empty result leaves Textures
                    // unset.
                    IFCAnyHandle item = v.ToIFCAnyHandle();
                    if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                        list.Add(item);
                }
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "Textures", list);
            }
            #endregion

            ASExporter.RegisterToCache(style.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Copies the foreground and background colours of a text style for a defined font, each as
        /// a nested colour instance.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcTextStyleForDefinedFont font) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(font.EIN);
            if(handle != null) 
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTextStyleForDefinedFont);
            // Each colour is converted and attached only when the conversion yields a handle with
            // a value, so a style with only Colour gets no BackgroundColour attribute.
            IFCAnyHandle handle2 = font.Colour.ToIFCAnyHandle();
            if(!IFCAnyHandleUtil.IsNullOrHasNoValue(handle2))
                IFCAnyHandleUtil.SetAttribute(handle, "Colour", handle2);
            IFCAnyHandle handle3 = font.BackgroundColour.ToIFCAnyHandle();
            if(!IFCAnyHandleUtil.IsNullOrHasNoValue(handle3))
                IFCAnyHandleUtil.SetAttribute(handle, "BackgroundColour", handle3);

            ASExporter.RegisterToCache(font.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Copies the text model properties of a text style, mixing wrapped values with select
        /// values that need an extra conversion.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcTextStyleTextModel textModel) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(textModel.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTextStyleTextModel);
            #region Optional fields
            // TextIndent, LetterSpacing, WordSpacing and LineHeight are select wrappers: they are
            // tested on their inner Value and written through ToValue. TextAlign, TextDecoration
            // and TextTransform are plain wrappers written as their raw Value.
            if(textModel.TextIndent.Value != null)
                IFCAnyHandleUtil.SetAttribute(handle, "TextIndent", ToValue(textModel.TextIndent)); 
            if(textModel.TextAlign != null)
                IFCAnyHandleUtil.SetAttribute(handle, "TextAlign", textModel.TextAlign.Value); 
            if(textModel.TextDecoration != null)
                IFCAnyHandleUtil.SetAttribute(handle, "TextDecoration", textModel.TextDecoration.Value); 
            if(textModel.LetterSpacing.Value != null)
                IFCAnyHandleUtil.SetAttribute(handle, "LetterSpacing", ToValue(textModel.LetterSpacing)); 
            if(textModel.WordSpacing.Value != null)
                IFCAnyHandleUtil.SetAttribute(handle, "WordSpacing", ToValue(textModel.WordSpacing)); 
            if(textModel.TextTransform != null)
                IFCAnyHandleUtil.SetAttribute(handle, "TextTransform", textModel.TextTransform.Value); 
            if(textModel.LineHeight.Value != null)
                IFCAnyHandleUtil.SetAttribute(handle, "LineHeight", ToValue(textModel.LineHeight)); 
            #endregion

            ASExporter.RegisterToCache(textModel.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Copies box dimensions, angles and character spacing for a text style with box
        /// characteristics.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcTextStyleWithBoxCharacteristics style) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(style.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTextStyleWithBoxCharacteristics);
            #region Optional fields
            // BoxHeight, BoxWidth and BoxSlantAngle are written as raw values when present.
            if(style.BoxHeight != null)
                IFCAnyHandleUtil.SetAttribute(handle, "BoxHeight", style.BoxHeight.Value); 
            if(style.BoxWidth != null)
                IFCAnyHandleUtil.SetAttribute(handle, "BoxWidth", style.BoxWidth.Value); 
            if(style.BoxSlantAngle != null)
                IFCAnyHandleUtil.SetAttribute(handle, "BoxSlantAngle", style.BoxSlantAngle.Value); 
            // BoxRotateAngle is written through an explicit conversion to double instead of
            // through a Value property.
            if(style.BoxRotateAngle != null)
                IFCAnyHandleUtil.SetAttribute(handle, "BoxRotateAngle", (double)style.BoxRotateAngle); 
            // CharacterSpacing is a select wrapper, so it is tested on its inner Value and written
            // through ToValue like the spacing fields of the text model.
            if(style.CharacterSpacing.Value != null)
                IFCAnyHandleUtil.SetAttribute(handle, "CharacterSpacing", ToValue(style.CharacterSpacing)); 
            #endregion

            ASExporter.RegisterToCache(style.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Builds a material layer set usage from the layer set it uses, two enumerations and a
        /// reference-line offset.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcMaterialLayerSetUsage material) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(material.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcMaterialLayerSetUsage);
            #region Optional fields
            // ForLayerSet goes through the IfcMaterialLayerSet overload, so usages sharing one
            // layer set point at the same cached instance.
            if(material.ForLayerSet != null)
            {
                IFCAnyHandle item = material.ForLayerSet.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                    IFCAnyHandleUtil.SetAttribute(handle, "ForLayerSet", item); 
            }
            // LayerSetDirection and DirectionSense are enumerations written through
            // ToIFCEnumeration.
            if(material.LayerSetDirection != null)
                IFCAnyHandleUtil.SetAttribute(handle, "LayerSetDirection", material.LayerSetDirection.ToIFCEnumeration());
            if(material.DirectionSense != null)
                IFCAnyHandleUtil.SetAttribute(handle, "DirectionSense", material.DirectionSense.ToIFCEnumeration());
            // OffsetFromReferenceLine is copied as its raw Value.
            if(material.OffsetFromReferenceLine != null)
                IFCAnyHandleUtil.SetAttribute(handle, "OffsetFromReferenceLine", material.OffsetFromReferenceLine.Value); 
            #endregion

            ASExporter.RegisterToCache(material.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Builds a material layer set from its ordered layers and optional name.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcMaterialLayerSet material) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(material.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcMaterialLayerSet);
            #region Optional fields
            if((material.MaterialLayers != null) && (material.MaterialLayers.Count > 0))
            {
                List<IFCAnyHandle> list = new List<IFCAnyHandle>();
                // Layers are converted in source order, and that order is kept in the
                // MaterialLayers list; a layer without a usable handle is dropped and later layers
                // move up.
                foreach(IFC2X3.IfcMaterialLayer v in material.MaterialLayers)
                {
                    IFCAnyHandle item = v.ToIFCAnyHandle();
                    if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                        list.Add(item);
                }
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "MaterialLayers", list);
            }
            if(material.LayerSetName != null)
                IFCAnyHandleUtil.SetAttribute(handle, "LayerSetName", material.LayerSetName.Value); 
            #endregion

            ASExporter.RegisterToCache(material.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Converts a single material layer: its material, thickness and ventilation flag.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcMaterialLayer layer) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(layer.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcMaterialLayer);
            #region Optional fields
            // Material goes through the IfcMaterial overload and is attached only when the result
            // has a value.
            if(layer.Material != null)
            {
                IFCAnyHandle item = layer.Material.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                    IFCAnyHandleUtil.SetAttribute(handle, "Material", item); 
            }
            if(layer.LayerThickness != null)
                IFCAnyHandleUtil.SetAttribute(handle, "LayerThickness", layer.LayerThickness.Value); 
            // IsVentilated is mapped by ToIFCLogical, so 0 gives False, 1 gives True and other
            // numbers give Unknown. Because of the null check, a missing flag leaves the attribute
            // unset rather than writing Unknown.
            if(layer.IsVentilated != null)
                IFCAnyHandleUtil.SetAttribute(handle, "IsVentilated", layer.IsVentilated.ToIFCLogical()); 
            #endregion

            ASExporter.RegisterToCache(layer.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Builds an approval from its description, date and time, status, level, qualifier, name
        /// and identifier.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcApproval approval) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(approval.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcApproval);
            #region Optional fields
            if(approval.Description != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Description", approval.Description.Value); 
            // ApprovalDateTime is converted directly, and its handle is attached only when it is
            // non-null and has a value.
            IFCAnyHandle handle4 = approval.ApprovalDateTime.ToIFCAnyHandle();
            if(!IFCAnyHandleUtil.IsNullOrHasNoValue(handle4))
                IFCAnyHandleUtil.SetAttribute(handle, "ApprovalDateTime", handle4); 
            // The remaining approval fields are wrapped strings, each written as its raw Value
            // only when its wrapper is non-null.
            if(approval.ApprovalStatus != null)
                IFCAnyHandleUtil.SetAttribute(handle, "ApprovalStatus", approval.ApprovalStatus.Value); 
            if(approval.ApprovalLevel != null)
                IFCAnyHandleUtil.SetAttribute(handle, "ApprovalLevel", approval.ApprovalLevel.Value); 
            if(approval.ApprovalQualifier != null)
                IFCAnyHandleUtil.SetAttribute(handle, "ApprovalQualifier", approval.ApprovalQualifier.Value); 
            if(approval.Name != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Name", approval.Name.Value); 
            if(approval.Identifier != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Identifier", approval.Identifier.Value); 
            #endregion

            ASExporter.RegisterToCache(approval.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Builds a table from its name and rows, with each row converted by the IfcTableRow
        /// overload below.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcTable table) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(table.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTable);
            if(table.Name != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Name", table.Name.Value);

            #region Optional fields
            // Rows are converted in order, and rows without a usable handle are skipped.
            if((table.Rows != null) && (table.Rows.Count > 0))
            {
                List<IFCAnyHandle> list = new List<IFCAnyHandle>();
                foreach(IFC2X3.IfcTableRow v in table.Rows)
                {
                    IFCAnyHandle item = v.ToIFCAnyHandle();
                    if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                        list.Add(item);
                }
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "Rows", list);
            }
            #endregion

            return handle;
        }
        /// <summary>
        /// Builds a table row from its cells and heading flag.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcTableRow row) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(row.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTableRow);
            // The same flag variable receives ToIFCData's output for every cell in turn.
            bool flag = false;
            if((row.RowCells != null) && (row.RowCells.Count > 0))
            {
                List<IFCData> list = new List<IFCData>();
                foreach(IFC2X3.IfcValue v in row.RowCells)
                {
                    // Each cell contributes only the first element of its ToIFCData result,
                    // whatever flag reports, so a cell yields at most one entry in RowCells.
                    IFCData item = v.ToIFCData(out flag, false).First();
                    if(item != null)
                        list.Add(item);
                }
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "RowCells", list);
            }
            // IsHeading is copied as its raw Value when present.
            if(row.IsHeading != null)
                IFCAnyHandleUtil.SetAttribute(handle, "IsHeading", row.IsHeading.Value);

            return handle;
        }

        /// <summary>
        /// Builds a shape aspect from its shape representations, name, description,
        /// product-definitional flag and owning product definition shape.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcShapeAspect aspect) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(aspect.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcShapeAspect);
            #region Optional fields
            if((aspect.ShapeRepresentations != null) && (aspect.ShapeRepresentations.Count > 0))
            {
                List<IFCAnyHandle> list = new List<IFCAnyHandle>();
                // Each representation goes through the IfcShapeModel overload; handles that are
                // null or have no value are dropped before ShapeRepresentations is written.
                foreach(IFC2X3.IfcShapeModel v in aspect.ShapeRepresentations)
                {
                    IFCAnyHandle item = v.ToIFCAnyHandle();
                    if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                        list.Add(item);
                }
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "ShapeRepresentations", list);
            }
            if(aspect.Name != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Name", aspect.Name.Value); 
            if(aspect.Description != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Description", aspect.Description.Value); 
            // ProductDefinitional is mapped by ToIFCLogical, so a value other than 0 or 1 becomes
            // Unknown.
            if(aspect.ProductDefinitional != null)
                IFCAnyHandleUtil.SetAttribute(handle, "ProductDefinitional", aspect.ProductDefinitional.ToIFCLogical()); 
            // PartOfProductDefinitionShape is converted through its own overload and attached only
            // when the result has a value.
            if(aspect.PartOfProductDefinitionShape != null)
            {
                IFCAnyHandle item = aspect.PartOfProductDefinitionShape.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                    IFCAnyHandleUtil.SetAttribute(handle, "PartOfProductDefinitionShape", item); 
            }
            #endregion

            ASExporter.RegisterToCache(aspect.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Builds a classification item from its notation, the classification it belongs to and its
        /// title. The nested handles are named item2 and item3 because the parameter is named item.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcClassificationItem item) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(item.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcClassificationItem);
            #region Optional fields
            if(item.Notation != null)
            {
                IFCAnyHandle item2 = item.Notation.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item2))
                    IFCAnyHandleUtil.SetAttribute(handle, "Notation", item2); 
            }
            if(item.ItemOf != null)
            {
                // ItemOf goes through the IfcClassification overload, so items of the same
                // classification share one cached instance.
                IFCAnyHandle item3 = item.ItemOf.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item3))
                    IFCAnyHandleUtil.SetAttribute(handle, "ItemOf", item3); 
            }
            // Title is written only when it is a non-null, non-empty string, so an empty title
            // leaves the attribute unset.
            if((item.Title != null) && !string.IsNullOrEmpty(item.Title.Value))
                IFCAnyHandleUtil.SetAttribute(handle, "Title", item.Title.Value);
            #endregion

            ASExporter.RegisterToCache(item.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Builds a classification item relationship linking one relating item to a list of related
        /// items.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcClassificationItemRelationship relationship) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(relationship.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcClassificationItemRelationship);
            #region Optional fields
            if(relationship.RelatingItem != null)
            {
                // The relating item and the related items are converted through the same
                // IfcClassificationItem overload, so an item appearing on both sides maps to the
                // same cached instance once it has been registered.
                IFCAnyHandle item = relationship.RelatingItem.ToIFCAnyHandle();
                if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                    IFCAnyHandleUtil.SetAttribute(handle, "RelatingItem", item); 
            }
            // Related items are gathered in source order, and items without a usable handle are
            // dropped.
            if((relationship.RelatedItems != null) && (relationship.RelatedItems.Count > 0))
            {
                List<IFCAnyHandle> list = new List<IFCAnyHandle>();
                foreach(IFC2X3.IfcClassificationItem v in relationship.RelatedItems)
                {
                    IFCAnyHandle item = v.ToIFCAnyHandle();
                    if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                        list.Add(item);
                }
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "RelatedItems", list);
            }
            #endregion

            ASExporter.RegisterToCache(relationship.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Builds a vertex-based texture map from two separate collections, texture vertices and
        /// texture points.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcVertexBasedTextureMap vertex) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(vertex.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcVertexBasedTextureMap);
            #region Optional fields
            // TextureVertices and TexturePoints are filtered independently, so an empty result for
            // one does not affect the other.
            if((vertex.TextureVertices != null) && (vertex.TextureVertices.Count > 0))
            {
                List<IFCAnyHandle> list = new List<IFCAnyHandle>();
                foreach(IFC2X3.IfcTextureVertex v in vertex.TextureVertices)
                {
                    IFCAnyHandle item = v.ToIFCAnyHandle();
                    if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                        list.Add(item);
                }
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "TextureVertices", list);
            }
            if((vertex.TexturePoints != null) && (vertex.TexturePoints.Count > 0))
            {
                List<IFCAnyHandle> list = new List<IFCAnyHandle>();
                foreach(IFC2X3.IfcCartesianPoint v in vertex.TexturePoints)
                {
                    // Texture points are converted as Cartesian points, and points already
                    // converted elsewhere come back from the cache.
                    IFCAnyHandle item = v.ToIFCAnyHandle();
                    if(!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
                        list.Add(item);
                }
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "TexturePoints", list);
            }
            #endregion

            ASExporter.RegisterToCache(vertex.EIN, handle);
            return handle;
        }
        /// <summary>
        /// Converts a texture vertex by copying its parameter values into a list of doubles.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcTextureVertex vertex) {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(vertex.EIN);
            if(handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTextureVertex);
            #region Optional fields
            if((vertex.Coordinates != null) && (vertex.Coordinates.Count > 0))
            {
                List<double> list = new List<double>();
                // Null entries are skipped rather than kept as gaps. For example, coordinates
                // [0.5, null, 0.25] are written as [0.5, 0.25], and a list made only of nulls
                // leaves Coordinates unset.
                foreach(IFC2X3.IfcParameterValue v in vertex.Coordinates)
                {
                    if(v != null)
                        list.Add(v.Value);
                }
                if(list.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "Coordinates", list);
            }
            #endregion

            ASExporter.RegisterToCache(vertex.EIN, handle);
            return handle;
        }
    }
}
