using System.Collections.Generic;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using RevitModelingHost.RevitHelpers;

namespace RevitModelingHost.RevitHelpers
{
    /// <summary>
    /// A fixed pool of external event handlers used round-robin, so several requests can be waiting
    /// for Revit at the same time.
    /// </summary>
    public class PnIDExternalEventHandlerManager
    {
        #region Internal fields

        // pool size
        private const int HandlerPoolCount = 100; 

        // index of the most recently used handler
        private int m_curIndex = 0; 

        // list of external event handlers
        private List<ExternalEventHandler> m_pool;

        // singleton instance 
        private static PnIDExternalEventHandlerManager _instance = null; 
        #endregion
        
        #region Constructors and methods

        /// <summary>
        /// constructor default
        /// </summary>
        protected PnIDExternalEventHandlerManager()
        {
            m_pool = new List<ExternalEventHandler>(HandlerPoolCount);
        }

        /// <summary>
        /// registers number of handlers and inits list
        /// </summary>
        public void RegisterHandlers()
        {
            // Each handler creates its ExternalEvent in its constructor, so this needs a valid API
            // context. Calling it twice doubles the list, but indexing only reaches the first 100
            // entries.
            for (int i = 0; i < HandlerPoolCount; i++)
            {
                m_pool.Add(new ExternalEventHandler());
            }
        }

        /// <summary>
        /// disposes all handlers and clear the list
        /// </summary>
        public void Destroy()
        {
            foreach (var handler in m_pool)
            {
                handler.Destroy();
            }

            m_pool.Clear();
        }

        /// <summary>
        /// raise new event
        /// </summary>
        /// <param name="theWorker">worker to execute</param>
        /// <returns>true if a handler is available, false otherwise</returns>
        public bool RaiseEvent(IExternalEventWorker theWorker)
        {
            // No event is raised without an active document or while Revit is handling failures.
            // In those cases the worker is dropped and false is returned.
            Document doc = GlobalInfo.getActiveDocument();
            if (doc == null)
            {
                return false;
            }
            if (BrowserUtility.IsInFailureMode(doc))
            {
                // Revit is in Failure mode, do not raise the external event.
                return false;
            }

            // find usable handler
            ExternalEventHandler handler = FindUsableHandler();
            if (handler == null)
            {
                return false;
            }

            // The index moves on only after a free handler was found, so a busy slot is tried
            // again next time. For example, with m_curIndex at 99, the handler at 0 is used and
            // m_curIndex becomes 0.
            m_curIndex = (++m_curIndex) % HandlerPoolCount;
            return handler.RaiseEvent(theWorker);
        }

        /// <summary>
        /// searches list of handlers for a handler that is not currently in use
        /// </summary>
        /// <returns>the next handler, or null if it is in use</returns>
        private ExternalEventHandler FindUsableHandler()
        {
            // start at next handler
            int index = (m_curIndex + 1) % HandlerPoolCount;

            // Only the single slot after m_curIndex is checked. If that slot is busy, null is
            // returned without looking further.
            if (!m_pool[index].InUsing)
            {
                return m_pool[index];
            }

            return null;
        }

        #endregion
        
        #region Properties

        /// <summary>
        /// singleton instance 
        /// </summary>
        public static PnIDExternalEventHandlerManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PnIDExternalEventHandlerManager();
                }

                return _instance;
            }
        }

        #endregion
    }
}
