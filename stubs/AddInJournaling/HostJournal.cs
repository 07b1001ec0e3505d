// Stands in for the host program's add-in journaling module: the host side. At start it initializes the
// add-ins' journal client (AddInJournalClient.JournalManager, reached through the journal engine's
// Injector, as the host does); while the host runs, a timer on the host's UI thread (it also ticks in the
// modal loop of an add-in's dialog) hands each newly shown window to the client to record, and, when a
// journal is played back, hands its add-in events one by one to the client while an add-in window is open.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AddInJournalEngine;
using Wf = System.Windows.Forms;

namespace AddInJournaling
{
    public static class HostJournal
    {
        private const string JournalManager = "AddInJournalClient.JournalManager";
        private const string WinformJournalManager = "AddInJournalClient.WinformJournalManager";
        private static readonly HashSet<IntPtr> s_recorded = new HashSet<IntPtr>();
        private static readonly Queue<string> s_playback = new Queue<string>();
        private static Wf.Timer s_timer;
        // The client's entry points: its journal manager, or, where its WPF half can't load (Mono), its
        // WinForms manager, which the journal manager asks first for a WinForms window anyway.
        private static string s_manager, s_record, s_playbackMethod;

        /// <summary>True in a run that plays a journal back.</summary>
        public static bool IsPlayingBack { get; private set; }

        /// <summary>Starts journaling into journalPath; playbackPath (or null) is a journal whose add-in events are replayed.</summary>
        public static void Start(string journalPath, string playbackPath)
        {
            s_timer?.Dispose();
            s_timer = null;
            AddInJournalWriter.JournalPath = journalPath;
            s_recorded.Clear();
            s_playback.Clear();
            IsPlayingBack = playbackPath != null;
            if (playbackPath != null)
            {
                DataSharing.PlaybackPath = Path.GetDirectoryName(playbackPath);
                foreach (string line in File.ReadAllLines(playbackPath))
                {
                    if (line.StartsWith(AddInJournalWriter.AddInEventPrefix, StringComparison.Ordinal))
                        s_playback.Enqueue(AddInJournalWriter.Unquote(line.Substring(AddInJournalWriter.AddInEventPrefix.Length)));
                }
            }
            s_manager = JournalManager;
            s_record = "RecordWindowJournal";
            s_playbackMethod = "PlaybackAddInEvent";
            try
            {
                Injector.InvokeMethod(JournalManager, "Initialize");
            }
            catch (Exception e)
            {
                // The client sets up its WPF half first; where no WPF runs (Mono) that fails, and the
                // host sets up the client's WinForms half alone.
                AddInJournalWriter.WriteComment("The add-in journal client is not initialized: " + (e.InnerException ?? e).Message);
                try
                {
                    Injector.InvokeMethod(WinformJournalManager, "Initialize");
                    s_manager = WinformJournalManager;
                    s_record = "Record";
                    s_playbackMethod = "Playback";
                }
                catch (Exception inner)
                {
                    AddInJournalWriter.WriteComment("The add-in journal client is not available: " + (inner.InnerException ?? inner).Message);
                    return;
                }
            }
            s_timer = new Wf.Timer { Interval = 50 };
            s_timer.Tick += OnTick;
            try
            {
                s_timer.Start();
            }
            catch (TypeInitializationException e)
            {
                // No window system to show windows on (no display): no window to record or play into.
                AddInJournalWriter.WriteComment("No add-in windows are journaled: " + (e.InnerException ?? e).Message);
                GC.SuppressFinalize(s_timer);
                s_timer = null;
            }
        }

        public static void Stop()
        {
            if (s_timer != null)
            {
                s_timer.Dispose();
                s_timer = null;
            }
            if (s_playback.Count > 0)
                AddInJournalWriter.WriteError(s_playback.Count + " add-in events of the played back journal were not reached");
            s_playback.Clear();
            IsPlayingBack = false;
            DataSharing.PlaybackPath = null;
            AddInJournalWriter.JournalPath = null;
        }

        private static void OnTick(object sender, EventArgs e)
        {
            try
            {
                List<Wf.Form> shown = Wf.Application.OpenForms.Cast<Wf.Form>().Where(f => f.Visible && f.IsHandleCreated).ToList();
                bool newWindow = false;
                foreach (Wf.Form form in shown)
                {
                    if (s_recorded.Add(form.Handle))
                    {
                        Injector.InvokeMethod(s_manager, s_record, (object)form.Handle);
                        newWindow = true;
                    }
                }
                // A window shown just now is played into on a later tick, once it has settled.
                if (!newWindow && shown.Count > 0 && s_playback.Count > 0)
                {
                    string journal = s_playback.Dequeue();
                    AddInJournalWriter.WriteComment("playback: " + journal);
                    Injector.InvokeMethod(s_manager, s_playbackMethod, (object)journal);
                }
            }
            catch (Exception ex)
            {
                AddInJournalWriter.WriteFatalError((ex.InnerException ?? ex).ToString());
            }
        }
    }
}
