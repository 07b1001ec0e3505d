using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System.Windows.Interop;


namespace SiteLinker
{
    public partial class SiteConvertDlg : Window
    {
        public SiteConvertDlg(Autodesk.Revit.DB.Document doc)
        {
            InitializeComponent();
            this.Initialize(doc);
        }

        private void Initialize(Autodesk.Revit.DB.Document doc)
        {
            mdoc = doc;

            this.mWindowHelper = new System.Windows.Interop.WindowInteropHelper(this);
            Autodesk.Revit.UI.UIApplication revitUIApp = new Autodesk.Revit.UI.UIApplication(doc.Application);
            // Owning the dialog by the Revit main window gives CenterOwner a window to center on
            // and keeps the dialog above it.
            this.mWindowHelper.Owner = revitUIApp.MainWindowHandle;

            // By default to disable the button Save.
            mButtonSave.IsEnabled = false;

            // No site is clicked yet, so the preview starts with the placeholder.
            LastClickedSiteView = null;
            LastClickedSiteName = string.Empty;

            mselectedItems.Clear();

            // Preview views are created in the document while the dialog is open, so cleanup is
            // tied to Closed. It runs for OK, Cancel and the close box.
            Closed += SiteConvertDlg_Closed;
        }

        private void SiteConvertDlg_Closed(object sender, EventArgs e)
        {
            // Clear preview firstly, to ensure none preview view still in the link doc!
            this.LastClickedSiteView = null;
            // The preview control displays one of the views deleted below, so it is disposed
            // before the transaction runs.
            this.DisposePreviewControl();

            using (Transaction transToClearPreview = new Transaction(this.mdoc, SiteLinkerResources.ClearPreview))
            {
                if (transToClearPreview.Start() == TransactionStatus.Started)
                {
                    // Delete every preview view that was created for the listed sites.
                    foreach (ExportSiteListItemData listItemData in mListViewOption.Items)
                    {
                        if (listItemData != null && listItemData.View != null)
                        {
                            // Only items that were clicked have a View; the others are skipped.
                            mdoc.Delete(listItemData.View.Id);
                        }
                    }
                }

                transToClearPreview.Commit();
            }

            // The document reference is released once the dialog closes. Handlers that use mdoc
            // are not expected to run after this.
            mdoc = null;

            // Reset the number of checked list for next arise, since here will always create new ListView items.
            mCheckedSurfaceNum = 0;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            List<Element> lstSites = SiteExportApp.GetSiteElementInCurrentDoc(this.mdoc);

             foreach (Element site in lstSites)
            {
                ExportSiteListItemData listItemData = new ExportSiteListItemData();

                listItemData.Id       = site.Id;
                String   strSiteName       = null;
                Parameter siteNameParam   = site.get_Parameter(BuiltInParameter.DATUM_TEXT);
                if (null != siteNameParam && siteNameParam.HasValue)
                {
                    strSiteName = siteNameParam.AsString();
                }

                // A missing parameter, a parameter with no value and an empty name all show the
                // same fallback text.
                if (string.IsNullOrEmpty(strSiteName))
                {
                    strSiteName = SiteLinkerResources.NotApplicable;
                }

                listItemData.SiteName = strSiteName;
                // Every site starts unchecked, which matches the Save button being disabled in
                // Initialize.
                listItemData.Included = false;

                mListViewOption.Items.Add(listItemData);
            }
        }

        private void mListViewOptionCheckBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            if (null == checkBox)
            {
                return;
            }

            if (checkBox.IsChecked == true)
            {
                mButtonSave.IsEnabled = true;
                // The counter tracks ticked boxes. Save is enabled on the first tick and disabled
                // when the count returns to 0.
                mCheckedSurfaceNum++;
            }
            else
            {
                mCheckedSurfaceNum--;

                if (mCheckedSurfaceNum == 0)
                {
                    mButtonSave.IsEnabled = false;
                }
            }

