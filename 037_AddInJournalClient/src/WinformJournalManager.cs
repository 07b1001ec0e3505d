/*
 * Keeps WinForms journaling state in two static maps: one from UI control type to journal control
 * type, and one from each live control to the journal control object made for it. Recording hooks
 * a form when its handle is recorded, creates journal controls for the form and every child,
 * follows controls added or removed later, and unhooks everything when the form closes. Playback
 * resolves a control from the journal path, reuses or creates its journal control, and calls the
 * named method on it by reflection.
 */
using System;
using System.Collections.Generic;
using Wf = System.Windows.Forms;

namespace AddInJournalClient
{
    internal static class WinformJournalManager
    {
        /// <summary>
        /// Filled by Register and read by GetOrCreateJournalControl as it walks a control's type
        /// and its base types.
        /// </summary>
        private static IDictionary<Type, Type> JournalControlTypesMap = new Dictionary<Type, Type>();
        /// <summary>
        /// Holds one journal control per live control; entries are removed when the control is
        /// removed or its form closes.
        /// </summary>
        private static IDictionary<Wf.Control, WinformJournalControl> JournalControlsMap = new Dictionary<Wf.Control, WinformJournalControl>();

        /// <summary>
        /// Must run before any recording or playback, since an empty type map makes
        /// GetOrCreateJournalControl return null for every control.
        /// </summary>
        public static void Initialize()
        {
            Register(typeof(Wf.Button), typeof(WinformJournalButton));
            Register(typeof(Wf.CheckBox), typeof(WinformJournalCheckBox));
            Register(typeof(Wf.CheckedListBox), typeof(WinformJournalCheckedListBox));
            Register(typeof(Wf.ComboBox), typeof(WinformJournalComboBox));
            Register(typeof(Wf.DataGridView), typeof(WinformJournalDataGridView));
            Register(typeof(Wf.Form), typeof(WinformJournalForm));
            Register(typeof(Wf.ListBox), typeof(WinformJournalListBox));
            Register(typeof(Wf.ListView), typeof(WinformJournalListView));
            Register(typeof(Wf.MenuStrip), typeof(WinformJournalMenuStrip));
            Register(typeof(Wf.NumericUpDown), typeof(WinformJournalNumericUpDown));
            Register(typeof(Wf.PictureBox), typeof(WinformJournalPictureBox));
            Register(typeof(Wf.PropertyGrid), typeof(WinformJournalPropertyGrid));
            Register(typeof(Wf.RadioButton), typeof(WinformJournalRadioButton));
            Register(typeof(Wf.TabControl), typeof(WinformJournalTabControl));
            Register(typeof(Wf.TextBox), typeof(WinformJournalTextBox));
            Register(typeof(Wf.ToolStrip), typeof(WinformJournalToolStrip));
            Register(typeof(Wf.TreeView), typeof(WinformJournalTreeView));

            WinFormJournalControlsLoader.Load();
        }

        /// <summary>
        /// Registering a control type a second time replaces its journal control type rather than
        /// failing.
        /// </summary>
        public static void Register(Type control, Type journalControl)
        {
            if (JournalControlTypesMap.ContainsKey(control))
            {
                JournalControlTypesMap[control] = journalControl;
            }
            else
            {
                JournalControlTypesMap.Add(control, journalControl);
            }
        }

        /// <summary>
        /// Only returns an existing journal control and never creates one; it returns null when the
        /// control has none.
        /// </summary>
        public static WinformJournalControl GetJournalControl(Wf.Control control)
        {
            if (JournalControlsMap.ContainsKey(control))
            {
                return JournalControlsMap[control];
            }
            return null;
        }

