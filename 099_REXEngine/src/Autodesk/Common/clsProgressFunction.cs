/*
 * Two static caches of resource managers built over a chosen assembly, which defaults to the
 * executing assembly. AResourcesControlManager builds one Manager on its first Get call and hands
 * that same object back from then on. AResourcesControlCultureManager rebuilds its CultureManager
 * whenever the requested language number or culture name changes. Where Check() returns null, it
 * falls back to language 1 or "en-US". It also swaps the current thread's cultures in and out and
 * reads the system default locale.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.Runtime.InteropServices;


namespace Autodesk.Common
{
	[ComVisible(false)]
	internal class AResourcesControlManager
	{
		private static AResourcesControl.Manager m_ResControl = null;
		private static Assembly assembly = null;
		
		public static AResourcesControl.Manager Get()
		{
			return Get("res",1);
		}//Get

		public static AResourcesControl.Manager Get(long Lang)
		{
			return Get("res", Lang);
		}//Get

		public static AResourcesControl.Manager Get(string SubPath, long Lang)
		{
			// The manager is built only on the first call, and later calls ignore their arguments.
			// For example, Get(3) after Get() still returns the language-1 manager.
			if(m_ResControl == null)
			{
				m_ResControl = new AResourcesControl.Manager(MainAssembly, Lang, SubPath);

				// A failed Check() switches the language of the same instance instead of building
				// a new one.
				if (m_ResControl.Check() == null)
					m_ResControl.Language = 1; //English
			}//if

			return m_ResControl;
		}//Get


		/// <summary>
		/// This is the main assembly that holds the resources
		/// default is the executing assembly
		/// </summary>
		public static System.Reflection.Assembly MainAssembly
		{
			// Setting null brings back the default. Set this before the first Get, because the
			// cached manager keeps the assembly it was built with.
			get {return (assembly == null)?System.Reflection.Assembly.GetExecutingAssembly():assembly;}
			set {assembly = value;}
		}
	}//class


	internal class AResourcesControlCultureManager
	{
		private static System.Reflection.Assembly assembly = null;
		private static AResourcesControl.CultureManager m_ResControl = null;

		#region UserCurrentCulture & UserCurrentUICulture

		/// <summary>
		/// The extern is declared as returning IntPtr, so callers cast the result to int before
		/// passing it to CultureInfo.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern IntPtr GetSystemDefaultLCID(); 
		
		private static System.Globalization.CultureInfo CurrentUICultureRef = null;
		private static System.Globalization.CultureInfo CurrentCultureRef   = null;
		

		public static System.Reflection.Assembly MainAssembly
		{
			get {return (assembly == null)?System.Reflection.Assembly.GetExecutingAssembly():assembly;}
			set {assembly = value;}
		}

		public static AResourcesControl.CultureManager Get()
		{
			return m_ResControl;
		}//Get

		/// <summary>
		/// Because this starts at -1, the first Get(long) with any other value goes through ReGet.
		/// </summary>
		private static long m_Language	      = -1;
		private static string m_CultureInfo	= "";
		/// <summary>
		/// Both Get overloads share m_ResControl. Trace Get(2), then Get("de-DE"), then Get(2): the
		/// last call finds Lang equal to m_Language and returns the de-DE manager.
		/// </summary>
		public static AResourcesControl.CultureManager Get(long Lang)
		{
			if(Lang != m_Language)                    //caches the contol
			{                                         //re-caches it if language changed
				m_Language = Lang;
				return ReGet(Lang);
			}
			else
			{
				if(m_ResControl == null)
				{
					m_ResControl = new AResourcesControl.CultureManager(MainAssembly, Lang);

					if (((AResourcesControl.Manager)m_ResControl).Check() == null)
						m_ResControl = new AResourcesControl.CultureManager(MainAssembly, 1);
				}
			}
			
			return m_ResControl;
		}//Get

		/// <summary>
		/// ReGet always builds a new manager and does not update m_Language, so a later Get with
		/// the old cached number skips the rebuild.
		/// </summary>
		public static AResourcesControl.CultureManager ReGet(long Lang)
		{
			m_ResControl = new AResourcesControl.CultureManager(MainAssembly, Lang);

			if(((AResourcesControl.Manager)m_ResControl).Check() == null) //En-US language is our default
				m_ResControl = new AResourcesControl.CultureManager(MainAssembly, 1);

			return m_ResControl;
		}//Get

		public static AResourcesControl.CultureManager Get(string CultureInfoName)
		{
			// The manager is also rebuilt when the thread's UI culture differs from the cached
			// name. With "fr-FR" cached and a thread UI culture of "en-US", every call rebuilds.
			if(CultureInfoName != m_CultureInfo ||                    //caches the contol
				m_CultureInfo != System.Threading.Thread.CurrentThread.CurrentUICulture.Name)
			{                                                         //re-caches it if language changed
				m_CultureInfo = CultureInfoName;
				return ReGet(CultureInfoName);
			}
			else
			{
				if(m_ResControl == null)
				{
					m_ResControl = new AResourcesControl.CultureManager(MainAssembly, CultureInfoName);

					if (((AResourcesControl.Manager)m_ResControl).Check() == null)
						m_ResControl = new AResourcesControl.CultureManager(MainAssembly, "en-US");
				}
			}
			
			return m_ResControl;
		}//Get

		public static AResourcesControl.CultureManager ReGet(string CultureInfoName)
		{
			m_ResControl = new AResourcesControl.CultureManager(MainAssembly, CultureInfoName);

			if(((AResourcesControl.Manager)m_ResControl).Check() == null) //En-US language is our default
				m_ResControl = new AResourcesControl.CultureManager(MainAssembly, "en-US");

			return m_ResControl;
		}//Get

		#region CurrentThreadedCulture Select/Restore
		/// <summary>
		/// Only one saved pair exists, so Set and Restore must alternate. A second Set before
		/// Restore overwrites the cultures saved by the first.
		/// </summary>
		private static System.Globalization.CultureInfo TempUICultureRef = null;
		private static System.Globalization.CultureInfo TempCultureRef = null;

		public static void CurrentThreadCultureSet(string CultureName)
		{
			TempUICultureRef = System.Threading.Thread.CurrentThread.CurrentUICulture;
			TempCultureRef   = System.Threading.Thread.CurrentThread.CurrentCulture;

			System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(CultureName);
			System.Threading.Thread.CurrentThread.CurrentCulture   = new CultureInfo(CultureName);
		}//CurrentThreadCultureSelect

		public static void CurrentThreadCultureRestore()
		{
			System.Threading.Thread.CurrentThread.CurrentUICulture = TempUICultureRef;
			System.Threading.Thread.CurrentThread.CurrentCulture   = TempCultureRef;
		}//CurrentThreadCultureSelect
		#endregion CurrentThreadedCulture Select/Restore

		public static CultureInfo UserCurrentCulture
		{
			get
			{
				// The value is resolved once and then cached. If CultureInfo rejects the system
				// LCID, the thread's culture at that moment is used instead.
				if(CurrentCultureRef == null)
				{
					try{CurrentCultureRef = new CultureInfo((int)GetSystemDefaultLCID());}
					catch(Exception){CurrentCultureRef = System.Threading.Thread.CurrentThread.CurrentCulture;}
				}
				return CurrentCultureRef;
			}
		}
		
		public static CultureInfo UserCurrentUICulture
		{
			get
			{
				// This is cached separately from UserCurrentCulture, so the two can fall back to
				// different thread cultures when first read at different times.
				if(CurrentUICultureRef == null)
				{
					try{CurrentUICultureRef = new CultureInfo((int)GetSystemDefaultLCID());}
					catch(Exception){CurrentUICultureRef = System.Threading.Thread.CurrentThread.CurrentUICulture;}
				}
				return CurrentUICultureRef;
			}
		}
		#endregion UserCurrentCulture
	}//AResourcesControlCultureManager
}//Auodesk.Common
