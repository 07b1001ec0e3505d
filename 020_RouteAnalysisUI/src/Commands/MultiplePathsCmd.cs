/*
 * Creates repeated paths of travel between two picked points. A settings dialog is seeded with the
 * stored side gap plus a fixed 0.82 extra, and the accepted value minus that extra is stored.
 * Then, with the MultiplePaths flag on, the command asks for a start and an end point. It keeps
 * calling PathOfTravel.Create in separate transactions until creation fails or the count limit is
 * passed. Those transactions are merged into one undo step, and a dialog reports the count and the
 * total separation.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.DB.Analysis;

namespace RouteAnalysisUI.Commands
{
  class MultiplePathsCmd : AnalysisCmdBinding
  {
    internal MultiplePathsCmd(UIControlledApplication application) : base(application, "ID_MULTIPLE_PATHS")
    {
    }

    override protected void ExecuteImpl(ExecutedEventArgs args)
    {
      var doc = args.ActiveDocument;

      var sideGap = RouteAnalysisDB.Utilities.MultiplePaths.GetSideGap(doc);
      double extraAddedGridSpacingToSeparation = 0.82;
      var dlg = new RouteAnalysisUI.Settings.MultiplePathsSettingsDialog(doc, sideGap + extraAddedGridSpacingToSeparation);

      var success = dlg.ShowDialog();
      if (success == true)
      {
        RouteAnalysisDB.Utilities.MultiplePaths.SetSideGap(doc, dlg.SeparationValue- extraAddedGridSpacingToSeparation); // Subtract extra since it will be added later.
        CreatePathsWithTwoPickedPoints(doc.ActiveView);
      }
    }

    protected void CreatePathsWithTwoPickedPoints(View view)
    {
      // The flag is set before any picking and reset in finally, so it is off again after a
      // cancel, an early return or an exception.
      RouteAnalysisDB.Utilities.MultiplePaths.Enabled = true;
      try
      {
        var uiDoc = new UIDocument(view.Document);

        var fromPt = GetPoint(uiDoc, Properties.Resources.MultiplePathsPromptStart);
        // GetPoint returns null when the user cancels, which ends the command without creating
        // anything.
        if (fromPt == null)
        {
          return;
        }

        var toPt = GetPoint(uiDoc, Properties.Resources.MultiplePathsPromptEnd);
        if (toPt == null)
        {
          return;
        }

        var numberOfPathsCreated = CreatePathsWithTwoPoints(view, fromPt, toPt);
        if (numberOfPathsCreated >= 0)
        {
          // The creation loop stops after 41 paths at most, so this warning fires exactly when the
          // limit, rather than a failed Create, ended it.
          if (numberOfPathsCreated > 40)
          {
            RouteAnalysisDB.Utilities.ApplicationUtils.DebugWarn("Max multiple path creation value of " + 40 + " exceeded!.", "Sam Carter", "11/13/2020");
          }
          var doc = view.Document;
          var sideGap = RouteAnalysisDB.Utilities.MultiplePaths.GetSideGap(doc);
          double extraAddedGridSpacingToSeparation = 0.82;
          // Same sum as in the dialog: for example, a stored gap of 1.0 is reported as 1.82,
          // formatted in the document's length units.
          var totalSeparationValues = sideGap + extraAddedGridSpacingToSeparation;

          var converterForMessageDisplayed = new RouteAnalysisUI.Converters.LengthUnitConverter(doc);
          string formattedTotalSeparationValues = converterForMessageDisplayed.FormatValue(totalSeparationValues);

          RouteAnalysisUI.Settings.Utils.TaskDialogShow(Properties.Resources.MultiplePathsTitle, string.Format(Properties.Resources.MultiplePathsResultMessage, numberOfPathsCreated, formattedTotalSeparationValues));
        }
      }
      finally
      {
        RouteAnalysisDB.Utilities.MultiplePaths.Enabled = false;
      }
    }

    // Returns number of paths created, or -1 if a new path is not created correctly at any number.
    protected int CreatePathsWithTwoPoints(View view, Autodesk.Revit.DB.XYZ from, Autodesk.Revit.DB.XYZ to)
    {
      using (TransactionGroup tg = new TransactionGroup(view.Document, Properties.Resources.MultiplePathsCreate))
      {
        int numberOfPathsCreated = 0;
        tg.Start();

        using (var t = new Transaction(view.Document, "MultiplePaths A to B"))
        {
          var failureOptions = t.GetFailureHandlingOptions();
          // One transaction object is restarted on each pass, with the options re-applied after
          // each Start. The single PoTWarningSwallower is shared across passes, so its seen-once
          // state carries over between commits.
          failureOptions.SetClearAfterRollback(true);
          failureOptions.SetFailuresPreprocessor(new PoTWarningSwallower());
          PathOfTravel newPot = null;

          do
          {
            t.Start();

            t.SetFailureHandlingOptions(failureOptions);
            newPot = PathOfTravel.Create(view, from, to);

            // The transaction started for this pass is left uncommitted and is rolled back when
            // disposed.
            if (newPot == null)
            {
              // Exit loop if we couldn't create a new path
              break;
            }

            t.Commit();
            // Returning here skips Assimilate, so the disposed group rolls back the paths made in
            // earlier passes too.
            if (t.GetStatus() != TransactionStatus.Committed)
            {
              return -1;
            }

            ++numberOfPathsCreated;

          } while (numberOfPathsCreated <= 40);
        }

        // Merges every committed pass into one undo entry named after the group.
        tg.Assimilate();

        return numberOfPathsCreated;
      }
    }

    /// <summary>
    /// Returns null only when the user cancels the pick; other exceptions propagate to the caller.
    /// </summary>
    protected Autodesk.Revit.DB.XYZ GetPoint(UIDocument uiDocument, string prompt)
    {
      try
      {
        return uiDocument.Selection.PickPoint(prompt);
      }
      catch (Autodesk.Revit.Exceptions.OperationCanceledException)
      {
        return null;
      }
    }

  }
}
