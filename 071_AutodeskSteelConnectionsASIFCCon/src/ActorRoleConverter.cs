/*
 * Converts an IFC2X3 actor-role instance into an IFC file handle. A handle already cached under
 * the instance's EIN is returned, so each role is created once. Otherwise a new IfcActorRole is
 * created, Role, UserDefinedRole and Description are copied only when present, and the handle is
 * cached before it is returned.
 */
using EbInstanceModel;
using Revit.IFC.Common.Enums;
using Revit.IFC.Common.Utility;
using Revit.IFC.Export.Utility;
using Autodesk.Revit.DB.IFC;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static class ActorRoleConverter
    {
        public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcActorRole actorRole)
        {
            IFCAnyHandle cachedHnd = ASExporter.GetHandleFromCache(actorRole.EIN);
            if (cachedHnd != null)
                return cachedHnd;

            IFCAnyHandle instanceHnd = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcActorRole);

            if (actorRole.Role != null)
                IFCAnyHandleUtil.SetAttribute(instanceHnd, "Role",
                    EnumsConverters.ToIFCEnumeration(actorRole.Role));

            if (actorRole.UserDefinedRole != null)
                IFCAnyHandleUtil.SetAttribute(instanceHnd, "UserDefinedRole",
                    actorRole.UserDefinedRole.Value);

            if (actorRole.Description != null)
                IFCAnyHandleUtil.SetAttribute(instanceHnd, "Description",
                    actorRole.Description.Value);

            // Registering after all attributes are set means a later call for the same EIN gets
            // the finished handle and creates no duplicate.
            ASExporter.RegisterToCache(actorRole.EIN, instanceHnd);
            return instanceHnd;
        }
    }
}