            // Clicking any checkbox enables Preview, whether it was ticked or unticked.
            mButtonPreview.IsEnabled = true;
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox checkbox = sender as CheckBox;
            if (null == checkbox)
            {
                return;
            }

            
            foreach(ExportSiteListItemData listItemData in mListViewOption.Items)
            {

                // The checkbox's DataContext is bound to the item's Id, so this finds the row that
                // owns the box.
                if (listItemData.Id == (checkbox.DataContext as ElementId))
                {
                    //Set the checkBox status of list item.
                    listItemData.Included = true;
                    // Selecting the row raises SelectionChanged, which builds the preview view for
                    // the ticked site.
                    mListViewOption.SelectedItem = listItemData;
                }
            }

        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox checkbox = sender as CheckBox;
            if (null == checkbox)
            {
                return;
            }


            foreach (ExportSiteListItemData listItemData in mListViewOption.Items)
            {

                if (listItemData.Id == (checkbox.DataContext as ElementId))
                {
                    //Set the checkBox status of list item.
                    listItemData.Included = false;
                    mListViewOption.SelectedItem = listItemData;
                }
            }
        }

        private void mButtonSave_Click(object sender, RoutedEventArgs e)
        {
            foreach (ExportSiteListItemData item in mListViewOption.Items)
            {
                if (item.Included)
                {
                    // Elements are added in list order. Only ticked items are added; if none are
                    // ticked, the list stays empty.
                    mselectedItems.Add(mdoc.GetElement(item.Id));
                }
            }

            // Setting DialogResult closes the dialog, which then runs the cleanup in
            // SiteConvertDlg_Closed.
            DialogResult = true;
        }

