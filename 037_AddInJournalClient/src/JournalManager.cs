/*
 * Central entry point that passes recording and playback on to the WinForms, WPF and native window
 * managers, and turns control events into six-field journal records. Each Record or Playback call
 * tries the managers in a fixed order and stops at the first that claims the window or the journal
 * text. Initialize must therefore have filled the managers' registries before either is used.
 * Failures are written to the journal instead of being thrown.
 */
using AddInJournalEngine;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Wf = System.Windows.Forms;

namespace AddInJournalClient
{
    internal class JournalManager
    {
        internal const int MAXPOLLINGCOUNT = 100;

        public static void Initialize()
        {
            WPFJournalManager.Initialize();
            WinformJournalManager.Initialize();
        }

        /// <summary>
        /// WinformJournalManager.Record claims any handle that belongs to a WinForms control, so
        /// WPF and native handling are reached only for other windows.
        /// </summary>
        public static void RecordWindowJournal(IntPtr hwnd)
        {
            try
            {
                if (WinformJournalManager.Record(hwnd)) return;
                if (WPFJournalManager.Record(hwnd)) return;
                NativeWindowJournalManager.Record(hwnd);
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        /// <summary>
        /// Journal text that no manager claims is reported as a fatal error, and so is any
        /// exception raised during playback.
        /// </summary>
        public static void PlaybackAddInEvent(string journal)
        {
            try
            {
                if (WinformJournalManager.Playback(journal)) return;
                if (WPFJournalManager.Playback(journal)) return;
                if (NativeWindowJournalManager.Playback(journal)) return;

                JournalWriter.WriteFatalError("Can't parse journal: {0}", journal);
            }
            catch (Exception ex)
            {
                JournalWriter.WriteFatalError(ex.ToString());
            }
        }

        #region Utility Functions for Report Events
        /// <summary>
        /// Reports nothing unless the control is shown in an HwndSource whose root is a Window with
        /// a Name or a Title. The record holds the event kind, the window class, the window name
        /// (Name if set, else Title, with spaces turned into underscores), the control class, the
        /// journaling id and the call text. For example, method "Click" with parameters "" becomes
        /// "Click()".
        /// </summary>
        public static void ReportWPFEvent(Control control, string method, string parameters)
        {
            if (control == null) return;

            HwndSource hwndSource = PresentationSource.FromVisual(control) as HwndSource;
            if (hwndSource == null) return;

            Window rootWindow = hwndSource.RootVisual as Window;
            if (rootWindow == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(rootWindow.Name) && string.IsNullOrEmpty(rootWindow.Title))
            {
                return;
            }

            Array journalInfo = Array.CreateInstance(typeof(string), 6);

            journalInfo.SetValue("WpfEvent", 0);
            journalInfo.SetValue(WPFNamingHelper.GetControlClass(rootWindow.GetType()), 1);
            journalInfo.SetValue(((rootWindow.Name != null && rootWindow.Name.Length != 0) ? rootWindow.Name : rootWindow.Title).Replace(' ', '_'), 2);
            journalInfo.SetValue(WPFNamingHelper.GetControlClass(control.GetType()), 3);
            journalInfo.SetValue(WPFNamingHelper.GetControlJournalingId(control), 4);
            journalInfo.SetValue(method + "(" + parameters + ")", 5);

            JournalWriter.ReportUIAddinEvent(journalInfo);
        }

        /// <summary>
        /// Builds the same six-field record for WinForms, preferring the form's Name over its Text;
        /// a null control, or one not placed on a form, gives no report.
        /// </summary>
        public static void ReportWinFormEvent(Wf.Control control, string method, string parameters)
        {
            Wf.Form form = control?.FindForm();
            if (form == null) return;

            Array journalInfo = Array.CreateInstance(typeof(string), 6);

            journalInfo.SetValue("WinFormEvent", 0);
            journalInfo.SetValue(WinformNamingHelper.GetControlClass(form.GetType()), 1);
            journalInfo.SetValue(((form.Name != null && form.Name.Length != 0) ? form.Name : form.Text).Replace(' ', '_'), 2);
            journalInfo.SetValue(WinformNamingHelper.GetControlClass(control.GetType()), 3);
            journalInfo.SetValue(control.Name.Replace(' ', '_'), 4);
            journalInfo.SetValue(method + "(" + parameters + ")", 5);

            JournalWriter.ReportUIAddinEvent(journalInfo);
        }
        #endregion
    }
}
