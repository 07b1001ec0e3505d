/*
 * Converts IFC2X3 select values into the Revit IFC export API's IFCAnyHandle or IFCData values.
 * Each select wrapper exposes a Value holding one of several alternative types. Each method tests
 * that runtime type with a chain of `is` checks and casts to it. The cast chooses the overload of
 * a type-specific converter class, so this class holds no state and only dispatches. A missing
 * Value, or a type no branch names, gives null; methods return IFCData where an alternative can be
 * a bare number or string rather than an entity.
 */
using Autodesk.Revit.DB.IFC;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static partial class SelectConverter
    {
        /// <summary>
        /// Both accepted font kinds go to overloads of CurveStyleConverter, and the cast on each
        /// line decides which overload runs. A null Value or any other font type returns null, so
        /// callers must allow for a missing handle.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcCurveStyleFontSelect fontSelect)
        {
            if (fontSelect.Value == null) return null;

            if (fontSelect.Value is IFC2X3.IfcPreDefinedCurveFont) return CurveStyleConverter.ToIFCAnyHandle((IFC2X3.IfcPreDefinedCurveFont) fontSelect.Value);
            if (fontSelect.Value is IFC2X3.IfcCurveStyleFont) return CurveStyleConverter.ToIFCAnyHandle((IFC2X3.IfcCurveStyleFont) fontSelect.Value);
            return null;
        }

        /// <summary>
        /// A closed shell and an open shell each map to their own RepresentationItemConverter
        /// overload. Any other shell type, or an empty wrapper, yields null.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcShell shell)
        {
            if (shell.Value == null) return null;

            if (shell.Value is IFC2X3.IfcClosedShell) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcClosedShell)shell.Value);
            if (shell.Value is IFC2X3.IfcOpenShell) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcOpenShell)shell.Value);
            return null;
        }
        /// <summary>
        /// Uses the same colour-specification versus predefined-colour split as the symbol style
        /// select further down. Colour specifications go to ColourSpecificationConverter and
        /// predefined colours to PreDefinedItemConverter.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcColour colour)
        {
            if (colour.Value == null) return null;

            if (colour.Value is IFC2X3.IfcColourSpecification) return ColourSpecificationConverter.ToIFCAnyHandle((IFC2X3.IfcColourSpecification)colour.Value);
            if (colour.Value is IFC2X3.IfcPreDefinedColour) return PreDefinedItemConverter.ToIFCAnyHandle((IFC2X3.IfcPreDefinedColour)colour.Value);
            return null;
        }

        /// <summary>
        /// Only one alternative is handled here: a text style for a defined font, passed to
        /// OtherConverters. Every other value falls through to null.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcCharacterStyleSelect select)
        {
            if (select.Value == null) return null;

            if (select.Value is IFC2X3.IfcTextStyleForDefinedFont) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcTextStyleForDefinedFont) select.Value);
            return null;
        }

        /// <summary>
        /// Box characteristics and text model are tested separately, and both are converted by
        /// OtherConverters. Anything else, including an empty wrapper, returns null.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcTextStyleSelect style)
        {
            if (style.Value == null) return null;

            if (style.Value is IFC2X3.IfcTextStyleWithBoxCharacteristics) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcTextStyleWithBoxCharacteristics)style.Value);
            if (style.Value is IFC2X3.IfcTextStyleTextModel) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcTextStyleTextModel)style.Value);
            return null;
        }

        /// <summary>
        /// A predefined text font is converted as a predefined item. An externally defined font
        /// goes to OtherConverters instead.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcTextFontSelect select)
        {
            if (select.Value == null) return null;

            if (select.Value is IFC2X3.IfcPreDefinedTextFont) return PreDefinedItemConverter.ToIFCAnyHandle((IFC2X3.IfcPreDefinedTextFont) select.Value);
            if (select.Value is IFC2X3.IfcExternallyDefinedTextFont) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcExternallyDefinedTextFont)select.Value);
            return null;
        }

        /// <summary>
        /// Handles the widest set of fill alternatives here: hatching, tiles, a colour
        /// specification, a predefined colour and an externally defined hatch style. The checks are
        /// tried in order, so the first matching type wins.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcFillStyleSelect select)
        {
            if (select.Value == null) return null;

            if (select.Value is IFC2X3.IfcFillAreaStyleHatching) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcFillAreaStyleHatching)select.Value);
            if (select.Value is IFC2X3.IfcFillAreaStyleTiles) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcFillAreaStyleTiles) select.Value);
            if (select.Value is IFC2X3.IfcColourSpecification) return ColourSpecificationConverter.ToIFCAnyHandle((IFC2X3.IfcColourSpecification) select.Value);
            if (select.Value is IFC2X3.IfcPreDefinedColour) return PreDefinedItemConverter.ToIFCAnyHandle((IFC2X3.IfcPreDefinedColour) select.Value);
            // The second cast turns the hatch style into IfcExternalReference. This selects the
            // ExternalReferenceConverter overload for that type, not one for the hatch style
            // itself.
            if (select.Value is IFC2X3.IfcExternallyDefinedHatchStyle) return ExternalReferenceConverter.ToIFCAnyHandle((IFC2X3.IfcExternalReference)(IFC2X3.IfcExternallyDefinedHatchStyle) select.Value);
            return null;
        }

        /// <summary>
        /// Returns IFCData because one alternative is a bare measure. A repeat factor becomes a
        /// handle wrapped in IFCData, while a positive length measure is written as a plain double
        /// with no length scaling applied here.
        /// </summary>
        public static IFCData ToIFCData(this IFC2X3.IfcHatchLineDistanceSelect select)
        {
            if (select.Value == null) return null;

            if (select.Value is IFC2X3.IfcOneDirectionRepeatFactor) return IFCData.CreateIFCAnyHandle(OtherConverters.ToIFCAnyHandle((IFC2X3.IfcOneDirectionRepeatFactor) select.Value));
            if (select.Value is IFC2X3.IfcPositiveLengthMeasure) return IFCData.CreateDouble(((IFC2X3.IfcPositiveLengthMeasure) select.Value).Value);
            return null;
        } 
        
        /// <summary>
        /// Only a tile symbol with style is recognised, and it goes to RepresentationItemConverter.
        /// Any other tile shape returns null.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcFillAreaStyleTileShapeSelect select)
        {
            if (select.Value == null) return null;

            if (select.Value is IFC2X3.IfcFillAreaStyleTileSymbolWithStyle) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcFillAreaStyleTileSymbolWithStyle)select.Value);
            return null;
        }

        /// <summary>
        /// Returns object because the result is either an IFCAnyHandle for an RGB colour or the raw
        /// numeric ratio. Callers must check which one they got.
        /// </summary>
        public static object ToIFCAnyHandle(this IFC2X3.IfcColourOrFactor select)
        {
            // This is the only method here using `?.`, so a null wrapper also returns null instead
            // of dereferencing it.
            if (select?.Value == null) return null;

            if (select.Value is IFC2X3.IfcColourRgb) return ColourSpecificationConverter.ToIFCAnyHandle((IFC2X3.IfcColourRgb)select.Value);
            // Any value that is not IfcColourRgb is cast straight to IfcNormalisedRatioMeasure.
            // Its underlying number is returned, so the value must be one of these two types.
            return ((IFC2X3.IfcNormalisedRatioMeasure) select.Value).Value;
        }

        /// <summary>
        /// Five surface style element kinds are spread over four converters. Shading has its own
        /// converter and the externally defined style uses ExternalReferenceConverter. Lighting,
        /// textures and refraction go to OtherConverters.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcSurfaceStyleElementSelect select)
        {
            if (select.Value == null) return null;

            if (select.Value is IFC2X3.IfcSurfaceStyleShading) return SurfaceStyleShadingConverter.ToIFCAnyHandle((IFC2X3.IfcSurfaceStyleShading) select.Value);
            if (select.Value is IFC2X3.IfcSurfaceStyleLighting) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcSurfaceStyleLighting) select.Value);
            if (select.Value is IFC2X3.IfcSurfaceStyleWithTextures) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcSurfaceStyleWithTextures) select.Value);
            if (select.Value is IFC2X3.IfcExternallyDefinedSurfaceStyle) return ExternalReferenceConverter.ToIFCAnyHandle((IFC2X3.IfcExternallyDefinedSurfaceStyle) select.Value);
            if (select.Value is IFC2X3.IfcSurfaceStyleRefraction) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcSurfaceStyleRefraction) select.Value);
            return null;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcSymbolStyleSelect select)
        {
            if (select.Value == null) return null;

            if (select.Value is IFC2X3.IfcColourSpecification) return ColourSpecificationConverter.ToIFCAnyHandle((IFC2X3.IfcColourSpecification) select.Value);
            if (select.Value is IFC2X3.IfcPreDefinedColour) return PreDefinedItemConverter.ToIFCAnyHandle((IFC2X3.IfcPreDefinedColour) select.Value);
            return null;
        }

        /// <summary>
        /// Unlike most methods here, this one builds its result in a local that starts as null. A
        /// null Value, or a style matching none of the branches, therefore returns null through the
        /// single exit.
        /// </summary>
        public static IFCData ToIFCData(this IFC2X3.IfcPresentationStyleSelect styleSelect)
        {
            IFCData data = null;
            if (styleSelect.Value != null)
            {
                // Whatever IfcNullStyle value is held, the NULL member is what gets converted, so
                // the result is always that single enumeration value.
                if (styleSelect.Value is IFC2X3.IfcNullStyle) data = EnumsConverters.ToIFCEnumeration(IFC2X3.IfcNullStyle.NULL);
                else if (styleSelect.Value is IFC2X3.IfcCurveStyle) data = IFCData.CreateIFCAnyHandle(PresentationStyleConverter.ToIFCAnyHandle((IFC2X3.IfcCurveStyle)styleSelect.Value));
                else if (styleSelect.Value is IFC2X3.IfcSymbolStyle) data = IFCData.CreateIFCAnyHandle(PresentationStyleConverter.ToIFCAnyHandle((IFC2X3.IfcSymbolStyle)styleSelect.Value));
                else if (styleSelect.Value is IFC2X3.IfcFillAreaStyle) data = IFCData.CreateIFCAnyHandle(PresentationStyleConverter.ToIFCAnyHandle((IFC2X3.IfcFillAreaStyle)styleSelect.Value));
                else if (styleSelect.Value is IFC2X3.IfcTextStyle) data = IFCData.CreateIFCAnyHandle(PresentationStyleConverter.ToIFCAnyHandle((IFC2X3.IfcTextStyle)styleSelect.Value));
                else if (styleSelect.Value is IFC2X3.IfcSurfaceStyle) data = IFCData.CreateIFCAnyHandle(PresentationStyleConverter.ToIFCAnyHandle((IFC2X3.IfcSurfaceStyle)styleSelect.Value));
            }
            return data;
        }

        /// <summary>
        /// Organization, person and person-and-organization are each converted by OtherConverters.
        /// Any other actor type returns null.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcActorSelect select)
        {
            if (select.Value != null)
            {
                if (select.Value is IFC2X3.IfcOrganization) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcOrganization)select.Value);
                if (select.Value is IFC2X3.IfcPerson) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcPerson)select.Value);
                if (select.Value is IFC2X3.IfcPersonAndOrganization) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcPersonAndOrganization)select.Value);
            }
            return null;
        }

        /// <summary>
        /// A point, a curve or a surface each go to RepresentationItemConverter. A value matching
        /// none of them gives null.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcGeometricSetSelect gSet)
        {
            if (gSet.Value != null)
            {
                if (gSet.Value is IFC2X3.IfcPoint) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcPoint)gSet.Value);
                if (gSet.Value is IFC2X3.IfcCurve) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcCurve)gSet.Value);
                if (gSet.Value is IFC2X3.IfcSurface) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcSurface)gSet.Value);
            }
            return null;
        }

        /// <summary>
        /// A document reference is an external reference and goes to ExternalReferenceConverter.
        /// Document information goes to OtherConverters.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcDocumentSelect select)
        {
            if (select.Value != null)
            {
                if (select.Value is IFC2X3.IfcDocumentReference) return ExternalReferenceConverter.ToIFCAnyHandle((IFC2X3.IfcDocumentReference)select.Value);
                if (select.Value is IFC2X3.IfcDocumentInformation) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcDocumentInformation)select.Value);
            }
            return null;
        }

        /// <summary>
        /// Turns a measure or simple value into a list of typed IFCData. isList reports whether the
        /// source was an array. A scalar gives a one-element list with isList false, and an INTEGER
        /// or REAL array gives one entry per non-null element with isList true. Anything else, or a
        /// null Value, returns null with isList false. Only REAL values are scaled, and only when
        /// shouldBeScaled is true.
        /// </summary>
        public static List<IFCData> ToIFCData(this IFC2X3.IfcValue select, out bool isList, bool shouldBeScaled = false)
        {
            // Set first so the out parameter is assigned on every return path, including the null
            // ones below.
            isList = false;
            if (select.Value != null)
            {
                var o = select.Value;
                // The runtime class name of the value is used as the IFC type name for the *OfType
                // factory calls. The typed IFCData therefore keeps the specific measure type
                // instead of a generic primitive.
                var itemName = o.GetType().Name;
                if (o is EbInstanceModel.BOOLEAN bValue) return new List<IFCData>() { IFCData.CreateBooleanOfType(bValue.Value, itemName) };
                else if (o is EbInstanceModel.INTEGER iValue) return new List<IFCData>() { IFCData.CreateIntegerOfType(iValue.Value, itemName) };
                else if (o is EbInstanceModel.LOGICAL lValue) return new List<IFCData>() { IFCData.CreateLogicalOfType(lValue.ToIFCLogical(), itemName) };
                else if (o is EbInstanceModel.REAL rValue) return new List<IFCData>() { IFCData.CreateDoubleOfType(shouldBeScaled ? rValue.Value.ToScaledLength() : rValue.Value, itemName) };
                else if (o is EbInstanceModel.NUMBER nValue) return new List<IFCData>() { IFCData.CreateDoubleOfType(nValue.Value, itemName) };
                else if (o is EbInstanceModel.STRING sValue) return new List<IFCData>() { IFCData.CreateStringOfType(sValue.Value ?? "", itemName) };
                else if (o is EbInstanceModel.INTEGER[] iValueL)
                {
                    isList = true;
                    // Null array elements are dropped, and each element uses its own class name as
                    // the type name rather than itemName, which here names the array type. For
                    // example, an array of three INTEGERs with the middle one null gives a
                    // two-item list.
                    return iValueL.Where(xx => xx != null).Select(xx => IFCData.CreateIntegerOfType(xx.Value, xx.GetType().Name)).ToList();
                }
                else if (o is EbInstanceModel.REAL[] rValueL)
                {
                    isList = true;
                    // Array elements follow the same rule as a single REAL: they are scaled only
                    // when shouldBeScaled is true.
                    return rValueL.Where(xx => xx != null).Select(xx => IFCData.CreateDoubleOfType(shouldBeScaled ? xx.Value.ToScaledLength() : xx.Value, xx.GetType().Name)).ToList();
                }
            }
            return null;
        }

        /// <summary>
        /// Derived and monetary units go to OtherConverters, while named units use
        /// NamedUnitConverter. Unmatched units give null.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcUnit unit)
        {
            if (unit.Value != null)
            {
                if (unit.Value is IFC2X3.IfcDerivedUnit) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcDerivedUnit)unit.Value);
                if (unit.Value is IFC2X3.IfcNamedUnit) return NamedUnitConverter.ToIFCAnyHandle((IFC2X3.IfcNamedUnit)unit.Value);
                if (unit.Value is IFC2X3.IfcMonetaryUnit) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcMonetaryUnit)unit.Value);
            }
            return null;
        }

        /// <summary>
        /// A library reference is converted as an external reference, and library information goes
        /// to OtherConverters.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcLibrarySelect select)
        {
            if (select.Value != null)
            {
                if (select.Value is IFC2X3.IfcLibraryReference) return ExternalReferenceConverter.ToIFCAnyHandle((IFC2X3.IfcLibraryReference)select.Value);
                if (select.Value is IFC2X3.IfcLibraryInformation) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcLibraryInformation)select.Value);
            }
            return null;
        }

        /// <summary>
        /// A notation goes to OtherConverters, and a classification reference goes to
        /// ExternalReferenceConverter.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcClassificationNotationSelect select)
        {
            if (select.Value != null)
            {
                if (select.Value is IFC2X3.IfcClassificationNotation) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcClassificationNotation)select.Value);
                if (select.Value is IFC2X3.IfcClassificationReference) return ExternalReferenceConverter.ToIFCAnyHandle((IFC2X3.IfcClassificationReference)select.Value);
            }
            return null;
        }

        /// <summary>
        /// Calendar dates are converted by OtherConverters. Local times and combined date-and-time
        /// values use DateAndTimeConverter.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcDateTimeSelect select)
        {
            if (select.Value != null)
            {
                if (select.Value is IFC2X3.IfcCalendarDate) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcCalendarDate)select.Value);
                if (select.Value is IFC2X3.IfcLocalTime) return DateAndTimeConverter.ToIFCAnyHandle((IFC2X3.IfcLocalTime)select.Value);
                if (select.Value is IFC2X3.IfcDateAndTime) return DateAndTimeConverter.ToIFCAnyHandle((IFC2X3.IfcDateAndTime)select.Value);
            }
            return null;
        }

        /// <summary>
        /// Covers thirteen referencable entity types across five converters. The checks are tried
        /// in order and the first match returns.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcObjectReferenceSelect select)
        {
            if (select.Value != null)
            {
                if (select.Value is IFC2X3.IfcMaterial) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcMaterial)select.Value);
                if (select.Value is IFC2X3.IfcPerson) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcPerson)select.Value);
                if (select.Value is IFC2X3.IfcDateAndTime) return DateAndTimeConverter.ToIFCAnyHandle((IFC2X3.IfcDateAndTime)select.Value);
                if (select.Value is IFC2X3.IfcMaterialList) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcMaterialList)select.Value);
                if (select.Value is IFC2X3.IfcOrganization) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcOrganization)select.Value);
                if (select.Value is IFC2X3.IfcCalendarDate) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcCalendarDate)select.Value);
                if (select.Value is IFC2X3.IfcLocalTime) return DateAndTimeConverter.ToIFCAnyHandle((IFC2X3.IfcLocalTime)select.Value);
                if (select.Value is IFC2X3.IfcPersonAndOrganization) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcPersonAndOrganization)select.Value);
                if (select.Value is IFC2X3.IfcMaterialLayer) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcMaterialLayer)select.Value);
                // IfcExternalReference is tested after the specific entity types above. It only
                // catches a value that none of the earlier checks matched.
                if (select.Value is IFC2X3.IfcExternalReference) return ExternalReferenceConverter.ToIFCAnyHandle((IFC2X3.IfcExternalReference)select.Value);
                if (select.Value is IFC2X3.IfcTimeSeries) return DateAndTimeConverter.ToIFCAnyHandle((IFC2X3.IfcTimeSeries)select.Value);
                if (select.Value is IFC2X3.IfcAddress) return AddressConverter.ToIFCAnyHandle((IFC2X3.IfcAddress)select.Value);
                if (select.Value is IFC2X3.IfcAppliedValue) return AppliedValueConverter.ToIFCAnyHandle((IFC2X3.IfcAppliedValue)select.Value);
            }
            return null;
        }

        /// <summary>
        /// The 2D and 3D placements each map to their own RepresentationItemConverter overload.
        /// Other values yield null.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcAxis2Placement placement)
        {
            if (placement.Value != null)
            {
                if (placement.Value is IFC2X3.IfcAxis2Placement2D) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcAxis2Placement2D)placement.Value);
                if (placement.Value is IFC2X3.IfcAxis2Placement3D) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcAxis2Placement3D)placement.Value);
            }
            return null;
        }

        /// <summary>
        /// A boolean result or a CSG primitive both go to RepresentationItemConverter. Anything
        /// else returns null.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcCsgSelect select)
        {
            if (select.Value != null)
            {
                if (select.Value is IFC2X3.IfcBooleanResult) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcBooleanResult)select.Value);
                if (select.Value is IFC2X3.IfcCsgPrimitive3D) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcCsgPrimitive3D)select.Value);
            }
            return null;
        }

        /// <summary>
        /// There is no explicit null test, but `is` is false for a null Value, so an empty wrapper
        /// still falls through to null.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcCurveFontOrScaledCurveFontSelect select)
        {
            if (select.Value is IFC2X3.IfcPreDefinedCurveFont) return CurveStyleConverter.ToIFCAnyHandle((IFC2X3.IfcPreDefinedCurveFont)select.Value);
            if (select.Value is IFC2X3.IfcCurveStyleFont) return CurveStyleConverter.ToIFCAnyHandle((IFC2X3.IfcCurveStyleFont)select.Value);
            if (select.Value is IFC2X3.IfcCurveStyleFontAndScaling) return CurveStyleConverter.ToIFCAnyHandle((IFC2X3.IfcCurveStyleFontAndScaling)select.Value);
            return null;
        }

        /// <summary>
        /// A point or a vertex point are both converted by RepresentationItemConverter.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcPointOrVertexPoint select)
        {
            if (select.Value != null)
            {
                if (select.Value is IFC2X3.IfcPoint) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcPoint)select.Value);
                if (select.Value is IFC2X3.IfcVertexPoint) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcVertexPoint)select.Value);
            }
            return null;
        }

        /// <summary>
        /// A bounded curve is tested before an edge curve, and each goes to its own
        /// RepresentationItemConverter overload.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcCurveOrEdgeCurve select)
        {
            if (select.Value != null)
            {
                if (select.Value is IFC2X3.IfcBoundedCurve) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcBoundedCurve)select.Value);
                if (select.Value is IFC2X3.IfcEdgeCurve) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcEdgeCurve)select.Value);
            }
            return null;
        }

        /// <summary>
        /// Surface, face surface and face-based surface model are checked in that order. The first
        /// match decides the overload used.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcSurfaceOrFaceSurface select)
        {
            if (select.Value != null)
            {
                if (select.Value is IFC2X3.IfcSurface) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcSurface)select.Value);
                if (select.Value is IFC2X3.IfcFaceSurface) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcFaceSurface)select.Value);
                if (select.Value is IFC2X3.IfcFaceBasedSurfaceModel) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcFaceBasedSurfaceModel)select.Value);
            }
            return null;
        }

        /// <summary>
        /// Layer set usage is tested before layer set, and layer set before a single layer. All
        /// five material forms are converted by OtherConverters.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcMaterialSelect select)
        {
            if (select.Value != null)
            {
                if (select.Value is IFC2X3.IfcMaterial) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcMaterial)select.Value);
                if (select.Value is IFC2X3.IfcMaterialList) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcMaterialList)select.Value);
                if (select.Value is IFC2X3.IfcMaterialLayerSetUsage) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcMaterialLayerSetUsage)select.Value);
                if (select.Value is IFC2X3.IfcMaterialLayerSet) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcMaterialLayerSet)select.Value);
                if (select.Value is IFC2X3.IfcMaterialLayer) return OtherConverters.ToIFCAnyHandle((IFC2X3.IfcMaterialLayer)select.Value);
            }
            return null;
        }

        /// <summary>
        /// Returns IFCData because IfcText is emitted as a plain string. All other metric
        /// alternatives become entity handles wrapped in IFCData, so both kinds share one return
        /// type.
        /// </summary>
        public static IFCData ToIFCData(this IFC2X3.IfcMetricValueSelect select)
        {
            if (select.Value != null)
            {
                if (select.Value is IFC2X3.IfcCalendarDate) return IFCData.CreateIFCAnyHandle(OtherConverters.ToIFCAnyHandle((IFC2X3.IfcCalendarDate)select.Value));
                if (select.Value is IFC2X3.IfcLocalTime) return IFCData.CreateIFCAnyHandle(DateAndTimeConverter.ToIFCAnyHandle((IFC2X3.IfcLocalTime)select.Value));
                if (select.Value is IFC2X3.IfcDateAndTime) return IFCData.CreateIFCAnyHandle(DateAndTimeConverter.ToIFCAnyHandle((IFC2X3.IfcDateAndTime)select.Value));
                if (select.Value is IFC2X3.IfcMeasureWithUnit) return IFCData.CreateIFCAnyHandle(OtherConverters.ToIFCAnyHandle((IFC2X3.IfcMeasureWithUnit)select.Value));
                if (select.Value is IFC2X3.IfcTable) return IFCData.CreateIFCAnyHandle(OtherConverters.ToIFCAnyHandle((IFC2X3.IfcTable)select.Value));
                if (select.Value is IFC2X3.IfcText) return IFCData.CreateString(((IFC2X3.IfcText)select.Value).Value);
                if (select.Value is IFC2X3.IfcTimeSeries) return IFCData.CreateIFCAnyHandle(DateAndTimeConverter.ToIFCAnyHandle((IFC2X3.IfcTimeSeries)select.Value));
                if (select.Value is IFC2X3.IfcCostValue) return IFCData.CreateIFCAnyHandle(AppliedValueConverter.ToIFCAnyHandle((IFC2X3.IfcCostValue)select.Value));
            }
            return null;
        }

        /// <summary>
        /// A plane angle is written as a raw double, with no unit conversion in this method. A
        /// direction becomes a wrapped handle.
        /// </summary>
        public static IFCData ToIFCData(this IFC2X3.IfcOrientationSelect select)
        {
            if (select.Value != null)
            {
                if (select.Value is IFC2X3.IfcPlaneAngleMeasure) return IFCData.CreateDouble(((IFC2X3.IfcPlaneAngleMeasure)select.Value).Value);
                if (select.Value is IFC2X3.IfcDirection) return IFCData.CreateIFCAnyHandle(RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcDirection)select.Value));
            }
            return null;
        }

        /// <summary>
        /// Like the curve font select above, this relies on `is` being false for null rather than
        /// an explicit check. A cartesian point becomes a handle and a parameter value a plain
        /// double.
        /// </summary>
        public static IFCData ToIFCData(this IFC2X3.IfcTrimmingSelect tSel)
        {
            if (tSel.Value is IFC2X3.IfcCartesianPoint) return IFCData.CreateIFCAnyHandle(RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcCartesianPoint)tSel.Value));
            if (tSel.Value is IFC2X3.IfcParameterValue) return IFCData.CreateDouble(((IFC2X3.IfcParameterValue)tSel.Value).Value);
            return null;
        }

        /// <summary>
        /// A structural item is converted directly by RootConverter.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcStructuralActivityAssignmentSelect select)
        {
            if (select.Value != null)
            {
                if (select.Value is IFC2X3.IfcStructuralItem) return RootConverter.ToIFCAnyHandle((IFC2X3.IfcStructuralItem)select.Value);
                // The cast to IfcProduct selects RootConverter's product overload for an element.
                if (select.Value is IFC2X3.IfcElement) return RootConverter.ToIFCAnyHandle((IFC2X3.IfcProduct)(IFC2X3.IfcElement)select.Value);
            }
            return null;
        }

        /// <summary>
        /// Curve, text and symbol annotation occurrences each map to a RepresentationItemConverter
        /// overload. Any other callout element gives null.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcDraughtingCalloutElement element)
        {
            if (element.Value != null)
            {
                if (element.Value is IFC2X3.IfcAnnotationCurveOccurrence) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcAnnotationCurveOccurrence)element.Value);
                if (element.Value is IFC2X3.IfcAnnotationTextOccurrence) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcAnnotationTextOccurrence)element.Value);
                if (element.Value is IFC2X3.IfcAnnotationSymbolOccurrence) return RepresentationItemConverter.ToIFCAnyHandle((IFC2X3.IfcAnnotationSymbolOccurrence)element.Value);
            }
            return null;
        }

        /// <summary>
        /// A predefined symbol goes to PreDefinedItemConverter, and an externally defined symbol to
        /// ExternalReferenceConverter.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcDefinedSymbolSelect select)
        {
            if (select.Value != null)
            {
                if (select.Value is IFC2X3.IfcPreDefinedSymbol) return PreDefinedItemConverter.ToIFCAnyHandle((IFC2X3.IfcPreDefinedSymbol) select.Value);
                if (select.Value is IFC2X3.IfcExternallyDefinedSymbol) return ExternalReferenceConverter.ToIFCAnyHandle((IFC2X3.IfcExternallyDefinedSymbol) select.Value);
            }
            return null;
        }

        /// <summary>
        /// Primitive alternatives become untyped IFCData: integers, doubles, booleans and strings.
        /// Identifier, text and label all collapse to plain strings. Only IfcLogical goes through
        /// EnumsConverters, because it is an enumeration rather than a primitive.
        /// </summary>
        public static IFCData ToIFCData(this IFC2X3.IfcSimpleValue select)
        {
            if (select.Value != null)
            {
                if (select.Value is IFC2X3.IfcInteger) return IFCData.CreateInteger(((IFC2X3.IfcInteger)select.Value).Value);
                if (select.Value is IFC2X3.IfcReal) return IFCData.CreateDouble(((IFC2X3.IfcReal)select.Value).Value);
                if (select.Value is IFC2X3.IfcBoolean) return IFCData.CreateBoolean(((IFC2X3.IfcBoolean)select.Value).Value);
                if (select.Value is IFC2X3.IfcIdentifier) return IFCData.CreateString(((IFC2X3.IfcIdentifier)select.Value).Value);
                if (select.Value is IFC2X3.IfcText) return IFCData.CreateString(((IFC2X3.IfcText)select.Value).Value);
                if (select.Value is IFC2X3.IfcLabel) return IFCData.CreateString(((IFC2X3.IfcLabel)select.Value).Value);
                if (select.Value is IFC2X3.IfcLogical) return EnumsConverters.ToIFCEnumeration((IFC2X3.IfcLogical)select.Value);
            }
            return null;
        }
    }
}