        private void mButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void mListViewOption_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ExportSiteListItemData seletedItem = mListViewOption.SelectedItem as ExportSiteListItemData;
            if(null != seletedItem)
            {
                this.mButtonPreview.IsEnabled = true;

                // Create the preview view only once for each item.
                if (null == seletedItem.View)
                {
                    using (Transaction transactionCreatePreview = new Transaction(mdoc, SiteLinkerResources.CreatePreview))
                    {
                        if (transactionCreatePreview.Start() == TransactionStatus.Started)
                        {
                            // Get the first usable 3D view family type.
                            IEnumerable<ViewFamilyType> theViewFamilyType =
                                from viewtype in new FilteredElementCollector(mdoc).OfClass(typeof(ViewFamilyType)) 
                                                                          let type = viewtype as ViewFamilyType 
                                where type.ViewFamily == ViewFamily.ThreeDimensional                                                                
                                                                        select type;

                            // First() throws if the model has no 3D view family type.
                            View3D newView3d = View3D.CreateIsometric(mdoc, theViewFamilyType.First().Id);
                            if (null != newView3d)
                            {
                                // Isolation is applied first in temporary form, and the next call
                                // turns it into permanent hiding. The new view then shows only
                                // this site.
                                newView3d.IsolateElementTemporary(seletedItem.Id);

                                // Make the temporary isolation permanent in the preview view.
                                newView3d.ConvertTemporaryHideIsolateToPermanent();
                                transactionCreatePreview.Commit();

                                // The view is stored only after the commit succeeds, so each item
                                // gets at most one preview view, which is reused on later
                                // selections.
                                seletedItem.View = newView3d;
                            }
                            else
                            {
                                // If here don't rollback, maybe it will lead to exception when transaction dispose, due to can't rollback when commit failed.
                                transactionCreatePreview.RollBack();
                            }
                        }
                    }
                }

                // Records which site was clicked last, so that turning the preview on later shows
                // it. A null View leads to the no-preview placeholder.
                this.LastClickedSiteView = seletedItem.View;
                this.LastClickedSiteName = seletedItem.SiteName;
                UpdatePreviewContent(this.LastClickedSiteView);
            }
        }

        private void mListViewOption_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Marking the wheel event handled means the mouse wheel never scrolls the list.
            e.Handled = true;
        }

        private void mButtonPreview_Click(object sender, RoutedEventArgs e)
        {
            if(this.IsPreviewStatusOn == true)
            {
                this.TurnOffPreview();
            }
            else
            {
                this.TurnOnPreview();
            }
        }

        private void hyperlinkForCovertTopoHelp_Click(object sender, RoutedEventArgs e)
        {
            Autodesk.Revit.UI.ContextualHelp help = new Autodesk.Revit.UI.ContextualHelp(ContextualHelpType.ChmFile, "HID_FILE_TOPOSURFACE_CONVERT_TO_LINK "); 
            if (null != help)
            {
                help.Launch();
            }
        }

        private bool IsPreviewStatusOn
        {
            get
            {
                // The panel is either Visible or Collapsed, so visibility alone tells whether the
                // preview is on.
                return this.PreviewPanel.Visibility == Visibility.Visible;
            }
        }

        private void TurnOnPreview()
        {
            TogglePreview(true);

            // Update the preview content through the dispatcher after the layout has changed.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                         (System.Action)delegate
                                         {
                                             UpdatePreviewContent(LastClickedSiteView);
                                         });
        }

        private void TurnOffPreview()
        {
            TogglePreview(false);
        }

        // Turn on/off the preview
        private void TogglePreview(bool turnOn)
        {
            string buttonText = turnOn ? SiteLinkerResources.PreviewStatusOn : SiteLinkerResources.PreviewStatusOff;
            this.mButtonPreview.Content = buttonText;

            // This handle is unused; it only ensures the window handle exists.
            System.Windows.Interop.WindowInteropHelper helperWindow = new WindowInteropHelper(this);
            IntPtr handleWin = helperWindow.Handle;

            if (turnOn && !IsPreviewStatusOn)
            {
                this.PreviewPanel.Visibility = Visibility.Visible;
                // Force a layout pass so the panel's ActualWidth is measured; a panel that was
                // just collapsed still reports 0.
                this.PreviewPanel.UpdateLayout();
                // Shift the window left by the panel width so the list stays where it was on
                // screen while the panel opens on the left. With a 320-wide panel, Left 500
                // becomes 180 and Width 420 becomes 740.
                this.mWindow.Left -= this.PreviewPanel.ActualWidth;

                this.mWindow.Width += this.PreviewPanel.ActualWidth;
                this.mWindow.MinWidth += this.PreviewPanel.ActualWidth;
            }
            else if (!turnOn && IsPreviewStatusOn)
            {
                // Read the width before collapsing, because ActualWidth drops to 0 once the panel
                // is collapsed, and the window would then not shrink back.
                double originalWidth = PreviewPanel.ActualWidth;
                this.PreviewPanel.Visibility = Visibility.Collapsed;

                this.mWindow.Left += originalWidth;
                // MinWidth is lowered before Width so Width is never pushed below a MinWidth that
                // still includes the panel.
                this.mWindow.MinWidth -= (originalWidth);
                this.mWindow.Width -= (originalWidth);
            }
        }

        private void TurnOffPreviewUI()
        {
            SetPreviewHintText(SiteLinkerResources.Label_NoPreview);
            this.mWindowsFormsHost.Visibility = Visibility.Hidden;
            this.mLabelNoPreviewHint.Visibility = Visibility.Visible;
            this.mImageNoPreview.Visibility = Visibility.Visible;
            this.mRectangleNoPreview.Visibility = Visibility.Visible;
        }

        private void TurnOnPreviewUI(string previewName)
        {
            string strHint = string.Format(SiteLinkerResources.Label_PreviewTemplate, previewName);
            SetPreviewHintText(strHint);
            this.mWindowsFormsHost.Visibility = Visibility.Visible;
            this.mLabelNoPreviewHint.Visibility = Visibility.Hidden;
            this.mImageNoPreview.Visibility = Visibility.Hidden;
            this.mRectangleNoPreview.Visibility = Visibility.Hidden;
        }

        private void UpdatePreviewContent(View view)
        {
            // A null view clears any shown control and displays the placeholder.
            if (null == view)
            {
                // Delete previous Preview control if have.
                DisposePreviewControl();

                TurnOffPreviewUI();
                this.CurrentView = view;
                return;
            }

            bool blIsReselectSameView = false;
            // CurrentView is set even while the preview panel is hidden, so the same view can
            // arrive again without having been shown. This flag lets that case build the control
            // rather than being skipped as unchanged.
            if (view == this.CurrentView && (LastShownView != CurrentView))
            {
                blIsReselectSameView = true;
            }

            // for 3D view , a "ArgumentException" will rise if "CanBePrinted" is false, so must take this factor into codes.
            if (view.CanBePrinted && ((CurrentView != view) || blIsReselectSameView))
            {
                // When the panel is hidden, only CurrentView is updated. LastShownView then
                // differs from it, and a later TurnOnPreview shows this view.
                if (IsPreviewStatusOn)
                {
                    DisposePreviewControl();

                    // The host's Child is cleared before the new control is created, so the
                    // disposed control is no longer hosted.
                    this.mPreviewContent.Child = null;
                    var previewControl = new PreviewControl(this.mdoc, view.Id);

                    try
                    {
                        // ZoomToFit can throw for views that are not ready to display.
                        previewControl.UIView.ZoomToFit();
                    }
                    catch (Exception)
                    {
                        // A failed zoom does not prevent showing the preview.
                    }

                    this.mPreviewContent.Visible = true;
                    this.mPreviewContent.Child = previewControl;
                    this.LastShownView = view;

                    TurnOnPreviewUI(LastClickedSiteName);
                }

                this.CurrentView = view;
            }
        }

        private void SetPreviewHintText(string previewHint)
        {
            this.mLabelPreviewHint.Text = previewHint;
            // Also refresh the tooltip in case there's a wrap of long text.
            TextBlock tooltip = new TextBlock();
            tooltip.Text = previewHint;
            // Wrapping text in the tooltip lets the full name show when the label trims it with an
            // ellipsis.
            tooltip.TextWrapping = TextWrapping.Wrap;
            this.mLabelPreviewHint.ToolTip = tooltip;
        }

        /// <summary>
        /// Dispose current preview control if exist. Note that it's not possible to use a child 
        /// control to replace the old one on the same thread.
        /// Related APIs note:
        ///To avoid overdraw and obstruction when using a HwndSource within a WPF 
        ///application, change the Visibility property to Hidden, and then add and remove your 
        ///content without changing its Child property. 
        ///This usage pattern only works when your hwnd presentation content lives on the same 
        ///thread as your WPF content.
        /// </summary>
        private void DisposePreviewControl()
        {
            PreviewControl preControl = this.mPreviewContent.Child as PreviewControl;
            if (null != preControl)
            {
                // The host and control are hidden before disposing, following the pattern in the
                // summary above, so the old native window does not draw over the WPF content.
                mPreviewContent.Visible = false;
                preControl.Visibility = Visibility.Hidden;
                preControl.Dispose();
            }
        }

        /// <summary>
        /// Current preview 3D view for displaying.
        /// </summary>
        private View CurrentView
        {
            get;
            set;
        }

        /// <summary>
        /// 3D view of current clicked site. it maybe NULL value.
        /// </summary>
        private View LastClickedSiteView
        {
            get;
            set;
        }

        /// <summary>
        /// Possible shown previous view-maybe same as "CurrentView" property, maybe different value, specially when user quickly and repeat recheck same site three times, etc.
        /// </summary>
        private View LastShownView
        {
            get;
            set;
        }

        /// <summary>
        /// Name of "LastClickedSiteView" in UI.
        /// </summary>
        private string LastClickedSiteName
        {
            get;
            set;
        }

        WindowInteropHelper     mWindowHelper;
        public Document         mdoc;
        public List<Element>    mselectedItems = new List<Element>();

        /// <summary>
        /// Number of checked sites, used to enable or disable the Save button.
        /// </summary>
        int                     mCheckedSurfaceNum;

    }

}
