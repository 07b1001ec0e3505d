/*
 * Keeps a static registry from window name to HwndSource, so a window can be found later by its
 * name alone. Each instance registers under its WindowName when constructed and removes its entry
 * when its Disposed event fires.
 */
using System;
using System.Collections.Generic;
using System.Windows.Interop;

namespace AddInJournalEngine
{
	public class JournalableHwndSource : HwndSource
	{
		private string m_name;
		private static Dictionary<string, JournalableHwndSource> s_registeredSources
			= new Dictionary<string, JournalableHwndSource>();

		public JournalableHwndSource(HwndSourceParameters parameters)
			: base(parameters)
		{
			bool initialized = false;
			try
			{
				string name = parameters.WindowName;
				m_name = name;
				// Indexer assignment, so a second source with the same name replaces the earlier
				// entry rather than throwing.
				s_registeredSources[name] = this;
				this.Disposed += this.OnDisposed;
				initialized = true;
			}
			finally
			{
				// If registration fails, the base constructor has already built the window, so it
				// is disposed here.
				if (!initialized)
					((IDisposable)this).Dispose();
			}
		}

		public static JournalableHwndSource Find(string name)
		{
			if (s_registeredSources.ContainsKey(name))
			{
				JournalableHwndSource source = s_registeredSources[name];
				// Entries whose source is already disposed are reported as not found.
				if (source != null && !source.IsDisposed)
					return source;
			}
			return null;
		}


		private void OnDisposed(object sender, EventArgs e)
		{
			s_registeredSources.Remove(this.m_name);
		}

		public string Name
		{
			get { return this.m_name; }
		}
	}
}
