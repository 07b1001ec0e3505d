using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace AddInJournalClient
{
    /// <summary>
    /// Base class for per-control WPF journal adapters: records user actions as script lines and
    /// hosts the playback methods that a script calls by name.
    /// </summary>
    public abstract class WPFJournalControl
    {
        private readonly List<KeyValuePair<RoutedEvent, Delegate>> m_handlers = new List<KeyValuePair<RoutedEvent, Delegate>>();

        public abstract void AddEventHandlers();

        internal void Initialize(Control control)
        {
            WPFControl = control;
        }

        public Control WPFControl { get; private set; }

        public T Get<T>() where T : Control
        {
            return (T)WPFControl;
        }

        /// <summary>
        /// Whether the control has the keyboard focus, or, with children, holds it in its subtree;
        /// only actions of a focused control are the user's own.
        /// </summary>
        public bool IsControlFocused(bool includeChildren = true)
        {
            return includeChildren ? WPFControl.IsKeyboardFocusWithin : WPFControl.IsKeyboardFocused;
        }

        /// <summary>
        /// Adds the named method of this adapter as a handler of the routed event, also for events
        /// that the control's own handlers marked handled.
        /// </summary>
        protected void AddEventHandler(RoutedEvent routedEvent, string method)
        {
            Delegate handler = Delegate.CreateDelegate(routedEvent.HandlerType, this, method);
            WPFControl.AddHandler(routedEvent, handler, true);
            m_handlers.Add(new KeyValuePair<RoutedEvent, Delegate>(routedEvent, handler));
        }

        public virtual void RemoveEventHandlers()
        {
            foreach (var handler in m_handlers)
            {
                WPFControl.RemoveHandler(handler.Key, handler.Value);
            }
            m_handlers.Clear();
        }

        public void Record(string method, params object[] args)
        {
            Record(WPFControl, method, args);
        }

        /// <summary>
        /// Writes "path.method(a,b,...)" as the WinForms adapters do; a control that playback could
        /// not find again (no window name or title, no id) is not recorded.
        /// </summary>
        public void Record(Control control, string method, params object[] args)
        {
            string sender = WPFNamingHelper.PathNameFromControl(control);
            if (string.IsNullOrEmpty(sender))
            {
                return;
            }

            string parameters = null;
            if (args != null && args.Length > 0)
            {
                for (int i = 0; i < args.Length - 1; i++)
                {
                    if (args[i] != null)
                        parameters += AddInJournalEngine.JournalParser.Encode(args[i].ToString());
                    parameters += ",";
                }
                if (args[args.Length - 1] != null)
                    parameters += AddInJournalEngine.JournalParser.Encode(args[args.Length - 1].ToString());
            }

            JournalWriter.WriteAddInEvent("{0}.{1}({2})", false, sender, method, parameters);
            JournalManager.ReportWPFEvent(control, method, parameters);
        }
    }
}
