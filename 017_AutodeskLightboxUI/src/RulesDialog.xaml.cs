/*
 * Shows one row per association, where the user ticks which rules apply to it, and writes the
 * chosen rule sets back onto the association objects. The constructor reads every rule from
 * Engine.RulesManager and builds an AssocItem per association. The row's name comes from the
 * external data server when bFromLocal is true, or from the local Revit element otherwise, and its
 * boxes are pre-ticked from the association's stored rules set. The checkbox handlers count how
 * many rows have no ticked rule and enable OK only when that count reaches zero. OKButton_Click
 * maps each row's ticks to an existing or newly added rules set and stores its id on the matching
 * association, pairing rows and associations by index.
 */
namespace Autodesk.LightboxUI
{
    #region Namespaces
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using Autodesk.CoordinationModelDB;
    using Autodesk.LightboxDB;
    using LightboxCore;
    using LightboxCore.Model;
    using LightboxCore.Repository;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interop;
    using System.Windows.Media;
    #endregion // Namespaces

    /// <summary>
    /// Interaction logic for RulesDialog.xaml
    /// </summary>
    public partial class RulesDialog : Window
    {
        /// <summary>
        /// Copy of the associations passed in. Row i of AssocList always describes _assocs[i], and
        /// OKButton_Click relies on that index pairing to write results back.
        /// </summary>
        private List<Association> _assocs = null;
        /// <summary>
        /// Starts equal to the association count, so every row counts as having no ticked rule.
        /// CheckBox_Checked and CheckBox_Unchecked move it as rows gain their first tick or lose
        /// their last one, and OK is enabled only at zero.
        /// </summary>
        private int _nAssocsNoRules = 0; // no of associations without any applicable rule

        /// <summary>
        /// Project id resolved once in the constructor and reused by OKButton_Click to reach the
        /// same rules-set repository.
        /// </summary>
        private string _strProjectId = null;

