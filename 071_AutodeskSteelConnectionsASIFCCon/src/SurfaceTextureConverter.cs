using System.Collections.Generic;
using IFC2X3;
#if IfcImplementation
using Revit.IFC.Export.Utility;
#endif
using Autodesk.Revit.DB.IFC;
using Revit.IFC.Common.Utility;
using Revit.IFC.Common.Enums;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static class SurfaceTextureConverter
    {
        public static IFCAnyHandle ToIFCAnyHandle(this IfcSurfaceTexture texture)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(texture.EIN);
            if (handle is not null) return handle;

            if (texture is IfcPixelTexture) return ((IfcPixelTexture)texture).ToIFCAnyHandle();
            if (texture is IfcImageTexture) return ((IfcImageTexture)texture).ToIFCAnyHandle();
            if (texture is IfcBlobTexture) return ((IfcBlobTexture)texture).ToIFCAnyHandle();

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSurfaceTexture);
            texture.SetSurfaceTexture(handle);

            ASExporter.RegisterToCache(texture.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcPixelTexture texture)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(texture.EIN);
            if (handle is not null) return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPixelTexture);

            // Width
            if (texture.Width is not null) IFCAnyHandleUtil.SetAttribute(handle, "Width", texture.Width.Value);
            // Height
            if (texture.Height is not null) IFCAnyHandleUtil.SetAttribute(handle, "Height", texture.Height.Value);
            // ColourComponents
            if (texture.ColourComponents is not null) IFCAnyHandleUtil.SetAttribute(handle, "ColourComponents", texture.ColourComponents.Value);
            // Pixel
            if (texture.Pixel is not null && texture.Pixel.Count > 0)
            {
                List<string> pixels = [];
                foreach (var pixel in texture.Pixel) pixels.Add(pixel.GetP21String());
                IFCAnyHandleUtil.SetAttribute(handle, "Pixel", pixels);
            }

            texture.SetSurfaceTexture(handle);

            ASExporter.RegisterToCache(texture.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcImageTexture texture)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(texture.EIN);
            if (handle is not null) return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcImageTexture);

            // UrlReference
            if (texture.UrlReference is not null) IFCAnyHandleUtil.SetAttribute(handle, "UrlReference", texture.UrlReference.Value);

            texture.SetSurfaceTexture(handle);

            ASExporter.RegisterToCache(texture.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcBlobTexture texture)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(texture.EIN);
            if (handle is not null) return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcBlobTexture);

            //RasterFormat
            if (texture.RasterFormat is not null) IFCAnyHandleUtil.SetAttribute(handle, "RasterFormat", texture.RasterFormat.Value);
            //RasterCode
            if (texture.RasterCode is not null) IFCAnyHandleUtil.SetAttribute(handle, "RasterCode", texture.RasterCode.Value);


            texture.SetSurfaceTexture(handle);

            ASExporter.RegisterToCache(texture.EIN, handle);
            return handle;
        }

        private static void SetSurfaceTexture(this IfcSurfaceTexture texture, IFCAnyHandle handle)
        {
            // RepeatS
            if (texture.RepeatS is not null) IFCAnyHandleUtil.SetAttribute(handle, "RepeatS", texture.RepeatS.Value);
            // RepeatT
            if (texture.RepeatT is not null) IFCAnyHandleUtil.SetAttribute(handle, "RepeatT", texture.RepeatT.Value);
            // TextureType
            if (texture.TextureType is not null) IFCAnyHandleUtil.SetAttribute(handle, "TextureType", texture.TextureType.ToString());
            // TextureTransform
            if (texture.TextureTransform is not null)
            {
                IFCAnyHandle TextureTransformHandle = RepresentationItemConverter.ToIFCAnyHandle(texture.TextureTransform);
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(TextureTransformHandle)) IFCAnyHandleUtil.SetAttribute(handle, "TextureTransform", TextureTransformHandle);
            }
        }
    }
}
