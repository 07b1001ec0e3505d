/*
 * Converts IFC2X3 predefined items (text fonts, colours and symbols) into entity handles in
 * ASExporter.EDMFile, reusing any handle already cached under the item's EIN. The general overload
 * routes by runtime type to the font, colour or symbol overload, and the font overload routes
 * further to the text-style font model. Each path creates the entity, sets Name through
 * SetPreDefinedItem and registers the handle in the cache before returning it.
 */
using Autodesk.Revit.DB.IFC;
using EbInstanceModel;
using IFC2X3;
using Revit.IFC.Common.Enums;
using Revit.IFC.Common.Utility;
using System.Linq;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static class PreDefinedItemConverter
    {
        /// <summary>
        /// Dispatches on runtime type. An item that is none of the three known kinds becomes a bare
        /// IfcPreDefinedItem with only Name set.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPreDefinedItem item)
        {
            var handle = ASExporter.GetHandleFromCache(item.EIN);
            if (handle != null)
            {
                return handle;
            }
            if (item is IfcPreDefinedTextFont)
            {
                return ((IfcPreDefinedTextFont)item).ToIFCAnyHandle();
            }
            if (item is IfcPreDefinedColour)
            {
                return ((IfcPreDefinedColour)item).ToIFCAnyHandle();
            }
            if (item is IfcPreDefinedSymbol)
            {
                return ((IfcPreDefinedSymbol)item).ToIFCAnyHandle();
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPreDefinedItem);
            item.SetPreDefinedItem(handle);
            ASExporter.RegisterToCache(item.EIN, handle);
            return handle;
        }
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPreDefinedTextFont font)
        {
            var handle = ASExporter.GetHandleFromCache(font.EIN);
            if (handle != null)
            {
                return handle;
            }
            // A draughting font only changes the entity type that is created and then shares the
            // Name and cache steps below. A text style font model returns from its own overload,
            // which caches itself.
            if (font is IfcDraughtingPreDefinedTextFont)
            {
                handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDraughtingPreDefinedTextFont);
            }
            else if (font is IfcTextStyleFontModel)
            {
                return ((IfcTextStyleFontModel)font).ToIFCAnyHandle();
            }
            else
            {
                handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPreDefinedTextFont);
            }
            font.SetPreDefinedItem(handle);
            ASExporter.RegisterToCache(font.EIN, handle);
            return handle;
        }
        public static IFCAnyHandle ToIFCAnyHandle(this IfcTextStyleFontModel model)
        {
            var handle = ASExporter.GetHandleFromCache(model.EIN);
            if (handle != null)
            {
                return handle;
            }
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTextStyleFontModel);
            // FontFamily is written as a list of plain strings, one per STRING entry, and only
            // when there is at least one entry.
            if (model.FontFamily != null && model.FontFamily.Count > 0)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "FontFamily", model.FontFamily.Select(xx => ((STRING)xx).Value).ToList());
            }
            // Style, variant and weight are checked only for null, so an empty string value is
            // still written.
            if (model.FontStyle != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "FontStyle", ((STRING)model.FontStyle).Value);
            }
            if (model.FontVariant != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "FontVariant", ((STRING)model.FontVariant).Value);
            }
            if (model.FontWeight != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "FontWeight", ((STRING)model.FontWeight).Value);
            }
            // FontSize itself is dereferenced without a null check and its inner Value is tested.
            // The attribute receives whatever FontSize.ToValue() returns.
            if (model.FontSize.Value != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "FontSize", model.FontSize.ToValue());
            }

            model.SetPreDefinedItem(handle);
            ASExporter.RegisterToCache(model.EIN, handle);

            return handle;
        }
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPreDefinedColour colour)
        {
            var handle = ASExporter.GetHandleFromCache(colour.EIN);
            if (handle != null)
            {
                return handle;
            }
            // Draughting colours get their own entity type. Every other colour becomes a plain
            // IfcPreDefinedColour, and both receive only Name.
            if (colour is IfcDraughtingPreDefinedColour)
            {
                handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDraughtingPreDefinedColour);
            }
            else
            {
                handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPreDefinedColour);
            }
            colour.SetPreDefinedItem(handle);
            ASExporter.RegisterToCache(colour.EIN, handle);
            return handle;
        }
        public static IFCAnyHandle ToIFCAnyHandle(this IfcPreDefinedSymbol symbol)
        {
            var handle = ASExporter.GetHandleFromCache(symbol.EIN);
            if (handle != null)
            {
                return handle;
            }
            // A symbol carries no attribute here beyond Name.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPreDefinedSymbol);
            symbol.SetPreDefinedItem(handle);
            ASExporter.RegisterToCache(symbol.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Name is guarded only by a null check, so an empty Name value is written as is. No other
        /// attribute is set here.
        /// </summary>
        static void SetPreDefinedItem(this IfcPreDefinedItem item, IFCAnyHandle handle)
        {
            if (item.Name != null)
            {
                IFCAnyHandleUtil.SetAttribute(handle, "Name", ((STRING)item.Name).Value);
            }
        }
    }
}
