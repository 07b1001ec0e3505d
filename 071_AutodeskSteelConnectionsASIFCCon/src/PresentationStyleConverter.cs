/*
 * Turns IFC2X3 presentation-style objects into IFCAnyHandle instances in ASExporter.EDMFile,
 * keeping one handle per EIN. The base-type method checks the cache first. It then dispatches on
 * the runtime subtype to a dedicated overload, and falls back to a plain IfcPresentationStyle
 * instance only when no subtype matches. Each overload creates its instance and converts its
 * referenced selects through SelectConverter, writing a result only when it holds a value. It then
 * copies the shared Name through SetPresentationStyle and registers the handle under the EIN, so
 * later calls for the same object reuse it.
 */
using Autodesk.Revit.DB.IFC;
using IFC2X3;
using Revit.IFC.Common.Enums;
using Revit.IFC.Common.Utility;


namespace Autodesk.SteelConnections.ASIFC.Converters
{
    /// <summary>
    /// This static class contains extention methods which convert schema <b>IFC2X3.IfcPresentationStyle</b> instances to 
    /// <see cref="Autodesk.Revit.DB.IFC.IFCAnyHandle"/>.
    /// </summary>
    public static class PresentationStyleConverter
    {

        /// <summary>
        /// Converts input instance to it's <see cref="IFCAnyHandle"/> reference.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPresentationStyle style)
        {
            // A cached handle for this EIN means the object was already converted, possibly
            // through a subtype overload, so it is returned instead of creating a second entity.
            var handle = ASExporter.GetHandleFromCache(style.EIN);
            if (handle != null) return handle;

            // The checks run in this order and the first match wins. The subtype overload does its
            // own cache lookup and registration, so its result is returned unchanged.
            if (style is IfcCurveStyle)
                return (style as IfcCurveStyle).ToIFCAnyHandle();
            if (style is IfcTextStyle)
                return (style as IfcTextStyle).ToIFCAnyHandle();
            if (style is IfcFillAreaStyle)
                return (style as IfcFillAreaStyle).ToIFCAnyHandle();
            if (style is IfcSurfaceStyle)
                return (style as IfcSurfaceStyle).ToIFCAnyHandle();
            if (style is IfcSymbolStyle)
                return (style as IfcSymbolStyle).ToIFCAnyHandle();

            // no known conversion found, use the super class
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPresentationStyle);
            // Reached only for styles matching none of the five subtypes, so Name is the only
            // attribute written.
            style.SetPresentationStyle(handle);

            // Registering after the attributes are written means a later lookup of this EIN gets
            // the populated handle.
            ASExporter.RegisterToCache(style.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts input instance to it's <see cref="IFCAnyHandle"/> reference.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcCurveStyle curveStyle)
        {
            var handle = ASExporter.GetHandleFromCache(curveStyle.EIN);
            if (handle != null) return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCurveStyle);
            // A select that converts to a null or empty handle is skipped, leaving the optional
            // attribute unset instead of writing an empty reference.
            var curveFont = SelectConverter.ToIFCAnyHandle(curveStyle.CurveFont);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(curveFont))
                IFCAnyHandleUtil.SetAttribute(handle, "CurveFont", curveFont);

            // CurveWidth is written only when its wrapped Value is non-null, and
            // OtherConverters.ToValue produces the stored value.
            if (curveStyle.CurveWidth.Value != null)
                IFCAnyHandleUtil.SetAttribute(handle, "CurveWidth", OtherConverters.ToValue(curveStyle.CurveWidth));

            var curveColour = SelectConverter.ToIFCAnyHandle(curveStyle.CurveColour);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(curveColour))
                IFCAnyHandleUtil.SetAttribute(handle, "CurveColour", curveColour);

            // Name is common to every presentation style, so the shared helper sets it after the
            // subtype-specific attributes.
            curveStyle.SetPresentationStyle(handle);

            ASExporter.RegisterToCache(curveStyle.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts input instance to it's <see cref="IFCAnyHandle"/> reference.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcTextStyle textStyle)
        {
            var handle = ASExporter.GetHandleFromCache(textStyle.EIN);
            if (handle != null) return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTextStyle);

            // Each of the three selects is converted and written on its own; any that yields no
            // handle is left unset without affecting the others.
            var textCharacterAppearance = SelectConverter.ToIFCAnyHandle(textStyle.TextCharacterAppearance);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(textCharacterAppearance))
                IFCAnyHandleUtil.SetAttribute(handle, "TextCharacterAppearance", textCharacterAppearance);

