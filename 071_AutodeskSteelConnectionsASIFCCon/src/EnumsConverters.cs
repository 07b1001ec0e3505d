/*
 * Turns an enumeration value into IFC enumeration data by reading its private instance field
 * "ename" through reflection.
 */
using System.Reflection;
using Autodesk.Revit.DB.IFC;
using EbInstanceModel;
using Revit.IFC.Common.Utility;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static class EnumsConverters
    {
        public static IFCData ToIFCEnumeration(this BaseType profile)
        {
            FieldInfo info = profile.GetType().GetField("ename", BindingFlags.NonPublic | BindingFlags.Instance);
            if (info != null)
            {
                return IFCData.CreateEnumeration(info.GetValue(profile).ToString());
            }
            // Types without an "ename" field yield null instead of enumeration data.
            return null;
        }
    }
}
