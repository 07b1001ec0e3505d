// Stands in for the native module helper of the journal engine (part 019): Module1.GetAssembly,
// which finds an assembly of the running process by its simple name.
using System;
using System.Reflection;

internal static class Module1
{
    /// <summary>The loaded assembly with the given simple name; else the one the loader finds by that name.</summary>
    internal static Assembly GetAssembly(String name)
    {
        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            if (String.Equals(assembly.GetName().Name, name, StringComparison.OrdinalIgnoreCase))
                return assembly;
        }
        return Assembly.Load(name);
    }
}
