using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.ServiceProcess;

namespace Autodesk.ExtractorUtility
{
    /// <summary>
    /// Changes the start mode of a local operating system service through the service control
    /// manager; ServiceController itself can only read it.
    /// </summary>
    internal static class ServiceHelper
    {
        private const uint SC_MANAGER_CONNECT = 0x0001;
        private const uint SERVICE_CHANGE_CONFIG = 0x0002;
        /// <summary>
        /// Passing SERVICE_NO_CHANGE for the type and error control, and null for the strings,
        /// leaves those settings as they are.
        /// </summary>
        private const uint SERVICE_NO_CHANGE = 0xFFFFFFFF;

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr OpenSCManager(string machineName, string databaseName, uint desiredAccess);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr OpenService(IntPtr scManager, string serviceName, uint desiredAccess);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool ChangeServiceConfig(IntPtr service, uint serviceType, uint startType, uint errorControl,
            string binaryPathName, string loadOrderGroup, IntPtr tagId, string dependencies,
            string serviceStartName, string password, string displayName);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool CloseServiceHandle(IntPtr handle);

        /// <summary>
        /// Sets the start mode of the service; throws Win32Exception when the service control
        /// manager refuses.
        /// </summary>
        public static void ChangeStartMode(ServiceController svc, ServiceStartMode mode)
        {
            // "." stands for the local machine, which OpenSCManager expects as null.
            string machine = (svc.MachineName == ".") ? null : svc.MachineName;
            // Connect access is enough to open a service. The SERVICE_CHANGE_CONFIG request on the
            // service is what needs the rights and fails with access denied.
            IntPtr scManager = OpenSCManager(machine, null, SC_MANAGER_CONNECT);
            if (scManager == IntPtr.Zero)
                throw new Win32Exception(Marshal.GetLastWin32Error());
            try
            {
                IntPtr service = OpenService(scManager, svc.ServiceName, SERVICE_CHANGE_CONFIG);
                if (service == IntPtr.Zero)
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                try
                {
                    // The ServiceStartMode values (Boot 0, System 1, Automatic 2, Manual 3,
                    // Disabled 4) are the Win32 start types, so the cast passes them through.
                    if (!ChangeServiceConfig(service, SERVICE_NO_CHANGE, (uint)mode, SERVICE_NO_CHANGE,
                        null, null, IntPtr.Zero, null, null, null, null))
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                finally
                {
                    // The error code is read before the throw, so closing the handles here cannot
                    // overwrite it. The service handle is closed before the manager handle.
                    CloseServiceHandle(service);
                }
            }
            finally
            {
                CloseServiceHandle(scManager);
            }
        }
    }
}
