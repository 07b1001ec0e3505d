/*
 * Adapts the base Loader to the product name "robot": Integrator picks it for names with that
 * prefix and passes the suffix unchanged as VersionName. Its hooks store the root object under
 * "RobotApplication" and mark the shared context as the robot interface type, using the
 * environment's version name.
 */
using System;
using Autodesk.REX.Framework;

namespace Autodesk.REX.Loader
{
    internal class Robot : Loader
    {
        public override string Name { get { return "robot"; } }
        public override string VersionName
        {
            set { Env = new REXEnvironment(value); }
        }
        public override int OnSetRootObject(object root) 
        {
            if (ExtensionContext.Product.Objects.ContainsKey("RobotApplication") == true)
                ExtensionContext.Product.Objects["RobotApplication"] = root;
            else
                ExtensionContext.Product.Objects.Add("RobotApplication", root);

            return 0; 
        }
        public override void OnPreSetContext(ref REXContext ExtensionContext) 
        {
            ExtensionContext.Product.Type = REXInterfaceType.robot;
            ExtensionContext.Product.VersionName = Env.GetVersionName();
        }

        public override int OnSetContext(string name, string context)
        {
            // Only the base result is passed on: negative codes come back as they are, and
            // anything else becomes 0.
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
