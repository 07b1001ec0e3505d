/*
 * Downloads every data resource of a central model from the model service into a fresh temporary
 * folder, builds one bundled model file from those files, and moves that file to the caller's
 * destination. CreateRvtFileFromCentralModel resolves the location and model identity, opens a
 * read with BeginReadData, and passes the resource list to ModelDataResourceDownloader. It always
 * closes the read with EndReadData and then generates the bundled file from the folder. The
 * downloader keeps its inputs in static properties, so downloadModelDataResources must set them
 * before buildThreads, doMultiThreadedDownload or token read them. Temporary folders and files are
 * removed at the end whether the run succeeds or fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Threading;
using IO = System.IO;
using System.Runtime.Serialization.Json;
using DataStorageClient.Exceptions;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.ModelAccess;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Exceptions;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Utils;
using System.ServiceModel;
using DataStorageServices;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Proxy;

namespace DataStorageClient
{
    /*********************************
    * @Description:Provides download central data to in a bundled format(.rvt)
    *********************************/
    public static class DataStorageToolClient
    {
        #region Private Methods and Variables

        /// <summary>
        /// Created on first read if no instance has been set. Setting it to null makes the next
        /// read build a fresh instance with the same constructor arguments.
        /// </summary>
        private static Retry Retry
        {
            get
            {
                if (m_retryObj == null)
                {
                    m_retryObj = new Retry(new GeneralRetryAlgo(1), false);
                }
                return m_retryObj;
            }
            set { m_retryObj = value; }
        }

        private static Retry m_retryObj = null;
        /// <summary>
        /// Appended to the destination file name without its extension to name the backup folder.
        /// For example, D:\m\A.rvt gives D:\m\A_backup.
        /// </summary>
        private static string backupFolderSuffix = "_backup";

        #endregion Private Methods and Variables

        [Serializable]
        private static class ModelDataResourceDownloader
        {
            #region Private Methods

            /// <summary>
            /// One token shared by every worker thread in a run. downloadModelDataResources sets it
            /// from the token that BeginReadData returned.
            /// </summary>
            private static Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.ModelAccess.ModelDataAccessToken
                DataAccessToken
            {
                get;
                set;
            }

            /// <summary>
            /// Limit used only by checkTries, which compares a caller's attempt counter against it.
            /// </summary>
            private static int MaxAttemptsAllowed
            {
                get { return 5; }
            }

            /// <summary>
            /// Batch size for downloadModelDataResources. With a value of 1, each batch holds one
            /// resource, so files download one after another, each on its own thread.
            /// </summary>
            private static int MaxThreadsAllowed
            {
                get { return 1; }
            }

            private static List<Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ModelDataResourceInfo>
                ModelResourcesToDownload
            {
                get;
                set;
            }

            private static Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ModelIdentity
                SourceModelIdentity
            {
                get;
                set;
            }

            private static Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ModelLocation
                SourceModelLocation
            {
                get;
                set;
            }

            private static string TargetModelDir
            {
                get;
                set;
            }

            private static string User
            {
                get;
                set;
            }

            private static string SSO_User
            {
                get;
                set;
            }

            /// <summary>
            /// Pause that checkTries sleeps before allowing another attempt.
            /// </summary>
            private static TimeSpan WaitBetweenAttempts
            {
                get { return TimeSpan.FromSeconds(10); }
            }

            /// <summary>
            /// Each worker starts at Pending and then moves once to Success or Failure.
            /// doMultiThreadedDownload polls this value to decide when a batch is finished.
            /// </summary>
            private enum DownloadResult
            {
                Pending,
                Success,
                Failure
            };

            /// <summary>
            /// Pairs one resource with the thread that downloads it. The worker writes Result, and
            /// the polling loop in doMultiThreadedDownload reads it from another thread.
            /// </summary>
            [Serializable]
            private class DownloadThread
            {
                #region Public Properties

                public DownloadResult Result
                {
                    get;
                    private set;
                }

                public Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.ModelAccess.ModelDataAccessToken
                    DataAccessToken
                {
                    get;
                    private set;
                }

                public Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.
                    ModelDataResourceInfo ResourceInfoToDownload
                {
                    get;
                    private set;
                }

                public string ThreadName
                {
                    get;
                    private set;
                }

                public System.Threading.Thread Worker
                {
                    get;
                    private set;
                }

                #endregion Public Properties

                #region Private Properties

                /// <summary>
                /// Index of the resource within its batch, used only to build the thread name.
                /// </summary>
                private int Id
                {
                    get;
                    set;
                }

                private string TargetFile
                {
                    get;
                    set;
                }

                #endregion Private Properties

                #region Public Constructor

                /// <summary>
                /// Prepares the thread but does not start it; doMultiThreadedDownload starts it.
                /// For example, id 0 gives the thread name RevitSrvToolDownloader_0.
                /// </summary>
                public DownloadThread(int id,
                    Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.ModelAccess.ModelDataAccessToken
                        dataAccessToken,
                    Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ModelDataResourceInfo
                        resourceInfo,
                    string targetFile)
                {
                    this.Id = id;
                    this.DataAccessToken = dataAccessToken;
                    this.ResourceInfoToDownload = resourceInfo;
                    this.TargetFile = targetFile;
                    this.Result = DownloadResult.Pending;

                    this.ThreadName = String.Format(@"RevitSrvToolDownloader_{0}", this.Id);
                    this.Worker = new System.Threading.Thread(this.doDownload);
                    this.Worker.Name = ThreadName;
                }

                #endregion Public Constructor

                #region Private Methods

                /// <summary>
                /// Thread body. It builds a new service client and a session token from the
                /// downloader's static state, then writes the resource to TargetFile. Any exception
                /// is logged and turned into Failure instead of leaving the thread, so the poller
                /// learns of errors only through Result.
                /// </summary>
                private void doDownload()
                {
                    try
                    {
                        // This text is not thrown. It is passed to token() as the operation label,
                        // which is logged together with the session token.
                        String errorMessage = String.Format(@"ReadData - {0}", this.ResourceInfoToDownload.ToString());
                        ModelServiceClient client = new ModelServiceClient();
                        client.ReadData(token(errorMessage), DataAccessToken, this.ResourceInfoToDownload, this.TargetFile);
                        this.Result = DownloadResult.Success;
                    }
                    catch (System.Exception e)
                    {
                        DataStorageClientUtils.LogMessage(e);
                        DataStorageClientUtils.LogMessage(String.Format(@"Thread ""{0}"" terminating due to error.",
                            this.ThreadName));
                        this.Result = DownloadResult.Failure;
                    }
                }

                #endregion Private Methods
            }

            #endregion Private Methods

            #region Private Methods and Variables

            /// <summary>
            /// Replaced with a new list on each buildThreads call, so it only ever holds the
            /// current batch.
            /// </summary>
            private static ArrayList DownloadThreads;

            #endregion Private Methods and Variables

            #region Public Methods

            /// <summary>
            /// Synchronized on a static method locks the type, so concurrent callers run one at a
            /// time. This matters because every input is stored in shared static properties.
            /// Batches are walked by an offset. With 3 resources and a batch size of 1: offset 0
            /// gives 0+1&lt;3, so 1 thread; offset 1 gives 1 thread; offset 2 fails the test and
            /// takes 3-2=1; offset 3 ends the loop.
            /// </summary>
            [MethodImpl(MethodImplOptions.Synchronized)]
            public static bool downloadModelDataResources(
                Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ModelLocation modelLocation,
                Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ModelIdentity modelIdentity,
                Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.ModelAccess.ModelDataAccessToken
                    dataAccessToken,
                List<Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ModelDataResourceInfo>
                    resourceInfoList,
                string targetDir,
                string user,
                string ssoUser)
            {
                try
                {
                    DataStorageToolClient.ModelDataResourceDownloader.SourceModelLocation = modelLocation;
                    DataStorageToolClient.ModelDataResourceDownloader.SourceModelIdentity = modelIdentity;
                    DataStorageToolClient.ModelDataResourceDownloader.DataAccessToken = dataAccessToken;
                    DataStorageToolClient.ModelDataResourceDownloader.ModelResourcesToDownload = resourceInfoList;
                    DataStorageToolClient.ModelDataResourceDownloader.TargetModelDir = targetDir;
                    DataStorageToolClient.ModelDataResourceDownloader.User = user;
                    DataStorageToolClient.ModelDataResourceDownloader.SSO_User = ssoUser;

                    // An empty list skips the loop and returns true without downloading. A null
                    // list throws here, and the catch below logs that error and rethrows it.
                    int totalDownloads = ModelResourcesToDownload.Count;
                    if (totalDownloads > 0)
                    {
                        int downloadBase = 0;
                        int downloadThreads = 0;

                        do
                        {
                            // determine how many threads to use
                            if ((downloadBase + ModelDataResourceDownloader.MaxThreadsAllowed) < totalDownloads)
                            {
                                downloadThreads = ModelDataResourceDownloader.MaxThreadsAllowed;
                            }
                            else
                            {
                                downloadThreads = totalDownloads - downloadBase;
                            }

                            // build our download threads
                            buildThreads(ModelResourcesToDownload.GetRange(downloadBase, downloadThreads));

                            // download
                            doMultiThreadedDownload();

                            downloadBase += downloadThreads;
                        } while (downloadBase < totalDownloads);
                    } // if
                  
                }
                catch (Exception) // may be from thread?
                {
                    // Every failure, including the ServerDataException from
                    // doMultiThreadedDownload, is logged with the model location and rethrown
                    // unchanged.
                    DataStorageClientUtils.LogMessage(
                        String.Format(@"Failed to download one or more data file(s) for model ""{0}"".",
                            DataStorageToolClient.ModelDataResourceDownloader.SourceModelLocation));
                    throw;
                }
                // This is the only return value. Failures reach the caller as exceptions, never as
                // false.
                return true;
            }

            /// <summary>
            /// Counts attempts through the ref argument and compares the value before it is
            /// incremented. Starting from 0, calls with values 0 through 5 each sleep 10 seconds,
            /// and the seventh call, with value 6, throws ServerDataException.
            /// </summary>
            private static void checkTries(ref int attempt, string message)
            {
                if (attempt++ > MaxAttemptsAllowed)
                {
                    message = String.Format(@"{0}; reached maximum allowed attempts ({1}).", message,
                        MaxAttemptsAllowed);
                    DataStorageClientUtils.LogMessage(message);
                    throw new DataStorageClient.Exceptions.ServerDataException(message);
                }
                Thread.Sleep((int)WaitBetweenAttempts.TotalMilliseconds);
            }

            /// <summary>
            /// Checks the model identity once before creating any thread. Thread ids restart at 0
            /// for each batch.
            /// </summary>
            public static void buildThreads(
                List<Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ModelDataResourceInfo>
                    resourceInfoList)
            {
                DownloadThreads = new ArrayList();

                // A missing or invalid identity stops the batch before any thread is created.
                if (SourceModelIdentity == null ||
                    SourceModelIdentity == ModelIdentity.InvalidModelIdentity)
                {
                    throw new DataStorageClient.Exceptions.ServerModelMissingException();
                }

                for (int downloadIndex = 0; downloadIndex < resourceInfoList.Count; downloadIndex++)
                {
                    // Every target path in the batch is resolved and checked here, so one bad file
                    // name rejects the whole batch before any download starts.
                    string targetFile = resolveTargetFile(TargetModelDir, resourceInfoList[downloadIndex].ResourceFileName);
                    DownloadThread dt = new DownloadThread(downloadIndex, DataAccessToken,
                        resourceInfoList[downloadIndex], targetFile);
                    DownloadThreads.Add(dt);
                }
            }

            /// <summary>
            /// Keeps the file a resource is written to inside baseDir. Combining with a rooted name
            /// yields that name, and GetFullPath collapses .. segments. The trailing separator on
            /// the prefix stops C:\t\d2\x from matching base C:\t\d. A name of ..\x under C:\t\d
            /// resolves to C:\t\x and throws. A null or empty name resolves to the base itself,
            /// which lacks the separator and also throws. The comparison ignores case.
            /// </summary>
            private static string resolveTargetFile(string baseDir, string fileName)
            {
                string fullBase = IO.Path.GetFullPath(baseDir);
                string basePrefix = fullBase.EndsWith(IO.Path.DirectorySeparatorChar.ToString())
                    ? fullBase
                    : fullBase + IO.Path.DirectorySeparatorChar;
                string fullTarget = IO.Path.GetFullPath(IO.Path.Combine(fullBase, fileName ?? String.Empty));
                if (!fullTarget.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
                {
                    string message = String.Format(@"Data file name ""{0}"" does not resolve inside ""{1}"".", fileName, fullBase);
                    DataStorageClientUtils.LogMessage(message);
                    throw new DataStorageClient.Exceptions.ServerDataException(message);
                }
                return fullTarget;
            }

            /// <summary>
            /// Starts every thread in the batch, then polls Result in a tight loop with no sleep
            /// until all threads succeed or one fails. Afterwards it joins each thread, aborts any
            /// that are still running, and throws if a failure was seen.
            /// </summary>
            public static void doMultiThreadedDownload()
            {
                // start each
                foreach (DownloadThread dt in DownloadThreads)
                {
                    dt.Worker.Start();
                }

                // wait until all complete
                bool badResult = false;
                int successfulResults = 0;
                while (!badResult && (successfulResults < DownloadThreads.Count))
                {
                    // The count restarts on each pass because every thread's current state is
                    // tallied again.
                    successfulResults = 0;
                    // now check for threads
                    foreach (DownloadThread dt in DownloadThreads)
                    {
                        switch (dt.Result)
                        {
                            case DownloadResult.Success:
                                ++successfulResults;
                                break;

                            case DownloadResult.Failure:
                                // As soon as one failure is seen, the loop ends without waiting
                                // for the other threads to report.
                                DataStorageClientUtils.LogMessage(String.Format("Thread \"{0}\" failed to download file \"{1}\".",
                                    dt.ThreadName, dt.ResourceInfoToDownload.ResourceFileName));
                                badResult = true;
                                break;

                            case DownloadResult.Pending:
                                break;
                        } // switch
                    }
                }

                foreach (DownloadThread dt in DownloadThreads)
                {
                    // Waits up to 10 seconds for each thread. A thread still running after that is
                    // aborted.
                    if (!dt.Worker.Join(10000))
                    {
                        try
                        {
                            dt.Worker.Abort();
                        }
                        catch (ThreadAbortException)
                        {
                            DataStorageClientUtils.LogMessage(String.Format(@"Aborting thread ""{0}"".", dt.ThreadName));
                        }
                    }
                }

                // The exception is raised only after every thread has been joined or aborted.
                if (badResult)
                {
                    string message = @"Download thread failed.";
                    DataStorageClientUtils.LogMessage(message);
                    throw new DataStorageClient.Exceptions.ServerDataException(message);
                }
            }

            #endregion Public Methods

            /// <summary>
            /// Builds a new session token from the static model identity, location and users, so it
            /// is valid only after downloadModelDataResources has set them. The operation label is
            /// used only for logging.
            /// </summary>
            private static Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken.ServiceModelSessionToken
                token(string operation)
            {
                return createServiceModelSessionToken(operation,
                                                                SourceModelIdentity,
                                                                SourceModelLocation,
                                                                User,
                                                                SSO_User,
                                                                Environment.MachineName);
            }
        }


        #region Public Static Methods

        /// <summary>
        /// Public entry point. It validates the arguments, resolves the model identity, downloads
        /// the data files into a temporary folder, generates the bundled file under a temporary
        /// name, and then moves that file to strDestinationPath. Every failure is logged and
        /// thrown; the method never reports failure by return value.
        /// </summary>
        public static void CreateRvtFileFromCentralModel(Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ModelLocation centralModelLocIn, string strDestinationPath, string strUserName, string strSSO_UserName, bool bCreateLocal, bool bOverwrite)
        {
            Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ModelLocation centralModelLocation;
            // Cloud locations are rewritten as central-server locations on the same server, with a
            // path from RevitDBService. Any other location is copied through the constructor. The
            // unchanged input is still used later to build the path shown to the user.
            if (centralModelLocIn.Type == Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ModelLocationType.CloudServer)
            {
                centralModelLocation = new Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ModelLocation(
                    centralModelLocIn.CentralServer,
                    DataStorageServices.RevitDBService.getRevitServerPathForCloudModel(centralModelLocIn),
                    Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ModelLocationType.CentralServer);
            }
            else
            {
                centralModelLocation = new Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ModelLocation(centralModelLocIn);
            }

            bool bReturn = false;

            #region Initial setup

            // Used to store a backup of the folder containing the destination path -- there can be many files, let's play it safe
            string backupFolderPath = String.Empty;
            // With a null or empty destination the backup path stays empty, so the
            // Directory.Exists check later is false. This method only deletes a backup folder that
            // already exists; it never creates one.
            if (!String.IsNullOrEmpty(strDestinationPath))
            {
                string backupFolderName = IO.Path.GetFileNameWithoutExtension(strDestinationPath) +
                                          backupFolderSuffix;
                backupFolderPath = IO.Path.Combine(IO.Path.GetDirectoryName(strDestinationPath), backupFolderName);
            }

            // Check overwrite flag
            if (!bOverwrite)
            {
                // Only an existing file blocks the run when overwrite is off. With overwrite on,
                // an existing file is deleted just before the move at the end.
                if (IO.File.Exists(strDestinationPath))
                {
                    string sReason = @"Destination path: " + strDestinationPath +
                                     @" already exists. Will not attempt to create the bundled file";
                    DataStorageClientUtils.LogMessage(sReason);
                    throw new DestinationPathExistsException(sReason);
                }
            }

            // make sure we got a username
            if (String.
                IsNullOrEmpty(strUserName))
            {
                DataStorageClientUtils.LogMessage("UserName is Null or Empty");
                // The user name is checked after the destination, so both conditions must pass
                // before any service call is made.
                throw new ArgumentNullException("strUserName");
            }
            // create a session token
            var token = new ServiceSessionToken(strUserName, strSSO_UserName, Environment.MachineName, Guid.NewGuid().ToString());

            // Identify the model involved
            ModelIdentity actualModelIdentity =
                DataStorageDataClient.IdentifyModel(token, centralModelLocation.CentralServer,
                    centralModelLocation.RelativePath, false);
            ModelIdentity lookupModelIdentity;

            // For the pre-2013 identity a second lookup is made with the last flag set to true.
            // lookupModelIdentity is used for all service calls, while actualModelIdentity goes to
            // file generation.
            if (actualModelIdentity == ModelIdentity.IdentityForModelsPre2013)
            {
                lookupModelIdentity = DataStorageDataClient.IdentifyModel(token, centralModelLocation.CentralServer,
                    centralModelLocation.RelativePath, true);
            }
            else
            {
                lookupModelIdentity = actualModelIdentity;
            }


            // Get the latest version
            ModelVersion latestModelVersion = new ModelVersion(new VersionNumber(0),
                new ModelHistoryCheckInfo(EpisodeGuid.Invalid));

            // Define a local temp path and then create the bundled file
            // Revit_ModelDataFileDownload_RANDOM
            string DataFolderPrefix = "Revit_ModelDataFileDownload_";
            // The N format gives 32 hex digits with no hyphens, so each run gets its own folder
            // name that starts with the prefix the cleanup sweep searches for.
            string DataFolderName = String.Format(@"{0}{1}", DataFolderPrefix, Guid.NewGuid().ToString("N"));
            string localTempDirectoryPath = IO.Path.Combine(IO.Path.GetTempPath(), DataFolderName);
            // Combine over a one-element array returns that element unchanged. The result is the
            // path from GetTempFileName with a 36-character GUID appended directly, a path that
            // does not yet exist.
            string modelDataFileDownloadTmpName = IO.Path.Combine(new string[]
                {IO.Path.GetTempFileName() + Guid.NewGuid().ToString()});

            #endregion Initial setup

            try
            {
                ModelServiceClient modelServiceClient = new ModelServiceClient();
                Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.ModelAccess.ModelDataAccessToken dataAccess = null;
                bool dompressedTaken;
                string errorMessage = String.Format(@"Failed to read data for model ""{0}""", centralModelLocation);

                try
                {
                    // Though we are responsible for getting the raw data files from server, we don't create the file, only transfer it; COM client's interest is to use and dispose data, not create it. 
                    ServiceModelSessionToken sessionToken = createServiceModelSessionToken("BeginReadData", lookupModelIdentity, centralModelLocation, strUserName, strSSO_UserName, Environment.MachineName);
                    // Opens a read session. The keys of the returned pairs are the resources to
                    // fetch, and dataAccess receives the token used by ReadData and EndReadData.
                    var returnPairListCallBeginRead = modelServiceClient.BeginReadData(sessionToken, latestModelVersion,
                        out dataAccess, out dompressedTaken);

                    // An empty resource list is treated as a failure, so the downloader is never
                    // given an empty list from this method.
                    if (returnPairListCallBeginRead.Count == 0)
                    {
                        DataStorageClientUtils.LogMessage(@"Failed to read data " +
                                                          String.Format(
                                                              @"Tried to get list of resource Ids, but got nothing, maybe model ""{0}"" was in use.",
                                                              centralModelLocation));

                        throw new DataStorageClient.Exceptions.ServerDataException(errorMessage);
                    }

                    List<Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ModelDataResourceInfo> fileInfoList = new List<Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model.ModelDataResourceInfo>();
                    foreach (var item in returnPairListCallBeginRead)
                    {
                        fileInfoList.Add(item.Key);
                    }

                    // The downloader either returns true or throws, so after this call bReturn is
                    // true unless an exception is already on its way out.
                    bReturn = ModelDataResourceDownloader.downloadModelDataResources(
                        centralModelLocation,
                        lookupModelIdentity,
                        dataAccess,
                        fileInfoList,
                        localTempDirectoryPath,
                        strUserName,
                        strSSO_UserName);
                }
                catch (Exception e)
                {
                    DataStorageClientUtils.LogMessage(@"Failed to read data files for: " + centralModelLocation.ToString() +
                                                      @" to: " + localTempDirectoryPath + @" using username: " +
                                                      strUserName);
                    DataStorageClientUtils.LogMessage(e.Message);
                    // Rethrown after logging, and the finally block below still closes the read
                    // session.
                    throw;
                }
                finally
                {
                    // Runs on success and on failure alike, with dataAccess possibly still null if
                    // BeginReadData failed. Errors here are only logged, so they cannot replace an
                    // exception already in flight.
                    try
                    {
                        //the IModelService object might be Pooled, so release the session by explicitly calling the EndReadData api with the same modelDataAccessToken.
                        ServiceModelSessionToken sessionToken = createServiceModelSessionToken("EndReadData", lookupModelIdentity, centralModelLocation, strUserName, strSSO_UserName, Environment.MachineName);
                        modelServiceClient.EndReadData(sessionToken, dataAccess);
                    }
                    catch (Exception e)
                    {
                        DataStorageClientUtils.LogMessage(e.Message);
                    }
                }
                // see if we got what we want
                if (bReturn)
                {
                    try
                    {
                        //create the model session
                        ServiceModelSessionToken sessionToken = createServiceModelSessionToken("ModelDataFormatVersion", lookupModelIdentity, centralModelLocation, strUserName, strSSO_UserName, Environment.MachineName);
                        // The server's data format version is fetched with its own token and
                        // passed to the generator along with the downloaded folder.
                        DataFormatVersion dataFormateVersion = DataStorageDataClient.ModelDataFormatVersion(sessionToken);
                        // The generator writes to the temporary file name, not to the destination,
                        // so an existing destination file stays untouched until generation has
                        // succeeded.
                        bReturn = SharedUtils.Instance.GenerateRvtFileFromModelDataFolder(localTempDirectoryPath, dataFormateVersion,
                            modelDataFileDownloadTmpName, bCreateLocal, bOverwrite, actualModelIdentity,
                            DataStorageServices.RevitDBService.getUserVisiblePathFromModelLocation(centralModelLocIn));
                        // The backup folder is removed only after a successful generation.
                        if (bReturn &&
                            IO.Directory.Exists(
                                backupFolderPath)) // just get rid of any backup we created, new file has everything
                        {
                            SharedUtils.Instance.dumpFolder(backupFolderPath, false);
                        }
                    }
                    catch (Exception e)
                    {
                        DataStorageClientUtils.LogMessage(@"Failed to create the bundled file: " +
                                                          modelDataFileDownloadTmpName + @" using file downloaded at: " +
                                                          localTempDirectoryPath + @" with overwrite set to: " +
                                                          bOverwrite);
                        DataStorageClientUtils.LogMessage(e.Message);
                        throw;
                    }
                }

                // now move the data from our temp folder to the actual path specified by the user
                // this is necessary because the basicfilehandling lib clears out the folder specified if it exists
                // and doesn't work if our client app has a file open (such as the log file!)
                if (bReturn == true)
                {
                    // The existing destination is deleted first because File.Move throws when its
                    // target file already exists.
                    if (IO.File.Exists(strDestinationPath))
                    {
                        IO.File.Delete(strDestinationPath);
                    }

                    // File.Move moves the generated file rather than copying it, so the cleanup
                    // check below finds no temporary file after a successful run.
                    IO.File.Move(modelDataFileDownloadTmpName, strDestinationPath);
                }
                else
                {
                    // Reached when the generator returns false. That case becomes a
                    // ServerDataException like every other failure.
                    string message = @"Failed to create the bundled file: " + modelDataFileDownloadTmpName;
                    DataStorageClientUtils.LogMessage(message);
                    throw new DataStorageClient.Exceptions.ServerDataException(message);
                }
            }
            finally
            {
                // Clean up the temp directory we created with the source model data downloaded from the server
                DataStorageClientUtils.dumpFolder(localTempDirectoryPath, false);

                // Removes the temporary bundled file whenever it was not moved, for example after
                // a failed generation.
                if (IO.File.Exists(modelDataFileDownloadTmpName))
                {
                    IO.File.Delete(modelDataFileDownloadTmpName);
                }

                // For any older data folders that were left behind, remove them
                String searchPattern = String.Format(@"{0}*", DataFolderPrefix);
                // Sweeps the temp directory for download folders left by earlier runs, matched by
                // prefix at the top level only.
                string[] dataSubFolders = IO.Directory.GetDirectories(IO.Path.GetTempPath(), searchPattern, IO.SearchOption.TopDirectoryOnly);
                foreach (string dataSubFolder in dataSubFolders)
                {
                    // Compares local times. The cast truncates whole days, so 7.9 days becomes 7
                    // and the folder is kept, while 8.0 days is greater than 7 and the folder is
                    // deleted.
                    TimeSpan timeSpanSinceModification = DateTime.Now - IO.Directory.GetLastWriteTime(dataSubFolder);
                    if ((int)timeSpanSinceModification.TotalDays > 7)
                        DataStorageClientUtils.dumpFolder(dataSubFolder, false);
                }
            }
        }

        #endregion Public Static Methods

        #region Private Static Methods

        /// <summary>
        /// Every service call here gets its own token with a new GUID and the model location
        /// attached. The token is logged under the operation label before it is returned.
        /// </summary>
        private static ServiceModelSessionToken createServiceModelSessionToken(string operation,
                                                                                    ModelIdentity modelIdentity,
                                                                                    ModelLocation modelLoc,
                                                                                    string userId,
                                                                                    string ssoUserName,
                                                                                    string machineName)
        {
            ServiceModelSessionToken sessionToken = new ServiceModelSessionToken(modelIdentity, userId, ssoUserName, machineName, Guid.NewGuid().ToString());
            sessionToken.ModelLocation = modelLoc;

            DataStorageClientUtils.LogServiceModelSessionToken(operation, sessionToken);
            return sessionToken;
        }

        #endregion Private Static Methods
    }
}
