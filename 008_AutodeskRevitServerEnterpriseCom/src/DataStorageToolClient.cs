/*
 * Builds an .rvt file from a central model held on a server. CreateRvtFileFromCentralModel
 * serialises the work per user, model and host with a named mutex, then identifies the model and
 * takes a server lock through LockData. It downloads the model's data files into a fresh temp
 * folder through ModelFileDownloader, releases the lock through UnlockData, and has an
 * ISharedUtils instance assemble the .rvt at the destination. ModelFileDownloader keeps the
 * request in static properties that its token() helper and each DownloadThread read, so
 * downloadFiles must store them before any list or file request is made. Lock, unlock and
 * file-list requests retry after a 10-second wait, and temp folders are removed in finally blocks.
 */
using System;
using System.Collections;
using System.IO;
using System.ServiceModel;
using System.Threading;
using System.Runtime.CompilerServices;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Locks;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.SessionToken;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Utils;
using Autodesk.RevitServer.Social;
using Autodesk.RevitServer.Enterprise.CommandServiceClient.Exceptions;
using Autodesk.Social.Core.InversionOfControl;
using System.Linq;

namespace Autodesk.RevitServer.Enterprise.CommandServiceClient
{
   public static class DataStorageToolClient
   {
      /// <summary>
      /// Static Retry member, will never be null
      /// </summary>
      private static Retry Retry
      {
         get
         {
            // Created on first read as a Retry over a GeneralRetryAlgo allowing one retry;
            // assigning null through the setter makes the next read build that default again.
            if (m_retryObj == null)
            {
               m_retryObj = new Retry(new GeneralRetryAlgo(1));
            }

            return m_retryObj;
         }
         set
         {
            m_retryObj = value;
         }
      }

      static Retry m_retryObj = null;
      /// <summary>
      /// Appended to the destination file name without its extension to form the sibling backup
      /// folder, e.g. C:\Out\Tower.rvt gives C:\Out\Tower_backup.
      /// </summary>
      static string backupFolderSuffix = "_backup";


      /// <summary>
      /// Asks the server to lock the model, making up to 5 attempts 10 seconds apart; only a
      /// CommunicationFailed status leads to another attempt. creationDate comes back from the
      /// server call and is later handed to the downloader. A status other than the two success
      /// values is logged and still returned, and the caller then throws
      /// ServerModelLockBusyException.
      /// </summary>
      static LockStatus LockData(ModelLocation centralModelLoc, ModelIdentity modelIdentity, string strUserName, string strSSO_UserName, string strServerName, ModelVersion localModelVersion, out EpisodeGuid creationDate)
      {
         // ReSharper disable SuggestVarOrType_SimpleTypes
         var lockStatus = default(LockStatus);

         creationDate = null;
         int iAttempts = 5;
         int retryCount = 0;
         // Lock-reason value sent unchanged with every attempt.
         uint lockReasons = 129;
         // One token, with one GUID, is built before the loop and reused, so every attempt
         // presents the same session.
         var serviceModelSessionToken = createServiceModelSessionToken(modelIdentity, centralModelLoc, strUserName, strSSO_UserName, Environment.MachineName);
         do
         {
            // The wait only comes before retries, so five attempts spend at most 40 seconds
            // sleeping.
            if (retryCount > 0)
            {
               Thread.Sleep(10 * 1000); /* 10 seconds */
            }
            try
            {
               // Lock the model while the data is being gathered and downloaded from the server.
               lockStatus = DataStorageDataClient.LockData(serviceModelSessionToken, lockReasons, localModelVersion, out creationDate, strServerName);
            }
            catch (Exception e)
            {
               DataStorageClientUtils.LogMessage(serviceModelSessionToken.ToString());
               DataStorageClientUtils.LogMessage(e.Message);
               // The exception is rethrown on the last attempt, or when the status kept from the
               // previous attempt is anything but CommunicationFailed; otherwise the loop goes on
               // to the next wait.
               if (retryCount == (iAttempts - 1) || lockStatus != LockStatus.CommunicationFailed)
               {
                  DataStorageClientUtils.LogMessage("Failed to lock data for: " + centralModelLoc.ToString() + " using user name: " + strUserName + " and local server: " + strServerName);
                  throw;
               }
            }
            var currentRetries = ++retryCount;
            // Any other status, success or refusal alike, stops retrying.
            if (lockStatus != LockStatus.CommunicationFailed)
            {
               break;
            }
         } while (retryCount < iAttempts);

         switch (lockStatus)
         {
            case LockStatus.Success:
            case LockStatus.SuccessWithUpdateAvailableInServer:
               break;
            default:
               DataStorageClientUtils.LogMessage("Failed to lock data for: " + centralModelLoc.ToString() + " using user name: " + strUserName + " and local server: " + strServerName);
               break;
         }
         return lockStatus;
         // ReSharper restore SuggestVarOrType_SimpleTypes
      }

