using System.Reflection;
using System.Runtime.InteropServices;

namespace Autodesk.Common
{
    /// <summary>
    /// Resources control manager.
    /// </summary>
    [ComVisible(false)]
    internal class AResourcesControlManager
    {
        /// <summary>
        /// One manager is cached per process. The first Get fixes its language and subpath, and the
        /// arguments of later calls are ignored.
        /// </summary>
        private static AResourcesControl.Manager m_ResControl;
        private static Assembly assembly = null;

        /// <summary>
        /// To owner.
        /// </summary>
        /// <returns></returns>
        public static AResourcesControl.Manager Get()
        {
            return Get("res", 1);
        }

        /// <summary>
        /// To owner.
        /// </summary>
        /// <returns></returns>
        public static AResourcesControl.Manager Get(long Lang)
        {
            return Get("res", Lang);
        }

        /// <summary>
        /// To specified language resources.
        /// </summary>
        /// <param name="SubPath">Resource subpath.</param>
        /// <param name="Lang">Language ID number.</param>
        /// <returns></returns>
        public static AResourcesControl.Manager Get(string SubPath, long Lang)
        {
            if (m_ResControl == null)
            {
                m_ResControl = new AResourcesControl.Manager(MainAssembly, Lang, SubPath);
                // Falls back to language 1 when the requested language has no resources.
                if (m_ResControl.Check() == null)
                {
                    m_ResControl.Language = 1;
                }
            }
            return m_ResControl;
        }

        /// <summary>
        /// Refers to main program assembly.
        /// </summary>
        public static Assembly MainAssembly
        {
            get {
                // Without an assigned assembly, resources come from the assembly that contains
                // this class. Assign MainAssembly before the first Get, because the cached manager
                // keeps the assembly used then.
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
    }
}
