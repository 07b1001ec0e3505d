using System;
using Autodesk.REX.Framework;
using System.Globalization;
using System.Threading;
using System.Windows.Controls;
using System.Windows;

namespace REX.Common
{
	/// <summary>
	/// Restores the current thread's culture and UI culture on dispose.
	/// </summary>
	public class CultureRestore : IDisposable
	{
		private CultureInfo TempUICultureRef;
		private CultureInfo TempCultureRef;

		/// <summary>
		/// Constructor, stores the current cultures.
		/// </summary>
		public CultureRestore()
		{
			TempUICultureRef = Thread.CurrentThread.CurrentUICulture;
			TempCultureRef = Thread.CurrentThread.CurrentCulture;
		}

		/// <summary>
		/// Restores the stored cultures.
		/// </summary>
		public void Dispose()
		{
			// Restores the cultures on the current thread, whichever thread disposes.
			Thread.CurrentThread.CurrentUICulture = TempUICultureRef;
			Thread.CurrentThread.CurrentCulture = TempCultureRef;
		}
	}

	/// <summary>
	/// DirectAccess
	/// </summary>
	public class REXDirectAccess
	{
	    /// <summary>
		/// PresetContext
		/// </summary>
		/// <param name="Context">Context Parameters</param>
		public void PresetContext(ref REXContext Context)
		{
			// Engine
			Context.Control.EngineVersion = REXConst.ENG_DedicatedVersionName;
			// Parent
			Context.Control.Parent = null;
		}
	}
}
