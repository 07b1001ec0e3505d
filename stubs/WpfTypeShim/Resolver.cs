// Stands in for WPF's PresentationFramework and PresentationCore under Mono, for tests only (see WpfTypes.cs):
// answers the runtime's request for either assembly with this one, where WPF itself is not installed.
using System;
using System.Reflection;

namespace WpfTypeShim
{
    public static class Resolver
    {
        public static void Install()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                var name = new AssemblyName(e.Name).Name;
                return name == "PresentationFramework" || name == "PresentationCore" ? typeof(Resolver).Assembly : null;
            };
        }
    }
}
