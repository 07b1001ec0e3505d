// Stand-in for the host CAD program: it finds an add-in's own dependencies in the folder of the add-in's
// assembly (an assembly the runtime does not find is looked for beside the add-ins loaded so far).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Host
{
    public partial class Session
    {
        private static readonly List<string> s_addInFolders = new List<string>();

        static Session()
        {
            AppDomain.CurrentDomain.AssemblyResolve += ResolveBesideAddIns;
        }

        private static void AddInLoaded(Assembly assembly)
        {
            string folder = Path.GetDirectoryName(assembly.Location);
            lock (s_addInFolders)
            {
                if (!s_addInFolders.Contains(folder)) s_addInFolders.Add(folder);
            }
        }

        private static Assembly ResolveBesideAddIns(object sender, ResolveEventArgs args)
        {
            string file = new AssemblyName(args.Name).Name + ".dll";
            string[] folders;
            lock (s_addInFolders)
            {
                folders = s_addInFolders.ToArray();
            }
            foreach (string folder in folders)
            {
                string path = Path.Combine(folder, file);
                if (File.Exists(path)) return Assembly.LoadFrom(path);
            }
            return null;
        }
    }
}
