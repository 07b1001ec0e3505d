/*
 * Exposes a COM-visible remover whose Remove call runs the Execute method of the product's Remover
 * class through REXComponent; the result code from Execute is discarded.
 */
using System;
using Autodesk.REX.Framework;
using System.Runtime.InteropServices;

namespace Autodesk.REX.Loader
{
    [Guid("7F391EC6-1238-42E7-8975-33E5480CAB5F")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IRexRemover))]
    [ComVisible(true)]
    public class Remover : IRexRemover
    {
        [ComVisible(true)]
        public void Remove(string ApplicationName, string VersionName, object Application)
        {
            REXComponent.Execute(ApplicationName, VersionName, Application, "Remover", "Execute");
        }
    }
}
