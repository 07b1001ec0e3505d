using System;
using System.Diagnostics;
using System.Threading;

using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Logging;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.ServiceContract.Model.Local;
using System.IO;

namespace DataStorageClient
{
    public static class DataStorageClientUtils
    {
        public const string gstrCentralFolderRvtExt = ".rvt";
        private static string m_strCurrentProcessName = string.Empty;

        /// <summary>
        /// Log a message in different log mechanisms
        /// </summary>
        /// <param name="strMessage"></param>
        public static void LogMessage(string strMessage)
        {
            // The process name is cached after the first lookup, because asking the operating
            // system for it on every log call costs more than a string check.
            if (string.IsNullOrEmpty(m_strCurrentProcessName))
            {
                m_strCurrentProcessName = Process.GetCurrentProcess().ProcessName;
            }

            // Inside the Revit process, messages go to the Revit journal; any other host writes to
            // the shared log instead.
            if (m_strCurrentProcessName.Equals("Revit", StringComparison.InvariantCultureIgnoreCase))
                DataStorageServices.JournalService.outputComment(strMessage);
            else
                LogUtils.logComment(strMessage);
        }

        /// <summary>
        /// Log an exception in different log mechanisms
        /// </summary>
        /// <param name="e"></param>
        public static void LogMessage(System.Exception e)
        {
            if (string.IsNullOrEmpty(m_strCurrentProcessName))
            {
                m_strCurrentProcessName = Process.GetCurrentProcess().ProcessName;
            }

            // The journal only records the exception message, while the shared log receives the
            // whole exception.
            if (m_strCurrentProcessName.Equals("Revit", StringComparison.InvariantCultureIgnoreCase))
                DataStorageServices.JournalService.outputComment(e.Message);
            else
                LogUtils.logException(e);
        }

        /// <summary>
        /// Print SessionToken in the log file
        /// </summary>
        /// <param name="operation">The name of current operation</param>
        /// <param name="token">The ServiceSessionToken object used in the operation</param>
        public static void LogServiceSessionToken(string operation, ServiceSessionToken token)
        {
            String logStr = String.Format("Operation - {0}: SessionToken: User's Name {1}, User's Machine Name {2}, Operation GUID {3}",
                operation, token.UserName, token.ClientMachineName, token.OperationGUID);
            LogMessage(logStr);
        }

        /// <summary>
        /// Print SessionToken in the log file
        /// </summary>
        /// <param name="operation">The name of current operation</param>
        /// <param name="token">The ModelSessionToken object used in the operation</param>
        public static void LogServiceModelSessionToken(String operation, ServiceModelSessionToken token)
        {
            // The model location is read without a null check, so the token must carry a
            // ModelLocation.
            String logStr = String.Format(@"Operation - {0}: ModelSessionToken: User's Name {1}, User's Machine Name {2}, Operation GUID {3}, Central server = ""{4}"", Path = ""{5}"", ",
                operation, token.UserName, token.ClientMachineName, token.OperationGUID, token.ModelLocation.CentralServer, token.ModelLocation.RelativePath);
            LogMessage(logStr);
        }

        /// <summary>
        /// Remove a folder if it exists. Then create a new one with the same name.
        /// </summary>
        /// <param name="strFolderPath">Folder to remove and possibly create afterwards.</param>
        /// <param name="bRecreate">Indicate if the folder needs to be recreated after removal.</param>
        /// <returns>True if the folder is successfully deleted and also created when required.</returns>
        public static bool dumpFolder(string strFolderPath, bool bRecreate)
        {
            // We will pause at most 10 seconds total to give File Explorer or Revit a chance to finish with the file/folders
            int nNumberOfRetries = 10;
            int nCurrentRetryCount = 0;
            bool bSuccessfulDeletion = false;
            // Each failed attempt sleeps for 1 second, so deletion is given up to 10 tries, about
            // 10 seconds, before the method returns false.
            while (nCurrentRetryCount < nNumberOfRetries)
            {
                try
                {
                    // Delete the directory and all its sub-directories and files if it exists.
                    if (System.IO.Directory.Exists(strFolderPath))
                    {
                        // Recursive delete removes files and subfolders too; it throws while any
                        // file is open elsewhere, which sends control to the retry path.
                        System.IO.Directory.Delete(strFolderPath, true);

                        string strMessage = "Dumped directory: " + strFolderPath + " and its contents.";
                        DataStorageClient.DataStorageClientUtils.LogMessage(strMessage);
                    }

                    // Re-create the directory if it is directed by user.
                    if (bRecreate)
                    {
                        // Reinitialize the counter, since now we want to give extra retries to recreate the folder
                        if (!bSuccessfulDeletion)
                        {
                            // Once deletion has succeeded, the counter starts again from zero, so
                            // recreation gets its own 10 tries. The flag makes this reset happen
                            // only once.
                            nCurrentRetryCount = 0;
                            bSuccessfulDeletion = true;
                        }

                        // CreateDirectory can return before the folder can be seen, so the loop
                        // keeps calling it until Exists confirms it. This loop has no limit of its
                        // own.
                        do
                        {
                            System.IO.Directory.CreateDirectory(strFolderPath);
                        } while (!System.IO.Directory.Exists(strFolderPath));

                        string strMessage = "Recreated directory: " + strFolderPath;
                        DataStorageClient.DataStorageClientUtils.LogMessage(strMessage);
                    }

                    // When the folder does not exist and no recreation is asked for, this still
                    // returns true.
                    return true;
                }
                catch (System.Exception ex)
                {
                    if (bSuccessfulDeletion)
                    {
                        // The pre-increment counts this failed attempt before it is logged, so the
                        // first failure is reported as retry 1.
                        DataStorageClient.DataStorageClientUtils.LogMessage("Was unable to recreate directory: " + strFolderPath + " . Retry count: " + ++nCurrentRetryCount);
                    }
                    else
                    {
                        DataStorageClient.DataStorageClientUtils.LogMessage("Was unable to dump directory: " + strFolderPath + " and its contents. Retry count: " + ++nCurrentRetryCount);
                    }
                    DataStorageClient.DataStorageClientUtils.LogMessage(ex.Message);
                    Thread.Sleep(1000);
                }
            }
            return false;
        }
    }
}
