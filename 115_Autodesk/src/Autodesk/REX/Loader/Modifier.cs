/*
 * Exposes a COM-visible modifier whose Modify call runs the Execute method of the product's
 * Modifier class through REXComponent, handing over the application name, version name and
 * application object.
 */
using System;
using Autodesk.REX.Framework;
using System.Runtime.InteropServices;

namespace Autodesk.REX.Loader
{
    [Guid("A3E8ED9A-CE4D-4E05-BDED-ED86A2FDE0A4")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IRexModifier))]
    [ComVisible(true)]
    public class Modifier : IRexModifier
    {
        [ComVisible(true)]
        public void Modify(string ApplicationName, string VersionName, object Application)
        {
            REXComponent.Execute(ApplicationName, VersionName, Application, "Modifier", "Execute");
        }
    }
}
