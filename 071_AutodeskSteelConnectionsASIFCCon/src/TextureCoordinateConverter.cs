using System;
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
    public static class TextureCoordinateConverter
    {
        public static IFCAnyHandle ToIFCAnyHandle(this IfcTextureCoordinate texture)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(texture.EIN);
            if (handle is not null) return handle;

            if (texture is IfcTextureCoordinateGenerator) return ((IfcTextureCoordinateGenerator)texture).ToIFCAnyHandle();
            if (texture is IfcTextureMap) return ((IfcTextureMap)texture).ToIFCAnyHandle();

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTextureCoordinate);

            ASExporter.RegisterToCache(texture.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcTextureCoordinateGenerator texture)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(texture.EIN);
            if (handle is not null) return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTextureCoordinateGenerator);
            // Mode
            if (texture.Mode is not null && !String.IsNullOrEmpty(texture.Mode.Value)) IFCAnyHandleUtil.SetAttribute(handle, "Mode", texture.Mode.Value);
            // Parameter
            List<IFCData> parameter = [];
            foreach (var parameterValue in texture.Parameter)
            {
                IFCData parameterdata = SelectConverter.ToIFCData(parameterValue);
                if (parameterdata is not null) parameter.Add(parameterdata);
            }
            if (parameter.Count > 0) IFCAnyHandleUtil.SetAttribute(handle, "Parameter", parameter);

            ASExporter.RegisterToCache(texture.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcTextureMap texture)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(texture.EIN);
            if (handle is not null) return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTextureMap);
            if (texture.TextureMaps is not null && texture.TextureMaps.Count > 0)
            {
                List<IFCAnyHandle> maps = [];
                foreach (var map in texture.TextureMaps)
                {
                    IFCAnyHandle mapHandle = OtherConverters.ToIFCAnyHandle(map);
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(mapHandle)) maps.Add(mapHandle);
                }
                if (maps.Count > 0) IFCAnyHandleUtil.SetAttribute(handle, "TextureMaps", maps);
            }

            ASExporter.RegisterToCache(texture.EIN, handle);
            return handle;
        }
    }
}