        /// <summary>
        /// Walks from the control's runtime type up to, but not including, Wf.Control, so the
        /// nearest registered ancestor wins; a class derived from Wf.Button gets
        /// WinformJournalButton. A control with no registered type in its chain gets null and is
        /// not cached. Any exception during creation or Initialize is written as a comment and
        /// gives null. With record set to true, the new journal control also adds its event
        /// handlers.
        /// </summary>
        public static WinformJournalControl GetOrCreateJournalControl(Wf.Control control, bool record = false)
        {
            try
            {
                if (JournalControlsMap.ContainsKey(control))
                {
                    return JournalControlsMap[control];
                }

                Type journalControlType = null;
                for (Type type = control.GetType(); !type.Equals(typeof(Wf.Control)); type = type.BaseType)
                {
                    if (JournalControlTypesMap.ContainsKey(type))
                    {
                        journalControlType = JournalControlTypesMap[type];
                        break;
                    }
                }

                if (null == journalControlType)
                {
                    return null;
                }

                WinformJournalControl journalControl = (WinformJournalControl)Activator.CreateInstance(journalControlType);
                JournalControlsMap.Add(control, journalControl);
                journalControl.Initialize(control);
                if (record)
                {
                    journalControl.AddEventHandlers();
                }

                return journalControl;
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Returns true for any handle that belongs to a WinForms control, so the caller stops
        /// trying other managers, but only a Form starts recording.
        /// </summary>
        public static bool Record(IntPtr hwnd)
        {
            Wf.Control control = Wf.Control.FromHandle(hwnd);
            if (control != null)
            {
                Wf.Form form = control as Wf.Form;
                if (form != null)
                {
                    RecordForm(form);
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Handles text shaped like
        /// WinformWindow(MainForm,Title).WinformButton(0,okButton).Click(). If the first segment's
        /// name is not WinformWindow, the text is left to the other managers; otherwise the last
        /// segment is read as the method call. Once the text is claimed, every failure is reported
        /// as a fatal error and true is still returned.
        /// </summary>
        public static bool Playback(string journal)
        {
            var splits = AddInJournalEngine.JournalParser.SplitWithDot(journal);
            string controlPath = AddInJournalEngine.JournalParser.GetMethodName(splits[0]);
            if (!controlPath.Equals("WinformWindow")) return false;

            string controlPathName = AddInJournalEngine.JournalParser.CombineWithDot(splits, 0, splits.Count - 2);
            Wf.Control control = WinformNamingHelper.ControlFromPathName(controlPathName);
            if (control == null)
            {
                JournalWriter.WriteFatalError("Can't find the control with name: {0}", controlPathName);
                return true;
            }

            WinformJournalControl journalControl = GetOrCreateJournalControl(control);
            if (journalControl == null)
            {
                JournalWriter.WriteFatalError("Can't find the Journal Control with name: {0}", controlPathName);
                return true;
            }

            string methodName = AddInJournalEngine.JournalParser.GetMethodName(splits[splits.Count - 1]);
            IList<string> args = AddInJournalEngine.JournalParser.GetMethodParameters(splits[splits.Count - 1]);
            try
            {
                journalControl.WaitForPlaybackReady();
                journalControl.SetFocus();
                // A parameter list holding one empty string is treated as a call with no
                // arguments. Otherwise every argument is passed as a string, so the target method
                // is matched by name and must accept string parameters.
                if (args.Count == 1 && string.IsNullOrEmpty(args[0]))
                {
                    ReflectionUtil.Invoke(journalControl, methodName);
                }
                else
                {
                    string[] argsArray = new string[args.Count];
                    args.CopyTo(argsArray, 0);

                    ReflectionUtil.Invoke(journalControl, methodName, argsArray);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteFatalError(ex.ToString());
            }

            return true;
        }

        /// <summary>
        /// Closed is subscribed first, so teardown still runs for controls already hooked even if
        /// hooking a later child throws.
        /// </summary>
        private static void RecordForm(Wf.Form form)
        {
            try
            {
                form.Closed += OnFormClosed;
                AddEventHandlersRecursive(form);
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        private static void OnFormClosed(object sender, EventArgs e)
        {
            try
            {
                RemoveEventHandlersRecursive((Wf.Control)sender);
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        /// <summary>
        /// Only controls in JournalControlsMap lose their handlers and their entry, but children
        /// are visited either way. Because the key was just found, the GetOrCreateJournalControl
        /// call below returns the cached object instead of creating one.
        /// </summary>
        private static void RemoveEventHandlersRecursive(Wf.Control control)
        {
            if (control == null) return;

            if (JournalControlsMap.ContainsKey(control))
            {
                control.ControlAdded -= OnControlAdded;
                control.ControlRemoved -= OnControlRemoved;

                WinformJournalControl journalControl = WinformJournalManager.GetOrCreateJournalControl(control, false);
                journalControl.RemoveEventHandlers();

                JournalControlsMap.Remove(control);
            }

            foreach (Wf.Control childControl in control.Controls)
            {
                RemoveEventHandlersRecursive(childControl);
            }
        }

        /// <summary>
        /// The map check keeps an already tracked control from being hooked twice. ControlAdded and
        /// ControlRemoved keep the maps in step with controls added or removed after recording
        /// starts.
        /// </summary>
        private static void AddEventHandlersRecursive(Wf.Control control)
        {
            if (control == null) return;

            if (!JournalControlsMap.ContainsKey(control))
            {
                GetOrCreateJournalControl(control, true);
                control.ControlAdded += OnControlAdded;
                control.ControlRemoved += OnControlRemoved;
            }

            foreach (Wf.Control childControl in control.Controls)
            {
                AddEventHandlersRecursive(childControl);
            }
        }

        private static void OnControlAdded(object sender, Wf.ControlEventArgs e)
        {
            AddEventHandlersRecursive(e.Control);
        }

        private static void OnControlRemoved(object sender, Wf.ControlEventArgs e)
        {
            RemoveEventHandlersRecursive(e.Control);
        }
    }
}
