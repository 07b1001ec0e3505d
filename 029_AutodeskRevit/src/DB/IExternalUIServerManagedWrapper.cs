/*
 * Adapts a managed IExternalUIServer for callers holding proxy types. GetExternalDataWindow
 * converts the document and property list from proxy and passes the Guid by value. The window
 * handle comes back as a raw IntPtr, and that same handle is what CloseWindow later passes through
 * unchanged.
 */
namespace Autodesk.Revit.DB
{
    using System;
    using System.Runtime.InteropServices;

    using Autodesk.Revit.Proxy.DB;

    /// <summary>
    /// The server goes to the IExternalServerManagedWrapper base constructor and is read back from
    /// the inherited m_managedInstance.
    /// </summary>
    internal class IExternalUIServerManagedWrapper : Autodesk.Revit.DB.ExternalService.IExternalServerManagedWrapper, Autodesk.Revit.Proxy.DB.IExternalUIServerBase
    {
        internal IExternalUIServerManagedWrapper(Autodesk.Revit.DB.IExternalUIServer managedInstance)
            : base(managedInstance)
        {
        }

        /// <summary>
        /// Asks the server for a window showing external data. The document and the
        /// ExternalDataPropertyInfo proxies are converted to managed form. No conversion applies to
        /// the returned IntPtr, so the caller gets the exact handle value.
        /// </summary>
        public virtual System.IntPtr GetExternalDataWindow(Autodesk.Revit.Proxy.DB.DocumentProxy doc, System.Guid serverId, System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy> propertiesNames)
        {
            IntPtr funcReturnValue = default(IntPtr);
            Autodesk.Revit.DB.Document docMngd;
            System.Guid serverIdMngd;
            System.Collections.Generic.IList<Autodesk.Revit.DB.ExternalDataPropertyInfo> propertiesNamesMngd = default(System.Collections.Generic.IList<Autodesk.Revit.DB.ExternalDataPropertyInfo>);
            IntPtr returnTypeMngd = default(IntPtr);
            docMngd = default(Autodesk.Revit.DB.Document);
            global::Module1.ConvertDocumentFromProxy(doc, ref docMngd);
            serverIdMngd = default(System.Guid);
            // Guid is a value type, so plain assignment copies it; no converter is needed.
            serverIdMngd = serverId;
            propertiesNamesMngd = default(System.Collections.Generic.IList<Autodesk.Revit.DB.ExternalDataPropertyInfo>);
            global::_api_publictype_tag_ilist listTag = default(global::_api_publictype_tag_ilist);
            global::Module1.ConvertPropertyInfoListFromProxy(propertiesNames, ref propertiesNamesMngd, listTag);
            returnTypeMngd = getManagedIExternalUIServer().GetExternalDataWindow(docMngd, serverIdMngd, propertiesNamesMngd);
            funcReturnValue = default(IntPtr);
            funcReturnValue = returnTypeMngd;
            return funcReturnValue;
        }

        /// <summary>
        /// The handle passes through unchanged, so it should be one obtained from
        /// GetExternalDataWindow or another native window handle.
        /// </summary>
        public virtual void CloseWindow(System.IntPtr hWnd)
        {
            IntPtr hWndMngd;
            hWndMngd = default(IntPtr);
            hWndMngd = hWnd;
            getManagedIExternalUIServer().CloseWindow(hWndMngd);
        }

        /// <summary>
        /// The as cast gives null if m_managedInstance is not an IExternalUIServer, and either
        /// forwarding method would then throw NullReferenceException.
        /// </summary>
        internal Autodesk.Revit.DB.IExternalUIServer getManagedIExternalUIServer()
        {
            return m_managedInstance as Autodesk.Revit.DB.IExternalUIServer;
        }
    }
}
