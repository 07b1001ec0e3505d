// Stand-in for the host API's task dialog (see TaskDialog.cs): the user's choices. The host's --answer values
// are the user's clicks, in order: the next task dialog shown takes the next one, a common button or a
// command link by its result name (Ok, Yes, No, Cancel, Retry, Close, CommandLink1 ... CommandLink4). A choice
// the dialog does not show is not taken: that dialog gets its default answer. Without a choice left, every
// dialog gets its default answer.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.UI
{
    public partial class TaskDialog
    {
        /// <summary>The next of the user's choices, when this dialog shows it (Close, the window's own button, always).</summary>
        private bool TakeAnswer(out TaskDialogResult answer)
        {
            Queue<TaskDialogResult> answers = HostContext.Current?.Answers;
            answer = TaskDialogResult.None;
            if (answers == null || answers.Count == 0) return false;
            TaskDialogResult choice = answers.Dequeue();
            bool shown = choice == TaskDialogResult.Close || m_links.Any(l => (int)l.Key == (int)choice)
                || (System.Enum.TryParse(choice.ToString(), out TaskDialogCommonButtons button) && (CommonButtons & button) != 0);
            if (!shown)
            {
                System.Console.WriteLine("[TaskDialog] the answer " + choice + " is not in the dialog '" + Title + "'");
                return false;
            }
            answer = choice;
            return true;
        }
    }
}

namespace Autodesk.Revit
{
    internal partial class HostContext
    {
        /// <summary>The user's task dialog choices still to come (the host's --answer values).</summary>
        internal readonly Queue<UI.TaskDialogResult> Answers = new Queue<UI.TaskDialogResult>();
    }
}
