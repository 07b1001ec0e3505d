// Example of the host program's part for the module engine: calls the engine loader (Autodesk.REX.Loader) as a
// host program does, one verb a run, prints the result and exits 0 only on success. It holds no module.
using System;
using System.Linq;
using Autodesk.REX.Loader;

namespace REXHost
{
    public static class Program
    {
        private const string Usage =
            "usage: REXHost.exe [--product PRODUCT] run MODULE [CONTEXT] | show | extensions\n" +
            "  PRODUCT: product and version, default common2015";

        [STAThread]
        public static int Main(string[] args)
        {
            string product = "common2015";
            if (args.Length >= 2 && args[0] == "--product")
            {
                product = args[1];
                args = args.Skip(2).ToArray();
            }
            if (args.Length == 0) return Fail(Usage);
            int digit = product.IndexOfAny("0123456789".ToCharArray());
            if (digit <= 0) return Fail("the product needs a name and a version, e.g. common2015");
            string applicationName = product.Substring(0, digit), versionName = product.Substring(digit);
            object application = null;

            switch (args[0])
            {
                case "run":
                    if (args.Length < 2 || args.Length > 3) return Fail(Usage);
                    Integrator integrator = new Integrator();
                    int init = integrator.Init(ref application, 0L, product);
                    Console.WriteLine("Init " + init);
                    if (init != 0) return 1;
                    int run = integrator.Run(args[1], args.Length == 3 ? args[2] : "");
                    Console.WriteLine("Run " + run);
                    integrator.Dispose();
                    return run == 0 ? 0 : 1;
                case "show":
                    if (args.Length != 1) return Fail(Usage);
                    new Manager().Show(applicationName, versionName, application);
                    Console.WriteLine("Show returned");
                    return 0;
                case "extensions":
                    if (args.Length != 1) return Fail(Usage);
                    object[] modules = new Manager().Extensions(applicationName, versionName, application);
                    if (modules == null)
                    {
                        Console.WriteLine("Extensions: none");
                        return 1;
                    }
                    foreach (ExtensionModule module in modules)
                        Console.WriteLine(module.CategoryName + "/" + module.Name + "\t" + module.Version + "\t" + module.Description);
                    return 0;
                default:
                    return Fail(Usage);
            }
        }

        private static int Fail(string message)
        {
            Console.Error.WriteLine(message);
            return 2;
        }
    }
}
