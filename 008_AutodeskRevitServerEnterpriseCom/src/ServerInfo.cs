using System;
using System.Threading;
using Info = Autodesk.RevitServer.Enterprise.CommandServiceClient.Properties.Resources;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Utils;

namespace Autodesk.RevitServer.Enterprise.CommandServiceClient
{
    /// <summary>
    /// This class can provide a method for getting the current Revit Server accelerator.
    /// </summary>
    public static class ServerInfo
    {
        /// <summary>
        /// Connection state enumeration.
        /// </summary>
        public enum ConnectionStateEnum
        {
            /// <summary>
            /// None state. Indicates that the NodeInfo context calls can't be made.
            /// </summary>
            None,
            /// <summary>
            /// NodeInfo context failover state. Indicates that the NodeInfo contexts failovered 
            ///   either for accelerator or config services and that calls can be made to renew
            ///   or get NodeInfo references.
            /// </summary>
            Failover,
            /// <summary>
            ///NodeInfo context failback state. Indicates that NodeInfo contextsfailbacked 
            ///   either the accelerator or config services and that calls can be made to renew
            ///   or get NodeInfo references.
            /// </summary>
            Failback,
        };

        /// <summary>
        /// The current RevitServer accelerator.
        /// </summary>
        private static string sCurrentRevitServerAccelerator = String.Empty;
        
        //!< Connection state the node info  context instance.
        private static ConnectionStateEnum  connectionState = ConnectionStateEnum.None;
         
        // The reader - writer lock.
        // It is preferred that readers dominate the threads.
        static ReaderWriterLockSlim infoStateLock = new ReaderWriterLockSlim();


