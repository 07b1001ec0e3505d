/*
 * Lets the first crop-affected path of travel warning through and deletes each later one seen by
 * the same instance, across calls. Other failures are untouched, and processing always continues.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace RouteAnalysisUI.Commands
{
  // PoT Warning Swallower so that only one message is shown when looping and MultiplePaths is created.
  class PoTWarningSwallower: IFailuresPreprocessor
  {
    private bool bOneWarningDisplayed = false;

    public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
    {
      IList<FailureMessageAccessor> failures = failuresAccessor.GetFailureMessages();

      foreach (FailureMessageAccessor failure in failures)
      {
        FailureDefinitionId id = failure.GetFailureDefinitionId();
        if (id == BuiltInFailures.PathOfTravelFailures.ResultAffectedByCrop)
        {
          if(bOneWarningDisplayed)
          {
            failuresAccessor.DeleteWarning(failure);
          }
          // Set after the check, so the first match in a call survives even when several arrive
          // together.
          bOneWarningDisplayed = true;
        }
      }
      return FailureProcessingResult.Continue;
    }

  }
}
