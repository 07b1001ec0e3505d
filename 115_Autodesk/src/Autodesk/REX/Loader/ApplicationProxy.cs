/*
 * Exposes a COM-visible holder, registered under the GUID that Guids lists as
 * CGUID_ApplicationProxy, whose ApplicationObject property stores and returns one object
 * reference, null until set.
 */
using System;
using System.Runtime.InteropServices;
using Autodesk.REX.Framework;

namespace Autodesk.REX.Loader
{
    [Guid("EF2AC88F-88F0-41B1-80DD-C659882CC0A6")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IRexApplicationProxy))]
    [ComVisible(true)]
    public class ApplicationProxy : IRexApplicationProxy
    {
        private object AppObjRef = null;

        public ApplicationProxy()
        {

        }

        public object ApplicationObject
        {
            get { return AppObjRef; }
            set { AppObjRef = value; }
        }
    }
}