        /// <summary>
        /// Every read and write goes through the reader-writer lock. The finally blocks release the
        /// lock only if it is held, so a failed Enter does not cause an unbalanced Exit.
        /// </summary>
        public static ConnectionStateEnum ConnectionState
        {
            set 
            {
                try
                {
                    infoStateLock.EnterWriteLock();
                    connectionState = value;
                    // The log message is written while the write lock is held, so messages follow
                    // the same order as the state changes.
                    DataStorageClientUtils.LogMessage("Setting NodeInfo context to connection state: [" + Enum.GetName(typeof(ConnectionStateEnum), value) + "]");
                }
                finally
                {
                    if (infoStateLock.IsWriteLockHeld == true)
                        infoStateLock.ExitWriteLock();
                }
            }
            get{ 
                try
                {
                    infoStateLock.EnterReadLock();
                    return connectionState;
                }
                finally
                {
                    if (infoStateLock.IsReadLockHeld == true)
                        infoStateLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// These two are cached after the first read and are not guarded by infoStateLock. Two
        /// threads that read at the same time may both read the environment, but they get the same
        /// result.
        /// </summary>
        private static bool sbUseSecureClient = false;
        private static bool isSecureCommunicationInitialized = false;

        /// <summary>
        /// Returns true if the client should use ssl communication. This information 
        /// is stored in the user or machine environment variable RS_SECURE_CLIENT. 
        /// </summary>
        public static bool SecureCommunication
        {
            get
            {
                // The user variable takes precedence. The machine variable is read only when the
                // user value is missing or blank. A failed read counts as missing.
                if (!isSecureCommunicationInitialized)
                {
                    string sbCommMethod = null;
                    try
                    {
                        sbCommMethod = Environment.GetEnvironmentVariable("RS_SECURE_CLIENT", EnvironmentVariableTarget.User);
                    }
                    catch (System.Exception)
                    {
                        sbCommMethod = null;
                    }
                    if (String.IsNullOrWhiteSpace(sbCommMethod))
                    {
                        try
                        {
                            sbCommMethod = Environment.GetEnvironmentVariable("RS_SECURE_CLIENT", EnvironmentVariableTarget.Machine);
                        }
                        catch (System.Exception)
                        {
                            sbCommMethod = null;
                        }
                    }
                    // Only a case-insensitive "True" turns secure communication on. Any other
                    // value, or a missing variable, means false. The result is cached, so changes
                    // to the environment later in the run are not seen.
                    sbUseSecureClient = (!String.IsNullOrWhiteSpace(sbCommMethod) && sbCommMethod.Equals("True", StringComparison.CurrentCultureIgnoreCase));
                    isSecureCommunicationInitialized = true;
                }
                return sbUseSecureClient;
            }
        }

        /// <summary>
        /// Gets the current Revit Service Accelerator from the user environment, or machine environment.
        /// </summary>
        /// <returns>The current accelerator, or an empty string if reading the environment failed.</returns>
        private static string GetCurrentRevitServerAccelerator()
        {
            String accelerator = String.Empty;
            // This check is always true because accelerator was just set to empty, so the whole
            // block always runs.
            if (String.IsNullOrEmpty(accelerator))
            {
                try
                {
                    accelerator = Environment.GetEnvironmentVariable("RSACCELERATOR2023", EnvironmentVariableTarget.User);
                }
                catch (Exception e)
                {
                    DataStorageClientUtils.LogMessage("ServerInfo.GetCurrentRevitServerAccelerator failed to get RSACCELERATOR2023 user environment variable.");
                    DataStorageDataClient.outputExceptionMessageToLogFile(e);
                    // If the user variable cannot be read, the method returns early and the
                    // machine variable is not tried.
                    return String.Empty;
                }
                if (String.IsNullOrEmpty(accelerator))
                {
                    try
                    {
                        accelerator = Environment.GetEnvironmentVariable("RSACCELERATOR2023", EnvironmentVariableTarget.Machine);
                    }
                    catch (Exception e)
                    {
                        DataStorageClientUtils.LogMessage("ServerInfo.GetCurrentRevitServerAccelerator failed to get RSACCELERATOR2023 system environment variable.");
                        DataStorageDataClient.outputExceptionMessageToLogFile(e);
                        return String.Empty;
                    }
                }
            }
            // This can be null when neither variable is set. The caller checks for null
            // separately.
            return accelerator;
        }

        /// <summary>
        /// Gets the current Revit Server accelerator.
        /// </summary>
        /// <returns>The current Revit Server accelerator or an empty string if none is resolved.</returns>
        public static string CurrentRevitServerAccelerator(String accelerator, String host)
        {
            //Store accelerator from user selection
            sCurrentRevitServerAccelerator = accelerator;

            // If none was selected, try the configured ENV variables
            if (String.IsNullOrEmpty(sCurrentRevitServerAccelerator))
            {
                // Get the value of the accelerator from the environment, user first, then system
                sCurrentRevitServerAccelerator = GetCurrentRevitServerAccelerator();

                // If no value was found, return an empty string.
                if (sCurrentRevitServerAccelerator == null)
                    return String.Empty; // Handled exception = empty string not an error: allow another source

                // Trim space from url
                sCurrentRevitServerAccelerator = sCurrentRevitServerAccelerator.Trim();

               // If the string is equal to none, set the accelerator to string empty.
                if (sCurrentRevitServerAccelerator.Equals(Info.STR_NONE, StringComparison.CurrentCultureIgnoreCase) || sCurrentRevitServerAccelerator.Equals("None", StringComparison.InvariantCultureIgnoreCase))
                {
                    // A value that matches the localized "None" string or the invariant "None"
                    // means no accelerator was chosen. It is not treated as a server name.
                    sCurrentRevitServerAccelerator = String.Empty; // this is a handled exception.
                }
                else if (SharedUtils.isWellFormedServerName(sCurrentRevitServerAccelerator) == false)
                {
                    sCurrentRevitServerAccelerator = String.Empty; // Malformed server name
                }
                // No accelerator specified.
                // Set the connection state accordingly.
                if (String.IsNullOrEmpty(sCurrentRevitServerAccelerator))
                {
                    // Only the environment path changes the connection state. A non-empty
                    // accelerator passed in by the caller is returned as is, with no trim or
                    // validation, and the state is left alone.
                    ConnectionState = ConnectionStateEnum.Failover;
                }
            }
            return sCurrentRevitServerAccelerator;
        }
    }
}