      /// <summary>
      /// Releases the lock taken by LockData, trying up to 5 times 10 seconds apart until the
      /// server reports Unlocked. Exceptions from the service call are logged and swallowed, so a
      /// failed unlock never throws out of here; a final status other than Unlocked is only logged
      /// and returned. The token gets its own fresh GUID, separate from the one LockData used.
      /// </summary>
      static LockStatus UnlockData(ModelLocation modelLoc, ModelIdentity modelIdentity, string strUserName, string strSSO_UserName, string hostNode)
      {
         // ReSharper disable SuggestVarOrType_SimpleTypes
         var lockStatus = default(LockStatus);

         int iAttempts = 5;
         int retryCount = 0;
         var serviceModelSessionToken = createServiceModelSessionToken(modelIdentity, modelLoc, strUserName, strSSO_UserName, Environment.MachineName);
         do
         {
            if (retryCount > 0)
            {
               Thread.Sleep(10 * 1000); /* 10 seconds */
            }
            try
            {
               lockStatus = DataStorageDataClient.UnlockData(serviceModelSessionToken, hostNode);
            }
            catch (Exception e)
            {
               DataStorageClientUtils.LogMessage(serviceModelSessionToken.ToString());
               DataStorageClientUtils.LogMessage(e.Message);
            }

            if (lockStatus == LockStatus.Unlocked)
            {
               break;
            }

            var currentRetries = ++retryCount;
         } while (retryCount < iAttempts);

         if (lockStatus != LockStatus.Unlocked)
         {
            DataStorageClientUtils.LogMessage("Failed to unlock data for: " + modelLoc.ToString() + " using user name: " + strUserName + " and server: " + hostNode);
         }
         return lockStatus;
         // ReSharper restore SuggestVarOrType_SimpleTypes
      }

