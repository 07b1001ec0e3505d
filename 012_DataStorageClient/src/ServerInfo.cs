using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Message;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Utils;
using DataStorageClient.Exceptions;
using DataStorageServices;
using RSEnterpriseClient.Properties;
using System;
using System.Collections;

namespace DataStorageClient
{
    /// <summary>
    /// Class ServerInfo
    /// </summary>
    public static class ServerInfo
    {
        /// <summary>
        /// Get a list of node name which can be used to access the server from client node.
        /// </summary>
        /// <param name="nodes">Get a list of ArrayList</param>
        /// <returns>True if nodes are found successfully; otherwise false.</returns>
        public static bool RevitServerNodes(out System.Collections.ArrayList nodes)
        {
            string installDir = null;
            // In journal playback the ini file is read from the install directory; otherwise
            // installDir stays null for the handler.
            if (JournalService.isJournalPlaying())  // using client node in journal playback mode
                installDir = AutoNameService.getInstalledDirectory();

            // read the node ini file to get the nodes
            nodes = null;
            try
            {
                using (NodeInfoIniFileHandler nodeHandler = new NodeInfoIniFileHandler(installDir))
                {
                    // Get the nodes name.
                    nodes = nodeHandler.Nodes();
                }
                return true;
            }
            catch (Exception e)
            {
                DataStorageClientUtils.LogMessage("An exception occurred when attempting to get Revit Server nodes from ini file.");
                DataStorageClientUtils.LogMessage(e);
                nodes = null;
                return false;
            }
        }

        /// <summary>
        /// Get a list of host node name which can be used to access the server from client node.
        /// </summary>
        /// <param name="nodes">Get a list of ArrayList</param>
        /// <returns>True if host nodes are found successfully; otherwise false. But, 
        /// this return does not indicate if RevitServerNodes call failed or not. It only means
        /// if host node is found or not.</returns>
        public static bool RevitServerHostNodes(out System.Collections.ArrayList nodes)
        {
            // Returns a list even on failure, holding whatever host nodes were confirmed.
            nodes = new System.Collections.ArrayList();
            bool findAll = true;

            System.Collections.ArrayList allnodes = null;

            if (RevitServerNodes(out allnodes))
            {
                foreach (string node in allnodes)
                {
                    try
                    {
                        if (DataStorageDataClient.IsHostNode(node))
                        {
                            nodes.Add(node);
                        }
                    }
                    catch (DataStorageClient.Exceptions.ServerCommunicationException)
                    {
                        // Can not determine if the server process on this node is a host node.
                        findAll = false;
                        // A node that cannot be reached is skipped, but findAll becomes false, so
                        // the result can be false while the list is not empty.
                        continue;
                    }
                }
            }
            else
            {
                findAll = false;
            }

            return findAll;
        }

        /// <summary>
        /// Get a host node name which will be used to access revitserver hosing specified project
        /// </summary>
        /// <param name="modelIdentity"></param>
        /// <param name="possibleHostNode"></param>
        /// <returns>The node name or empty if fail to get.</returns>
        public static string RevitServerHostNode(ModelIdentity modelIdentity, string possibleHostNode)
        {
            if (modelIdentity == null || !modelIdentity.isValid())
                return string.Empty;

            NodeInfo nodeInfo = NodeInfoManager.Instance.GetNodeInfo(modelIdentity, possibleHostNode, false);
            if (null != nodeInfo)
            {
                return nodeInfo.HostNode;
            }

            return string.Empty;
        }

        /// <summary>
        /// Get a host node name which will be used to access revitserver with a given session token.
        /// </summary>
        /// <param name="sessionToken">Session token.</param>
        /// <returns>the node name or empty if fail to get.</returns>
        public static string RevitServerHostNode(ServiceModelSessionToken sessionToken)
        {
            string hostNode = string.Empty;

            if (sessionToken == null)
            {
                return hostNode;
            }

            string centralServer = string.Empty;
            if (sessionToken.ModelLocation != null)
            {
                centralServer = sessionToken.ModelLocation.CentralServer;
            }

            hostNode = RevitServerHostNode(sessionToken.ModelIdentity, centralServer);

            return hostNode;
        }

        /// <summary>
        /// Get a Accelerator node name which will be used to access revitserver with a given session token.
        /// </summary>
        /// <param name="sessionToken">Session token.</param>
        /// <returns>the Accelerator node name or empty if fail to get.</returns>
        public static string RevitServerAcceleratorNode(ServiceModelSessionToken sessionToken)
        {
            // Invalid or missing identity gives an empty string, and no node lookup is made.
            if (sessionToken == null || sessionToken.ModelIdentity == null || !sessionToken.ModelIdentity.isValid())
                return string.Empty;

            string centralServer = string.Empty;
            if (sessionToken.ModelLocation != null)
            {
                centralServer = sessionToken.ModelLocation.CentralServer;
            }

            NodeInfo nodeInfo = NodeInfoManager.Instance.GetNodeInfo(sessionToken.ModelIdentity, centralServer, false);
            if (null != nodeInfo)
            {
                // If we are working in failover mode, we need to reset the Accelerator node to
                // be the same as host node.
                if (NodeInfoManager.Instance.ConnectionState == ConnectionState.Failover)
                {
                    return nodeInfo.HostNode;
                }
                else
                {
                    // The empty accelerator node means there is no Accelerator available,
                    // and the host will turn to the primary service.
                    if (string.IsNullOrEmpty(nodeInfo.AcceleratorNode))
                    {
                        return nodeInfo.HostNode;
                    }
                    else
                    {
                        return nodeInfo.AcceleratorNode;
                    }
                }
            }

            return string.Empty;
        }

