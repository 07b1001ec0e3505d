/*
 * Turns IfcValue inputs into IFCData through SelectConverter and writes them onto a named
 * attribute of an export handle; it also rescales lengths, areas and volumes by the exporter's
 * factors.
 */
using IFC2X3;
using System.Collections.Generic;
using Autodesk.Revit.DB.IFC;
using Revit.IFC.Common.Utility;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static class Utils
    {
        public static void SetMultipleIfcValue(IFCAnyHandle handle, string handleAttrName, List<IfcValue> values)
        {
            if (values is not null && values.Count > 0)
            {
                List<IFCData> ifcValues = [];
                foreach (var value in values)
                {
                    // Any result that is not a List<IFCData> is skipped, and each value may add
                    // several entries to the flattened list.
                    if (SelectConverter.ToIFCData(value, out bool usePrimitive, false) is List<IFCData> data) ifcValues.AddRange(data);
                }
                // If nothing converted, the attribute is left unset.
                if (ifcValues.Count > 0) IFCAnyHandleUtil.SetAttribute(handle, handleAttrName, ifcValues);
            }
        }

        public static void SetSingleIfcValue(IFCAnyHandle handle, string handleAttrName, IfcValue value)
        {
            if (SelectConverter.ToIFCData(value, out bool usePrimitive, false) is List<IFCData> data)
            {
                // Only the primitive case writes the whole list; otherwise only the first element
                // is kept.
                if (usePrimitive)
                    IFCAnyHandleUtil.SetAttribute(handle, handleAttrName, data);
                else
                    IFCAnyHandleUtil.SetAttribute(handle, handleAttrName, data[0]);
            }
        }
        public static double ToScaledLength(this double length)
        {
            // Divides by the factor, so a factor of 1000 turns 2500 into 2.5.
            return length / ASExporter.lengthScaleFactor;
        }

        public static double ToScaledArea(this double area)
        {
            return area / ASExporter.areaScaleFactor;
        }

        public static double ToScaledVolume(this double volume)
        {
            return volume / ASExporter.volumeScaleFactor;
        }
    }
}
