/*
 * Converts IFC2X3 curve style fonts, their patterns, font-and-scaling pairs and predefined fonts
 * into entity instances in ASExporter.EDMFile. Each ToIFCAnyHandle overload returns the cached
 * handle for the object's EIN if one exists; otherwise it creates the instance, fills its
 * attributes and registers it. A font converts its patterns through the pattern overload, and a
 * font-and-scaling pair converts its CurveFont before storing it.
 */
using Autodesk.Revit.DB.IFC;
using EbInstanceModel;
using IFC2X3;
using Revit.IFC.Common.Enums;
using Revit.IFC.Common.Utility;
using System.Collections.Generic;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static class CurveStyleConverter
    {
        public static IFCAnyHandle ToIFCAnyHandle(this IfcCurveStyleFont font)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(font.EIN);
            if( handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(
                ASExporter.EDMFile,
                IFCEntityType.IfcCurveStyleFont
            );

            if (font.Name != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Name", font.Name.Value);

            // PatternList is written only when the source list is non-empty and at least one
            // pattern converts. Handles that are null or have no value are dropped, so three
            // patterns with one empty result give a list of two.
            if(font.PatternList != null && font.PatternList.Count > 0)
            {
                List<IFCAnyHandle> patternHandles = new List<IFCAnyHandle>();
                foreach(IfcCurveStyleFontPattern pattern in font.PatternList)
                {
                    IFCAnyHandle patternHandle = pattern.ToIFCAnyHandle();
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(patternHandle))
                        patternHandles.Add(patternHandle);
                }  
                if(patternHandles.Count > 0)
                {
                    IFCAnyHandleUtil.SetAttribute(handle, "PatternList", patternHandles);
                }
            }

            ASExporter.RegisterToCache(font.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Segment lengths are stored straight from their Value without ToScaledLength, unlike the
        /// eccentricities in the connection geometry converter.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcCurveStyleFontPattern pattern)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(pattern.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(
                ASExporter.EDMFile,
                IFCEntityType.IfcCurveStyleFontPattern
            );

            if (pattern.VisibleSegmentLength != null)
                IFCAnyHandleUtil.SetAttribute(handle, "VisibleSegmentLength", pattern.VisibleSegmentLength.Value);

            if (pattern.InvisibleSegmentLength != null)
                IFCAnyHandleUtil.SetAttribute(handle, "InvisibleSegmentLength", pattern.InvisibleSegmentLength.Value);

            ASExporter.RegisterToCache(pattern.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcCurveStyleFontAndScaling fontStyle)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(fontStyle.EIN);
            if (handle != null) 
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(
                ASExporter.EDMFile, 
                IFCEntityType.IfcCurveStyleFontAndScaling);

            if (fontStyle.Name != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Name", fontStyle.Name.Value);

            // The converted curve font is stored only when IsNullOrHasNoValue reports a non-null
            // handle with a value.
            IFCAnyHandle curveFontHandle = fontStyle.CurveFont.ToIFCAnyHandle();
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(curveFontHandle))
                IFCAnyHandleUtil.SetAttribute(handle, "CurveFont", curveFontHandle);

            if (fontStyle.CurveFontScaling != null)
                IFCAnyHandleUtil.SetAttribute(handle, "CurveFontScaling", fontStyle.CurveFontScaling.Value);

            ASExporter.RegisterToCache(fontStyle.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Sends draughting predefined fonts to their own overload; any other predefined font
        /// becomes a bare IfcPreDefinedCurveFont with no attributes written.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPreDefinedCurveFont curveFont)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(curveFont.EIN);
            if( handle != null )
                return handle;

            if(curveFont is IfcDraughtingPreDefinedCurveFont)
                return ((IfcDraughtingPreDefinedCurveFont)curveFont).ToIFCAnyHandle();

            handle = IFCAnyHandleUtil.CreateInstance(
                ASExporter.EDMFile, 
                IFCEntityType.IfcPreDefinedCurveFont);

            ASExporter.RegisterToCache(curveFont.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Creates and caches the instance without writing any attributes.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcDraughtingPreDefinedCurveFont curveFont)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(curveFont.EIN);
            if( handle != null) 
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(
                ASExporter.EDMFile, 
                IFCEntityType.IfcDraughtingPreDefinedCurveFont);

            ASExporter.RegisterToCache(curveFont.EIN, handle);
            return handle;
        }
    }
}