        /// <summary>
        /// Bound through DataContext = this. It stays null when the rules manager or its rule list
        /// is null, and stays empty when the rules-set repository is null.
        /// </summary>
        public ObservableCollection<AssocItem> AssocList { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ownerApp">UIApplication</param>
        /// <param name="assocs">The list of selected association objects</param>
        /// <param name="bFromLocal">If it is true, the association is from the local element; otherwise, from the physical element</param>
        public RulesDialog(UIApplication ownerApp, IEnumerable<Association> assocs, bool bFromLocal)               
        {
            // The owner is set before the window is built so the dialog is parented to Revit's
            // main window, or to this process's main window when no UIApplication is given.
            WindowInteropHelper helper = new WindowInteropHelper(this);
            helper.Owner = (ownerApp != null) ? ownerApp.MainWindowHandle : System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;

            InitializeComponent();
            
            // A negative Top after InitializeComponent means the window gets a computed position
            // instead of keeping the one it already has.
            if (Top < 0)
            {
                var wndRect = ownerApp?.MainWindowExtents;
                if (wndRect != null)
                {
                    // Centres the window over Revit's extents after converting them from pixels.
                    // For example, at 96 DPI with extents Left 0 and Right 1920 and a Width of
                    // 400, Left becomes (0 + 1920 - 400) * 0.5 = 760.
                    Left = ( Pixels2DIU(wndRect.Left, true) + Pixels2DIU(wndRect.Right,  true) - Width  ) * 0.5;
                    Top  = ( Pixels2DIU(wndRect.Top,  false) + Pixels2DIU(wndRect.Bottom, false) - Height ) * 0.5;
                }
                else
                {
                    WindowStartupLocation = WindowStartupLocation.CenterScreen;
                }
            }

            // Minimize and maximize are hidden in SourceInitialized because the window handle they
            // act on exists only from that point on.
            SourceInitialized += RulesDialog_SourceInitialized;
            Closing += RulesDialog_WindowClosed;

            DataContext = this;
            _assocs = assocs.ToList();
            // Every association starts as having no ticked rule; see _nAssocsNoRules.
            _nAssocsNoRules = _assocs.Count();

            Title = Properties.Resources.String_ApplicableRulesDialog_Title;
            TextBlockHeader.Text = Properties.Resources.String_ApplicableRulesDialog_Header;

            var ruleManager = Engine.RulesManager;
            if (ruleManager != null)
            {
                // Rule ids whose GetRuleById returns null are skipped, so ruleInfos, and therefore
                // every row's checkbox list, holds only rules that resolve.
                List<Guid> rules = ruleManager.GetRulesIds();
                if (rules != null)
                {
                    ObservableCollection<RuleInfo> ruleInfos = new ObservableCollection<RuleInfo>();

                    foreach (Guid id in rules)
                    {
                        var rule = ruleManager.GetRuleById(id);
                        if (rule != null)
                        {
                            ruleInfos.Add(
                                new RuleInfo
                                {
                                    RuleId = id,
                                    RuleName = rule.Name,
                                    RuleDescription = rule.Description
                                }
                            );
                        }
                    }

                    Document doc = (ownerApp != null) ? ownerApp.ActiveUIDocument.Document : null;
                    // The external data server is needed only to name rows built from local
                    // associations, so it stays null otherwise.
                    BIM360ExternalDataTypeServer extServer = bFromLocal ? BIM360ExternalDataTypeServer.GetBIM360ExternalDataTypeServer() : null;

                    AssocList = new ObservableCollection<AssocItem>();

                    _strProjectId = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(doc);

                    // find the selected rulesIds from each assoctiaion
                    var rulesSetsRepo = Engine.GetRulesSetRepository(_strProjectId);
                    if (rulesSetsRepo != null)
                    {
                        // Set only for a row whose rules-set id is negative; that row then ticks
                        // every rule whatever its stored set.
                        bool bAutoMode = false;

                        // bAutoMode is reset for each association so one auto row does not tick
                        // every rule in the rows after it.
                        for (int i = 0; i < _assocs.Count(); i++)
                        {
                            var assoc = _assocs[i];
                            bAutoMode = false;

                            // If one has "-1" for its rulesSetId, it means the auto rule is applied.
                            if (assoc.RulesSetId < 0)
                            {
                                bAutoMode = true;
                            }

                            // Rows are numbered from 1, so i = 0 gives the default name "Elem1"
                            // and the index "Assoc1". The default name stays when no better name
                            // is found below.
                            string strElemIdx = (i + 1).ToString();
                            string strElemName = "Elem" + strElemIdx;
                            bool bHasMissingElement = false;

                            if (bFromLocal)
                            {
                                int refId = assoc.ReferenceId;   // external project reference id

                                // connector external id
                                var referenceRepo = Engine.GetReferencesRepository(_strProjectId);
                                if (referenceRepo != null)
                                {
                                    // The association's ReferenceId picks the external project
                                    // reference. Its ProjectId and LineageId are then used to
                                    // locate the proxy ExternalDataInstance in the document.
                                    var refObj = referenceRepo.FindById(refId);

                                    if (null != refObj)
                                    {
                                        // Until Revit can provide API to find ExternalDataInstance object without given the element id,
                                        // we have to locate it to get it by ourselves.
                                        ElementId dsId = null;
                                        ExternalDataInstance objEDINew = ExternalDataInstanceUtils.GetExternalDataInstance(doc, refObj.ProjectId, refObj.LineageId, ref dsId);

                                        if (null != extServer && null != objEDINew)
                                        {
                                            // A negative key means the association's ExternalId no
                                            // longer matches any object in that external data. The
                                            // row is then named as a deleted element and marked
                                            // invalid.
                                            int key = extServer.GetObjectKey(objEDINew, assoc.ExternalId);

                                            if (key >= 0)
                                            {
                                                IList<ExternalDataPropertyInfo> lstParmInfos = extServer.GetObjectParameters(objEDINew, key);
                                                if (null != lstParmInfos
                                                    && lstParmInfos.Count > 0)
                                                {
                                                    // Only the first parameter the server reports is
                                                    // read. A null or empty value keeps the default
                                                    // "ElemN" name.
                                                    ExternalDataPropertyInfo propertyInfo = lstParmInfos.First();
                                                    string parmVal = extServer.GetParameterValue(objEDINew, key,
                                                                                                 propertyInfo.CategoryName, propertyInfo.KeyName);

                                                    if (!string.IsNullOrEmpty(parmVal))
                                                    {
                                                        strElemName = parmVal;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                strElemName = Properties.Resources.String_DeletedElement;
                                                bHasMissingElement = true;
                                            }
                                        }   // null != extServer && null != objEDINew
                                    }   // null != refObj
                                }   // null != referenceRepo
                            }
                            else
                            {
                                // local element id
                                int localElemId = -1;
                                // A LocalId that is not a number or is negative leaves the default
                                // name. With no document, GetElement is skipped through the
                                // null-conditional operator.
                                if (int.TryParse(assoc.LocalId, out localElemId)
                                    && localElemId > -1)
                                {
                                    Element localElem = doc?.GetElement(new ElementId(localElemId));
                                    if (null != localElem)
                                    {
                                        strElemName = localElem.Name;                  // element name
                                    }
                                }
                            }

                            // prepare the data context for binding
                            AssocItem item = new AssocItem
                            {
                                ElemName = strElemName,
                                AutoIdx = "Assoc" + strElemIdx,
                                RulesList = new ObservableCollection<RuleItem>(),
                                IsValid = !bHasMissingElement
                            };

                            // corresponding rulesSet
                            var rs = rulesSetsRepo.FindById(assoc.RulesSetId);

                            // Each row gets its own RuleItem for every rule, so ticks are
                            // independent per row while the RuleInfo objects are shared. Auto mode
                            // ticks every rule. Otherwise a rule is ticked only when the stored
                            // set exists and contains its id, and a missing set leaves all boxes
                            // unticked.
                            foreach (var rule in ruleInfos)
                            {
                                item.RulesList.Add(
                                    new RuleItem
                                    {
                                        Info = rule,
                                        IsSelected = bAutoMode || (null != rs && rs.Rules.Contains(rule.RuleId))
                                    }
                                );
                            }

                            AssocList.Add(item);
                        }
                    }
                }
            }

            // The description box starts with the generic text until a rule is selected.
            TextBlockRuleDescription.Text = Properties.Resources.String_ApplicableRulesDialog_RuleDescription;
        }

        private void RulesDialog_SourceInitialized(object sender, EventArgs e)
        {
            // Hide minimize and maximize buttons
            this.HideMinimizeAndMaximizeButtons();
        }

        #region Event_Handlers

        /// <summary>
        /// OK button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult is true even when the row and association counts differ, in which case
            // no association is changed.
            DialogResult = true;

            int nTotalDataCount = _assocs.Count;
            if (AssocList.Count == nTotalDataCount)
            {
                var rulesSetsRepo = Engine.GetRulesSetRepository(_strProjectId);
 
                for (int i = 0; i < nTotalDataCount; i++)
                {
                    // ruleIds is a deferred query over the current ticks. FindRulesSetId
                    // enumerates it, and ToList enumerates it again when a new set is needed.
                    var ruleIds = AssocList[i].RulesList.Where(u => u.IsSelected).Select(u => u.Info.RuleId);
                    // find the corresponding rulesSetId, or create new one
                    int rulesSetId = rulesSetsRepo.FindRulesSetId(ruleIds);

                    // A negative result means no stored set has exactly these rules, so a new set
                    // is added and its id is used.
                    if (rulesSetId < 0)
                    {
                        var rs = new RulesSet()
                        {
                            Rules = ruleIds.ToList()
                        };

                        // If Add returns null, rulesSetId stays negative and this association
                        // keeps its previous RulesSetId.
                        rs = rulesSetsRepo.Add(rs);
                        if (null != rs)
                        {
                            // new rulesSet id
                            rulesSetId = rs.Id;
                        }
                    }

                    // update the rulesSetId of each association
                    if (rulesSetId > -1)
                    {
                        // Only the in-memory Association objects passed to the constructor are
                        // updated here, so the caller sees the new ids through those same objects.
                        _assocs[i].RulesSetId = rulesSetId;
                    }
                }       
            }

            Close();
        }

        /// <summary>
        /// Selection of the corresponding rule is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RulesListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Update the display of the description of the selected rule
            ListBox listBox = sender as ListBox;

            // Clicking a rule row shows that rule's own description in place of the generic text.
            if (null != listBox && null != listBox.SelectedItem)
            {
                if (listBox.SelectedItem is RuleItem rule)
                {
                    TextBlockRuleDescription.Text = rule.Info.RuleDescription;
                }
            }
        }

        #region Description_Text_Update

        /// <summary>
        /// ListBoxItem UnSelected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBoxItem_Unselected(object sender, RoutedEventArgs e)
        {
            // When an item loses selection the generic description text is restored.
            TextBlockRuleDescription.Text = Properties.Resources.String_ApplicableRulesDialog_RuleDescription;
        }

        #endregion // Description_Text_Update

        /// <summary>
        /// Closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RulesDialog_WindowClosed(object sender, EventArgs e)
        {
            // Runs on Closing whichever way the dialog is closed, so the user-scoped window
            // settings are saved both after OK and after cancelling.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Help button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            // Open help URL
            ContextualHelp ctxHelp = new ContextualHelp(ContextualHelpType.Url, Properties.Resources.String_HelpLink);
            ctxHelp.Launch();
        }

        /// <summary>
        /// Check box is checked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // The sender is expected to be a ListBoxItem. Its visual parent's DataContext is the
            // AssocItem of the row whose rule list holds that item.
            var lbi = sender as ListBoxItem;
            var targetBox = (null != lbi) ? VisualTreeHelper.GetParent(lbi) as FrameworkElement : null;

            if (null != targetBox)
            {
                var item = targetBox.DataContext as AssocItem;

                // Going from 0 to 1 ticked rules means this row no longer lacks a rule. OK is
                // enabled once no row lacks one.
                item.SelectedRulesNo++;
                if (item.SelectedRulesNo == 1)
                {
                    _nAssocsNoRules--;
                }

                if (_nAssocsNoRules == 0)
                {
                    OKButton.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Check box is unchecked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            var lbi = sender as ListBoxItem;
            var targetBox = (null != lbi) ? VisualTreeHelper.GetParent(lbi) as FrameworkElement : null;

            if (null != targetBox)
            {
                var item = targetBox.DataContext as AssocItem;

                // Going from 1 to 0 ticked rules adds this row back to the count of rows without
                // rules, and OK is disabled at once.
                item.SelectedRulesNo--;
                if (item.SelectedRulesNo == 0)
                {
                    _nAssocsNoRules++;
                    OKButton.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Mouse left button is up.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RulesListBox_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (sender is ListBox listbox
                && listbox.SelectedIndex > -1)
            {
                // Moves keyboard focus to the checkbox inside the clicked rule row. The checkbox
                // is found by the name "RuleCheckBox" in the row's data template, applied to its
                // ContentPresenter.
                if (listbox.ItemContainerGenerator.ContainerFromIndex(listbox.SelectedIndex) is ListBoxItem lbItem)
                {
                    var cp = FindVisualChild<ContentPresenter>(lbItem);
                    
                    if (null != cp)
                    {
                        DataTemplate dt = cp.ContentTemplate;
                        if (null != dt)
                        {
                            CheckBox cb = (CheckBox)dt.FindName("RuleCheckBox", cp);
                            if (null != cb)
                            {
                                cb.Focus();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Find the visible child of a control
        /// </summary>
        /// <typeparam name="childItem"></typeparam>
        /// <param name="obj">The target control</param>
        /// <returns></returns>
        private childItem FindVisualChild<childItem>(DependencyObject obj) where childItem : DependencyObject
        {
            // Depth-first search that returns the first descendant of the requested type, checking
            // each child before its subtree. It returns null when nothing matches.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is childItem)
                    return (childItem)child;
                else
                {
                    childItem childOfChild = FindVisualChild<childItem>(child);
                    if (childOfChild != null)
                        return childOfChild;
                }
            }
            return null;
        }

        /// <summary>
        /// Mouse wheel is turned when the cursor is over the ListBox inside ScrollViewer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RulesListBox_PreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            if (ScrollViewerRulesListBox != null)
            {
                // A negative Delta is a wheel turn toward the user, so the outer scroll viewer
                // moves down one line, and up one line otherwise.
                if (e.Delta < 0)
                {
                    ScrollViewerRulesListBox.LineDown();
                }
                else
                {
                    ScrollViewerRulesListBox.LineUp();
                }
                // Marking the event handled stops the inner ListBox from scrolling itself, so the
                // whole dialog scrolls as one.
                e.Handled = true; // text deselection and animation of scroll bar dragging
            }
        }

        /// <summary>
        /// Convert the pixel size to UI Unit
        /// </summary>
        /// <param name="pixels"></param>
        /// <param name="dirXY">True - for horizontal; False - for vertical</param>
        /// <returns></returns>
        private double Pixels2DIU(int pixels, bool dirXY)
        {
            double dres = 0;
            // The DPI of the screen device context, taken from a null window handle, is used for
            // both axes.
            using (System.Drawing.Graphics graphicsInfo = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                float pixelsPerInch = dirXY ? graphicsInfo.DpiX : graphicsInfo.DpiY;
                if (pixelsPerInch < 0.000001) pixelsPerInch = 1;    // just to avoid potential divide by zero
                // WPF units are 96 per inch, so pixels * 96 / DPI. For example, 300 pixels at 144
                // DPI gives 300 * 96 / 144 = 200 units.
                dres = (double)(pixels * 96.0) / (double)pixelsPerInch;
            }
            return dres;
        }

        #endregion // Event_Handlers
    }
}
