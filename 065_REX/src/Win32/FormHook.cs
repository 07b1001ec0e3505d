using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Windows.Forms.VisualStyles;

namespace Win32
{
    /// <summary>
    /// Tab order for Win32.
    /// </summary>
    public class FormHook
    {
        // Variables.
        private Form FormRef = null;
        private LocalWindowsHook HookRef = null;
        private List<int> KeysFilter = null;
        /// <summary>
        /// Containers of these types, or of any type derived from them, are never moved by the
        /// z-order pass; their children are still processed.
        /// </summary>
        private static Type[] TypesFilter = new Type[] { typeof(SplitterPanel), typeof(ToolStripContainer), typeof(ToolStripContentPanel) } ;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="form">Form reference.</param>
        public FormHook(Form form) : base()
        {
            // Tying the hook to Shown and FormClosed means it is installed when the window appears
            // and removed when it closes.
            FormRef = form;
            FormRef.Shown += FormRef_Shown;
            FormRef.FormClosed += FormRef_FormClosed;

            // Keys in this list skip IsDialogMessage. Of these, only Enter and Escape are acted on
            // here; the arrow keys reach the focused control unchanged.
            KeysFilter = new List<int>();
            KeysFilter.Add(40); // Down arrow key.
            KeysFilter.Add(38); // UP arrow key.
            KeysFilter.Add(13); // Enter key.
            KeysFilter.Add(27); // Escape key.
            KeysFilter.Add(37); // Left arrow key.
            KeysFilter.Add(39); // Right arrow key.
        }

        /// <summary>
        /// Update.
        /// </summary>
        public void Update()
        {
            // Modal forms are never reordered. Only a modeless form, which has no hook before
            // Shown, gets this pass.
            if (!FormRef.Modal) FixWin32TabOrder(FormRef.Controls);
        }

        /// <summary>
        /// Update.
        /// </summary>
        /// <param name="containerControls">Control collection.</param>
        public void Update(System.Windows.Forms.Control.ControlCollection containerControls)
        {
            if (!FormRef.Modal) FixWin32TabOrder(containerControls);
        }

        /// <summary>
        /// Form closed event.
        /// </summary>
        /// <param name="sender">Owner.</param>
        /// <param name="e">Arguments.</param>
        private void FormRef_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A modal form never installed a hook, so there is nothing to remove.
            if (HookRef == null) return;

            HookRef.Uninstall();
            HookRef.HookInvoked -= HookRef_HookInvoked;
        }

        /// <summary>
        /// Form shown event.
        /// </summary>
        /// <param name="sender">Owner.</param>
        /// <param name="e">Arguments.</param>
        private void FormRef_Shown(object sender, EventArgs e)
        {
            if (!FormRef.Modal)
            {
                // Windows Hook.
                HookRef = new LocalWindowsHook(User32.HookType.WH_GETMESSAGE);
                HookRef.Install();
                HookRef.HookInvoked += HookRef_HookInvoked;

                // Runs once when the form is shown. Controls added later need Update to join the
                // order.
                FixWin32TabOrder(FormRef.Controls);
            }
        }

        /// <summary>
        /// Window process.
        /// </summary>
        /// <param name="m">Message.</param>
        public void WndProc(ref Message m)
        {
        }