      private static string GetUserVisiblePathFromModelLocation(ModelLocation modelLocation)
      {
         if (modelLocation.Type != ModelLocationType.Server)
         {
            throw new NotSupportedException("ERROR: GetUserVisiblePathFromModelLocation cannot handle non-server ModelLocations.");
         }
         return string.Format(@"{0}{1}{2}{3}", @"RSN://",
            modelLocation.CentralServer,
            Path.AltDirectorySeparatorChar,
            modelLocation.RelativePath.Replace(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
      }

      /// <summary>
      /// Returns the generator's result. An existing destination without bOverwrite, an empty user
      /// name, no mutex, lock refusal, download failure and generation exceptions all throw. The
      /// steps run in a fixed order: mutex, identify, lock, download, unlock and mutex release,
      /// generate, then temp cleanup.
      /// </summary>
      public static bool CreateRvtFileFromCentralModel(string strCentralModelPath, string strDestinationPath, string strAcceleratorServerName, string strHostServerName, string strUserName, string strSSO_UserName, bool bCreateLocal, bool bOverwrite)
      {
         bool bSucceededResult = false;

         Mutex acquiredMutex = null;
         string backupExtensionFolder = string.Empty;

         try
         {

            // ReSharper disable SuggestVarOrType_SimpleTypes // Use 'var' keyword when possible - we think it reduces readibility when used for SDK-defined types.
            //we need to backup somewhere the existing exception folder.
            if (!string.IsNullOrEmpty(strDestinationPath))
            {
               // The backup path is only computed for a non-empty destination; otherwise it stays
               // empty, Directory.Exists on it is false, and no backup cleanup follows.
               string backupFolderName = Path.GetFileNameWithoutExtension(strDestinationPath) + backupFolderSuffix;
               backupExtensionFolder = Path.Combine(Path.GetDirectoryName(strDestinationPath), backupFolderName);
            }

            // File.Exists is false for a null or empty path, so an empty destination passes this
            // check.
            if (!bOverwrite && File.Exists(strDestinationPath))
            {
               var message = "Destination path: " + strDestinationPath + " already exists. Will not attempt to create the bundled file";
               DataStorageClientUtils.LogMessage(message);
               throw new DestinationPathExistsException(message);
            }

            if (string.IsNullOrEmpty(strUserName))
            {
               DataStorageClientUtils.LogMessage("UserName is Null or Empty");
               throw new ArgumentNullException("strUserName");
            }

            // Backslashes in the model path become colons, so the mutex name carries no path
            // separators. The name ties the mutex to user, model and host, so only the same
            // combination waits here.
            var modifiedCentralModelPath = strCentralModelPath.Replace('\\', ':');
            var mutexName = strUserName + "_" + modifiedCentralModelPath + "_" + strHostServerName;

            acquiredMutex = SharedUtils.getMutexWithGivenName(mutexName);
            if (acquiredMutex == null)
            {
               throw new Exception(string.Format("ERROR: Was unable to get mutex with name \"{0}\"", mutexName));
            }
            // WaitOne has no timeout and blocks until the holder releases; from here on the mutex
            // is owned and must be released on every path.
            acquiredMutex.WaitOne();
            DataStorageClientUtils.LogMessage("Successfully acquired mutex: " + mutexName + " . Moving on....");

            // This plain session token is only used to identify the model; later server calls use
            // model tokens from createServiceModelSessionToken.
            var sessionToken = new ServiceSessionToken(strUserName, strSSO_UserName, Environment.MachineName, Guid.NewGuid().ToString());

            var modelIdentity = DataStorageDataClient.IdentifyModel(sessionToken, strCentralModelPath,
            // Try to identify as if the requested path points to a .rvt file.
            false,
            strHostServerName);

            // If the first lookup returns the pre-2013 identity, a second lookup treats the path
            // as a folder, and its result is used for locking and downloading. The first identity
            // is still the one passed to the .rvt generator.
            var modelIdentityForLocking = modelIdentity;
            if (modelIdentity == ModelIdentity.IdentityForModelsPre2013)
            {
               // Try to identify as if the requested path points to a detached model folder.
               modelIdentityForLocking = DataStorageDataClient.IdentifyModel(sessionToken, strCentralModelPath,
               // Try to identify as if the requested path points to a detached model folder.
               true, //trimEndingPathSeparator
               strHostServerName);
            }

            ModelLocation centraModelLoc = new ModelLocation(strHostServerName, strCentralModelPath, ModelLocationType.Server);
            // Version 0 with an invalid history GUID is sent as the local version when locking.
            ModelVersion localModelVersion = new ModelVersion(new VersionNumber(0), new ModelHistoryCheckInfo(EpisodeGuid.Invalid));

            EpisodeGuid creationDate;
            var lockStatus = LockData(centraModelLoc, modelIdentityForLocking, strUserName, strSSO_UserName, strHostServerName, localModelVersion, out creationDate);

            switch (lockStatus)
            {
               case LockStatus.Success:
               case LockStatus.SuccessWithUpdateAvailableInServer:
                  break;
               default:
                  string message = "Unable to acquire a lock for the model " + centraModelLoc.ToString() + ". Will not attempt to create the bundled file";
                  DataStorageClientUtils.LogMessage(message);
                  throw new ServerModelLockBusyException(message);
            }

            // ReSharper restore SuggestVarOrType_SimpleTypes

            const string cstCommonPathInTempFolderForModelFilesDownload = "RevitServerTool_ModelDataFileDownload_";
            // Each run downloads into a new folder under the system temp path, named with the
            // shared prefix plus a 32-digit GUID; that prefix is what the cleanup below searches
            // for.
            string strTempFolderForModelFilesDownload = string.Format("{0}{1}", cstCommonPathInTempFolderForModelFilesDownload, Guid.NewGuid().ToString("N"));
            var filesDownloadDestinationFolder = Path.Combine(Path.GetTempPath(), strTempFolderForModelFilesDownload);

            try
            {
               try
               {
                  // downloadFiles returns true or throws, so getting past this call means every
                  // listed file arrived.
                  bSucceededResult = ModelFileDownloader.downloadFiles(centraModelLoc, modelIdentityForLocking, filesDownloadDestinationFolder, strAcceleratorServerName, strHostServerName, strUserName, strSSO_UserName, creationDate);
               }
               catch (Exception e)
               {
                  DataStorageClientUtils.LogMessage("Failed to download data files for: " + centraModelLoc.ToString() + " to: " + filesDownloadDestinationFolder + " from server: " + strHostServerName + " using username: " + strUserName);
                  DataStorageClientUtils.LogMessage(e.Message);
                  throw;
               }
               finally
               {
                  // Unlock and mutex release sit in this finally so they run whether the download
                  // succeeds or throws, and before the .rvt generation. Clearing acquiredMutex
                  // keeps the outer finally from releasing it a second time.
                  UnlockData(centraModelLoc, modelIdentityForLocking, strUserName, strSSO_UserName, strHostServerName);

                  acquiredMutex.ReleaseMutex();
                  acquiredMutex = null;
               }

               if (bSucceededResult)
               {
                  try
                  {
                     var serviceModelSessionToken = createServiceModelSessionToken(modelIdentityForLocking, centraModelLoc, strUserName, strSSO_UserName, Environment.MachineName);
                     // ReSharper disable TooWideLocalVariableScope, SuggestVarOrType_SimpleTypes // Use 'var' keyword when possible - we think it reduces readibility when used for SDK-defined types.
                     var modelFormatVersion = DataStorageDataClient.ModelDataFormatVersion(serviceModelSessionToken, strHostServerName);
                     // ReSharper restore TooWideLocalVariableScope, SuggestVarOrType_SimpleTypes

                     var utils = CastleClassFactory.Instance.Resolve<ISharedUtils>();
                     // The generator's result becomes the return value. The _backup folder beside
                     // the destination is deleted only when generation reports success, so a
                     // failed run leaves it in place.
                     if (bSucceededResult = utils.GenerateRvtFileFromModelDataFolder(
                        filesDownloadDestinationFolder,
                        modelFormatVersion,
                        strDestinationPath,
                        bCreateLocal,
                        bOverwrite,
                        modelIdentity,
                        GetUserVisiblePathFromModelLocation(centraModelLoc)))
                     {
                        //now we need to dump the extension folders (_backup)
                        if (Directory.Exists(backupExtensionFolder))
                           utils.dumpFolder(backupExtensionFolder, false);
                     }

                  }
                  catch (Exception e)
                  {
                     DataStorageClientUtils.LogMessage("Failed to create the bundled file: " + strDestinationPath + " using file downloaded at: " + filesDownloadDestinationFolder + " with overwrite set to: " + bOverwrite);
                     DataStorageClientUtils.LogMessage(e.Message);
                     throw;
                  }
               }
            }
            finally // Delete the Temporary folder containing the model file's copy
            {
               // Runs even when download or generation throws: this run's folder goes first, then
               // any older folder with the same prefix at the top level of the temp path.
               DataStorageClientUtils.dumpFolder(filesDownloadDestinationFolder, false);
               string strCommonCleanupPath = string.Format("{0}*", cstCommonPathInTempFolderForModelFilesDownload);
               //use the system temp directory to find any of our old temp folders to delete
               string[] directories = Directory.GetDirectories(Path.GetTempPath(), strCommonCleanupPath, SearchOption.TopDirectoryOnly);
               foreach (var dir in directories)
               {
                  // TimeSpan.Days counts whole days, so a folder must be 8 or more days past its
                  // last write to be removed; one written 7 days 23 hours ago gives Days = 7 and
                  // is kept.
                  if ((DateTime.Now - Directory.GetLastWriteTime(dir)).Days > 7)
                  {
                     DataStorageClientUtils.dumpFolder(dir, false);
                  }
               }
            }// end Delete the Temporary folder containing the model file's copy
         }
         finally
         {
            // The mutex is still non-null here only when something threw before the inner finally
            // ran. ReleaseMutex throws ApplicationException when this thread does not own the
            // mutex, and that exception is swallowed.
            if (acquiredMutex != null)
            {
               try
               {
                  acquiredMutex.ReleaseMutex();
               }
               catch (ApplicationException) { }
            }
         }
         return bSucceededResult;
      }

      /// <summary>
      /// Each call draws a new GUID, so every token built here is distinct even for identical
      /// arguments; the model location is attached to the token.
      /// </summary>
      static ServiceModelSessionToken createServiceModelSessionToken(ModelIdentity modelIdentity, ModelLocation modelLoc, string userName, string ssoUserName, string machineName)
      {

         return new ServiceModelSessionToken(modelIdentity, userName, ssoUserName, machineName, Guid.NewGuid().ToString()) { ModelLocation = modelLoc };
      }

      /// <summary>
      /// Downloads a model's data files into a folder. downloadFiles stores the request in static
      /// properties, fetches the file list, and then downloads the files in batches of at most
      /// MaxThreadsAllowed. Each batch runs on its own worker threads, and the next batch starts
      /// only after doMultiThreadedDownload returns.
      /// </summary>
      [Serializable]
      private static class ModelFileDownloader
      {
         #region Enums

         private enum DownloadResult
         {
            Pending,
            Success,
            Failure
         }

         #endregion

         #region Class Members

         /// <summary>
         /// Shared static state: only one download can run in the process at a time, so
         /// downloadFiles is synchronized; the caller's per-model mutex does not guarantee this
         /// across different models.
         /// </summary>
         private static ArrayList DownloadThreads;
         /// <summary>
         /// Replaced by the out argument of each list request in getFileList, then read in slices
         /// by downloadFiles.
         /// </summary>
         private static ArrayList FilesToDownload;
         /// <summary>
         /// Limits used by checkTries and the batching loop; with MaxThreadsAllowed at 1, each file
         /// gets its own batch and a single worker thread.
         /// </summary>
         private static int MaxAttemptsAllowed { get { return 5; } }
         private static int MaxThreadsAllowed { get { return 1; } }
         private static TimeSpan WaitBetweenAttempts { get { return TimeSpan.FromSeconds(10); } }

         #endregion

         #region Properties

         /// <summary>
         /// Request state read by token() and by the worker threads; each downloadFiles call
         /// overwrites it.
         /// </summary>
         private static string AcceleratorNode { get; set; }
         private static string HostNode { get; set; }

         private static ModelIdentity SourceModelIdentity { get; set; }
         private static ModelLocation SourceModelLoc { get; set; }
         private static string TargetModelDir { get; set; }

         private static string User { get; set; }
         private static string SSO_User { get; set; }

         private static EpisodeGuid CreationDate { get; set; }

         #endregion

         #region Class Methods

         /// <summary>
         /// Synchronized on a static method locks on the type, so concurrent calls queue here.
         /// Returns true on completion; a failure in the list or in any batch is logged and
         /// rethrown.
         /// </summary>
         [MethodImpl(MethodImplOptions.Synchronized)]
         public static bool downloadFiles(ModelLocation centralModelLoc, ModelIdentity modelIdentity, string targetDir, string acceleratorServer, string hostServer, string user, string ssoUser, EpisodeGuid creationDate)
         {
            try
            {
               // These must be set before getFileList, since token() builds every server token
               // from them.
               SourceModelLoc = centralModelLoc;
               SourceModelIdentity = modelIdentity;
               TargetModelDir = targetDir;
               AcceleratorNode = acceleratorServer;
               HostNode = hostServer;
               User = user;
               SSO_User = ssoUser;

               CreationDate = creationDate;

               getFileList();
               Int32 count = FilesToDownload.Count;
               if (count > 0)
               {
                  Int32 start = 0;
                  Int32 currentSegment = 0;
                  do
                  {
                     // The batch size is MaxThreadsAllowed or whatever remains: with a limit of 4
                     // and 10 files the batches would be 4, 4 and 2; with the current limit of 1,
                     // each file is its own batch.
                     currentSegment = ((start + MaxThreadsAllowed) < count) ? MaxThreadsAllowed : (count - start);
                     // ArrayList.GetEnumerator(start, count) walks only that slice of the list.
                     var enumerator = FilesToDownload.GetEnumerator(start, currentSegment);
                     buildThreads(ref enumerator);
                     doMultiThreadedDownload();
                     start += currentSegment;
                  } while (start < count);
               }
            }
            catch (Exception)
            {
               DataStorageClientUtils.LogMessage(string.Format("Failed to download one or more data file(s) for model \"{0}\".", SourceModelLoc));
               throw;
            }
            return true;
         }

         /// <summary>
         /// Asks the server for the model's data file names without locking and repeats while the
         /// server denies access. ModelNotExist, ModelCorrupted or any status not handled below
         /// throws ServerDataException at once, with the reason appended to the message.
         /// </summary>
         private static void getFileList()
         {
            bool errors = false;

            // What to cobble into an error message if problems are encountered acquiring the file list.
            int attempt = 1;
            string message = string.Format("Failed to get data file list for model \"{0}\"", SourceModelLoc);

            // The operation's result.
            ValidationStatus result = ValidationStatus.Unknown;

            // Prepare the file list.
            FilesToDownload = new ArrayList();

            // Keep trying to get the list until we succeed (or fail miserably).
            while (result != ValidationStatus.Success)
            {
               errors = false;

               // Try once.
               result = DataStorageDataClient.GetListOfModelDataFilesWithoutLocking(token(), out FilesToDownload, HostNode);

               // See how it turned out.
               switch (result)
               {

                  // Denied access is the only status that is retried; checkTries either waits or
                  // throws once attempts run out.
                  case ValidationStatus.AccessFromServerDenied:
                     DataStorageClientUtils.LogMessage(string.Format("Attempt #{0}: Tried to get list of files, but model \"{1}\" was in use.", attempt, SourceModelLoc));
                     checkTries(ref attempt, message);
                     break;
                  case ValidationStatus.ModelNotExist:
                     message = string.Format("{0}; model does not exist.", message);
                     errors = true;
                     break;
                  case ValidationStatus.ModelCorrupted:
                     message = string.Format("{0}; model is corrupt.", message);
                     errors = true;
                     break;
                  case ValidationStatus.Success:
                     break;
                  default:    // We should never deal with a result that we don't understand
                     message = string.Format("{0}; reason is unknown.", message);
                     errors = true;
                     break;
               }

               // Throw a fit if we got an error
               if (errors)
               {
                  DataStorageClientUtils.LogMessage(message);
                  throw new ServerDataException(message);
               }
            }
         }

         /// <summary>
         /// attempt starts at 1 and is compared before it is incremented, so denials 1 to 5 each
         /// cause a 10-second wait and the sixth throws, for at most six list requests. The
         /// extended message stays local to this call.
         /// </summary>
         private static void checkTries(ref int attempt, string message)
         {
            // See if we've been trying for too long.
            if (attempt++ > MaxAttemptsAllowed)
            {
               message = string.Format("{0}; reached maximum allowed attempts ({1}).", message, MaxAttemptsAllowed);
               DataStorageClientUtils.LogMessage(message);
               throw new ServerDataException(message);
            }
            // Apparently not, so wait a bit and try again.
            Thread.Sleep(WaitBetweenAttempts);
         }

         /// <summary>
         /// Creates, but does not start, one DownloadThread per file in the enumerator's slice,
         /// replacing the previous batch's list. Throws ServerModelMissingException when the model
         /// identity is null or invalid, since server paths are derived from it.
         /// </summary>
         public static void buildThreads(ref IEnumerator filesToDownloadEnumerator)
         {
            DownloadThreads = new ArrayList();
            int idGenerator = 1;
            string fileToDownload = string.Empty;

            if (SourceModelIdentity == null || SourceModelIdentity == ModelIdentity.InvalidModelIdentity)
            {
               throw new ServerModelMissingException();
            }

            var modelPathUtils = CastleClassFactory.Instance.Resolve<IModelPathUtils>();
            while (filesToDownloadEnumerator.MoveNext())
            {
               fileToDownload = filesToDownloadEnumerator.Current as string;
               // Uniquely identify the bundle on the server.

               string serverFile = modelPathUtils.GetRelativeStreamPathWithModelIdentityFromModelIdentityAndStreamFileName(SourceModelIdentity, fileToDownload);

               // Where to put the downloaded file.
               string localFile = Path.Combine(TargetModelDir, Path.GetFileName(fileToDownload));

               // The local copy keeps only the file name under TargetModelDir, so directories in
               // the listed name are dropped. Ids restart at 1 for every batch, so with one file
               // per batch each worker is named RevitSrvToolDownloader_1.
               DownloadThread dt = new DownloadThread(idGenerator++, serverFile, localFile);
               DownloadThreads.Add(dt);
            }
         }

         /// <summary>
         /// Starts every worker of the batch and polls their Result values until all report Success
         /// or one reports Failure. It then joins each worker for up to 10 seconds, aborts those
         /// still running, and throws ServerDataException if a failure was seen.
         /// </summary>
         public static void doMultiThreadedDownload()
         {
            // Branch into the current set of threads.
            foreach (DownloadThread dt in DownloadThreads)
            {
               dt.Worker.Start();
            }

            // We assume that the child threads are good at telling us when they've finished.
            Boolean error = false;
            int count = 0;
            // The poll does not sleep and ends only on all-success or on a failure. doDownload
            // sets Result on both its normal and its exception path, which is what lets this loop
            // end.
            while (!error && (count < DownloadThreads.Count))
            {
               // Count stuff.
               count = 0;

               // Check the finished threads, looking for at least 1 error, or when they're all good.
               foreach (DownloadThread dt in DownloadThreads)
               {
                  switch (dt.Result)
                  {
                     case DownloadResult.Success:
                        ++count;   // One more thread with good results under their belt.
                        break;
                     case DownloadResult.Failure:
                        DataStorageClientUtils.LogMessage(string.Format("Thread \"{0}\" failed to download file \"{1}\".", dt.ThreadName, dt.SourceFile));
                        error = true;  // Something bad happened.
                        break;
                     default:    // DownloadResult.Pending is mostly used as an initial setter; otherwise, it means the thread's still running.
                        break;
                  }
               }
            }

            // Give the remaining threads a chance to finish.  Otherwise, abort them.
            foreach (DownloadThread dt in DownloadThreads)
            {
               // Join runs even after a failure, so workers still running get up to 10 seconds
               // before being aborted.
               if (!dt.Worker.Join(10000))    // Wait up to 10 seconds for the thread to react to its orders.
               {
                  try
                  {
                     dt.Worker.Abort();
                  }
                  catch (ThreadAbortException)
                  {
                     DataStorageClientUtils.LogMessage(string.Format("Aborting thread \"{0}\".", dt.ThreadName));
                  }
               }
            }

            // Throw a fit if required
            if (error)
            {
               string message = "Download thread failed.";
               DataStorageClientUtils.LogMessage(message);
               throw new ServerDataException(message);
            }
         }

         /// <summary>
         /// Builds a fresh model session token from the static request state on every call, so each
         /// list request and each file download carries its own GUID.
         /// </summary>
         static ServiceModelSessionToken token()
         {
            return createServiceModelSessionToken(SourceModelIdentity, SourceModelLoc, User, SSO_User, Environment.MachineName);
         }

         #endregion

         #region Nested Classes

         /// <summary>
         /// Pairs one server file with its local target and a named, unstarted thread that runs
         /// doDownload. Result starts at Pending and is read by doMultiThreadedDownload from the
         /// calling thread.
         /// </summary>
         [Serializable()]
         class DownloadThread
         {
            #region Properties

            public DownloadResult Result { get; private set; }
            public string SourceFile { get; private set; }
            public string ThreadName { get; private set; }
            public Thread Worker { get; private set; }

            private int Id { get; set; }
            string TargetFile { get; set; }

            #endregion

            #region Constructors

            public DownloadThread(int id, string sourceFile /* Relative path of the file on the server */, string targetFile /* Where we should store the thread's results */)
            {
               // Set the local file paths.

               Id = id;
               SourceFile = sourceFile;
               TargetFile = targetFile;
               Result = DownloadResult.Pending;

               // Prepare our worker.

               ThreadName = string.Format("RevitSrvToolDownloader_{0}", Id);

               ThreadStart starter = new ThreadStart(doDownload);
               Worker = new Thread(starter);
               Worker.Name = ThreadName;
            }

            #endregion

            #region Methods

            /// <summary>
            /// Maps the service call's bool to Success or Failure. Exceptions are logged and turned
            /// into Failure so none escape the worker thread, where an unhandled exception would
            /// end the process.
            /// </summary>
            void doDownload()
            {
               try
               {
                  Result = DataStorageDataClient.DownloadFile(token(), SourceFile, TargetFile, AcceleratorNode, HostNode, CreationDate)
                     ? DownloadResult.Success
                     : DownloadResult.Failure;
               }
               catch (Exception ex)
               {
                  DataStorageClientUtils.LogMessage(ex);
                  DataStorageClientUtils.LogMessage(string.Format("Thread \"{0}\" terminating due to error.", ThreadName));
                  Result = DownloadResult.Failure;
               }
            }

            #endregion
         }

         #endregion

      }
   }

}
