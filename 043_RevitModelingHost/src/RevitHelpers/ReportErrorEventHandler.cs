/*
 * Shows warning task dialogs from the external event context and suppresses duplicates.
 * raiseNewEvent records each new instruction/content pair in a static pending list and raises it
 * through the event manager. Execute shows the dialog and then removes the handler from the list,
 * so an identical pair can be raised again only after the earlier dialog has been shown.
 */
using PnIDModeler;
using PnIDModeler.Models;
using RevitModelingHost.Resources;
using System;
using System.Collections.Generic;


namespace RevitModelingHost.RevitHelpers
{
    
    internal class ReportErrorEventHandler : IExternalEventWorker
    {      
        /// <summary>
        /// Pending requests shared by all instances; an entry leaves the list once its dialog is
        /// shown or when the manager refuses to raise it.
        /// </summary>
        private static List<ReportErrorEventHandler> s_ReportErrorEventHandlers = new List<ReportErrorEventHandler>();

        #region Public methods

        public string MainInstruction { get; set;}

        public string MainContent { get; set; }

        #endregion

        #region IExternalEventWorker

        public string GetName()
        {
            return "ReportErrorEventHandler";
        }

        public void  Execute(Autodesk.Revit.UI.UIApplication app)
        {
            // Warn the user
            Autodesk.Revit.UI.TaskDialog tdiag = new Autodesk.Revit.UI.TaskDialog(ResourceMain.PnIDModeler);
            tdiag.MainInstruction = MainInstruction;
            tdiag.MainContent = MainContent;
            tdiag.MainIcon = Autodesk.Revit.UI.TaskDialogIcon.TaskDialogIconWarning;
            // The title is shown as the resource text alone, without Revit's automatic prefix.
            tdiag.TitleAutoPrefix = false;
            tdiag.Show();

            if (s_ReportErrorEventHandlers.Contains(this))
            {
                s_ReportErrorEventHandlers.Remove(this);
            }
        }

        internal static void raiseNewEvent(string mainInstruction, string mainContent = "")
        {
            // Check the stack first
            if (!s_ReportErrorEventHandlers.Exists(w =>
                (w.MainInstruction == mainInstruction) && (w.MainContent == mainContent)))
            {
                var reportErrorEventHandler = new ReportErrorEventHandler();
                reportErrorEventHandler.MainInstruction = mainInstruction;
                reportErrorEventHandler.MainContent = mainContent;
                s_ReportErrorEventHandlers.Add(reportErrorEventHandler);
                // If the manager reports failure, the entry is taken back out, so a later
                // identical request is not blocked forever.
                if (!PnIDExternalEventHandlerManager.Instance.RaiseEvent(reportErrorEventHandler))
                {
                    s_ReportErrorEventHandlers.Remove(reportErrorEventHandler);
                }
            }
        }
        #endregion
    }
}
