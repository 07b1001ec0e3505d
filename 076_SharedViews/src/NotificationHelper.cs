/*
 * Drives the notification popups for one shared view operation. Every public call posts its UI
 * work to the given Dispatcher with BeginInvoke, so it returns at once and does nothing if the
 * dispatcher is null. One progress dialog is created on first use and reused for each stage. Its
 * cancel button cancels the shared CancellationTokenSource. The completion and error paths close
 * that dialog and open their own window.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Threading;
using AddInJournalClient;

namespace SharedViews
{
    public class NotificationHelper
    {
        string m_displayName;

        InProcessingNotificationDialog m_inProgressNotificationDialog;
        Dispatcher m_dispatcher;
        CancellationTokenSource m_cancellationTokenSource;

        public NotificationHelper(string displayName, Dispatcher dispatcher, CancellationTokenSource tokenSource)
        {
            m_displayName = displayName;
            m_dispatcher = dispatcher;
            m_cancellationTokenSource = tokenSource;
        }

        public void NotifyInProcessing(ProcessingStage stage)
        {
            m_dispatcher?.BeginInvoke(new Action(() =>
            {
                // Created once; later stages only update its text and show it again.
                if(m_inProgressNotificationDialog == null)
                {
                    m_inProgressNotificationDialog = new InProcessingNotificationDialog();
                    m_inProgressNotificationDialog.onCancelEvent += () =>
                    {
                        m_cancellationTokenSource?.Cancel();
                    };
                }

                m_inProgressNotificationDialog.DisplayName = m_displayName;
                m_inProgressNotificationDialog.Description = GetDescription(stage);
                // Name receives the stage's enum name, such as ExtractData.
                m_inProgressNotificationDialog.Name = stage.ToString();
                m_inProgressNotificationDialog.Show();
            }));
        }

        public void NotifyCompleted(string viewUrl)
        {
            m_dispatcher?.BeginInvoke(new Action(() =>
            {
                // The completion window is opened inside a journal async event labelled with the
                // display name.
                JournalWriter.WriteAsyncEvent($"Show Complete Window of - {m_displayName}", () =>
                {
                    // Window.Close is used here, not the hiding overload, so the progress window
                    // is closed for good.
                    m_inProgressNotificationDialog?.Close();

                    var dialog = new CompletedNotificationDialog();
                    dialog.DisplayName = m_displayName;
                    dialog.ViewUrl = viewUrl;
                    dialog.Show();
                });
            }));
        }

        public void NotifyError(string description, string head="", List<HyperLinkData> linkDataList = null)
        {
            m_dispatcher?.BeginInvoke(new Action(() =>
                        {
                            m_inProgressNotificationDialog?.Close();

                            var dialog = new ErrorNotificationDialog();
                            dialog.Description = description;
                            dialog.Head = head;
                            dialog.setLinkDataList(linkDataList);
                            dialog.Show();
                        }));
        }

        /// <summary>
        /// A null link falls back to the overload without links; otherwise the link becomes a
        /// one-item list.
        /// </summary>
        public void NotifyError(string description, string head,  HyperLinkData cancelLink)
        {
            if(cancelLink == null)
            {
                NotifyError(description, head);
            }
            else
            {
                List<HyperLinkData> linkDataList = new List<HyperLinkData>(new HyperLinkData[] { cancelLink });
                NotifyError(description, head, linkDataList);
            }
        }

        public string GetDescription(ProcessingStage stage)
        {
            switch(stage)
            {
                case ProcessingStage.CopyToTempFolder:
                    return SharedViews.Properties.Resources.CopyToTempFolder;
                case ProcessingStage.ExtractData:
                    return SharedViews.Properties.Resources.ExtractingSharedView;
                case ProcessingStage.Upload:
                    return SharedViews.Properties.Resources.UploadingSharedView;
                // Stages without a resource string get an empty description.
                default:
                    return "";
            }
            
        }
    }
}
