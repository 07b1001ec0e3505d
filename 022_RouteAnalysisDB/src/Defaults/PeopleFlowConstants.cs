using Autodesk.Revit.DB;

namespace RouteAnalysisDB.Defaults
{
    public static class PeopleFlowConstants
    {
        /// <summary>
        /// Default value for people flow distance in feet
        /// </summary>
        private const double PeopleFlowDefaultDistance_Imperial = 6;
        /// <summary>
        /// Default value for people flow distance in meters
        /// </summary>
        private const double PeopleFlowDefaultDistance_Metric = 2;

        public static double GetPeopleFlowDefaultSpacing(DisplayUnit displayUnit)
        {
            // Imperial default is already in feet. The metric 2 m is converted to internal feet
            // (about 6.5617), so both values share one unit.
            return displayUnit == DisplayUnit.IMPERIAL ? PeopleFlowDefaultDistance_Imperial : UnitUtils.ConvertToInternalUnits(PeopleFlowDefaultDistance_Metric, UnitTypeId.Meters);
        }
    }
}
