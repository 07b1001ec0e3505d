/*
 * Lets a Revit debug-mode flag override the displayed distances and offsets of new or updated
 * alignment data, using machine-level environment variables with fixed fallback values.
 */
using Autodesk.Revit.ApplicationServices;
using System;
using DBInfracstructure = Autodesk.Revit.DB.Infrastructure;

namespace Revit.Infrastructure.AlignmentsUI
{
    static class Utility
    {
        /// <summary>
        /// Reads a machine-scope environment variable as a double; a missing, empty or unparsable
        /// value (double.Parse, current culture) returns defVal.
        /// </summary>
        private static double getEnvDblPos(string name, double defVal)
        {
            string sval = System.Environment.GetEnvironmentVariable(name, System.EnvironmentVariableTarget.Machine);
            if (sval == null || sval.Length == 0)
            {
                return defVal;
            }
            try
            {
                double val = double.Parse(sval);
                return val;
            }
            catch (Exception)
            {
                return defVal;
            }
        }

        internal static DBInfracstructure.AlignmentData initAlignmentData(DBInfracstructure.AlignmentData data)
        {
            // Without the "AlignmentStartEndOffsets" debug flag, the data is returned unchanged.
            if (Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet("AlignmentStartEndOffsets"))
            {
              data.DisplayedStartDistance = getEnvDblPos("CA_StartDistance", 50);
              // The default end is 100 short of the current end. For example, an end of 1200
              // becomes 1100 when CA_EndDistance is unset.
              data.DisplayedEndDistance = getEnvDblPos("CA_EndDistance", data.DisplayedEndDistance - 100);

              // Offsets are filled in only when the caller left them null, so existing values are
              // kept.
              if (!data.MaxDisplayedStartOffset.HasValue)
                data.MaxDisplayedStartOffset = getEnvDblPos("CA_StartOffset", -25);
              if (!data.MaxDisplayedEndOffset.HasValue)
                data.MaxDisplayedEndOffset = getEnvDblPos("CA_EndOffset", 50);
            }
            return data;
        }
    }
}
