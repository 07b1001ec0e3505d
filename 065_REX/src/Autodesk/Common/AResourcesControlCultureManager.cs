/*
 * Keeps one shared resource manager for the main assembly, built from either a numeric language
 * value or a culture name, and swaps the current thread's culture in and out. Each Get overload
 * returns the cached manager while its key is unchanged, and otherwise calls the matching ReGet.
 * ReGet builds a new manager and falls back to language 1 or "en-US" when Check() returns null.
 * Both families write the same m_ResControl field. The user-culture properties resolve the system
 * default culture once and cache it.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Globalization;
using System.Reflection;

namespace Autodesk.Common
{
    /// <summary>
    /// Resources control manager.
    /// </summary>
    [ComVisible(false)]
    internal class AResourcesControlCultureManager
    {
        /// <summary>
        /// Last language value handed to Get(long); it starts at -1, so the first Get(long) with
        /// any other value goes through ReGet.
        /// </summary>
        static long m_Language = -1;
        static string m_CultureInfo = "";
        static CultureInfo CurrentUICultureRef = null;
        static CultureInfo CurrentCultureRef = null;
        /// <summary>
        /// Cultures saved by CurrentThreadCultureSet and written back by
        /// CurrentThreadCultureRestore; only one pair is kept, so a second Set before Restore
        /// overwrites the first saved pair.
        /// </summary>
        static CultureInfo TempUICultureRef = null;
        static CultureInfo TempCultureRef = null;
        private static Assembly assembly = null;
        private static AResourcesControl.CultureManager m_ResControl;

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetSystemDefaultLCID();

        /// <summary>
        /// Refers to main program assembly.
        /// </summary>
        public static Assembly MainAssembly
        {
            get
            {
                if (assembly == null)
                {
                    return Assembly.GetExecutingAssembly();
                }
                else
                {
                    return assembly;
                }
            }
            set { assembly = value; }
        }

        /// <summary>
        /// Language resources.
        /// </summary>
        /// <returns></returns>
        public static AResourcesControl.CultureManager Get()
        {
            return m_ResControl;
        }

        /// <summary>
        /// Language resources.
        /// </summary>
        /// <param name="Lang">Language value.</param>
        /// <returns></returns>
        public static AResourcesControl.CultureManager Get(long Lang)
        {
            // A changed value always rebuilds through ReGet; the null check below is reached only
            // when Lang equals the stored value.
            if (Lang != m_Language) { m_Language = Lang; return ReGet(Lang); }

            // Reached when Lang equals m_Language; if a culture-name Get has since replaced the
            // manager, that culture-name manager is returned as is.
            if (m_ResControl == null)
            {
                m_ResControl = new AResourcesControl.CultureManager(MainAssembly, Lang);

                if (m_ResControl.Check() == null)
                {
                    m_ResControl = new AResourcesControl.CultureManager(MainAssembly, 1);
                }
            }

            return m_ResControl;
        }

        /// <summary>
        /// Language resources.
        /// </summary>
        /// <param name="Lang">Language value.</param>
        /// <returns></returns>
        public static AResourcesControl.CultureManager ReGet(long Lang)
        {
            m_ResControl = new AResourcesControl.CultureManager(MainAssembly, Lang);

            if (m_ResControl.Check() == null)
            {
                m_ResControl = new AResourcesControl.CultureManager(MainAssembly, 1);
            }

            return m_ResControl;
        }




        /// <summary>
        /// Language resources.
        /// </summary>
        /// <param name="CultureInfoName">CultureInfo name value.</param>
        /// <returns></returns>
        public static AResourcesControl.CultureManager Get(string CultureInfoName)
        {
            // Rebuilds when the name differs from the stored one or the stored name no longer
            // matches the thread's UI culture; for example, with "de-DE" stored and the thread
            // switched to "fr-FR", Get("de-DE") still rebuilds.
            if (CultureInfoName != m_CultureInfo || m_CultureInfo != Thread.CurrentThread.CurrentUICulture.Name) { m_CultureInfo = CultureInfoName; return ReGet(CultureInfoName); }

            if (m_ResControl == null)
            {
                m_ResControl = new AResourcesControl.CultureManager(MainAssembly, CultureInfoName);

                if (m_ResControl.Check() == null)
                {
                    m_ResControl = new AResourcesControl.CultureManager(MainAssembly, "en-US");
                }
            }

            return m_ResControl;
        }

        /// <summary>
        /// Language resources.
        /// </summary>
        /// <param name="CultureInfoName">CultureInfo name value.</param>
        /// <returns></returns>
        public static AResourcesControl.CultureManager ReGet(string CultureInfoName)
        {
            m_ResControl = new AResourcesControl.CultureManager(MainAssembly, CultureInfoName);

            if (m_ResControl.Check() == null)
            {
                m_ResControl = new AResourcesControl.CultureManager(MainAssembly, "en-US");
            }

            return m_ResControl;
        }




        /// <summary>
        /// Set culture info.
        /// </summary>
        /// <param name="CultureName"></param>
        public static void CurrentThreadCultureSet(string CultureName)
        {
            TempUICultureRef = Thread.CurrentThread.CurrentUICulture;
            TempCultureRef = Thread.CurrentThread.CurrentCulture;

            // Both the UI culture used for resource lookup and the formatting culture get the same
            // name; an unknown name makes the CultureInfo constructor throw.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(CultureName);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(CultureName);
        }

        /// <summary>
        /// Restore culture info.
        /// </summary>
        public static void CurrentThreadCultureRestore()
        {
            // Meant to follow CurrentThreadCultureSet; the saved fields are static rather than per
            // thread, so they hold whatever the most recent Set call on any thread saved.
            Thread.CurrentThread.CurrentUICulture = TempUICultureRef;
            Thread.CurrentThread.CurrentCulture = TempCultureRef;
        }

        /// <summary>
        /// Current user culture.
        /// </summary>
        public static CultureInfo UserCurrentCulture
        {
            get
            {
                if (CurrentCultureRef == null)
                {
                    try
                    {
                        // Resolved once from the Windows system default LCID; if that identifier
                        // cannot form a CultureInfo, the thread's culture at first access is
                        // cached instead, and the value never changes afterwards.
                        CurrentCultureRef = new CultureInfo((int)GetSystemDefaultLCID());
                    }
                    catch (Exception)
                    {
                        CurrentCultureRef = Thread.CurrentThread.CurrentCulture;
                    }
                }

                return CurrentCultureRef;
            }
        }

        /// <summary>
        /// Current UI user culture.
        /// </summary>
        public static CultureInfo UserCurrentUICulture
        {
            get
            {
                if (CurrentUICultureRef == null)
                {
                    try
                    {
                        // Uses the same system LCID as UserCurrentCulture but is cached
                        // separately, falling back to the thread's UI culture rather than its
                        // formatting culture.
                        CurrentUICultureRef = new CultureInfo((int)GetSystemDefaultLCID());
                    }
                    catch (Exception)
                    {
                        CurrentUICultureRef = Thread.CurrentThread.CurrentUICulture;
                    }
                }

                return CurrentUICultureRef;
            }
        }
    }
}
