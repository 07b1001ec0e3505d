/*
 * Code-behind for a marker button that asks its MarkerViewModel to place a remember node when
 * clicked. Loading the XAML makes WPF call Connect, which stores the button and attaches the click
 * handler. DataContextChanged keeps a cached view model in step with the data context, and the
 * click handler acts only through that cache.
 */
using GenerativeDesign.Dynamo.Visualization.ViewModels;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace GenerativeDesign.Dynamo.Visualization.Views
{
    /// <summary>
    /// Interaction logic for MarkerView.xaml
    /// </summary>
    public class MarkerView : UserControl, System.Windows.Markup.IComponentConnector
    {
        #region IComponentConnector Members

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(
                EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            if (connectionId == 1)
            {
                this.MarkerBtn = ((System.Windows.Controls.Button)(target));
                // The click handler is attached once, when WPF connects the button during
                // InitializeComponent.
                this.MarkerBtn.Click += OnMarkerBtnCliked;
            }
            else
            {
                this._contentLoaded = true;
            }
        }

        #endregion IComponentConnector Members

        // Fields
        internal System.Windows.Controls.Button MarkerBtn;

        private bool _contentLoaded;

        // Associated Viewmodel, for command access.
        private MarkerViewModel viewModel;

        public MarkerView()
        {
            this.InitializeComponent();

            // The handler re-reads DataContext on every change, so the cache follows whatever data
            // context the control is given later.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(OnDataContextChanged);
        }

        /// <summary>
        /// Store a refererence to the viemodel that
        /// backs this view.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Becomes null when the new data context is not a MarkerViewModel, and the click
            // handler then does nothing.
            this.viewModel = this.DataContext as MarkerViewModel;
        }

        private void OnMarkerBtnCliked(object sender, RoutedEventArgs e)
        {
            if (this.viewModel == null)
            {
                return;
            }

            this.viewModel.PlaceRememberNode();
        }

        #region Event Handlers

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            var resourceLocater = new System.Uri("/GenerativeDesign.Dynamo.Visualization;component/views/connectorviews/markerview.xaml", System.UriKind.Relative);


            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        #endregion Event Handlers
    }
}