            var textStyleSelect = SelectConverter.ToIFCAnyHandle(textStyle.TextStyle);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(textStyleSelect))
                IFCAnyHandleUtil.SetAttribute(handle, "TextStyle", textStyleSelect);

            var textFontStyle = SelectConverter.ToIFCAnyHandle(textStyle.TextFontStyle);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(textFontStyle))
                IFCAnyHandleUtil.SetAttribute(handle, "TextFontStyle", textFontStyle);

            textStyle.SetPresentationStyle(handle);

            ASExporter.RegisterToCache(textStyle.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts input instance to it's <see cref="IFCAnyHandle"/> reference.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcFillAreaStyle areaStyle)
        {
            var handle = ASExporter.GetHandleFromCache(areaStyle.EIN);
            if (handle != null) return handle;
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFillAreaStyle);
            // A null or empty FillStyles collection skips building the list, so the attribute
            // stays unset.
            if(areaStyle.FillStyles!=null && areaStyle.FillStyles.Count>0)
            {
                var fillStyles = new System.Collections.Generic.List<IFCAnyHandle>();
                foreach(var fillStylesSelect in areaStyle.FillStyles)
                {
                    // Example: three fill styles where one converts to a null handle give a
                    // two-element list. If all three fail, the list stays empty.
                    var select = SelectConverter.ToIFCAnyHandle(fillStylesSelect);
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(select))
                        fillStyles.Add(select);
                }
                // Only a non-empty list is written, so FillStyles never holds an empty aggregate.
                if (fillStyles.Count>0)
                    IFCAnyHandleUtil.SetAttribute(handle, "FillStyles", fillStyles);
            }
            areaStyle.SetPresentationStyle(handle);

            ASExporter.RegisterToCache(areaStyle.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts input instance to it's <see cref="IFCAnyHandle"/> reference.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcSurfaceStyle surfaceStyle)
        {
            var handle = ASExporter.GetHandleFromCache(surfaceStyle.EIN);
            if (handle != null) return handle;
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSurfaceStyle);

            // Side is an enumeration. It is converted by EnumsConverters and written only when
            // set.
            if(surfaceStyle.Side != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Side", EnumsConverters.ToIFCEnumeration(surfaceStyle.Side));

            if (surfaceStyle.Styles!=null && surfaceStyle.Styles.Count>0)
            {
                var styles = new System.Collections.Generic.List<IFCAnyHandle>();
                // Uses the same filtering as the fill styles: unconvertible selects are dropped,
                // and Styles is set only if at least one handle remains.
                foreach (var select in surfaceStyle.Styles)
                {
                    var styleselect = SelectConverter.ToIFCAnyHandle(select);
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(styleselect))
                        styles.Add(styleselect);
                }
                if (styles.Count>0)
                    IFCAnyHandleUtil.SetAttribute(handle, "Styles", styles);
            }

            surfaceStyle.SetPresentationStyle(handle);

            ASExporter.RegisterToCache(surfaceStyle.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts input instance to it's <see cref="IFCAnyHandle"/> reference.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcSymbolStyle symbolStyle)
        {
            var handle = ASExporter.GetHandleFromCache(symbolStyle.EIN);
            if (handle != null) return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSymbolStyle);

            // StyleOfSymbol is the only subtype attribute here and is written only when its
            // conversion yields a handle.
            var styleOfSymbol = SelectConverter.ToIFCAnyHandle(symbolStyle.StyleOfSymbol);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(styleOfSymbol))
                IFCAnyHandleUtil.SetAttribute(handle, "StyleOfSymbol", styleOfSymbol);

            symbolStyle.SetPresentationStyle(handle);

            ASExporter.RegisterToCache(symbolStyle.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Sets an <see cref="IfcPresentationStyle"/> instance to IFCAnyHandle
        /// </summary>
        static void SetPresentationStyle(this IfcPresentationStyle style, IFCAnyHandle handle)
        {
            // A null Name leaves the attribute unset; otherwise its wrapped Value is written.
            if(style.Name!=null)
                IFCAnyHandleUtil.SetAttribute(handle, "Name", style.Name.Value);
        }
    }
}
