/*
 * Creates a shared view of the active Revit view. startCollaborationHandler checks the document
 * and view on the main frame's dispatcher, shows a naming dialog, and on OK calls ShareViews,
 * which builds and runs a staged pipeline. The document is copied into a folder/main-file pair.
 * The extractor's string result is packaged into a collaboration file. UploadHelper sends that
 * file with retries and returns a viewer URL. The final callback then notifies, calls back into
 * JavaScript and deletes the temp folder. One CancellationTokenSource and one NotificationHelper
 * are shared by every stage of a run, and failing stages record analytics and rethrow.
 */
using Autodesk.Forge.SimpleShare.Client.Entities;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using CefSharp;
using SharedViews.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace SharedViews
{
    /// <summary>
    /// Uploads a packaged collaboration file and turns the service response into a viewer URL.
    /// </summary>
    internal class UploadHelper
    {
        public static async Task<string> UploadWithRetry(
           string collabortionFilePath,
           string displayName,
           CancellationTokenSource cancellationTokenSource)
        {
            // Runs Upload through RetryHelper, which is handed the same three arguments Upload
            // needs.
            return await RetryHelper.Retry<string, string, CancellationTokenSource, string>(Upload, collabortionFilePath, displayName, cancellationTokenSource, 2);
        }

        public async static Task<string> Upload(string collaborationFilePath, string displayName, CancellationTokenSource cancellationTokenSource)
        {
            try
            {
                // A new client is created for each call; the blocking SyncUpload runs on a pool
                // thread through Task.Run so the awaiting caller is not blocked while it runs.
                SimpleShareClient simpleShareClient = new SimpleShareClient();
                // This operation will cost LOTS of time.
                var uploadResponse =
                    await Task.Run(() => simpleShareClient.SyncUpload(collaborationFilePath, displayName, cancellationTokenSource));

                // Only a non-null response with a success status yields a URL; every other outcome
                // throws, so both the retry helper and the pipeline's upload stage see a failure.
                if (uploadResponse != null && uploadResponse.IsSuccessStatusCode)
                {
                    // get viwer url.
                    string viewerUrl = string.Empty;
                    // A short URL is requested for the share item's viewer id; if that request
                    // throws for any reason, the viewerUrl from the upload body is used, so the
                    // share still succeeds without the short link.
                    try
                    {
                        viewerUrl = await Task.Run(() => simpleShareClient.SyncGetTinyUrl(uploadResponse.Body.shareItem.ViewerId).Body);
                    }
                    catch
                    {
                        viewerUrl = uploadResponse.Body.viewerUrl;
                    }

                    Utility.LogJournal("Shared view was created successfully:" + viewerUrl);
                    return viewerUrl;
                }
                else
                {
                    // The null-conditional keeps logging working for a null response. A null
                    // response then throws a plain Exception, while a failed status throws
                    // HttpException with its code, which stepUpload uses to pick the message.
                    Utility.LogJournal("Shared views uploading failed. Http status code:" + uploadResponse?.StatusCode.ToString());
                    if (uploadResponse != null)
                    {
                        throw new HttpException(uploadResponse.StatusCode);
                    }
                    else
                    {
                        throw new Exception();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }

    public class SharedViewController
    {
        /// <summary>
        /// Assigned by Application once Revit is initialized; null before that.
        /// </summary>
        public UIApplication UIApp { get; internal set; }

        /// <summary>
        /// Frame whose Dispatcher marshals UI work for notifications, dialogs and navigation.
        /// </summary>
        public SharedViewsFrame MainFrame { get; set; }
        /// <summary>
        /// Context id handed to Revit contextual help from the extraction error notification.
        /// </summary>
        private const string ProcessFailWhatWillHappenLink = "HID_WHY_EXTRACTOR_FAILS";

        public SharedViewController() { }

        public void OnShutdown()
        {
            ExtractorHelper.OnShutdown();
        }

        /// <summary>
        /// Returns quietly when there is no active UI document or when the document has never been
        /// saved (empty PathName).
        /// </summary>
        public void ShareViews(string displayName, IList<ElementId> view3dIds, IList<ElementId> view2dIds, IJavascriptCallback startCollaborationCallback)
        {
            if (UIApp == null || UIApp.ActiveUIDocument == null)
            {
                return;
            }

            var document = UIApp.ActiveUIDocument.Document;
            if (document.PathName == string.Empty)
            {
                // Excluding new project/family, since share links is for published model only.
                return;
            }

            // View counts are recorded before the pipeline starts, so they are collected even when
            // a later stage fails.
            SharedViewsAdpAnalytics.Instance.CollectViewTypeNum(document, view3dIds, view2dIds);

            // Define whole process that is for generating shareToken
            TPLPipeline<Document, Tuple<string, string>> pipeLineForCreateSharedView = CreatePipeline(
                document,
                displayName,
                view3dIds,
                view2dIds,
                startCollaborationCallback);

            // Run whole process
            pipeLineForCreateSharedView?.Execute(document);
        }

        /// <summary>
        /// Builds the pipeline without starting it. Each stage lambda captures the document,
        /// display name, view id lists, and the single token source and notification helper created
        /// here.
        /// </summary>
        private TPLPipeline<Document, Tuple<string, string>> CreatePipeline(
            Document document,
            string displayName,
            IList<ElementId> view3dIds,
            IList<ElementId> view2dIds,
            IJavascriptCallback startCollaborationCallback)
        {
            var cancellationTokenSource = new CancellationTokenSource();
            // MainFrame must already be set, because its Dispatcher is handed to the notification
            // helper.
            var notificationHelper = new NotificationHelper(displayName, MainFrame.Dispatcher, cancellationTokenSource);

            // Stage one uses the captured document rather than its doc argument and returns
            // DocManager's pair of output folder and main file.
            Func<Document, Tuple<string, string>> stepCopyFile = doc =>
            {
                try
                {
                    notificationHelper.NotifyInProcessing(ProcessingStage.CopyToTempFolder);
                    return DocManager.PrepareDataFiles(document);
                }
                catch (Exception e)
                {
                    SharedViewsAdpAnalytics.Instance.CollectCopyFileException(e.Message);
                    throw e;
                }
            };

            // Stage two. The help links are rebuilt for each run and attached to every extraction
            // error notification.
            Func<Tuple<string, string>, Task<string>> stepExtractor = async (Tuple<string, string> outputFolderAndMainFile) =>
            {
                var processErrorHyperLinkDatasOnRevic22 = new List<HyperLinkData>()
                {
                    new HyperLinkData(Resources.ContactSupport, () =>
                    {
                        Autodesk.Revit.UI.ContextualHelp contextHelp = new Autodesk.Revit.UI.ContextualHelp(Autodesk.Revit.UI.ContextualHelpType.Url,Utility.GetContactSupportUrl(document));
                        contextHelp.Launch();
                    }),
                    new HyperLinkData(Resources.WhyProcessFail, () =>
                    {
                        Autodesk.Revit.UI.ContextualHelp contextHelp = new Autodesk.Revit.UI.ContextualHelp(Autodesk.Revit.UI.ContextualHelpType.ContextId, ProcessFailWhatWillHappenLink);
                        contextHelp.Launch();
                    })
                };

                notificationHelper.NotifyInProcessing(ProcessingStage.ExtractData);

                try
                {
                    var journalDirectory = string.Empty;
                    // Failing to read the journal path is only logged; extraction continues with
                    // an empty directory string.
                    try
                    {
                        // Get directory for revit recording journal file.
                        journalDirectory = Path.GetDirectoryName(UIApp.Application.RecordingJournalFilename);
                    }
                    catch (Exception e)
                    {
                        Utility.LogJournal("Shared View get journal directory error:" + e.Message);
                    }

                    var extractDataResultJsonFile =
                        await ExtractorHelper.ExtractData(
                            outputFolderAndMainFile.Item1,
                            outputFolderAndMainFile.Item2,
                            view3dIds,
                            view2dIds,
                            cancellationTokenSource.Token,
                            journalDirectory);

                    return extractDataResultJsonFile;
                }
                catch (OperationCanceledException e)
                {
                    // Cancellation is rethrown without a notification or analytics, so a user
                    // cancel is not reported as an error.
                    throw e;
                }
                catch (ExtractInternalException e)
                {
                    // Extractor-specific failures show instruction text, while any other exception
                    // shows generic text; both attach the help links and record analytics before
                    // rethrowing.
                    notificationHelper.NotifyError(Resources.ExtractErrorInstruct, Resources.ProcessError, processErrorHyperLinkDatasOnRevic22);
                    SharedViewsAdpAnalytics.Instance.CollectExtractException(e.Message);

                    throw e;
                }
                catch (Exception e)
                {
                    notificationHelper.NotifyError(Resources.UnexpectedError, Resources.ProcessError, processErrorHyperLinkDatasOnRevic22);
                    SharedViewsAdpAnalytics.Instance.CollectExtractException(e.Message);

                    throw e;
                }
            };

            Func<string, string> stepPackaging = outputFolder =>
            {
                try
                {
                    // Stage three: packages the extraction result under the display name and
                    // returns the collaboration file path.
                    return SimpleShareDataWrapper.GenerateCollaborationFile(outputFolder, displayName);
                }
                catch (Exception e)
                {
                    SharedViewsAdpAnalytics.Instance.CollectPackageException(e.Message);
                    throw e;
                }
            };

            // Stage four returns the viewer URL together with the collaboration file path, so the
            // final callback can report the link and also find the temp folder.
            Func<string, Task<Tuple<string, string>>> stepUpload = async (string collaborationFilePath) =>
            {
                notificationHelper.NotifyInProcessing(ProcessingStage.Upload);

                try
                {
                    // Start upload
                    var uploadedItemUrl =
                        await UploadHelper.UploadWithRetry(collaborationFilePath, displayName, cancellationTokenSource);

                    return Tuple.Create(uploadedItemUrl, collaborationFilePath);
                }
                catch (TaskCanceledException e)
                {
                    // Cancellation passes through silently here as well.
                    throw e;
                }
                catch (HttpException e)
                {
                    // A 503 status shows the service-unavailable message and any other status
                    // shows the generic one; analytics receive the status code name.
                    if (e.HttpStatusCode == HttpStatusCode.ServiceUnavailable)
                    {
                        notificationHelper.NotifyError(Resources.ServiceUnavailable, string.Empty, cancelLink: null);
                    }
                    else
                    {
                        notificationHelper.NotifyError(Resources.UnexpectedError, string.Empty, cancelLink: null);
                    }

                    SharedViewsAdpAnalytics.Instance.CollectUploadException(e.HttpStatusCode.ToString());
                    throw e;
                }
                catch (Exception e)
                {
                    // For non-HTTP failures, connectivity is checked so that an offline user gets
                    // a distinct message and analytics entry.
                    var hasConnection = Utility.IsConnectionAvailable();
                    if (!hasConnection)
                    {
                        SharedViewsAdpAnalytics.Instance.CollectUploadException(SharedViewsAdpAnalytics.ErrorStrings.NoInternetConnection);
                        notificationHelper.NotifyError(Resources.NoInternetConnection, string.Empty, cancelLink: null);
                    }
                    else
                    {
                        SharedViewsAdpAnalytics.Instance.CollectUploadException(e.Message);
                        notificationHelper.NotifyError(Resources.UnexpectedError, string.Empty, cancelLink: null);
                    }

                    throw e;
                }
            };
            // Final callback, reached only with the upload result; it notifies with the URL,
            // signals the page through the JavaScript callback with true, and then clears temp
            // output.
            Action<Tuple<string, string>> stepClearEnv = (Tuple<string, string> urlAndFilePath) =>
            {
                var url = urlAndFilePath.Item1;
                var collaborationFilePath = urlAndFilePath.Item2;

                notificationHelper.NotifyCompleted(url);

                // url is the result of createShareView
                startCollaborationCallback.ExecuteAsync(true);

                // Clear temp folder
                if (!Utility.ShouldReserveIntermediateOutput())
                {
                    // Deletes the whole directory holding the collaboration file, not only the
                    // file, unless intermediate output is to be kept.
                    var folder = Path.GetDirectoryName(collaborationFilePath);
                    DocManager.SafeDeleteFolder(folder);
                }
            };

            var pipeLine = new TPLPipeline<Document, Tuple<string, string>>();
            // Order matters because each output feeds the next input: Document, then the
            // folder/file tuple, then a string, then the package path, then the URL/path tuple.
            pipeLine.AddStep(stepCopyFile)
                    .AddStepAsync(stepExtractor)
                    .AddStep(stepPackaging)
                    .AddStepAsync(stepUpload)
                    .SetResultCallback(stepClearEnv);

            return pipeLine;
        }

        // This should be executed in init UI thread
        public void startCollaborationHandler(IJavascriptCallback startCollaborationCallback)
        {
            // The click is recorded before any check, so rejected attempts are counted too.
            SharedViewsAdpAnalytics.Instance.CollectClickNewSharedViewButton();

            // The work is queued on the frame's dispatcher without waiting for it; if MainFrame is
            // null, nothing runs at all.
            MainFrame?.Dispatcher.BeginInvoke(new Action(() =>
            {
                Document document = UIApp.ActiveUIDocument?.Document;

                // document is null if exiting blank project.
                if (document == null)
                {
                    Utility.LogJournal("SharedView startCollaborationHandler document is null");
                    return;
                }

                // Checks run in order: a shareable printable view, a saved file, no Revit Server
                // central or link, and no running extractor. The first one that fails shows its
                // dialog and stops.
                View activeView = UIApp.ActiveUIDocument.ActiveGraphicalView;

                // Show dialog when the active view cannot be shared.
                if (activeView == null || !activeView.CanBePrinted)
                {
                    showSharedViewErrorDialog(
                        "viewNotSupported.png",
                        Resources.UnableCreateTxt,
                        Resources.ViewNotSupported,
                        "NotSupportedViewErrorDialog");
                    return;
                }

                // Show warning dialog if the active doc is not saved yet.
                if (!Utility.CheckFileSave(document))
                {
                    TaskDialog savedWarningDialog = new TaskDialog(Resources.SaveDialogTitle)
                    {
                        MainInstruction = Resources.SaveDialogContent,
                        TitleAutoPrefix = false,
                        CommonButtons = TaskDialogCommonButtons.Close,
                        MainIcon = TaskDialogIcon.TaskDialogIconWarning
                    };
                    savedWarningDialog.Show();
                    return;
                }


                // Documents that are Revit Server central files, or that link files from a Revit
                // Server, are rejected.
                if (DocManager.IsRevitServerCentralFile(document) ||
                    DocManager.HasLinkFileFromRevitServer(document))
                {
                    showSharedViewErrorDialog(
                        "unableCreateShareViewCentralFile.png",
                        Resources.UnableCreateTxt,
                        Resources.NotSupportCentralFileAndLink,
                        "NotSupportedFileErrorDialog");
                    return;
                }

                // Check whether the extractor has been started. If yes, show msg and return.
                if (!ExtractorHelper.CheckNoExtractorRunning())
                {
                    showSharedViewErrorDialog(
                        "unableCreateShareViewBeingCreated.png",
                        Resources.UnableCreateTxt,
                        Resources.AnotherShareIsCreateTxt,
                        "ExtractNotFinishedErrorDialog");
                    return;
                }

                // Exactly one id, the active view's, goes into one of the two lists, depending on
                // Is3dView.
                IList<ElementId> view3dIds = new List<ElementId>();
                IList<ElementId> view2dIds = new List<ElementId>();
                if (Utility.Is3dView(UIApp))
                {
                    view3dIds.Add(UIApp.ActiveUIDocument.ActiveView.Id);
                }
                else
                {
                    view2dIds.Add(UIApp.ActiveUIDocument.ActiveView.Id);
                }

                CreateSharedViewDialog dialog = new CreateSharedViewDialog(UIApp);

                // Sharing happens only if the dialog raises onOKEvent, and it uses the name read
                // from the dialog at that moment.
                dialog.onOKEvent += () =>
                {
                    ShareViews(dialog.GetInputName(), view3dIds, view2dIds, startCollaborationCallback);
                };

                // Modal, so this dispatcher callback blocks until the dialog closes.
                dialog.ShowDialog();

            }));
        }

        /// <summary>
        /// Navigate to SharedViews thru SharedViews manage ui.
        /// </summary>
        public void LoadSharedViewsUrl()
        {
            // Invoke is synchronous, so the caller waits until the frame has started navigating;
            // with no MainFrame it does nothing.
            MainFrame?.Dispatcher.Invoke(new System.Action(MainFrame.LoadSharedViewsUrl));
        }

        /// <summary>
        /// Builds a modal error dialog; the icon is resolved under ../Resources/ and dialogName
        /// becomes the dialog's Name.
        /// </summary>
        private void showSharedViewErrorDialog(string iconPath, string header, string description, string dialogName = "")
        {
            var errorDialog = new SharedViewErrorDialog(UIApp, "");
            errorDialog.IconPath = "../Resources/" + iconPath;
            errorDialog.Header = header;
            errorDialog.Description = description;
            errorDialog.Name = dialogName;
            errorDialog.ShowDialog();
        }
    }
}
