using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Collections.Generic;

using Autodesk.UI.Windows;
using Autodesk.Revit.UI;
using Autodesk.CoordinationModelDB;

namespace Autodesk.CoordinationModelUI
{
    /// <summary>
    /// This class handles user interactions with the LinksManagement window, such as moving objects around within the window by its buttons, and selection changed events.
    /// </summary>
    public partial class LinksManagementWindow : ChildWindow
    {
        private string m_contextualHelpId;

        /// <summary>
        /// The constructor, initializes the window with the view model and help button.
        /// </summary>
        /// <param name="viewModel">The interface implementation for data transfer to/from the database and document</param>
        /// <param name="contextualHelpId">The ID used to display the help specific to Links Management</param>
        public LinksManagementWindow(ILinksManagementViewModel viewModel, string contextualHelpId)
        {
            m_contextualHelpId = contextualHelpId;
            DataContext = viewModel;
            // DataContext is set before InitializeComponent so bindings resolve against the view
            // model on first load.
            InitializeComponent();
        }

        #region Properties
        private ILinksManagementViewModel ViewModel
        {
            get { return (ILinksManagementViewModel)DataContext; }
        }
        #endregion

        #region UI event handlers
        private void OnAddClick(object sender, RoutedEventArgs e)
        {
            ViewModel.AddFile((NavisworksLinkPositionType)InstancePosition.SelectedValue);
        }

        private void OnRemoveClick(object sender, RoutedEventArgs e)
        {
            ViewModel.RemoveFiles(LinkFilesGrid.SelectedItems.OfType<NavisworksLink>().ToList());
        }

        private void OnOKClick(object sender, RoutedEventArgs e)
        {
            // DialogResult is set only after Save returns; if Save throws, the window stays open.
            ViewModel.Save();

            // Setting DialogResult closes the window.
            DialogResult = true;
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            // Nothing. Default cancel behavior will ensure changes in the window are discarded.
        }

        private void OnApplyClick(object sender, RoutedEventArgs e)
        {
            ViewModel.Save();

            updateButtons();
        }

        private void OnSavedPathChanged(object sender, SelectionChangedEventArgs args)
        {
            // Ignore the initial event call on selection made before loading the window.
            if (args.AddedItems.Count > 0 && args.RemovedItems.Count > 0 && !args.AddedItems[0].Equals(args.RemovedItems[0]))
            {
                // CurrentItem is used as the row because the combo box sits inside the row being
                // edited; it can be null, which the view model ignores.
                ViewModel.OnSavedPathTypeChanged(LinkFilesGrid.CurrentItem as NavisworksLink, args.AddedItems.Cast<NavisworksLinkPathType>().First());
            }

            args.Handled = true; //Don't send this event on to DataGridRow, which would incorrectly start editing on single click (inconsistent with other fields in the same table)
        }

        private void updateButtons()
        {
            IEnumerable<NavisworksLink> links = LinkFilesGrid.SelectedItems.OfType<NavisworksLink>();
            NavisworksLink selectedLink = null;
            // Single-row actions are enabled only when exactly one row is selected; a
            // multi-selection disables them.
            if (links.Count() == 1)
            {
                selectedLink = links.ElementAt(0);
            }

            // Update the enabled/disabled state of the buttons according to selection.
            ReloadFromButton.IsEnabled = selectedLink != null;
            UnloadButton.IsEnabled = selectedLink != null && selectedLink.Status == NavisworksLinkStatusType.Loaded;
            PlaceInstanceButton.IsEnabled = selectedLink != null && selectedLink.Status == NavisworksLinkStatusType.Loaded;
        }

        private void OnGridSelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            updateButtons();
            // Marked handled so this selection event does not bubble further to parent handlers.
            args.Handled = true;
        }

        private void OnReloadClick(object sender, RoutedEventArgs e)
        {
            IEnumerable<NavisworksLink> links = LinkFilesGrid.SelectedItems.OfType<NavisworksLink>();
            // The click is ignored unless exactly one row is selected; buttons are refreshed
            // afterwards because status may have changed.
            if (links.Count() == 1)
            {
                ViewModel.Reload(links.ElementAt(0));
            }

            updateButtons();
        }

        private void OnReloadFromClick(object sender, RoutedEventArgs e)
        {
            IEnumerable<NavisworksLink> links = LinkFilesGrid.SelectedItems.OfType<NavisworksLink>();
            if (links.Count() == 1)
            {
                ViewModel.ReloadFrom(links.ElementAt(0));
            }

            updateButtons();
        }

        private void OnUnloadClick(object sender, RoutedEventArgs e)
        {
            IEnumerable<NavisworksLink> links = LinkFilesGrid.SelectedItems.OfType<NavisworksLink>();
            if (links.Count() == 1)
            {
                ViewModel.Unload(links.ElementAt(0));
            }

            updateButtons();
        }

        private void OnHelpClick(object sender, RoutedEventArgs e)
        {
            OnContextHelp();
        }

        private void OnPlaceInstanceClick(object sender, RoutedEventArgs e)
        {
            IEnumerable<NavisworksLink> links = LinkFilesGrid.SelectedItems.OfType<NavisworksLink>();
            if (links.Count() == 1)
            {
                ViewModel.PlaceInstance(links.ElementAt(0), (NavisworksLinkPositionType)InstancePosition.SelectedValue);
            }
        }

        #endregion

        #region Overrides
        protected override bool OnContextHelp()
        {
            ContextualHelp help = new ContextualHelp(ContextualHelpType.Url, m_contextualHelpId);
            help.Launch();

            return true;
        }
        #endregion
    }
}
