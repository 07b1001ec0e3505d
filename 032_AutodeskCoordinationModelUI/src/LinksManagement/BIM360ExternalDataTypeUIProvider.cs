using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Interop;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.DirectContext3D;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB.ExternalService;


namespace Autodesk.CoordinationModelUI.LinksManagement
{
    /// <summary>
    /// Implementation of the IExternalUIServer interface
    /// It is used to open the UI associated to the BIM360 external data server type for exchanging models
    /// </summary>
    public class BIM360ExternalDataTypeUIProvider : Autodesk.Revit.DB.IExternalUIServer, Autodesk.Revit.DB.ExternalService.IExternalServer
    {
        /// <summary>
        /// Fixed server id; it must stay stable so existing registrations resolve to this server.
        /// </summary>
        Guid _id = new Guid("0D9DB45A-8683-4EBC-93B3-7556F29B8BF3");
        /// <summary>
        /// Open management windows keyed by their native handle, so CloseWindow can find the WPF
        /// window the host refers to.
        /// </summary>
        Dictionary<IntPtr, BIM360ExternalDataManagementWindow> _windows = new Dictionary<IntPtr, BIM360ExternalDataManagementWindow>();

        #region IExternalUIServer methods
        /// <summary>
        /// Display the external data management window
        /// </summary>
        /// <param name="doc">The document to which the information relates</param>
        /// <param name="serverId">The unique Id of the external data server type</param>
        /// <param name="propertiesInfo">an array used for the ID Category, holding the properties</param>
        public IntPtr GetExternalDataWindow(Document doc, Guid serverId, IList<ExternalDataPropertyInfo> propertiesInfo)
        {
            // Hands the host a native handle for a WPF window that is created hidden.
            IntPtr wnd_handle = IntPtr.Zero;

            BIM360ExternalDataManagementWindow wnd = new BIM360ExternalDataManagementWindow(doc, serverId, propertiesInfo);
            wnd.Visibility = System.Windows.Visibility.Collapsed;

            var windowInteropHelper = new WindowInteropHelper(wnd);
            // EnsureHandle creates the handle before Show, so the key exists even though the
            // window is collapsed.
            wnd_handle = windowInteropHelper.EnsureHandle();
            wnd.Show();

            // Add throws if the same handle is already registered.
            _windows.Add(wnd_handle, wnd);

            return wnd_handle;
        }

        /// <summary>
        /// Unknown handles are ignored; the entry is removed before Close so a close path cannot
        /// find it again.
        /// </summary>
        public void CloseWindow(IntPtr wnd)
        {
            BIM360ExternalDataManagementWindow wndToClose = null;
            if (_windows.TryGetValue(wnd, out wndToClose))
            {
                _windows.Remove(wnd);
                wndToClose.Close();
                wndToClose = null;
            }
        }

        #endregion

        #region IExternalServer methods

        /// <summary>
        /// Get the name of the server
        /// </summary>
        public string GetName()
        {
            return "External UI Provider";
        }

        /// <summary>
        /// Get the description of the server
        /// </summary>
        public string GetDescription()
        {
            return "External UI Provider";
        }

        /// <summary>
        /// Get the unique Id of the external server
        /// </summary>
        public Guid GetServerId()
        {
            return _id;
        }

        /// <summary>
        /// Get the unique Id of the external service implemented by this server
        /// </summary>
        public ExternalServiceId GetServiceId()
        {
            return ExternalServices.BuiltInExternalServices.ExternalUIService;
        }

        /// <summary>
        /// Get the vendor Id which is responsible for this server
        /// </summary>
        public string GetVendorId()
        {
            return "Autodesk";
        }
        #endregion
    }
}
