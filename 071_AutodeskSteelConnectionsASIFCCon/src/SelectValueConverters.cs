using Autodesk.Revit.DB.IFC;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    // The value selects the converters write as typed data: the measure keeps its schema type name,
    // as SelectConverter.ToIFCData does for IfcValue.
    public static partial class OtherConverters
    {
        /// <summary>
        /// A size (font size, spacing, curve width): a length is scaled to the export length unit, a ratio
        /// or a descriptive measure is written as it is. Null for an empty select.
        /// </summary>
        public static IFCData ToValue(this IFC2X3.IfcSizeSelect select)
        {
            var o = select?.Value;
            var typeName = o?.GetType().Name;
            if (o is IFC2X3.IfcLengthMeasure || o is IFC2X3.IfcPositiveLengthMeasure)
                return IFCData.CreateDoubleOfType(((EbInstanceModel.REAL)o).Value.ToScaledLength(), typeName);
            if (o is EbInstanceModel.REAL ratio) return IFCData.CreateDoubleOfType(ratio.Value, typeName);
            if (o is EbInstanceModel.STRING text) return IFCData.CreateStringOfType(text.Value ?? "", typeName);
            return null;
        }
    }

    public static partial class SelectConverter
    {
        /// <summary>The specular exponent or roughness of a surface style, unscaled. Null for an empty select.</summary>
        public static IFCData ToValue(this IFC2X3.IfcSpecularHighlightSelect select) =>
            select?.Value is EbInstanceModel.REAL value ? IFCData.CreateDoubleOfType(value.Value, value.GetType().Name) : null;

        /// <summary>
        /// An applied value: a measure with unit becomes its entity, a ratio or monetary measure a typed
        /// number. Null for an empty select or when the entity converts to nothing.
        /// </summary>
        public static IFCData ToIFCAnyHandle(this IFC2X3.IfcAppliedValueSelect select)
        {
            var o = select?.Value;
            if (o is IFC2X3.IfcMeasureWithUnit measure)
            {
                IFCAnyHandle handle = OtherConverters.ToIFCAnyHandle(measure);
                return handle == null ? null : IFCData.CreateIFCAnyHandle(handle);
            }
            if (o is EbInstanceModel.REAL value) return IFCData.CreateDoubleOfType(value.Value, value.GetType().Name);
            return null;
        }
    }
}
