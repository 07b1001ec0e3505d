/*
 * Serves application names that match none of the fixed prefixes: Integrator builds it from the
 * letters before the first digit and passes the rest as VersionName. Its hooks store the root
 * under "RootObject" and try to map the product name onto a REXInterfaceType.
 */
using System;
using Autodesk.REX.Framework;

namespace Autodesk.REX.Loader
{
    internal class EngineLoader : Loader
    {
        private string productName = "common";

        public EngineLoader(string name)
        {
            productName = name;
        }

        public override string Name { get { return productName; } }
        public override string VersionName
        {
            set { Env = new REXEnvironment(value); }
        }

        public override int OnSetRootObject(object root) 
        {
            if (ExtensionContext.Product.Objects.ContainsKey("RootObject") == true)
                ExtensionContext.Product.Objects["RootObject"] = root;
            else
                ExtensionContext.Product.Objects.Add("RootObject", root);

            return 0; 
        }
        public override void OnPreSetContext(ref REXContext ExtensionContext) 
        {
            ExtensionContext.Product.Type = REXInterfaceType.common;
            try
            {
                // Enum.Parse ignores case, so a name such as "robot" maps to its enum member. An
                // unknown name throws, the empty catch swallows it, and the type stays common with
                // VersionName left unset.
                REXInterfaceType prdtype = (REXInterfaceType)Enum.Parse(typeof(REXInterfaceType), Name, true);
                if (Enum.IsDefined(typeof(REXInterfaceType), prdtype) == true)
                {
                    ExtensionContext.Product.Type = prdtype;
                    ExtensionContext.Product.VersionName = Env.GetVersionName();
                }
            }
            catch
            {
            }
        }

        public override int OnSetContext(string name, string context)
        {
            int ret = base.OnSetContext(name, context);
            if (ret < 0) 
                return ret;

            return 0;
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
