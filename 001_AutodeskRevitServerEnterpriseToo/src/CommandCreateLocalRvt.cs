using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using Autodesk.RevitServer.Enterprise.CommandLineFramework;
using Autodesk.RevitServer.Enterprise.CommandServiceClient;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Utils;
using Autodesk.RevitServer.Enterprise.ToolCommand.Resources;
using Autodesk.Social.Core.InversionOfControl;
using Autodesk.RevitServer.Enterprise.CommandServiceClient.Exceptions;

namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
    /// <summary>
    /// Copies a central model from the server to a local .rvt file. It retries busy or failed
    /// attempts with a growing wait.
    /// </summary>
    [CreateLocalRvtCommand]
    public class CommandCreateLocalRvt : CommandCreateRvt
    {
        const int mRandomStartTimeMinLimit = 0; // in seconds
        const int mRandomStartTimeMaxLimit = 10; // in seconds

        const int mBaseIntervalTime = 4; // in seconds
        const int mMaxIntervalTime = 32; // in seconds

        const int mMaxRetryCount = 5;

        private string FinalDestinationPath
        {
            get;
            set;
        }
        private string FinalSourcePath
        {
            get;
            set;
        }
        private string SSO_UserName
        {
            get;
            set;
        }

        private int mRetryCount;
        /// <summary>
        /// The timeout and interval fields persist across attempts, so each retry waits longer than
        /// the one before.
        /// </summary>
        private int mTimeOut = mBaseIntervalTime; // in seconds
        private int mIntervalTime = mBaseIntervalTime; // in seconds


        protected override void ExecuteCommand()
        {
            try
            {
                // set source and destination paths
                SetPaths();

                //
                // Insert a random pause within specific limits
                // This should avoid two processes demanding a central update simultaneously
                //
                Random randomNumberSource = new Random();
                // Next's upper bound is exclusive, so the pause is 0 to 9 seconds.
                int randomStartTimeSeconds = randomNumberSource.Next(mRandomStartTimeMinLimit, mRandomStartTimeMaxLimit);
                Thread.Sleep(randomStartTimeSeconds * 1000);

                bool commandSuccessful = false;
                // The accelerator is resolved once, and every retry uses the same one.
                string useAccelerator = ServerInfo.CurrentRevitServerAccelerator(Accelerator, Host);
                do
                {
                    try
                    {
                        // The user name is re-read from the ini file on every attempt, under its
                        // mutex.
                        commandSuccessful = DataStorageToolClient.CreateRvtFileFromCentralModel(FinalSourcePath, FinalDestinationPath, useAccelerator, Host, getUserName(), string.Empty, true, Overwrite);

                        if (!commandSuccessful)
                        {
                            // A false result with no retries left ends the command with an error.
                            if (!retryCommand())
                                throw new CommandErrorException(string.Format(LocalStrings.LocalModelGeneralError, FinalDestinationPath));
                        }
                    }
                    catch (System.Exception)
                    {
                        // With retries exhausted, the original exception is rethrown unchanged so
                        // the typed catches below can map it.
                        if (!retryCommand())
                            throw;
                    }
                }
                while (!commandSuccessful);
            }
            catch (DestinationPathExistsException exception)
            {
                throw new CommandErrorException(string.Format(LocalStrings.LocalModelDestinationPathAlreadyExistError, FinalDestinationPath), exception);
            }
            catch (ServerCommunicationException exception)
            {
                throw new CommandErrorException(string.Format(LocalStrings.LocalModelServerCanNotBeReachedError, FinalSourcePath, Host), exception);
            }
            catch (ServerNotSpecifiedException exception)
            {
                throw new CommandErrorException(string.Format(LocalStrings.LocalModelServerNotSpecified, FinalSourcePath), exception);
            }
            catch (ServerModelMissingException exception)
            {
                throw new CommandErrorException(string.Format(LocalStrings.LocalModelPathDoesNotExistError, FinalSourcePath, Host), exception);
            }
            catch (ServerAdminLockDBException exception)
            {
                throw new CommandErrorException(string.Format(LocalStrings.LocalModelInUseError, FinalSourcePath), exception);
            }
            catch (ServerAdminLockBusyException exception)
            {
                throw new CommandErrorException(string.Format(LocalStrings.LocalModelInUseError, FinalSourcePath), exception);
            }
            catch (ServerModelLockDBException exception)
            {
                throw new CommandErrorException(string.Format(LocalStrings.LocalModelInUseError, FinalSourcePath), exception);
            }
            catch (ServerModelLockBusyException exception)
            {
                throw new CommandErrorException(string.Format(LocalStrings.LocalModelInUseError, FinalSourcePath), exception);
            }
            catch (UnauthorizedResourceException exception)
            {
                throw new CommandErrorException(string.IsNullOrWhiteSpace(SSO_UserName) ?
                    string.Format(LocalStrings.UnauthorizedNoUser, FinalSourcePath) :
                    string.Format(LocalStrings.UnauthorizedUser, SSO_UserName, FinalSourcePath), exception);
            }
            catch (CommandErrorException)
            {
                // Rethrown as is, so it is not wrapped by the general handler below.
                throw;
            }
            catch (Exception e)
            {
                // Any other failure is wrapped in a plain Exception rather than a
                // CommandErrorException, so Program logs it instead of passing it to
                // HandleException.
                throw new Exception(string.Format(LocalStrings.LocalModelGeneralError, FinalDestinationPath), e);
            }
        }


        protected override void ShowSuccess()
        {
            // print success message
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(VersionInfo.GetUsagePreamble(Assembly.GetEntryAssembly()));
            builder.AppendLine();
            builder.AppendLine(string.Format(LocalStrings.LocalModelSuccess, FinalDestinationPath));
            builder.AppendLine();
            System.Console.WriteLine(builder.ToString());
        }


        public override void HandleException(Exception e)
        {
            // Only command exceptions are printed here. Anything else is rethrown to the caller.
            if (e is CommandException)
            {
                // print error
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(VersionInfo.GetUsagePreamble(Assembly.GetEntryAssembly()));
                sb.AppendLine();
                sb.AppendLine(e.Message);
                sb.AppendLine();
                System.Console.WriteLine(sb.ToString());
            }
            else
            {
                throw e;
            }
        }


        private bool retryCommand()
        {
            // Allows five retries after the first attempt. The waits are 4, 8, 16, 32 and then 32
            // seconds, capped at mMaxIntervalTime.
            if (mRetryCount++ < mMaxRetryCount)
            {
                //
                // Have to change the interval time as an instance variable, not local, since upon connection we don't know
                // if the failure was due to busy or bad destination path, nor can we distinguish between the types of busy failure.  
                //
                if (mTimeOut < mMaxIntervalTime)
                {
                    mTimeOut = mIntervalTime;
                    mIntervalTime = 2 * mIntervalTime;
                }
                else
                {
                    mTimeOut = mMaxIntervalTime;
                }

                Thread.Sleep(mTimeOut * 1000);
                return true;
            }

            return false;
        }


        /// <summary>
        /// Appends ".rvt" when there is no extension and rejects any other extension. Appending
        /// keeps only the file name, so a directory part is dropped.
        /// </summary>
        private void checkModelFileExtension(ref string fileNameWithExtension)
        {
            string ext = Path.GetExtension(fileNameWithExtension);
            bool correctExtension = ext.Equals(".rvt", StringComparison.InvariantCultureIgnoreCase);
            if (!correctExtension)
            {
                if (string.IsNullOrEmpty(ext))
                {
                    fileNameWithExtension = string.Format("{0}{1}", Path.GetFileNameWithoutExtension(fileNameWithExtension), ".rvt");
                }
                else
                {
                    throw new CommandErrorException(string.Format(LocalStrings.LocalModelInvalidModelExtensionError, ext));
                }
            }
        }



        private string getUserName()
        {
            CommandIniFileHandler iniFileHandler = new CommandIniFileHandler();
            return iniFileHandler.UserName();
        }


        private string personalFolder()
        {
            //
            //  Get this user's RevitServerTool personal data folder name.
            //
            //  If the user's "/My Documents" folder exists, return
            //  its name with "/RevitServerTool" appended to it.
            //
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Creates the folder if needed and throws when it cannot be created.
            if (folder == null || folder == string.Empty)
            {
                throw new Exception("Failed to determine the user's personal folder name.");
            }

            folder = Path.Combine(folder, RevitServerToolName);
            ISharedUtils sharedUtils = CastleClassFactory.Instance.Resolve<ISharedUtils>();
            if (!sharedUtils.createFolder (folder))
            {
                throw new Exception(string.Format("Failed to create RevitServerTool personal data folder \"{0}\".", folder));
            }

            return folder;
        }


        private void SetPaths()
        {
            //
            // set up the source path
            //
            FinalSourcePath = ModelPath.Replace('/', '\\');

            //
            // set up the destination path
            //
            FinalDestinationPath = Destination;

            // get original file name
            var fileNameWithExt = Path.GetFileName(FinalSourcePath);
            checkModelFileExtension(ref fileNameWithExt);

            // add file name to source path
            FinalSourcePath = Path.Combine(Path.GetDirectoryName(FinalSourcePath), fileNameWithExt);

            if (FinalDestinationPath == null || FinalDestinationPath == string.Empty)
            {
                // With no destination, the file goes into the personal folder under the source
                // file name.
                FinalDestinationPath = Path.Combine(personalFolder(), fileNameWithExt);
            }
            else
            {
                // there are three components to the path: dest dir, file name, and extension
                // we ALWAYS need the file name.  From what was given to us: dir, name, or extension
                // we need to take a guess at the others

                string destDirectory = Path.GetDirectoryName(FinalDestinationPath);
                string destFileNameWithExt = Path.GetFileName(FinalDestinationPath);


                // get the right path to the file
                if (destFileNameWithExt == null || destFileNameWithExt == string.Empty)
                {
                    // A destination ending in a separator has no file name, so the source file
                    // name is used.
                    destFileNameWithExt = fileNameWithExt;
                }
                else
                {
                    checkModelFileExtension(ref destFileNameWithExt);
                }


                //
                // sort out destination directory
                //
                if (destDirectory == null || destDirectory == string.Empty)
                {
                    //
                    // logic here is ...
                    //
                    // 1) if they gave a directory, and didn't give a file name and didn't give just a root directory like "e:\" (i.e. destDirectory = "e:\" in the following code)
                    //   then destDirectory="e:\...\"
                    //
                    // 2) else let them give us just a root directory like "e:\"
                    //   then destDirectory="e:\"
                    //

                    bool destIsOnlyRootDirectory = FinalDestinationPath == Path.GetPathRoot(FinalDestinationPath);
                    if (destIsOnlyRootDirectory)
                    {
                        destDirectory = FinalDestinationPath;
                    }
                    else
                    {
                        destDirectory = personalFolder();
                    }
                }

                FinalDestinationPath = Path.Combine(destDirectory, destFileNameWithExt);
            }
        }
    }
}
