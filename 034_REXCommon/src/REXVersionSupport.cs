using System;
using System.Reflection;
using Autodesk.REX.Framework;

namespace REX.Common {
    public static class REXVersionSupport
    {
        /// <summary>
        /// Returns Executing Assembly version string from Version object.
        /// </summary>
        /// <returns>Executing Assembly version string</returns>
        public static string GetExecutingAssemblyVersion() { return GetExecutingAssemblyVersion(false); }
        /// <summary>
        /// Returns assembly version string from Type object & Version object.
        /// </summary>
        /// <param name="type">Type object</param>
        /// <returns>assembly version string</returns>
        public static string GetAssemblyVersion(Type type) { return GetAssemblyVersion(type, false); }

        /// <summary>
        /// Returns Executing Assembly version string from Version object.
        /// </summary>
        /// <param name="Build">boolean value to verify Build number</param>
        /// <returns>Executing Assembly version string</returns>
        public static string GetExecutingAssemblyVersion(bool Build)
        {
            return GetVersionString(Assembly.GetExecutingAssembly().GetName().Version, Build);
        }

        /// <summary>
        /// Returns assembly version string from Type object & Version object.
        /// </summary>
        /// <param name="type">Type object</param>
        /// <param name="Build">boolean value to verify Build number</param>
        /// <returns>assembly version string</returns>
        public static string GetAssemblyVersion(Type type, bool Build) { return GetVersionString(type.Assembly.GetName().Version, Build); }

        /// <summary>
        /// Returns version string from Version object.
        /// </summary>
        /// <param name="Ver">Version object</param>
        /// <returns>Version string</returns>
        public static string GetVersionString(System.Version Ver) { return GetVersionString(Ver, false); }

        /// <summary>
        /// Returns version string from Version object.
        /// If Build is False then the creation of the Build number is omitted.
        /// </summary>
        /// <param name="Ver">Version object</param>
        /// <param name="Build">boolean value to verify Build number</param>
        public static string GetVersionString(System.Version Ver, bool Build)
        {
            string VerStr = Ver.Major.ToString() + "." + Ver.Minor.ToString();
            if (Ver.Build != 0)
                VerStr += "." + Ver.Build;
            if (Build)
            {
                if (Ver.Revision != 0)
                    VerStr += "." + Ver.Revision;
            }
            return VerStr;
        }

        /// <summary>
        /// Return double version number from Version object.
        /// </summary>
        /// <param name="Ver">Version object</param>
        public static double GetVersionDouble(System.Version Ver)
        {
            // Only Major.Minor is used. 3.2 and 3.20 both give 3.2, and 3.12 gives 3.12, which is
            // less than 3.2.
            return GetVersionDouble(Ver.Major.ToString() + "." + Ver.Minor.ToString());
        }

        /// <summary>
        /// Return double Vresion nunber from version string.
        /// </summary>
        /// <param name="Ver">Version string</param>
        public static double GetVersionDouble(string Ver)
        {
            // The en-US format fixes '.' as the decimal separator whatever the thread culture, and
            // user overrides are ignored. Text that cannot be parsed throws FormatException.
            return Convert.ToDouble(Ver, new System.Globalization.CultureInfo("en-US", false).NumberFormat);
        }
    }
}
