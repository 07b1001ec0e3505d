/*
 * A Revit settings dialog that is parented to Revit's main window. It binds its controls to a
 * RevisionsOnSheetSettingsBinding built from the document and the sheets, and commits that binding
 * on OK. Pressing Space on a list row finds the row's named checkbox in the visual tree and
 * toggles it. A checkbox change is copied to every selected revision row. The tooltip handlers
 * share one cancellation source: opening reveals the tooltip panel's third child after two
 * seconds, and closing cancels that wait and hides the child again.
 */
namespace RevisionsOnSheetUI.Settings
{
    using RevisionsOnSheetUI.Properties;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.Exceptions;
    using Autodesk.Revit.UI;

    /// <summary>
    /// Revisions on Sheet Settings Dialog
    /// </summary>
    public partial class RevisionsOnSheetSettingsDialog : SettingsDialog
    {
        /// <summary>
        /// Revisions on Sheet Settings Binding containing data for the Revisions on Sheet Settings Dialog
        /// </summary>
        RevisionsOnSheetSettingsBinding m_settings;

        /// <summary>
        /// Replaced on every tooltip opening, so Closed_Tooltip cancels only the most recent
        /// pending delay.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Revisions on Sheet Settings Constructor
        /// </summary>
        /// <param name="doc">Current Document</param>
        /// <param name="sheets">Selected Sheets Lit</param>
        public RevisionsOnSheetSettingsDialog(Document doc, List<ViewSheet> sheets) : base(doc)
        {
            //Must call InitializeComponent first
            InitializeComponent();

            var uiApp = new UIApplication(doc.Application);
            // Hands Revit's main window handle to SetParent so the dialog is tied to the Revit
            // window.
            SetParent(uiApp.MainWindowHandle);

            m_settings = new RevisionsOnSheetSettingsBinding(doc, sheets);
            // Set after InitializeComponent so that the XAML bindings resolve against the settings
            // object.
            DataContext = m_settings;
        }

        /// <summary>
        /// Display an alert (task dialog wrapping) with details (for now)
        /// </summary>
        /// <param name="errorMsg"></param>
        /// <param name="msgDetails"></param>
        private void DisplayError(string errorMsg, string msgDetails)
        {
            TaskDialog dialog = new TaskDialog(Properties.Resources.StringRevit);
            dialog.MainInstruction = errorMsg;
            dialog.TitleAutoPrefix = false;
            // Details are optional. OK_Click passes null, so only the main instruction is shown.
            if (!string.IsNullOrEmpty(msgDetails))
            {
                dialog.MainContent = msgDetails;
            }
            dialog.Show();
        }

        /// <summary>
        /// Validates the dialog data before saving
        /// </summary>
        private bool DoDataExchange()
        {
            return true;
        }

