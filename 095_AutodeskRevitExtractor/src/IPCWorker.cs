/*
 * Launches the configured number of Revit extractor client processes, gives each its own pipe
 * server, and relays JSON messages between them until every client exits. StartClients builds the
 * pipes and per-client start options. StartClient runs and watches each process on a task.
 * ProcessMessage routes each message to the first handler that accepts it, forwarding some to
 * client 0 and others to the remaining clients. First errors, timeouts and kills are kept per
 * client in m_error. A shared cancellation source stops every client when one fails or when all
 * have announced they are closing the model. Exit codes then become exceptions and metrics.
 */
namespace Autodesk.RevitExtractor
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Threading.Tasks;
    using Autodesk.ExtractorUtility;
    using Autodesk.ExtractorUtility.Progress;
    using ExtractorToolkitInterop;
    using log4net;

    internal class IPCWorker
    {
        /// <summary>
        /// First error, timeout or kill marker recorded for each client, indexed by client number;
        /// it is allocated in StartClients, so status messages can only be stored once that method
        /// has sized it.
        /// </summary>
        private StatusReportMsg[] m_error;
        private readonly ConvertionOptions m_options;
        /// <summary>
        /// Client numbers that have sent CLOSING_RVT; a set, so a repeated message from the same
        /// client is counted once.
        /// </summary>
        private ISet<int> m_clientsClosingRvt;
        /// <summary>
        /// Shared by every client task: cancelling it kills each still-running client process
        /// through the callback registered in StartClient.
        /// </summary>
        private CancellationTokenSource m_cancellationTokenSource;

        public IPCWorker(ConvertionOptions options)
        {
            m_options = options;
            m_clientsClosingRvt = new HashSet<int>();
            // The options object is kept by reference and rewritten per client in StartClients
            // before each command line is built.
            m_cancellationTokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// Raised for each PART_COMPLETE status message, with the message's file path and
        /// properties.
        /// </summary>
        public event PartCompleteDelegate OnPartComplete;
        /// <summary>
        /// Raised for ERROR and unrecognised status codes, and once at the end with the exit-code
        /// metrics message.
        /// </summary>
        public event PartStatusChanged OnPartStatusChanged;

        /// <summary>
        /// Event for relaying progress reported messages.
        /// </summary>
        public event ReportProgressDelegate OnProgressReported;

        /// <summary>
        /// Event for relaying exceptions
        /// </summary>
        public event ReportProgressDelegate OnExceptionReported;

        /// <summary>
        /// Main method that starts the Revit extractor worker windowsJob.
        /// </summary>
        public void Run()
        {
            // The job is disposed only after StartClients returns or throws, which happens once
            // every client task has finished.
            using (var windowsJob = new WindowsJob())
            {
                StartClients(windowsJob);
            }
        }

        private static IPCServer GetMainClientPipe(IEnumerable<IPCServer> pipeToClients)
        {
            // The first server is the one created for client 0, so messages for the main client go
            // to that pipe.
            return pipeToClients.First();
        }

        private static IEnumerable<IPCServer> GetAdditionalClientPipes(IEnumerable<IPCServer> pipeToClients)
        {
            // Yields the pipes of clients 1 and above, in creation order; with a single client it
            // is empty.
            return pipeToClients.Skip(1);
        }

        private void ProcessMessage(int clientType, string msgJson, List<IPCServer> pipeToClients)
        {
            if (string.IsNullOrWhiteSpace(msgJson))
            {
                IPCWorker.Log.Warn("Received empty message, skip processing.");
                return;
            }

            var msg = MessageFactory.FromJson(msgJson);
            // The handlers are tried in this order and the first one that returns true ends the
            // chain. The progress and exception handlers read the raw JSON instead of the typed
            // message. A message that no handler claims is only logged.
            if (!(ProcessStatusMessage(clientType, msg, GetMainClientPipe(pipeToClients))
                || ProcessViewableIdMessage(clientType, msg, GetMainClientPipe(pipeToClients))
                || ProcessProgressReportMessage(msgJson)
                || ProcessObjectIdsMessage(clientType, msg, GetAdditionalClientPipes(pipeToClients))
                || ProcessExceptionReportMessage(msgJson)
                || ProcessExport2DFailedNotification(clientType, msg, GetMainClientPipe(pipeToClients))))
            {
                IPCWorker.Log.Warn($"Unhandled message from client {clientType}. JSON: {msgJson}");
            }
        }

        private bool ProcessExceptionReportMessage(string msgJson)
        {
            var message = JsonSerializer.Parse<ExtractorToolkitInterop.ExceptionReportMessage>(msgJson);
            if (message?.ExceptionMsg == null)
            {
                return false;
            }
            // The title and message are not validated further; any non-null exception text is
            // relayed as is.
            OnExceptionReported?.Invoke(message.ExceptionMsg);
            return true;
        }

        private bool ProcessProgressReportMessage(string msgJson)
        {
            var message = JsonSerializer.Parse<ProgressReportMessage>(msgJson);
            if (message?.Message == null || message.Title == null)
            {
                return false;
            }
            // Title and message are joined with no separator; for example "Loading" and "50%" are
            // relayed as "Loading50%".
            OnProgressReported?.Invoke(message.Title + message.Message);
            return true;
        }

        private bool ProcessObjectIdsMessage(int clientType, Message message, IEnumerable<IPCServer> additionalClientPipes)
        {
            if (!(message is DBTaskObjectIDsMsg))
            {
                return false;
            }

            // Object-ID messages go to every client except client 0, sent synchronously one pipe
            // after another.
            SendMessageToClients(clientType, message, nameof(ProcessObjectIdsMessage), additionalClientPipes, false);
            return true;
        }

        public bool ProcessViewableIdMessage(int clientType, Message message, IPCServer mainClientPipe)
        {
            if (!(message is ViewableIdMsg))
            {
                return false;
            }

            // Viewable-ID messages are passed only to client 0, synchronously.
            SendMessageToClients(clientType, message, nameof(ProcessViewableIdMessage), new[] {mainClientPipe}, false);
            return true;
        }

        public bool ProcessExport2DFailedNotification(int clientType, Message message, IPCServer mainClientPipe)
        {
            if (!(message is Export2DFailedNotification))
            {
                return false;
            }

            // A 2D export failure is forwarded only to client 0, synchronously, in the same way as
            // viewable IDs.
            SendMessageToClients(clientType, message, nameof(ProcessExport2DFailedNotification), new[] { mainClientPipe }, false);
            return true;
        }

        private void ProcessClosingModelMessage(int clientType)
        {
            m_clientsClosingRvt.Add(clientType);
            IPCWorker.Log.Info($"Client({clientType}) is going to close model. Already collect {m_clientsClosingRvt.Count} \"CLOSING_RVT\" messages.");
            // Cancellation fires only when the number of distinct closing clients reaches the
            // configured count. With three clients, the messages from clients 0 and 2 only log,
            // and the one from client 1 triggers cancellation. Clients recorded here are treated
            // as successful in AnalyzeResultsOfTasks.
            if (m_clientsClosingRvt.Count == m_options.ProcessNum)
            {
                IPCWorker.Log.Info("Try to close all clients.");
                try
                {
                    // Cancel runs the kill callbacks registered in StartClient on this thread, so
                    // exceptions they raise arrive in these handlers as well.
                    m_cancellationTokenSource.Cancel();
                }
                catch (InvalidOperationException exception)
                {
                    IPCWorker.Log.Warn("Fail to get CancellationTokenSource.", exception);
                }
                catch (Exception exception)
                {
                    IPCWorker.Log.Warn("Fail to cancel extractor.", exception);
                }
            }
        }

        private bool ProcessStatusMessage(int clientType, Message message, IPCServer mainClientPipe)
        {
            var statusMsg = message as StatusReportMsg;
            if (statusMsg == null)
            {
                return false;
            }

            switch (statusMsg.Code)
            {
                case "PART_COMPLETE":
                    OnPartComplete?.Invoke(statusMsg.FilePath, statusMsg.FileProps);
                    break;
                case "ERROR":
                    // Only the first ERROR per client is kept, so a later error does not replace
                    // the message used to build that client's exception.
                    m_error[clientType] = m_error[clientType] ?? statusMsg; // Track first error
                    OnPartStatusChanged?.Invoke(statusMsg);
                    break;
                case "TIMEOUT":
                    // A timeout shares the same slot as errors; whichever arrives first is the one
                    // kept.
                    m_error[clientType] = m_error[clientType] ?? statusMsg; // Track first timeout
                    this.OnTimeOut(clientType, message, mainClientPipe);
                    break;
                case "CLOSING_RVT":
                    ProcessClosingModelMessage(clientType);
                    break;
                default:
                    OnPartStatusChanged?.Invoke(statusMsg);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Process OnTimeOut event and handles the timeout event, in particular
        /// the Datasmith export timeout
        /// </summary>
        public void OnTimeOut(int clientType, Message message, IPCServer mainClientPipe)
        {
            if (message == null)
            {
                // A non-status message is ignored below, but a null one is rejected outright.
                throw new ArgumentNullException("message");
            }
            StatusReportMsg msg = message as StatusReportMsg;
            if (msg == null)
            {
                return;
            }
            // Only a DSM_ErrorMessage status whose properties carry a "value" entry is inspected;
            // that value is parsed as a geometry node message.
            if (msg.Message == "DSM_ErrorMessage" && msg.FileProps.TryGetValue("value", out var paramVal))
            {
                GeometryNodeMessage geometryNodeMsg = GeometryNodeMessage.JSONParse(paramVal);
                if (geometryNodeMsg != null)
                {
                    // See if this is the 2D export
                    if (geometryNodeMsg.Parameters.Count >= 2 && geometryNodeMsg.Parameters[0] == "View2D_Export_Timeout")
                    {
                        // A 2D view export timeout is turned into a notification for client 0,
                        // sent with the default asynchronous mode, unlike the synchronous forwards
                        // above.
                        Export2DTimeoutNotification export2DMsg = new Export2DTimeoutNotification();
                        SendMessageToClients(clientType, export2DMsg, nameof(OnTimeOut), new List<IPCServer>{mainClientPipe});
                    }
                }

            }
                

        }


        private static void SendMessageToClients(int clientType, 
            Message message, 
            string sender, 
            IEnumerable<IPCServer> clientPipes,
            bool asAsync = true)
        {
            // The message is serialised once and the same JSON text is sent to each target pipe.
            string resultJson = MessageFactory.ToJson(message);
            IPCWorker.Log.Info($"{sender}, ClientType = {clientType}: begin sending message to extractor clients.");
            foreach (var clientPipe in clientPipes)
            {
                // With asAsync false each send is made synchronously, one pipe after another, in
                // the order the pipes are given.
                clientPipe.SendMessage(resultJson, asAsync);
            }
            IPCWorker.Log.Info($"{sender}, ClientType = {clientType}: after sending message to extractor clients.");
        }

        private void StartClients(WindowsJob windowsJob)
        {
            if (windowsJob == null)
            {
                throw new ArgumentNullException(nameof(windowsJob));
            }

            // Progress reported inside this process goes through the same handler as client
            // progress messages, so it is raised on OnProgressReported too; the handler's result
            // is ignored.
            ProgressReporter.ProgressReported += (string progressReportMessage) =>
            {
                ProcessProgressReportMessage(progressReportMessage);
                return;
            };
            string translationRoot = FileSystem.GetRootTranslationFolder(m_options.OriginalRvtPath, m_options.indexJsonFile);
            // The model path relative to the translation root, used to locate each extra client's
            // copy of the model; for root "C:\t" and model "C:\t\a\m.rvt" it is "a\m.rvt".
            string relativeSubPath = m_options.OriginalRvtPath.Substring(translationRoot.Length + 1);
            string extractorExe = Path.GetDirectoryName(Config.ExecutorAssembly.Location);
            // Files saved by version 2014 are handled by the 2015 executor, and every other
            // version by its own number.
            string executorFileVersion = m_options.fileSavedVersion == 2014 ? "2015" : m_options.fileSavedVersion.ToString();
            string versionSpecificFolderPath = Path.Combine(extractorExe, executorFileVersion);
            // A client in a folder named after the version is preferred; otherwise the client next
            // to the executor assembly is used.
            string revitExtractorClientPath = Directory.Exists(versionSpecificFolderPath) ? Path.Combine(versionSpecificFolderPath, ExtractorConstants.ExtractorClientFullName) : Path.Combine(extractorExe, ExtractorConstants.ExtractorClientFullName);
            Log.Info("Revit file opened by RCE version: " + executorFileVersion);
            int numOfProcess = m_options.ProcessNum;
            // Sized to the number of clients, so each client's first error can be stored under its
            // own index.
            m_error = new StatusReportMsg[numOfProcess];
            var ipcServers = new List<IPCServer>();
            var processTasks = new List<Task<int>>();

            for (int i = 0; i < numOfProcess; i++)
            {
                // Copied because a for loop shares one variable across iterations; the lambda
                // below must capture this iteration's number.
                int clientType = i;

                // Every pipe server is created before any client is started. Each handler captures
                // the whole list, so a message from one client can be routed to the other clients'
                // pipes.
                var ipcServer = new IPCServer(string.Format(ConvertionOptions.IPC_PIPE_TEMPLATE, clientType));
                ipcServers.Add(ipcServer);
                ipcServer.OnMessageReceived +=
                    (sender, message) => { ProcessMessage(clientType, message, ipcServers); };
            }

            for (int i = 0; i < numOfProcess; i++)
            {
                // Client 0 keeps the original model path and client type. Each other client is
                // pointed at its copy of the model under its own process root folder, reached
                // through the relative sub-path.
                if(m_options.ProcessNum >1 && i !=0)
                {
                    string processTempFolder = FileSystem.GetProcessRootFolder(translationRoot, i);
                    string processRVTPath = Path.Combine(processTempFolder, relativeSubPath);
                    m_options.RvtPath = processRVTPath;
                    m_options.ClientType = i;
                }
                m_options.RevitExtractorProcessId = Process.GetCurrentProcess().Id;
                // The command line is taken from the options after they are updated for this
                // client, so setting fields after this line would not reach this client.
                ProcessStartInfo startInfo = new ProcessStartInfo(revitExtractorClientPath, m_options.ToString());
                startInfo.CreateNoWindow = true; // don't show the console
                startInfo.UseShellExecute = false;
                // Each client gets its own temp folder, named after the client name and its index,
                // and an existing folder is reused.
                var ClientTempDir = new DirectoryInfo(Path.Combine(Path.GetTempPath(), $"{ExtractorConstants.ExtractorClientName}_{i}"));
                if (!ClientTempDir.Exists)
                {
                    ClientTempDir.Create();
                }
                
                startInfo.EnvironmentVariables["TMP"] = startInfo.EnvironmentVariables["TEMP"] = ClientTempDir.FullName;
                // Under Mono a named pipe is a socket in the temp folder, which TMPDIR names before
                // TMP/TEMP: the client keeps this process's, where the pipe servers are.
                startInfo.EnvironmentVariables["TMPDIR"] = Path.GetTempPath();

                int processNumLambda = i;
                // The server is picked by index, so client i always talks on the pipe named with
                // its own number.
                IPCServer ipcServerLambda = ipcServers[i];
                processTasks.Add(StartClient(startInfo, processNumLambda, ipcServerLambda, windowsJob, m_cancellationTokenSource));
            }
            // The main thread blocks here until every client process has exited, been killed on
            // cancellation, or failed to start; a start failure surfaces later among the client
            // exceptions.
            Task[] tasks = processTasks.ToArray();
            {
                try
                {
                    // Task failures are logged here and examined per client below; WaitAll still
                    // waits for every task before throwing.
                    Task.WaitAll(tasks);
                }
                catch (AggregateException exception)
                {
                    IPCWorker.Log.Warn("One or more extractor client tasks did not complete.", exception);
                }
                foreach (IPCServer ipcServer in ipcServers)
                {
                    // Servers are also disposed here, which covers clients whose task was
                    // cancelled before its body ran.
                    ipcServer.Dispose();
                }

                AnalyzeResultsOfTasks(processTasks, out List<Exception> clientExceptions, out List<int> exitCodeList);

                // Send exit code to BDP
                StatusReportMsg dbOptsMsg = new StatusReportMsg
                {
                    IsCollecToBDP = true,
                    BDPMessageType = "[[extractor-metrics]]:",
                    Message = "DSM_GenericInformation",
                    FileProps = new Dictionary<string, string>
                        {["rvt-ClientExitCode"] = string.Join(", ", exitCodeList)}
                };
                // The metrics carry every client's exit code in client order, for example "0, -1".
                OnPartStatusChanged?.Invoke(dbOptsMsg);

                //Throw an aggregated exception of all the collected exceptions.
                if (clientExceptions.Count > 0)
                {
                    // All client failures are thrown together, and only after the metrics above
                    // have been reported.
                    throw new AggregateException(
                        $"{clientExceptions.Count} Revit Extractor client sub-process(es) failed while processing the Revit model.",
                        clientExceptions);
                }
            }
        }

        private void AnalyzeResultsOfTasks(List<Task<int>> processTasks, out List<Exception> clientExceptions, out List<int> exitCodeList)
        {
            clientExceptions = new List<Exception>();
            exitCodeList = new List<int>();
            
            //Process the task results and collected exit codes.
            for (int client = 0; client < processTasks.Count; client++)
            {
                var task = processTasks[client];
                // A client that announced CLOSING_RVT counts as completed with S_OK whatever its
                // task's status.
                bool completed = m_clientsClosingRvt.Contains(client) || task.Status == TaskStatus.RanToCompletion;
                // A task that did not run to completion, because it faulted or was cancelled, is
                // given E_FAIL.
                int exitCode = m_clientsClosingRvt.Contains(client) ? (int)ErrorCodes.S_OK : completed ? task.Result : (int)ErrorCodes.E_FAIL;
                // For an unfinished task the cause is its first inner exception. A cancelled task
                // has none, so it adds no exception.
                Exception exception = completed ? HandleExitCode(client, exitCode) : task.Exception?.InnerException;
                if (exception != null) clientExceptions.Add(exception);
                exitCodeList.Add(exitCode);

                if (exitCode != (int)ErrorCodes.S_OK)
                {
                    // An explicit journal path is preferred; otherwise the client's own process
                    // root folder is searched for journals.
                    string journalFolder = m_options.JournalPath;
                    if (journalFolder == null)
                    {
                        journalFolder = FileSystem.GetProcessRootFolder(FileSystem.GetRootTranslationFolder(m_options.OriginalRvtPath, m_options.indexJsonFile), client);
                    }

                    // Journal lines are logged only for these two exit codes; other failures add
                    // no journal output.
                    if (exitCode == (int)ErrorCodes.STATUS_DLL_INIT_FAILED)
                    {
                        this.LogRevitJournal(client, journalFolder, ErrorCodes.STATUS_DLL_INIT_FAILED.ToString());
                    }
                    else if (exitCode == (int)ErrorCodes.STATUS_STACK_BUFFER_OVERRUN)
                    {
                        this.LogRevitJournal(client, journalFolder, ErrorCodes.STATUS_STACK_BUFFER_OVERRUN.ToString());
                    }
                }
            }
        }

        private Task<int> StartClient(ProcessStartInfo startInfo, int clientType, IPCServer ipcServer,
            WindowsJob windowsJob, CancellationTokenSource cancellationSource)
        {
            var cancellationToken = cancellationSource.Token;

            // The token is also passed to Task.Run, so a client whose task had not started when
            // cancellation came is never launched.
            return Task.Run(() =>
            {
                using (ipcServer)
                {
                    Process process = Process.Start(startInfo);
                    if (process == null)
                    {
                        throw new InvalidOperationException($"Unable to start {startInfo}. Quit.");
                    }

                    // The callback is registered after the process starts. If the process has
                    // already exited it does nothing, which is why the client that triggered
                    // cancellation keeps its own error instead of the kill marker.
                    cancellationToken.Register(() =>
                    {
                        if (process.HasExited) return;
                        
                        IPCWorker.Log.Warn($"Kill {startInfo.FileName} with ClientType = {clientType}. Process ID = {process.Id}");
                        try
                        {
                            process.Kill();
                        }
                        catch (InvalidOperationException exception)
                        {
                            IPCWorker.Log.Info($"{startInfo.FileName} with ClientType = {clientType} already stopped.", exception);
                        }
                        finally
                        {
                            // Waits up to five seconds for the killed process. The kill marker is
                            // stored only if no error was recorded first, so an earlier real error
                            // still decides that client's exception.
                            process.WaitForExit(5000);
                            m_error[clientType] = m_error[clientType] ?? KilledStatusReportMsg;
                        }
                    });

                    IPCWorker.Log.Info($"{startInfo.FileName} with ClientType = {clientType} started. Process ID = {process.Id}");
                    windowsJob.AddProcess(process);
                    // Blocks this task's thread until the client exits, whether normally or
                    // through the kill callback above.
                    process.WaitForExit();

                    int exitCode = GetExitCode(process);

                    IPCWorker.Log.Info($"{startInfo.FileName} with ClientType = {clientType} stopped. Exit code = {exitCode}");

                    // The first client to fail cancels the rest. Later failures, including those
                    // of the clients killed here, find cancellation already requested and do not
                    // cancel again.
                    if (exitCode != (int)ErrorCodes.S_OK && !cancellationSource.IsCancellationRequested) // try to exit the other clients
                    {
                        IPCWorker.Log.Error($"{startInfo.FileName} with ClientType = {clientType} didn't succeed. Stopping other clients...");
                        // Cancelling runs the other clients' kill callbacks on this thread, and
                        // with true the first exception thrown by a callback stops the rest.
                        cancellationSource.Cancel(true);
                    }

                    return exitCode;
                }
            }, cancellationToken);
        }

        private void LogRevitJournal(int processNum, string journalFolder, string msgErrorName)
        {
            var dir = new DirectoryInfo(journalFolder);
            if (!dir.Exists)
            {
                return;
            }

            // Only the most recently written file matching journal.*.txt is read.
            var journalFile = dir.EnumerateFiles("journal.*.txt")
                .OrderBy(file => file.LastWriteTime)
                .LastOrDefault();
            if (journalFile == null)
            {
                return;
            }

            var distinctMsgHash = new HashSet<string>(StringComparer.Ordinal);
            using (var reader = new StreamReader(journalFile.OpenRead()))
            {
                string lineMsg;
                while ((lineMsg = reader.ReadLine()) != null)
                {
                    // Each distinct matching line is logged once, even if the journal repeats it.
                    if (distinctMsgHash.Contains(lineMsg)) continue;
                    if (Regex.Match(lineMsg, @"\bDBG_WARN\b").Success 
                            || Regex.Match(lineMsg, @"Exception\b").Success
                            || Regex.Match(lineMsg, @"\[Jrn\.ModelOperation\]").Success)
                    {
                        // Each logged line is tagged with the error name and client number, such
                        // as "RevitJournalOnSTATUS_DLL_INIT_FAILED[1]: ".
                        string message = $"RevitJournalOn{msgErrorName}[{processNum}]: {lineMsg}";
                        IPCWorker.Log.Info(message);
                        distinctMsgHash.Add(lineMsg);
                    }
                }
            }
        }

        private int GetExitCode(Process process)
        {
            int exitCode = process.ExitCode;
            // For files saved by version 2017 or later, the exit code is read from a file written
            // by the client instead of the process exit code.
            if (m_options.fileSavedVersion >= 2017)
            {
                //Revit started to display an ok to these dialogs, at the same time the RCE started to crash.
                //see COMSU-2115 for more details
                //we need to read the exit code from a file instead
                var assemblyDirectory = Path.GetDirectoryName(Config.ExecutorAssembly.Location);
                if (string.IsNullOrWhiteSpace(assemblyDirectory))
                {
                    throw new InvalidOperationException("The location of the executing assembly can't be determined.");
                }

                // The file is named after the process ID in the version folder; for process 4120
                // and version 2019 it is "2019\4120.pid" under the assembly folder.
                string exitCodeOutputFilename = Path.Combine(assemblyDirectory, m_options.fileSavedVersion.ToString(), $"{process.Id}.pid");
                IPCWorker.Log.DebugFormat("about to read process {0} exit code from file {1}", process.Id, exitCodeOutputFilename);
                if (File.Exists(exitCodeOutputFilename))
                {
                    IPCWorker.Log.Debug("exit code file exist");
                    using (var reader = new StreamReader(exitCodeOutputFilename))
                    {
                        var readExitCode = reader.ReadLine();
                        if (int.TryParse(readExitCode, out exitCode))
                        {
                            IPCWorker.Log.DebugFormat("Read exit code {0} for process {1} from file {2}", exitCode, process.Id, exitCodeOutputFilename);
                        }
                        else
                        {
                            // If the first line is not an integer, the real process exit code is
                            // used instead.
                            exitCode = process.ExitCode;
                            IPCWorker.Log.Warn($"Unable to parse the exit code in file {exitCodeOutputFilename}. First line: {readExitCode}");
                        }
                    }
                    // The file is deleted after it is read, whether or not its content parsed.
                    File.Delete(exitCodeOutputFilename);
                }
                else
                {
                    IPCWorker.Log.Debug("exit code file does not exist");
                }
            }

            return exitCode;
        }

        private Exception HandleExitCode(int clientType, int exitCode)
        {
            // m_error holds the first error, timeout or kill marker recorded for this client, or
            // null.
            var errorMsg = this.m_error[clientType];

            // Compared by reference: a killed client produces no exception, whatever its exit
            // code.
            if (errorMsg == KilledStatusReportMsg) return null; // Killed - no exception

            // Without a recorded error the message is empty, so the exceptions below carry no
            // text.
            var message = errorMsg?.Message ?? string.Empty;
            switch (exitCode)
            {
                case (int)ErrorCodes.S_OK:
                    return null;
                case -2:
                    return new InvalidArgumentException("No arguments.");
                case (int)ErrorCodes.E_ACCESSDENIED:
                    // Access-denied exit codes are reported as invalid arguments, carrying the
                    // recorded error's text.
                    return new InvalidArgumentException(message);
                case -3:
                    return new MissingRevitCoreEngineException(message);
                case (int)ErrorCodes.STATUS_DLL_NOT_FOUND:
                    return new MissingSeedRVTFileException(message);
                case (int)ErrorCodes.E_SERVICE_NOT_AVAILABLE:
                    return RequiredServiceNotAvailableException.FromMessage(message);
                default:
                    if (errorMsg != null)
                    {
                        ErrorCodes detailedExitCode = errorMsg.ErrorCode;
                        string errorCodeString = errorMsg["ErrorCode"];
                        // A textual ErrorCode property overrides the message's own code. If that
                        // text does not parse as an ErrorCodes name, the code becomes E_FAIL.
                        if (!string.IsNullOrEmpty(errorCodeString) && !Enum.TryParse(errorCodeString, out detailedExitCode)) { detailedExitCode = ErrorCodes.E_FAIL; } //Convert wasn't successful, failed with Generic failure
                        return new ConversionException(errorMsg.Message, detailedExitCode);
                    }
                    // With no recorded message, only the numeric exit code is reported, for
                    // example "Exit Code: 5".
                    return new ConversionException($"Exit Code: {exitCode}", ErrorCodes.E_FAIL);
            }
        }

        private static readonly ILog Log = LogManager.GetLogger(typeof(IPCWorker));

        // A special StatusReportMsg to represent killed client.
        private static readonly StatusReportMsg KilledStatusReportMsg = new StatusReportMsg();
    }
}
