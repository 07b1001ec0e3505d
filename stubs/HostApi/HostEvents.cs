// The stand-in's own raising of the host's events (not part of the host's API): each add-in handler is called
// in turn; one that throws is reported, printed and journaled with the add-in's handler named, and the other
// handlers and the run go on, as the host does with an add-in's failure in an event handler.
using System;
using System.Reflection;

namespace Autodesk.Revit
{
    internal partial class HostContext
    {
        /// <summary>Calls every handler of an event; a handler that throws is reported and the others still run.</summary>
        internal void Raise<T>(string eventName, EventHandler<T> handlers, object sender, T args)
        {
            if (handlers == null) return;
            foreach (EventHandler<T> handler in handlers.GetInvocationList())
            {
                try
                {
                    handler(sender, args);
                }
                catch (Exception e)
                {
                    Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                    Type type = handler.Method.DeclaringType;
                    string failure = eventName + ": the handler " + type.FullName + "." + handler.Method.Name + " of "
                        + type.Assembly.GetName().Name + " failed: " + inner.GetType().Name + ": " + inner.Message;
                    Console.WriteLine("[Event] " + failure);
                    WriteJournal(failure, true);
                }
            }
        }
    }
}
