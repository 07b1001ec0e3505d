/*
 * Code-behind for a connector overlay control. The constructor loads its compiled XAML once
 * through InitializeComponent, and during that load WPF calls Connect for each named element.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Controls;

namespace GenerativeDesign.Dynamo.Visualization.Views
{
    public class ExampleConnectorView : UserControl, System.Windows.Markup.IComponentConnector
    {
        #region IComponentConnector Members

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(
                EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    // Id 1 is the PathFigure kept in BezFigure for code access; any other id only
                    // sets the loaded flag.
                    this.BezFigure = ((System.Windows.Media.PathFigure)(target));
                    break;

                default:
                    this._contentLoaded = true;
                    break;
            }
        }

        #endregion IComponentConnector Members

        internal System.Windows.Media.PathFigure BezFigure;

        // Fields
        private bool _contentLoaded;

        public ExampleConnectorView()
        {
            this.InitializeComponent();
        }

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            var resourceLocater = new System.Uri("/GenerativeDesign.Dynamo.Visualization;component/views/connectorviews/exampleconnectorview.xaml", System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
    }
}
