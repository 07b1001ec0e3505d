namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Version information of the tool.
    /// </summary>
    internal class VersionInfo
    {
        /// <summary>
        /// With a null assembly both parts are empty, so the result is just the newline.
        /// </summary>
        internal static string GetUsagePreamble(Assembly assembly)
        {
            return GetAppNameAndVersion(assembly) + "\n" + GetCopyright(assembly);
        }

        private static string GetAppNameAndVersion(Assembly assembly)
        {
            if (assembly == null)
            {
                return string.Empty;
            }

            var assemblyName = assembly.GetName();
            try
            {
                var fileVersion = assembly.GetCustomAttribute<AssemblyFileVersionAttribute>();
                return fileVersion != null ? assemblyName.Name + " " + fileVersion.Version : assemblyName.Name + " " + assemblyName.Version;
            }
            catch (Exception)
            {
                return assemblyName.Name + " " + assemblyName.Version;
            }
        }

        private static string GetCopyright(Assembly assembly)
        {
            if (assembly == null)
            {
                return string.Empty;
            }

            try
            {
                var attribute = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>();
                return attribute == null ? string.Empty : attribute.Copyright;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
