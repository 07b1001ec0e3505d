/*
 * Describes one function by its assembly path, declaring type and member name, and finds a usable
 * file path for that assembly, falling back to an assembly of the same file name already loaded in
 * the current domain.
 */
using System;
using System.IO;
using System.Linq;

namespace GenerativeDesign.AssemblyInspector
{
    public struct FunctionDetails : IEquatable<FunctionDetails>
    {
        public string Assembly { get; set; }
        public string TypeFullName { get; set; }
        public string Name { get; private set; }
        public string FullName { get; private set; }

        public FunctionDetails(string assembly, string typeFullName, string name)
        {
            Assembly = assembly;
            TypeFullName = typeFullName;
            Name = name;
            // Joined with a dot, so type "Ns.Shapes" and name "Area" give "Ns.Shapes.Area".
            FullName = typeFullName + "." + name;
        }

        public string GetAssemblyFullPath()
        {
            if (string.IsNullOrEmpty(Assembly)) return null;

            var lAssemblyPath = Assembly;
            var lAssFileName = Path.GetFileName(lAssemblyPath);

            // An existing path is returned as given; otherwise the first non-dynamic loaded
            // assembly whose file name matches, ignoring case, supplies its location, or null if
            // none does.
            if (!File.Exists(lAssemblyPath) && !string.IsNullOrEmpty(lAssFileName))
            {
                lAssemblyPath= AppDomain.CurrentDomain
                               .GetAssemblies()
                               .Where(ass => !ass.IsDynamic && !string.IsNullOrEmpty(ass.Location))
                               .Where(ass => Path.GetFileName(ass.Location)
                                              .Equals(lAssFileName,StringComparison.InvariantCultureIgnoreCase))?
                               .FirstOrDefault()?.Location;

            }

            return lAssemblyPath;
        }

        public bool Equals(FunctionDetails other)
        {
            return Assembly.Equals(other.Assembly) && TypeFullName.Equals(other.TypeFullName) && Name.Equals(other.Name) && FullName.Equals(other.FullName);
        }
    }
}
