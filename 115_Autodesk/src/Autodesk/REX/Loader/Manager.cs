/*
 * Exposes the product manager over COM. Show runs the Execute method of the product's Manager
 * class through REXComponent, and Extensions asks that class for its extension modules and wraps
 * each one in an ExtensionModule. All wrappers from one call share a single Integrator,
 * initialised with the combined application and version name.
 */
using System;
using System.Collections.Generic;
using Autodesk.REX.Framework;
using System.Runtime.InteropServices;

namespace Autodesk.REX.Loader
{
    [Guid("2089B92F-F60A-4CDF-A24B-64189EFB1951")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IRexManager))]
    [ComVisible(true)]
    public class Manager : IRexManager, IRexManagerEx
    {
        [ComVisible(true)]
        public void Show(string ApplicationName, string VersionName, object Application)
        {
            REXComponent.Execute(ApplicationName, VersionName, Application, "Manager", "Execute");
        }

        [ComVisible(true)]
        public object[] Extensions(string ApplicationName, string VersionName, object Application)
        {
            REXContext ctx = null;
            List<IREXExtensionModule> extensions = REXComponent.Extensions(ApplicationName, VersionName, Application, "Manager", "Extensions", ref ctx);
            if (extensions != null)
            {
                if (extensions.Count > 0)
                {
                    // The parent window defaults to 0 and is taken from REX_Parent in the returned
                    // context when that value is an int or an IntPtr.
                    int Parent = 0;
                    if (ctx != null)
                    {
                        if (ctx.Control.References.ContainsKey("REX_Parent") == true)
                        {
                            if (ctx.Control.References["REX_Parent"] is int)
                                Parent = (int)ctx.Control.References["REX_Parent"];
                            if (ctx.Control.References["REX_Parent"] is IntPtr)
                            {
                                IntPtr ParentPtr = (IntPtr)ctx.Control.References["REX_Parent"];
                                Parent = ParentPtr.ToInt32();
                            }
                        }
                    }
                    Integrator IntegratorObject = new Integrator();
                    // Joining the names feeds Integrator's prefix choice: "robot" and "2012" give
                    // "robot2012", and so a Robot loader with version "2012".
                    IntegratorObject.Init(ref Application, Parent, ApplicationName + VersionName);

                    List<object> ExtensionList = new List<object>();
                    foreach (var item in extensions)
                        ExtensionList.Add(new ExtensionModule(item, IntegratorObject));
                    return ExtensionList.ToArray();
                }
            }
            // Null is returned both when the list is null and when it is empty.
            return null;
        }
    }
}