        /// <summary>
        /// WindowHook invoked event.
        /// </summary>
        /// <param name="sender">Owner.</param>
        /// <param name="e">Arguments.</param>
        private void HookRef_HookInvoked(object sender, LocalWindowsHook.HookEventArgs e)
        {
            if (e.HookCode >= 0)
            {
                // For WH_GETMESSAGE, wParam 1 means the message is being removed from the queue.
                // Peeks are ignored, so each keystroke is examined once.
                if (new IntPtr(1) == e.wParam)
                {
                    // lParam points to the MSG structure, and fields are read at their marshalled
                    // offsets.
                    uint msg = (uint)Marshal.ReadInt32(e.lParam, Marshal.OffsetOf(typeof(User32.MSG), "Msg").ToInt32());
                    uint wParam = (uint)Marshal.ReadInt32(e.lParam, Marshal.OffsetOf(typeof(User32.MSG), "wParam").ToInt32());

                    const uint WM_KEYFIRST = 0x0100; // Start of range of keyboard messages.
                    const uint WM_KEYLAST = 0x0109; // End of range of keyboard messages.
                    const uint WM_KEYDOWN = 0x0100; // Key-down message.

                    if (msg >= WM_KEYFIRST && msg <= WM_KEYLAST)
                    {
                        // The hook sees the whole thread, so only messages aimed at this form or its
                        // children are handled. hwnd is the first field of MSG.
                        Control target = Control.FromChildHandle(Marshal.ReadIntPtr(e.lParam));
                        if (target == null || target.FindForm() != FormRef) return;

                        if (!KeysFilter.Contains((int)wParam))
                        {
                            // When IsDialogMessage has handled Tab or mnemonic navigation, the MSG
                            // is zeroed. The application loop then dispatches an empty message
                            // instead of delivering the key a second time.
                            if (User32.IsDialogMessage(FormRef.Handle, e.lParam) != 0)
                            {
                                Marshal.WriteInt32(e.lParam, Marshal.OffsetOf(typeof(User32.MSG), "Msg").ToInt32(), (int)0);
                                Marshal.WriteInt32(e.lParam, Marshal.OffsetOf(typeof(User32.MSG), "wParam").ToInt32(), (int)0);
                                Marshal.WriteInt32(e.lParam, Marshal.OffsetOf(typeof(User32.MSG), "lParam").ToInt32(), (int)0);
                            }
                        }
                        else
                        {
                            // After the click the message is left untouched and still reaches the
                            // focused control.
                            if (msg != WM_KEYDOWN) return;

                            if (wParam == 27) // Escape.
                            {
                                if (FormRef != null && FormRef.CancelButton != null)
                                {
                                    FormRef.CancelButton.PerformClick();
                                }

                                return;
                            }
                            else if (wParam == 13) // Enter.
                            {
                                if (FormRef != null && FormRef.AcceptButton != null)
                                {
                                    FormRef.AcceptButton.PerformClick();
                                }

                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Filter types.
        /// </summary>
        /// <param name="c">Control.</param>
        /// <returns></returns>
        private static bool IsFilteredType(Control c)
        {
            foreach (Type t in TypesFilter)
            {
                if (c.GetType().IsSubclassOf(t) || c.GetType().Equals(t)) return true;
            }

            return false;
        }

        /// <summary>
        /// Fix tab order for Win32 issue.
        /// </summary>
        /// <param name="containerControls">The container controls to fix.</param>
        private static void FixWin32TabOrder(System.Windows.Forms.Control.ControlCollection containerControls)
        {
            // SWP_NOSIZE | SWP_NOMOVE | SWP_NOREDRAW | SWP_NOACTIVATE | SWP_NOSENDCHANGING.
            const int SWP_FLAGS = 0x041B;

            // Keyed by TabIndex, so controls are visited in ascending tab order. Where several
            // controls share a TabIndex, only the first in collection order is reordered or
            // recursed into.
            SortedDictionary<int, Control> sControls = new SortedDictionary<int, Control>();
            foreach(Control c in containerControls)
            {
                if (!sControls.ContainsKey(c.TabIndex)) sControls.Add(c.TabIndex, c);
            }

            foreach (KeyValuePair<int, Control> pair in sControls)
            {
                Control c = pair.Value;
                // If this block throws NotSupportedException, the control keeps its place, but its
                // children are still processed below.
                try
                {
                    // GroupBox and Panel are moved even with TabStop off.
                    if (c.TabStop || c is GroupBox || c is Panel)
                    {
                        if (!IsFilteredType(c))
                        {
                            // Each control in turn goes to the bottom of the z-order, and dialog
                            // navigation follows z-order. For example, with TabIndex 0, 1, 2, the
                            // final order top to bottom is 0, 1, 2.
                            User32.SetWindowPos(c.Handle, User32.HWND_BOTTOM, 0, 0, 0, 0, SWP_FLAGS);
                        }
                    }
                }
                catch (System.NotSupportedException)
                {
                }

                // Recursion covers filtered containers too.
                FixWin32TabOrder(c.Controls);
            }
        }
    }
}
