// Stands in for the host UI API's view preview control (Autodesk.Revit.UI.PreviewControl), a WPF control
// that draws a view of a document. The stand-in draws nothing; it keeps the document and view it shows.
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class PreviewControl : System.Windows.Controls.Grid, IDisposable
    {
        public PreviewControl(Document document, ElementId viewId)
        {
            Document = document;
            UIView = UIView.For(viewId);
        }

        public Document Document { get; }
        public UIView UIView { get; }

        public void Dispose()
        {
        }
    }
}
