/*
 * Provides logging helpers that pass messages and exceptions to the shared LogUtils logger, plus a
 * routine that empties a folder. dumpFolder deletes a folder tree and, when asked, creates it
 * again. It retries each of these two phases after a one-second pause and logs every failure
 * through LogMessage.
 */
using System;
using System.IO;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Logging;

namespace Autodesk.RevitServer.Enterprise.CommandServiceClient
{
    public static class DataStorageClientUtils
    {
        private static String m_strCurrentProcessName = String.Empty;
        public const String gstrCentralFolderRvtExt = ".rvt"; 

        public static void LogMessage(String strMessage)
        {
            Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Logging.LogUtils.logComment(strMessage); 
        }

        public static void LogMessage(Exception e)
        {
            Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Logging.LogUtils.logException(e); 
        }

        /// <summary>
        /// Returns true once the delete has gone through, and the recreate too when bRecreate is
        /// set. Returns false after ten failed attempts at one phase. A folder that does not exist
        /// makes Directory.Delete throw, so it counts as a failed attempt like any other.
        /// </summary>
        public static Boolean dumpFolder(String strFolderPath, Boolean bRecreate)
        {
            //Retry if there were failures deleting directories 
            int retries = 10;
            int retry = 0;
            // Set once the delete has finished and recreation starts. From then on each retry
            // skips the delete and only tries to recreate, so the folder is not deleted a second
            // time.
            bool bRecreateSucceeded = false; 

            while (retry < retries)
            {
                try
                {
                    // Delete the directory and it's contents 
                    // The 'true' parameter specifies that this will be a recursive
                    // delete. 
                    if (!bRecreateSucceeded)
                    {
                        Directory.Delete(strFolderPath, true);
                        LogMessage("Dumped directory: " + strFolderPath + " and its contents.");
                    }

                    if (bRecreate) // re-create and return    
                    {
                        if (!bRecreateSucceeded)
                        {
                            // Resetting the counter gives the recreate phase its own ten attempts,
                            // whatever the delete used. Example: if the delete fails 3 times and
                            // then succeeds, retry goes from 3 back to 0.
                            retry = 0;
                            bRecreateSucceeded = true; 
                        }

                        // Calls CreateDirectory again until Directory.Exists confirms the folder,
                        // and leaves the loop only when it is seen.
                        do
                        {
                            Directory.CreateDirectory(strFolderPath);
                        }
                        while (!Directory.Exists(strFolderPath));

                        LogMessage("Recreated directory: " + strFolderPath);
                    }

                    return true;
                }
                catch (Exception e)
                {
                    // The flag shows which phase threw, so the log names the failed step. The
                    // pre-increment makes the logged count start at 1.
                    if (bRecreateSucceeded)
                    {
                        LogMessage("Was unable to recreate directory: " 
                            + strFolderPath + " . Retry count: " + ++retry);
                    }
                    else
                    {
                        LogMessage("Was unable to dump directory: " + strFolderPath + " and its contents. Retry count: " + ++retry);
                    }

                    LogMessage(e.Message);

                    // Pause before the next attempt, so ten failures cost about ten seconds before
                    // false is returned.
                    System.Threading.Thread.Sleep(1000);
                }
            }

            return false;
        }
    }
}
