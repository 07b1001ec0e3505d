/*
 * A family of Desktop Connector failures that share DesktopConnectorRootException as their base,
 * so callers can catch one type; DesktopConnectorItemException also carries the connector's Result
 * code.
 */
using System;
using Autodesk.DesktopConnector.API;

namespace SiteLinker
{
    public class DesktopConnectorRootException : Exception
    {
        public DesktopConnectorRootException(string msg) : base(msg)
        {

        }
        public DesktopConnectorRootException()
        {

        }
    }

    public class DesktopConnectorBIM360DocsNotFoundException: DesktopConnectorRootException
    {
        public DesktopConnectorBIM360DocsNotFoundException() : base() {}
    }

    public class DesktopConnectorRequiresUpdateException: DesktopConnectorRootException
    {
        public DesktopConnectorRequiresUpdateException() : base() {}
    }

    public class DesktopConnectorItemException : DesktopConnectorRootException
    {
        /// <summary>
        /// Result from the connector, set once in the constructor; for example, NotFound when a
        /// path resolves to no item.
        /// </summary>
        public Result Error { get; private set; }
        
        public DesktopConnectorItemException(Result error)
        {
            Error = error;
        }
    }
}
