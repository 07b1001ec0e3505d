/*
 * Converts surface shading styles into IfcSurfaceStyleShading or IfcSurfaceStyleRendering
 * instances in ASExporter.EDMFile, reusing any handle cached under the style's EIN. The shading
 * overload hands rendering styles to the rendering overload. That overload writes the
 * transparency, the colour-or-factor selects, the specular highlight and the reflectance method.
 * Both paths then finish through SetSurfaceStyleShading, which adds SurfaceColour, before the
 * handle is registered in the cache.
 */
using IFC2X3;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.IFC;
using Autodesk.Revit.DB.ExtensibleStorage;
using Revit.IFC.Export.Utility;
using Revit.IFC.Export.Toolkit;
using Revit.IFC.Common.Utility;
using Revit.IFC.Common.Enums;
using Revit.IFC.Export.Exporter;
using EbInstanceModel;
namespace Autodesk.SteelConnections.ASIFC.Converters
{
    /// <summary>
    /// Provides methods to convert IfcSurfaceStyleShading into IFC structured AnyHandle objects.
    /// </summary>
    public static class SurfaceStyleShadingConverter
    {
        /// <summary>
        /// Converts IfcSurfaceStyleShading into IFC structured AnyHandle objects.
        /// </summary>
        /// <param name="style">The IfcSurfaceStyleShading to convert.</param>
        /// <returns>The IFCAnyHandle object.</returns>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcSurfaceStyleShading style)
        {
            // A style already converted under this EIN returns the same handle, so a shared style
            // is not created twice.
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(style.EIN);
            if (handle != null)
                return handle;

            // Without this dispatch a rendering style would be written as plain shading, keeping
            // only SurfaceColour.
            if (style is IfcSurfaceStyleRendering)
                return (style as IfcSurfaceStyleRendering).ToIFCAnyHandle();

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSurfaceStyleShading);
            style.SetSurfaceStyleShading(handle);
            ASExporter.RegisterToCache(style.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts IfcSurfaceStyleRendering into IFC structured AnyHandle objects.
        /// </summary>
        /// <param name="style">The IfcSurfaceStyleRendering to convert.</param>
        /// <returns>The IFCAnyHandle object.</returns>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcSurfaceStyleRendering style)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(style.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSurfaceStyleRendering);
            // Transparency is copied as given with no conversion, and a null value leaves it
            // unset.
            if (style.Transparency != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Transparency", style.Transparency.Value);
            // SelectConverter's result is handled as either an IFCAnyHandle, written as an entity
            // reference, or a boxed double, written as a number; null writes nothing. The same
            // three-way test repeats for each colour select below.
            object diffuseColour = SelectConverter.ToIFCAnyHandle(style.DiffuseColour);
            if (diffuseColour is IFCAnyHandle)
                IFCAnyHandleUtil.SetAttribute(handle, "DiffuseColour", ((IFCAnyHandle)diffuseColour));
            else if (diffuseColour != null)
                IFCAnyHandleUtil.SetAttribute(handle, "DiffuseColour", (double)diffuseColour);
            object transmissionColour = SelectConverter.ToIFCAnyHandle(style.TransmissionColour);
            if (transmissionColour is IFCAnyHandle)
                IFCAnyHandleUtil.SetAttribute(handle, "TransmissionColour", ((IFCAnyHandle)transmissionColour));
            else if (transmissionColour != null)
                IFCAnyHandleUtil.SetAttribute(handle, "TransmissionColour", (double)transmissionColour);
            object diffuseTransmissionColour = SelectConverter.ToIFCAnyHandle(style.DiffuseTransmissionColour);
            if (diffuseTransmissionColour is IFCAnyHandle)
                IFCAnyHandleUtil.SetAttribute(handle, "DiffuseTransmissionColour", ((IFCAnyHandle)diffuseTransmissionColour));
            else if (diffuseTransmissionColour != null)
                IFCAnyHandleUtil.SetAttribute(handle, "DiffuseTransmissionColour", (double)diffuseTransmissionColour);
            object reflectionColour = SelectConverter.ToIFCAnyHandle(style.ReflectionColour);
            if (reflectionColour is IFCAnyHandle)
                IFCAnyHandleUtil.SetAttribute(handle, "ReflectionColour", ((IFCAnyHandle)reflectionColour));
            else if (reflectionColour != null)
                IFCAnyHandleUtil.SetAttribute(handle, "ReflectionColour", (double)reflectionColour);
            object specularColour = SelectConverter.ToIFCAnyHandle(style.SpecularColour);
            if (specularColour is IFCAnyHandle)
                IFCAnyHandleUtil.SetAttribute(handle, "SpecularColour", ((IFCAnyHandle)specularColour));
            else if (specularColour != null)
                IFCAnyHandleUtil.SetAttribute(handle, "SpecularColour", (double)specularColour);
            // An unset or empty specular highlight is left out; the select value is written
            // through SelectConverter.ToValue.
            if (style.SpecularHighlight?.Value != null)
                IFCAnyHandleUtil.SetAttribute(handle, "SpecularHighlight", SelectConverter.ToValue(style.SpecularHighlight));
            // The reflectance method is mapped to its IFC enumeration value by EnumsConverters
            // before it is set.
            if (style.ReflectanceMethod != null)
                IFCAnyHandleUtil.SetAttribute(handle, "ReflectanceMethod", EnumsConverters.ToIFCEnumeration(style.ReflectanceMethod));
            // SurfaceColour is written last through the shared helper, and registration follows,
            // so the cached handle is complete.
            style.SetSurfaceStyleShading(handle);
            ASExporter.RegisterToCache(style.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Set the surface style shading.
        /// </summary>
        /// <param name="style">The style object.</param>
        /// <param name="handle">The handle.</param>
        private static void SetSurfaceStyleShading(this IfcSurfaceStyleShading style, IFCAnyHandle handle)
        {
            if (style.SurfaceColour != null)
            {
                // The colour is converted through its own ToIFCAnyHandle, and a null or empty
                // result leaves SurfaceColour unset.
                IFCAnyHandle surfaceColour = style.SurfaceColour.ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(surfaceColour))
                    IFCAnyHandleUtil.SetAttribute(handle, "SurfaceColour", surfaceColour);
            }
        }
    }
}
