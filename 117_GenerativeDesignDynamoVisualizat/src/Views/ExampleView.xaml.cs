/*
 * Code-behind for a node overlay control whose constructor loads its compiled XAML once, guarded
 * by _contentLoaded.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Controls;

namespace GenerativeDesign.Dynamo.Visualization.Views
{
    public class ExampleView : UserControl, System.Windows.Markup.IComponentConnector
    {
        #region IComponentConnector Members

        // Fields
        private bool _contentLoaded;

        public ExampleView()
        {
            this.InitializeComponent();
        }

        // Methods
        [DebuggerNonUserCode, System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            var resourceLocater = new System.Uri("/GenerativeDesign.Dynamo.Visualization;component/views/nodeviews/exampleview.xaml", System.UriKind.Relative);


            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [DebuggerNonUserCode, System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(
                EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            // There are no named elements to wire, so Connect only marks the content as loaded.
            this._contentLoaded = true;
        }

        #endregion IComponentConnector Members
    }
}
