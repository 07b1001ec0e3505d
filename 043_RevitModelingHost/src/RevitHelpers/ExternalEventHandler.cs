/*
 * Wraps one Revit external event so that a worker object can be run later inside Revit's API
 * context. RaiseEvent assigns the worker and raises the event; Revit then calls Execute, which
 * runs the worker and clears it so the handler is free again. A static counter shared by every
 * instance tracks events that were raised but not yet executed. A static flag lets
 * SaveMappingDataEventHandler workers run only once per batch of pending events.
 */
using System;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using PnIDModeler.ViewModels;
using RevitModelingHost.RevitHelpers;

namespace RevitModelingHost.RevitHelpers
{
    public class ExternalEventHandler : IExternalEventHandler
    {
        /// <summary>
        /// worker that is executed when external event is raised
        /// </summary>

        public IExternalEventWorker Worker { get; set; }

        /// <summary>
        /// true if a request is pending
        /// </summary>
        public bool InUsing
        {
            get
            {
                // A handler is busy while a worker is assigned, from a successful RaiseEvent until
                // Execute finishes, so one handler never holds two requests.
                return (Worker != null);
            }
        }

        #region Constructors

        /// <summary>
        /// standard constructor
        /// </summary>
        public ExternalEventHandler()
        {
            // One journalable event is created per handler and reused for every raise until
            // Destroy disposes it.
            m_event = ExternalEvent.CreateJournalable(this);
            Worker = null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// dispose external event object
        /// </summary>
        public void Destroy()
        {
            m_event.Dispose();
        }

        /// <summary>
        /// raises external event
        /// </summary>
        /// <param name="theWorker">worker to execute</param>
        /// <returns>true if raise was succesful, false otherwise</returns>
        public bool RaiseEvent(IExternalEventWorker theWorker)
        {
            if (InUsing)
            {
                return false;
            }

            if (theWorker == null)
            {
                return false;
            }

            Worker = theWorker;
            // The shared count is raised before Raise. It is rolled back together with Worker when
            // Revit does not accept the request, so a refused raise leaves the handler free.
            s_iPendingExternalEventCount++;

            ExternalEventRequest request = m_event.Raise();

            if (request != ExternalEventRequest.Accepted)
            {
                s_iPendingExternalEventCount--;
                Worker = null;
                return false;
            }

            return true;
        }

        #endregion

        #region IExternalEventHandler implementation

        /// <summary>
        /// The entry point method for the external event
        /// </summary>
        /// <param name="app">revit app</param>
        public void Execute(UIApplication app)
        {
            try
            {
                s_iPendingExternalEventCount--;
                // Execute command
                if (Worker is SaveMappingDataEventHandler)
                {
                    // Within one batch only the first save-mapping worker runs. Example: three
                    // events are raised and the count is 3; the first save worker runs and sets
                    // the flag; a second save worker is skipped; when the last Execute brings the
                    // count to 0 the flag resets.
                    if (s_alreadySaveMappingData == false)
                    {
                        Worker.Execute(app);
                        s_alreadySaveMappingData = true;
                    }
                }
                else
                {
                    Worker.Execute(app);
                }

                if (s_iPendingExternalEventCount == 0)
                {
                    s_alreadySaveMappingData = false;
                }
            }
            catch (Exception ex)
            {
                if (s_iPendingExternalEventCount == 0)
                {
                    s_alreadySaveMappingData = false;
                }
                TaskDialog.Show(GetName(), ex.Message);
            }
            // Cleared after success or failure, so an exception does not leave the handler marked
            // busy.
            Worker = null;
        }

        #endregion

        #region Internal fields

        ExternalEvent m_event;

        private static int s_iPendingExternalEventCount = 0;
        private static bool s_alreadySaveMappingData = false;
        #endregion

        public string GetName()
        {
            return "ExternalEventHandler";
        }
    }
}
