/*
 * Builds integer keys for extra references on a steel plate, a center point and a center curve.
 * Each key is placed at or above startExtraKey, so it lands in a range kept apart from the ids of
 * Advance Steel axes.
 */
using Autodesk.Revit.DB;
namespace Autodesk.SteelConnectionsDB
{
    public static class RevitSteelElemReferenceInfo
    {
        private enum eReferenceType { kNone, kHoleAxis, kPlateCenterPoint, kPlateCenterCurve } //max 32 refType

        //between 0..1.000.000.000 start revit references - that doesn't intersect with as axis ids (GripType)
        private const int startExtraKey = 1000000000; 

        public static int getExtraKeyForPlateCenterPoint()
        {
            int retKey = -1;

            int plateIndex = 2; //1,2,.., 255 support
            int PC_Index = 2;

            if (plateIndex > 0 && PC_Index > 0)
                retKey = startExtraKey + plateIndex * 10000000 + PC_Index * 1000;
            else
                SCAssert.Assert(false, "Revit model extension error: Invalid plate object or reference type!");

            return retKey;
        }
        public static int getExtraKeyForPlateCenterCurve()
        {
            int retKey = -1;

            int plateIndex = 2; //1,2,.., 255 support
            int PC_Index = 3;

            if (plateIndex > 0 && PC_Index > 0)
                retKey = startExtraKey + plateIndex * 10000000 + PC_Index * 1000;
            else
                SCAssert.Assert(false, "Revit model extension error: Invalid plate object or reference type!");
            return retKey;
        }
    }
}
