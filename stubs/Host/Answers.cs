// Stand-in for the host CAD program: the user's choices in task dialogs (--answer ID, repeatable, in order):
// the next task dialog shown takes the next choice, a common button or command link by its result name (Ok,
// Yes, No, Cancel, Retry, Close, CommandLink1 ... CommandLink4); see stubs/HostApi/UI/TaskDialog.Answer.cs.
// Without a choice left a dialog gets its default answer.
using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;

namespace Host
{
    public partial class Options
    {
        /// <summary>The user's task dialog choices (--answer, repeatable).</summary>
        public List<TaskDialogResult> Answers = new List<TaskDialogResult>();

        private static TaskDialogResult ParseAnswer(string id)
        {
            if (Enum.TryParse(id, true, out TaskDialogResult answer) && Enum.IsDefined(typeof(TaskDialogResult), answer) && answer != TaskDialogResult.None)
                return answer;
            throw new ArgumentException("--answer takes Ok, Yes, No, Cancel, Retry, Close or CommandLink1 ... CommandLink4, not " + id);
        }
    }

    public partial class Session
    {
        /// <summary>Hands the user's task dialog choices of the command line to the API.</summary>
        private void GiveAnswers()
        {
            foreach (TaskDialogResult answer in Options.Answers) m_context.Answers.Enqueue(answer);
        }
    }
}
