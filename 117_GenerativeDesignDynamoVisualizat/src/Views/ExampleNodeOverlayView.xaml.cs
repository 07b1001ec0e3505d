using Dynamo.ViewModels;
using Dynamo.Views;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GenerativeDesign.Dynamo.Visualization.Views
{
    /// <summary>
    /// Interaction logic for ExampleNodeOverlayView.xaml
    /// </summary>
    public class ExampleNodeOverlayView : UserControl, System.Windows.Markup.IComponentConnector
    {
        // Fields
        private const double ZOOM_VALUE = 0.5;
        // Z index for more visible state be on top of all over visuals
        private const double VISIBLE_STATE_ZINDEX = 999;
        /// <summary>
        /// The z index from before the overlay was raised, put back when zooming in again.
        /// </summary>
        private double originalZIndex;

        private IVisualizationViewModel viewModel;

        private bool _contentLoaded;

        public ExampleNodeOverlayView()
        {
            this.InitializeComponent();
            this.Loaded += ExampleNodeOverlayView_Loaded;
        }

        /// <summary>
        /// Runs on Loaded instead of in the constructor, because the data context and the parent
        /// workspace view are not reachable before then.
        /// </summary>
        private void ExampleNodeOverlayView_Loaded(object sender, RoutedEventArgs e)
        {
            viewModel = this.DataContext as IVisualizationViewModel;
            // Taken before any zoom change so that the restored value is the one the view model
            // started with.
            originalZIndex = viewModel.ZIndex;
            // Throws if the view is not inside a WorkspaceView, or if that view's context is not a
            // WorkspaceViewModel.
            var parent = FindAncestor<WorkspaceView>(this);
            ((parent.DataContext as WorkspaceViewModel)).ZoomChanged += DataContext_ZoomChanged;
        }

        // Watch for changes in the viewmodels zoom, used to
        // activate and deactivate your view.
        private void DataContext_ZoomChanged(object sender, System.EventArgs e)
        {
            // Frozen nodes keep whatever visibility and z index they have when zoom changes.
            if (this.viewModel.Frozen)
                return;

            var vm = sender as WorkspaceViewModel;

            if (vm is null)
                return;


            // Shows the overlay at zoom 0.5 or below, e.g. 0.4, and puts it above every other
            // visual. The visibility check means this only fires on the change, not on every zoom
            // step.
            if (vm.Zoom <= ZOOM_VALUE && this.Visibility == Visibility.Collapsed)
            {
                this.Visibility = Visibility.Visible;
                viewModel.ZIndex = VISIBLE_STATE_ZINDEX;
                return;
            }

            // Above 0.5, e.g. 0.6, the overlay hides and its original z index comes back.
            if (vm.Zoom > ZOOM_VALUE && this.Visibility == Visibility.Visible)
            {
                this.Visibility = Visibility.Collapsed;
                viewModel.ZIndex = originalZIndex;
            }
        }

        /// <summary>
        /// Finds a parent of a given item on the visual tree.
        /// </summary>
        /// <typeparam name="T">The type of the queried item.</typeparam>
        /// <param name="child">A direct or indirect child of the
        /// queried item.</param>
        /// <returns>The first parent item that matches the submitted
        /// type parameter. If not matching item can be found, a null
        /// reference is being returned.</returns>
        /// <remarks>https://www.wpftutorial.net/priorityareas.html</remarks>
        public static T FindAncestor<T>(DependencyObject dependencyObject) where T : DependencyObject
        {
            // Walks up the visual tree one parent at a time and returns the nearest match, or null
            // once it reaches the root.
            var parent = VisualTreeHelper.GetParent(dependencyObject);
            if (parent == null) return null;

            var parentT = parent as T;
            return parentT ?? FindAncestor<T>(parent);
        }

        #region Event Handlers

        [System.Diagnostics.DebuggerNonUserCode, System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            var resourceLocater = new System.Uri("/GenerativeDesign.Dynamo.Visualization;component/views/zoomstateoverlayviews/examplenodeoverlayview.xaml", System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCode, System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(
                EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            this._contentLoaded = true;
        }

        #endregion Event Handlers
    }
}
