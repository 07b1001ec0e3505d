// Stand-in for the host API's external events (Autodesk.Revit.UI.ExternalEvent, IExternalEventHandler):
// Raise may come from any thread; the host runs the raised handlers on its own thread when it idles.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.UI
{
    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);
        string GetName();
    }

    public enum ExternalEventRequest { Accepted = 0, Pending = 1, Denied = 2, TimedOut = 3 }

    public partial class ExternalEvent : IDisposable
    {
        private readonly HostContext m_context;
        private readonly IExternalEventHandler m_handler;
        private bool m_pending;
        private bool m_disposed;

        private ExternalEvent(HostContext context, IExternalEventHandler handler)
        {
            m_context = context;
            m_handler = handler;
        }

        public static ExternalEvent Create(IExternalEventHandler handler)
        {
            // A null handler throws ArgumentException in this stub, whereas Revit throws its more
            // specific ArgumentNullException.
            if (handler == null) throw new Exceptions.ArgumentException("The handler is null.");
            HostContext context = HostContext.Current;
            ExternalEvent e = new ExternalEvent(context, handler);
            lock (context.ExternalEvents) context.ExternalEvents.Add(e);
            return e;
        }

        public bool IsPending { get { lock (this) return m_pending; } }

        public ExternalEventRequest Raise()
        {
            lock (this)
            {
                if (m_disposed) return ExternalEventRequest.Denied;
                if (m_pending) return ExternalEventRequest.Pending;
                m_pending = true;
                return ExternalEventRequest.Accepted;
            }
        }

        public void Dispose()
        {
            lock (this) m_disposed = true;
            lock (m_context.ExternalEvents) m_context.ExternalEvents.Remove(this);
        }

        /// <summary>Runs the handlers of the raised events, each once (called by the host when it idles).</summary>
        internal static int RunPending(HostContext context)
        {
            List<ExternalEvent> events;
            lock (context.ExternalEvents) events = new List<ExternalEvent>(context.ExternalEvents);
            int count = 0;
            foreach (ExternalEvent e in events)
            {
                lock (e)
                {
                    if (!e.m_pending || e.m_disposed) continue;
                    e.m_pending = false;
                }
                count++;
                try
                {
                    e.m_handler.Execute(context.UIApplication);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("External event " + e.m_handler.GetName() + " failed: " + ex.Message);
                }
            }
            return count;
        }
    }
}
