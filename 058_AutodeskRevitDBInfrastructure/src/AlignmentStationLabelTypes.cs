/*
 * Finds or creates the spot dimension type used for alignment station label sets. Existing types
 * are scanned: the first valid station label type is kept as a template, and the first one already
 * set up as a label set type is returned. If none qualifies, the template is duplicated under a
 * unique name and its parameters are set. Among those settings is a heavy-end tick mark arrow
 * type, which is found or created in the same scan-then-duplicate way. The in-session default type
 * is read and written through InSessionDefaultType.
 */
using System;

namespace Autodesk.Revit.DB.Infrastructure
{
    static class AlignmentStationLabelTypes
    {
        /// <summary>
        /// Caps the naming attempts at 100: the initial name, then the same name with " 1" through
        /// " 99" appended.
        /// </summary>
        static readonly int MAX_DUPLICATE_REPEAT = 100;

        /// <summary>
        /// typeToDuplicate ends up as the first valid station label type met, even when the match
        /// returned comes from a later type, and is null if there is none.
        /// </summary>
        internal static ElementId GetDefaultLabelSetType(Document doc, out SpotDimensionType typeToDuplicate)
        {
            FilteredElementCollector collector = new FilteredElementCollector(doc).OfClass(typeof(SpotDimensionType));
            typeToDuplicate = null;
            foreach (SpotDimensionType type in collector.ToElements())
            {
                if (AlignmentStationLabel.IsValidType(type))
                {
                    if (typeToDuplicate == null)
                        typeToDuplicate = type;
                    if (IsValidAlignmentStationLabelSetsType(type))
                        return type.Id;
                }
            }
            return ElementId.InvalidElementId;
        }

        internal static ElementId GetOrCreateDefaultLabelSetType(Document document)
        {
            // Passing the template out of the scan lets CreateLabelSetType skip a second scan of
            // the document.
            ElementId retVal = GetDefaultLabelSetType(document, out SpotDimensionType typeToDuplicate);
            if (retVal != ElementId.InvalidElementId)
                return retVal;
            return CreateLabelSetType(document, typeToDuplicate);
        }

