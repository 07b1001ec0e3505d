/*
 * Wraps the framework's IREXManager for an extension; ManagerBase stays null until a caller
 * assigns it after construction.
 */
using Autodesk.REX.Framework;

namespace REX.Common
{
    public class REXManager : REXExtensionObject
    {
        IREXManager ManagerBaseRef;

        public REXManager(REXExtension Ext) : base(Ext)
        {
        }
        public IREXManager ManagerBase
        {
            get { return ManagerBaseRef; }
            set { ManagerBaseRef = value; }
        }

    }
}
