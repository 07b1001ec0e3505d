/*
 * Adapts the base Loader to the product name "rcad": Integrator picks it when the application name
 * starts with that prefix, sets VersionName from the rest, then calls Init. Init runs the hooks
 * here, which store the root object under "RCadRoot" and mark the shared context as the asd
 * interface type.
 */
using System;
using Autodesk.REX.Framework;

namespace Autodesk.REX.Loader
{
    internal class ASD : Loader
    {
        public override string Name { get { return "rcad"; } }
        public override string VersionName
        {
            set 
            {
                // The suffix is parsed as an integer and offset, so "5" becomes 2014. A
                // non-numeric suffix makes Convert.ToInt32 throw before Env is set.
                int ExtensionVersion = Convert.ToInt32(value) + 2009;
                Env = new REXEnvironment(ExtensionVersion.ToString());
            }
        }

        public override int OnSetRootObject(object root) 
        {
            if (ExtensionContext.Product.Objects.ContainsKey("RCadRoot") == true)
                ExtensionContext.Product.Objects["RCadRoot"] = root;
            else
                ExtensionContext.Product.Objects.Add("RCadRoot", root);

            return 0; 
        }
        public override void OnPreSetContext(ref REXContext ExtensionContext) 
        {
            ExtensionContext.Product.Type = REXInterfaceType.asd;
            ExtensionContext.Product.VersionName = Env.GetVersionName();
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
