// Stand-in for the host product's manager assembly (product "common"), which the engine loader (115) loads as
// <root>/Modules/common/NORNERENcommonMngr.dll and calls by name: Execute shows the engine's manager dialog,
// Extensions lists the modules. Each creates the context, loads the engine and hands on to the engine's manager.
using System;
using System.Collections.Generic;
using Autodesk.REX.Framework;

namespace REX.NORNERENcommonMngr
{
    public class Manager
    {
        public REXResultType Execute(string applicationName, object application, string versionName)
        {
            REXContext context = CreateContext(application, versionName);
            if (context == null) return REXResultType.REX_R_ERR_LOAD_FAIL;
            return context.Engine.Manager.Run(context);
        }

        public List<IREXExtensionModule> Extensions(string applicationName, object application, string versionName, ref REXContext context)
        {
            context = CreateContext(application, versionName);
            if (context == null) return null;
            return ((IREXManager2)context.Engine.Manager).Extensions(context);
        }

        /// <summary>The product's context with the engine loaded, or null when the engine can't be loaded.</summary>
        private static REXContext CreateContext(object application, string versionName)
        {
            REXContext context = new REXContext();
            // The product is a stand-alone Windows program, whose modules the engine's manager lists.
            context.Product.Type = REXInterfaceType.eProductWindows;
            context.Product.VersionName = versionName;
            context.Product.Objects["RootObject"] = application;
            if (!new REXEnvironment(versionName).LoadEngine(ref context) || !(context.Engine.Manager is IREXManager2)) return null;
            return context;
        }
    }
}