        /// <summary>
        /// Without a template it rescans the document; if no valid station label type exists, it
        /// returns InvalidElementId.
        /// </summary>
        internal static ElementId CreateLabelSetType(Document document, SpotDimensionType typeToDuplicate = null)
        {
            if (typeToDuplicate == null)
                GetDefaultLabelSetType(document, out typeToDuplicate);

            if (typeToDuplicate is SpotDimensionType validBase)
            {
                SpotDimensionType newType = DuplicateWithUniqueName(validBase, Autodesk.Revit.DB.Infrastructure.Properties.Resources.AlignmentStationLabelSetTypeDefaultName) as SpotDimensionType;
                if (newType != null)
                {
                    // Several of these values are the ones IsValidAlignmentStationLabelSetsType
                    // checks, so a later lookup can find and reuse this type instead of creating
                    // another one.
                    newType.get_Parameter(BuiltInParameter.REFERENCE_VISIBILITY_MODIFIER).Set(1);
                    newType.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_LABEL_WITHPREFIX).Set(1);
                    newType.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_LABEL_SHOWFULLLABEL).Set(1);
                    newType.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_LABEL_PLACEMENT_METHOD).Set(2);
                    newType.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_LABEL_LABEL_VISIBILITY).Set(1);
                    newType.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_LABEL_PREFIX_SUFFIX).Set(0);
                    newType.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_LABEL_SPACE_BEFORE).Set(0);
                    newType.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_LABEL_SPACE_AFTER).Set(0);
                    newType.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_LABEL_LABEL_FORMAT).Set(Autodesk.Revit.DB.Infrastructure.Properties.Resources.AlignmentStationLabel_StationIndication);
                    newType.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_LABEL_TICKS).Set(0);
                    newType.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_LABEL_TICK_FONT).Set(0);
                    newType.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_LABEL_INNER_SYMBOL).Set(ElementId.InvalidElementId);
                    newType.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_LABEL_INNER_FONT).Set(1);
                    newType.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_LABEL_OUTER_SYMBOL_OR_SPLIT).Set(7);
                    // This later write to the inner symbol is the value that stays; if no arrow
                    // type could be found or created it is InvalidElementId, and the new type then
                    // fails the label set check.
                    newType.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_LABEL_INNER_SYMBOL).Set(GetOrCreateHeavyEndTickMarkArrowType(document));
                    newType.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_LABEL_READYTAB).Set(0);
                    return newType.Id;
                }
            }
            return ElementId.InvalidElementId;
        }

        /// <summary> Gets the document's in-session default alignment station label type.
        /// </summary> 
        /// <param name="doc">The Autodesk Revit Document</param>
        /// <returns>The id of the default alignment station label sets type</returns>
        internal static ElementId GetInSessionDefaultAlignmentStationLabelSetsType(Document doc)
        {
            return InSessionDefaultType.Get(doc);
        }

        /// <summary> Sets the document's in-session default alignment station label type.
        /// </summary> 
        /// <param name="doc">The Autodesk Revit Document</param>
        /// <param name="newTypeId">The id of the new type to use</param>
        /// <returns>True if the type was set as the default</returns>
        internal static bool SetInSessionDefaultAlignmentStationLabelSetsType(Document doc, ElementId newTypeId)
        {
            // An id that does not resolve to a valid station label type is rejected and the
            // default is left unchanged.
            if (!AlignmentStationLabel.IsValidType(doc.GetElement(newTypeId)))
                return false;
            InSessionDefaultType.Set(doc, newTypeId);
            return true;
        }

        private static ElementType DuplicateWithUniqueName(ElementType toDuplicate, string initialName)
        {
            if (toDuplicate == null)
                return null;

            string takethree = initialName;
            for (int ii = 1; ii <= MAX_DUPLICATE_REPEAT; ii++)
            {
                try
                {
                    // Duplicate throws ArgumentException when the name cannot be used, which moves
                    // the loop on to the next numbered name.
                    ElementType lastDuplicated = toDuplicate.Duplicate(takethree);
                    return lastDuplicated;
                }
                catch (Autodesk.Revit.Exceptions.ArgumentException) // this will be for an invalid name
                {
                    takethree = initialName + " " + ii.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Scans every element type that has a tick mark parameter, returning the first valid
        /// heavy-end one; otherwise it duplicates the first such type met. If no type has the
        /// parameter, it returns InvalidElementId.
        /// </summary>
        private static ElementId GetOrCreateHeavyEndTickMarkArrowType(Document doc)
        {
            FilteredElementCollector collector = new FilteredElementCollector(doc).OfClass(typeof(ElementType));
            ElementType toDuplicate = null;
            foreach (ElementType type in collector.ToElements())
            {
                // does it have an arrow type?
                Parameter arrowParam = type.get_Parameter(BuiltInParameter.TICK_MARK);
                if (arrowParam != null)
                {
                    if (toDuplicate == null)
                        toDuplicate = type;
                    if (IsValidHeavyEndTickMarkArrowType(doc, type.Id))
                        return type.Id;
                }
            }
            ElementType newType = DuplicateWithUniqueName(toDuplicate, Autodesk.Revit.DB.Infrastructure.Properties.Resources.HeavyEndTickMarkArrowHeadTypeDefaultName);
            if (newType != null)
            {
                // These values make the new type pass IsValidHeavyEndTickMarkArrowType below.
                newType.get_Parameter(BuiltInParameter.TICK_MARK).Set(7);
                newType.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_SYMBOL_USE_HEAVY_END).Set(1);
                newType.get_Parameter(BuiltInParameter.HEAVY_END_PEN).Set(7);
                newType.get_Parameter(BuiltInParameter.BUI_OVERALL_SYMBOL_HEIGHT).Set(0.010416666666666666);

                return newType.Id;
            }

            return ElementId.InvalidElementId;
        }

        /// <summary>
        /// A missing tick mark parameter reads as -1 and a missing heavy-end flag as 0, so either
        /// one makes the type fail; an id that does not resolve to an ElementType also fails.
        /// </summary>
        private static bool IsValidHeavyEndTickMarkArrowType(Document doc, ElementId id)
        {
            if (doc.GetElement(id) is ElementType type)
            {
                if ((type.get_Parameter(BuiltInParameter.TICK_MARK)?.AsInteger() ?? -1) == 7)
                {
                    if ((type.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_SYMBOL_USE_HEAVY_END)?.AsInteger() ?? 0) == 1)
                        return true;
                }
            }
                return false;
        }

        internal static bool IsValidAlignmentStationLabelType(Element type)
        {
            // Only the type's style is checked here, not how it is configured.
            return (type is SpotDimensionType) && (((type as SpotDimensionType).StyleType) == DimensionStyleType.AlignmentStation);
        }

        internal static bool IsValidAlignmentStationLabelSetsType(Element type)
        {
            // All three flags must be 1 and the inner symbol must be a valid heavy-end arrow type;
            // a missing parameter counts as 0 and fails the check.
            if (IsValidAlignmentStationLabelType(type))
            {
                if ((type.get_Parameter(BuiltInParameter.REFERENCE_VISIBILITY_MODIFIER)?.AsInteger() ?? 0) == 1)
                {
                    if ((type.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_LABEL_SHOWFULLLABEL)?.AsInteger() ?? 0) == 1)
                    {
                        if ((type.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_LABEL_LABEL_VISIBILITY)?.AsInteger() ?? 0) == 1)
                            return IsValidHeavyEndTickMarkArrowType(type.Document, type.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_LABEL_INNER_SYMBOL)?.AsElementId() ?? ElementId.InvalidElementId);
                    }
                }
            }
            return false;
        }
    }
}
