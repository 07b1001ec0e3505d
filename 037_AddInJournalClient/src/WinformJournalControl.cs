/*
 * Base class for per-control recorders. It holds the control, hooks handler methods onto the
 * control's events by method name through a lazily created installer, and turns a method name plus
 * arguments into one journal line of the form path.method(args). Initialize must set the control
 * before EventInstaller is first read, because the installer captures the control when it is
 * created. Subclasses record from their event handlers and provide methods of the recorded names
 * that take string arguments. WaitForPlaybackReady and SetFocus prepare the control for those
 * calls.
 */
using System.Windows.Forms;

namespace AddInJournalClient
{
    public abstract class WinformJournalControl
    {
        WinformEventInstaller m_eventInstaller;

        public abstract void AddEventHandlers();

        internal void Initialize(Control control)
        {
            WinformControl = control;
        }

        /// <summary>
        /// Created on first use with whatever WinformControl holds at that moment; a later
        /// Initialize call does not reach an installer that already exists.
        /// </summary>
        protected WinformEventInstaller EventInstaller
        {
            get
            {
                if (m_eventInstaller == null)
                {
                    m_eventInstaller = new WinformEventInstaller(WinformControl);
                }
                return m_eventInstaller;
            }
        }

        protected void AddEventHandler(string eventName, string method)
        {
            // The method is looked up by name on this object, so each subclass passes the names of
            // its own handler methods.
            EventInstaller.AddEventHandler(eventName, this, method);
        }

        public virtual void RemoveEventHandlers()
        {
            EventInstaller.RemoveAllEventHandlers();
        }

        public void Record(Control control, string method, params object[] args)
        {
            //user did not define control's name.
            if(string.IsNullOrEmpty(control.Name))
            {
                return;
            }

            string sender = WinformNamingHelper.PathNameFromControl(control);
            string parameters = null;
            // Example: args (3, null, "x") give Encode("3") + "," + "," + Encode("x"); commas keep
            // every position, and a null leaves an empty slot. With no args, parameters stays
            // null.
            if (args != null && args.Length > 0)
            {
                for(int i=0; i<args.Length-1; i++)
                {
                    if(args[i] != null)
                        parameters += AddInJournalEngine.JournalParser.Encode(args[i].ToString());
                    parameters += ",";
                }
                if(args[args.Length-1] != null)
                    parameters += AddInJournalEngine.JournalParser.Encode(args[args.Length-1].ToString());
            }

            // The same sender path, method and parameter string go to the journal file and to
            // JournalManager.
            JournalWriter.WriteAddInEvent("{0}.{1}({2})", false, sender, method, parameters);
            JournalManager.ReportWinFormEvent(control, method, parameters);
        }

        public void Record(string method, params object[] args)
        {
            Record(WinformControl, method, args);
        }

        public Control WinformControl { get; private set; }

        public T Get<T>() where T: Control
        {
            // A plain cast, so it throws InvalidCastException when the control is not a T.
            return (T)WinformControl;
        }

        public bool IsControlFocused(bool includeChildren = true)
        {
            return IsControlFocused(WinformControl, includeChildren);
        }

        /// <summary>
        /// With children included, focus anywhere in the control's subtree counts, searched
        /// depth-first.
        /// </summary>
        public bool IsControlFocused(Control control, bool includeChildren = true)
        {
            if (!includeChildren)
            {
                return control.Focused;
            }
            else
            {
                if (control.Focused)
                {
                    return true;
                }
                foreach (Control child in control.Controls)
                {
                    if (child.Focused)
                    {
                        return true;
                    }
                    if (IsControlFocused(child))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        internal void WaitForPlaybackReady()
        {
            // Polls up to 100 times with 20 ms sleeps, about two seconds, pumping messages so the
            // UI can update between checks.
            int loopCount = 100;
            int sleepTime = 20;

            while (loopCount > 0)
            {
                if(WinformControl.Visible && WinformControl.Enabled)
                { 
                    break;
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(sleepTime);
                loopCount --;
            }
            // The state is checked again after the loop, so a control that became ready on the
            // last pass is not reported.
            if (!WinformControl.Visible || !WinformControl.Enabled)
            {
                JournalWriter.WriteFatalError("Winform control:{0} is invisible or disable.", WinformControl.Name);
            }
        }

        internal void SetFocus()
        {
            WinformControl.Focus();
        }
    }
}