        private static string GetCurrentRevitServerAccelerator()
        {
            string accelerator = string.Empty;

            // Always true here, since accelerator was just set to empty.
            if (string.IsNullOrEmpty(accelerator))
            {
                try
                {
                    // Lookup order: user variable, then machine variable, then the profile
                    // setting. A read error on either variable returns empty straight away,
                    // without falling back.
                    accelerator = Environment.GetEnvironmentVariable("RSACCELERATOR2023", EnvironmentVariableTarget.User);
                }
                catch (Exception ex)
                {
                    DataStorageClientUtils.LogMessage("ServerInfo.GetCurrentRevitServerAccelerator failed to get RSACCELERATOR2023 user environment variable.");
                    DataStoragePermissionsClient.outputExceptionMessageToJournal(ex);
                    return string.Empty;
                }

                if (string.IsNullOrEmpty(accelerator))
                {
                    try
                    {
                        accelerator = Environment.GetEnvironmentVariable("RSACCELERATOR2023", EnvironmentVariableTarget.Machine);
                    }
                    catch (Exception ex)
                    {
                        DataStorageClientUtils.LogMessage("ServerInfo.GetCurrentRevitServerAccelerator failed to get RSACCELERATOR2023 system environment variable.");
                        DataStoragePermissionsClient.outputExceptionMessageToJournal(ex);
                        return string.Empty;
                    }
                }

                if (string.IsNullOrEmpty(accelerator))
                {
                    accelerator = DataStorageServices.OptionsService.getProfileString(sDataStorageServerSection, "RSACCELERATOR2023");
                }
            }

            return accelerator;
        }

        /// <summary>
        /// Get RSACCELERATOR2023 environment variable from either environment store(Machine or User) or 
        /// user profile
        /// </summary>
        public static string CurrentRevitServerAccelerator()
        {
            // Empty counts as not yet resolved, so a "none" or bad value is read again on every
            // call.
            if (string.IsNullOrEmpty(sCurrentRevitServerAccelerator))
            {
                sCurrentRevitServerAccelerator = GetCurrentRevitServerAccelerator();

                // Null leaves the cache null; the next call finds it empty and reads the sources
                // again.
                if (null == sCurrentRevitServerAccelerator)
                {
                    return string.Empty;
                }

                // done for a user reading with Notepad, who might insert extra null space around the accelerator...
                sCurrentRevitServerAccelerator = sCurrentRevitServerAccelerator.Trim();

                // Both the localised "none" text and the literal "None" mean no accelerator,
                // whatever the casing.
                if (sCurrentRevitServerAccelerator.Equals(Resources.STR_NONE, StringComparison.CurrentCultureIgnoreCase)
                    || sCurrentRevitServerAccelerator.Equals("None", StringComparison.InvariantCultureIgnoreCase))
                {
                    sCurrentRevitServerAccelerator = string.Empty;
                }
                else
                {
                    // Names that do not pass the server-name check are dropped to empty and are
                    // not used.
                    if (!SharedUtils.isWellFormedServerName(sCurrentRevitServerAccelerator))
                    {
                        sCurrentRevitServerAccelerator = string.Empty;
                    }
                }
            }

            return sCurrentRevitServerAccelerator;
        }

        /// <summary>
        /// Changes the value of the environment variable "RSACCELERATOR2023" for the current user in Windows registry.
        /// Note that the change is applied to all running process upon user sign out / sign in.
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <param name="newRSAccelerator"></param>
        public static bool SetCurrentRevitServerAccelerator(ServiceSessionToken sessionToken, string newRSAccelerator)
        {
            // An empty value is stored as the "none" text, because an empty value would delete the
            // user variable and then the machine value or profile value would be read in its
            // place.
            if (string.IsNullOrEmpty(newRSAccelerator))
            {
                // Actually there is no "NONE" value, we just introduce it to remind user there is no name in this context.
                // So "NONE" is just a string like "NUL".
                newRSAccelerator = Resources.STR_NONE;
            }

            bool bSetUserRSAccelerator = false;
            try
            {
                Environment.SetEnvironmentVariable("RSACCELERATOR2023", newRSAccelerator, EnvironmentVariableTarget.User);

                // Success is taken to mean that the value can be read back unchanged from the user
                // store.
                bSetUserRSAccelerator = (newRSAccelerator == Environment.GetEnvironmentVariable("RSACCELERATOR2023", EnvironmentVariableTarget.User));
            }
            catch (Exception ex)
            {
                DataStorageClientUtils.LogMessage("ServerInfo.SetCurrentRevitServerAccelerator failed to set RSACCELERATOR2023 user environment variable.");
                DataStoragePermissionsClient.outputExceptionMessageToJournal(ex);
                return false;
            }

            if (bSetUserRSAccelerator)
            {
                // Backup the current accelerator.
                if (newRSAccelerator != Resources.STR_NONE)
                {
                    // The cache holds empty for "none", the same as CurrentRevitServerAccelerator
                    // does after it reads "none".
                    sCurrentRevitServerAccelerator = newRSAccelerator;
                }
                else
                {
                    sCurrentRevitServerAccelerator = string.Empty;
                }

                // Update node information for failover change.
                NodeInfoManager.Instance.UpdateCurrentAccelerator(
                    sCurrentRevitServerAccelerator);

                // Reset state to None.
                NodeInfoManager.Instance.ConnectionState = ConnectionState.None;
            }

            return bSetUserRSAccelerator;
        }

        #region Private Member Variables

        private static string sDataStorageServerSection = "DataStorageServer";

        private static string sCurrentRevitServerAccelerator = string.Empty;

        #endregion
    }
}
