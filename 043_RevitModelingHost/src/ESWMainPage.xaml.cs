/*
 * A WPF page that Revit can host as a dockable pane. SetupDockablePane hands Revit the page itself
 * as the pane content, along with its initial layout, and SetInitialDockingParameters only records
 * docking values in this class's fields.
 */
using System;
using Autodesk.Revit.UI;
using System.Windows.Controls;

using System.Windows;



namespace RevitModelingHost
{
    /// <summary>
    /// Interaction logic for ESWMainPage.xaml
    /// </summary>
    public partial class ESWMainPage : Page, IDockablePaneProvider
    {
        public ESWMainPage()
        {
            var hostApp = PnIDModeler.ClientApp.HostApp;
            this.InitializeComponent();
        }

        public void SetupDockablePane(DockablePaneProviderData data)
        {
            data.FrameworkElement = this as System.Windows.FrameworkElement;
            data.InitialState = new DockablePaneState();
            data.InitialState.DockPosition = DockPosition.Left;
            data.EditorInteraction.InteractionType = EditorInteractionType.Dismiss;
            // The pane starts hidden and appears only once it is shown explicitly.
            data.VisibleByDefault = false;
        }

        public void SetInitialDockingParameters(int left, int right, int top, int bottom, DockPosition position, Guid targetGuid)
        {
            m_position = position;
            m_left = left;
            m_right = right;
            m_top = top;
            m_bottom = bottom;
            m_targetGuid = targetGuid;
        }

        /// <summary>
        /// These defaults (left docking, all margins 1, an empty GUID) hold until
        /// SetInitialDockingParameters overwrites them.
        /// </summary>
        DockPosition m_position = DockPosition.Left;
        Guid m_targetGuid = new Guid();
        Int32 m_left = 1;
        Int32 m_right = 1;
        Int32 m_top = 1;
        Int32 m_bottom = 1;
    }
}
