/*
 * Caches and hands out resource managers for a requested language, given either as a numeric
 * language id or as a culture name. Managers are built from MainAssembly, and a manager whose
 * Check returns null is replaced by one for language 1 or "en-US". The culture class keeps one
 * shared CultureManager plus the last key asked for, so Get rebuilds only when the key changes and
 * otherwise returns the cached instance. It also reads the machine's default locale through
 * kernel32 and swaps the calling thread's cultures, saving the old ones for
 * CurrentThreadCultureRestore. The second class builds one Manager on its first call and returns
 * that same one afterwards.
 */
namespace Autodesk.Common
{    
    using Autodesk.Common.AResourcesControl;
    using System.Reflection;    
    using System.Threading;

    using System.Runtime.InteropServices;  //Machine's default locale-------------------//
    using System.Globalization;            //Mutlti-culture
    class AResourcesControlCultureManager
    {
        /// <summary>
        /// Returns the Windows system default locale id, which UserCurrentCulture and
        /// UserCurrentUICulture turn into a CultureInfo.
        /// </summary>
        [DllImport("kernel32.dll")]
        
        static private extern System.IntPtr GetSystemDefaultLCID();
        /// <summary>
        /// Last numeric language asked for; -1 means none yet, so the first Get(long) with any
        /// other value goes straight to ReGet.
        /// </summary>
        static long m_Language = -1;
        static string m_CultureInfo = "";
        static private Assembly assembly = null;
        /// <summary>
        /// Shared by both Get overloads and both ReGet overloads, so it holds whichever manager was
        /// built last, whatever kind of key built it.
        /// </summary>
        static private CultureManager m_ResControl = null;

        /// <summary>
        /// Falls back to the executing assembly until a caller assigns one; assign it before the
        /// first Get so the manager is built with the intended assembly.
        /// </summary>
        public static System.Reflection.Assembly MainAssembly
        {
            get
            {
                if (assembly == null)
                    return Assembly.GetExecutingAssembly();
                return assembly;
            }

            set { assembly = value; }
        }

        /// <summary>
        /// Builds nothing, so it returns null until some Get or ReGet has run.
        /// </summary>
        public static CultureManager Get()
        {
            return m_ResControl;
        }

        /// <summary>
        /// Example: a first Get(1033) finds 1033 != -1 and rebuilds through ReGet; a second
        /// Get(1033) skips that branch and returns the cache. The null branch below runs only when
        /// Lang matches m_Language but nothing is cached, such as a first call with -1.
        /// </summary>
        public static CultureManager Get(long Lang)
        {
            if (Lang != m_Language)
            {
                m_Language = Lang;
                return ReGet(Lang);
            }

            if (m_ResControl == null)
            {
                m_ResControl = new CultureManager(MainAssembly, Lang);

                if (m_ResControl.Check() == null)
                    m_ResControl = new CultureManager(MainAssembly, (long)1);
            }

            return m_ResControl;
        }

        /// <summary>
        /// Always builds a new manager and replaces the cache; when Check returns null, a manager
        /// for language 1 replaces it in turn.
        /// </summary>
        public static CultureManager ReGet(long Lang)
        {
            m_ResControl = new AResourcesControl.CultureManager(MainAssembly, Lang);

            if (m_ResControl.Check() == null)
                m_ResControl = new AResourcesControl.CultureManager(MainAssembly, (long)1);

            return m_ResControl;
        }        

        static CultureInfo TempUICultureRef = null;
        static CultureInfo TempCultureRef = null;
        static CultureInfo CurrentUICultureRef = null;
        static CultureInfo CurrentCultureRef = null;

        public static CultureInfo UserCurrentCulture 
        {
            get
            {
                // Built once and then cached, so later changes to the thread culture are not
                // reflected; if the system id cannot form a CultureInfo, the thread's current
                // culture is used instead.
                if (CurrentCultureRef == null)
                    try
                    {
                        CurrentCultureRef = new CultureInfo((int)GetSystemDefaultLCID());
                    }
                    catch (System.Exception)
                    {
                        CurrentCultureRef = Thread.CurrentThread.CurrentCulture;
                    }
                    

                return CurrentCultureRef;
            }
        }

        public static CultureInfo UserCurrentUICulture
        {
            get
            {
                // Same lazy rule as UserCurrentCulture, with its own cache and the thread's UI
                // culture as the fallback.
                if (CurrentUICultureRef == null)
                    try
                    {
                        CurrentUICultureRef = new CultureInfo((int)GetSystemDefaultLCID());
                    }
                    catch (System.Exception)
                    {
                        CurrentUICultureRef = Thread.CurrentThread.CurrentUICulture;
                    }
                return CurrentUICultureRef;
            }
        }


        public static CultureManager Get(string CultureInfoName)
        {
            // Rebuilds when the name changes or when the stored name differs from the thread's UI
            // culture name; with "fr-FR" stored and the thread on "en-US", every call rebuilds
            // even for the same name.
            if (CultureInfoName != m_CultureInfo || m_CultureInfo !=  Thread.CurrentThread.CurrentUICulture.Name)
            {
                m_CultureInfo = CultureInfoName;
                return ReGet(CultureInfoName);
            }

            if (m_ResControl == null)
            {
                m_ResControl = new CultureManager(MainAssembly, CultureInfoName);

                if (m_ResControl.Check() == null)
                    m_ResControl = new CultureManager(MainAssembly, "en-US");
            }

            return m_ResControl;
        }

        public static CultureManager ReGet(string CultureInfoName)
        {
            m_ResControl = new AResourcesControl.CultureManager(MainAssembly, CultureInfoName);

            if (m_ResControl.Check() == null)
                m_ResControl = new AResourcesControl.CultureManager(MainAssembly, "en-US");

            return m_ResControl;
        }

        public static void CurrentThreadCultureSet(string CultureName)
        {
            // The saved cultures live in static fields shared by all threads and hold one level
            // only, so a second Set before Restore overwrites what Restore will put back.
            TempUICultureRef = Thread.CurrentThread.CurrentUICulture;
            TempCultureRef = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(CultureName);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(CultureName);
        }

        public static void CurrentThreadCultureRestore()
        {
            // Needs a prior CurrentThreadCultureSet, because both saved fields start as null.
            Thread.CurrentThread.CurrentUICulture = TempUICultureRef;
            Thread.CurrentThread.CurrentCulture = TempCultureRef;
        }
    }

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    class AResourcesControlManager
    {
        static private AResourcesControl.Manager m_ResControl = null;
        static private System.Reflection.Assembly assembly = null;

        public static AResourcesControl.Manager Get()
        {
            return Get("res", 1);
        }

        public static AResourcesControl.Manager Get(long Lang)
        {
            return Get("res", Lang);
        }

        /// <summary>
        /// Builds the manager on the first call only; later calls return it and ignore SubPath and
        /// Lang. When Check returns null, the same instance is switched to language 1 rather than
        /// rebuilt.
        /// </summary>
        public static AResourcesControl.Manager Get(string SubPath, long Lang)
        {
            if (m_ResControl == null)
            {
                m_ResControl = new AResourcesControl.Manager(
                    MainAssembly, Lang, SubPath);
                if (m_ResControl.Check() == null)
                    m_ResControl.Language = 1;
            }
            return m_ResControl;
        }

        public static System.Reflection.Assembly MainAssembly
        {
            get
            {
                if (assembly == null)
                    return Assembly.GetExecutingAssembly();
                return assembly;
            }

            set { assembly = value; }
        }
    }
}