        /// <summary>
        /// OK button
        /// </summary>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // As shown, DoDataExchange returns true, so the flow goes straight to saving. A
                // false result would leave the dialog open without saving.
                if (DoDataExchange() == false)
                    return;
                // If SaveChanges throws a Revit ApplicationException, Close is skipped and the
                // dialog stays open with the message shown. Other exception types are not caught
                // here.
                m_settings.SaveChanges();
                Close();
            }
            catch (Autodesk.Revit.Exceptions.ApplicationException ex)
            {
                DisplayError(ex.Message, null);
            }
        }

        /// <summary>
        /// Help link: the dialog's contextual help, as F1 gives it
        /// </summary>
        private void OnHelpClick(object sender, RoutedEventArgs e)
        {
            OnContextHelp();
        }

        /// <summary>
        /// Cancel button
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ListViewItem_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Space is acted on. Other keys pass through unhandled to the ListView.
            if (e.Key != Key.Space)
            {
                return;
            }

            CheckBox spaceKeyPressedCheckbox = FindListViewItemCheckbox(sender as ListViewItem);
            if (spaceKeyPressedCheckbox == null)
            {
                return;
            }

            if (!spaceKeyPressedCheckbox.IsEnabled)
            {
                return; // do not act on disabled checkboxes, as pressing space should have no impact.
            }

            // activate the checkbox under the selected list item, simulating a click.
            bool checkState = spaceKeyPressedCheckbox.IsChecked ?? false;
            spaceKeyPressedCheckbox.Focus();
            spaceKeyPressedCheckbox.IsChecked = !checkState;
            e.Handled = true; // prevent further event handling
        }

        private CheckBox FindListViewItemCheckbox(ListViewItem item)
        {
            if (null == item)
            {
                return null;
            }

            // "CheckControl" must match the checkbox name in the item template. If it does not,
            // null comes back and Space does nothing.
            CheckBox cBox = FindControl<CheckBox>(item, "CheckControl");

            return cBox;
        }

        /// <summary>
        /// Searches depth-first and checks root before its children in order. Returns the first T
        /// whose Name equals name. Returns null when root is null, name is null or empty, or
        /// nothing matches.
        /// </summary>
        private T FindControl<T>(DependencyObject root, string name) where T : Control
        {
            if (null == root)
            {
                return null;
            }
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            T result = root as T;
            if (null != result)
            {
                if (name.Equals(result.Name))
                {
                    return result;
                }
            }

            // Walks visual children only, so controls that are not yet in the visual tree are not
            // found.
            int childrenCount = VisualTreeHelper.GetChildrenCount(root);
            for (int i = 0; i < childrenCount; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(root, i);
                var foundControl = FindControl<T>(child, name);
                if (null != foundControl)
                {
                    return foundControl;
                }
            }

            return null;
        }

        private void CheckControl_CheckChanged(object sender, RoutedEventArgs e)
        {
            var senderControl = sender as CheckBox;

            if (senderControl == null)
                return;

            // When the toggled row is part of the selection, its new state is applied to every
            // selected row. Otherwise the selection is cleared.
            if (RevisionList.SelectedItems.Contains(senderControl.DataContext))
            {
                var newState = senderControl.IsChecked;
                foreach (RevisionWrapper rw in RevisionList.SelectedItems)
                {
                    // Rows that cannot be added manually are skipped, and their state stays
                    // unchanged.
                    if (rw.CanManuallyAddRevision)
                    {
                        // Null and false map the same way: rows whose clouds force the
                        // indeterminate state become null, and the others become false. For
                        // example, unchecking a selection that holds one such row sets that row to
                        // null and the rest to false.
                        if (newState == null)
                        {
                            if (rw.CloudsForceIndeterminate)
                            {
                                rw.IsRevisionOnSheet = null;
                            }
                            else
                            {
                                rw.IsRevisionOnSheet = false;
                            }
                        }
                        else if (newState == false)
                        {
                            if (rw.CloudsForceIndeterminate)
                            {
                                rw.IsRevisionOnSheet = null;
                            }
                            else
                            {
                                rw.IsRevisionOnSheet = false;
                            }
                        }
                        else
                        {
                            // third possibility, newState == true
                            rw.IsRevisionOnSheet = newState;
                        }
                    }
                }
            }
            else
                RevisionList.SelectedItems.Clear();
        }

        private async void Opened_Tooltip(object sender, RoutedEventArgs e)
        {
            var toolTip = sender as ToolTip;
            if (toolTip == null)
                return;

            var ttc = toolTip.Content as StackPanel;
            if (ttc == null)
                return;

            try
            {
                cancellationTokenSource = new CancellationTokenSource();

                // Waits 2000 ms. A cancel from Closed_Tooltip raises TaskCanceledException, which
                // is caught below, so the hidden part is never revealed.
                await System.Threading.Tasks.Task.Delay(2000, cancellationTokenSource.Token);

                // Expects the StackPanel to have at least three children. Index 2 is the third
                // child.
                ttc.Children[2].Visibility = Visibility.Visible;
                toolTip.Content = ttc;
            }
            catch (System.Threading.Tasks.TaskCanceledException)
            {
                //nothing needed here
            }

        }

        private void Closed_Tooltip(object sender, RoutedEventArgs e)
        {
            // With no tooltip opened yet, there is no delay to cancel and nothing to hide.
            if (cancellationTokenSource == null)
                return;

            cancellationTokenSource.Cancel();

            var toolTip = sender as ToolTip;
            if (toolTip == null)
                return;

            var ttc = toolTip.Content as StackPanel;
            if (ttc == null)
                return;

            // Collapses the child again so that the next opening starts hidden and waits another
            // two seconds.
            ttc.Children[2].Visibility = Visibility.Collapsed;
            toolTip.Content = ttc;
        }
    }
}
