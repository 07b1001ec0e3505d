// Stand-in for the host API's UI event arguments (Autodesk.Revit.UI.Events).
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Events
{
    public partial class CanExecuteEventArgs : EventArgs
    {
        internal CanExecuteEventArgs(RevitCommandId commandId, Document activeDocument)
        {
            CommandId = commandId;
            ActiveDocument = activeDocument;
        }

        public RevitCommandId CommandId { get; }
        public Document ActiveDocument { get; }
        public bool CanExecute { get; set; }
    }

    public partial class ExecutedEventArgs : EventArgs
    {
        internal ExecutedEventArgs(RevitCommandId commandId, Document activeDocument)
        {
            CommandId = commandId;
            ActiveDocument = activeDocument;
        }

        public RevitCommandId CommandId { get; }
        public Document ActiveDocument { get; }
    }

    public partial class BeforeExecutedEventArgs : EventArgs
    {
        internal BeforeExecutedEventArgs(RevitCommandId commandId, Document activeDocument)
        {
            CommandId = commandId;
            ActiveDocument = activeDocument;
        }

        public RevitCommandId CommandId { get; }
        public Document ActiveDocument { get; }
        public bool Cancel { get; set; }
    }

    public partial class IdlingEventArgs : EventArgs
    {
        public void SetRaiseWithoutDelay() { }
    }
}
