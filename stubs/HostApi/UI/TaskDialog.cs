// Stand-in for the host API's task dialog (Autodesk.Revit.UI.TaskDialog): the dialog is written to the
// console and answered with the user's next choice (TaskDialog.Answer.cs), else its default button (else its
// first common button, else Close).
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.UI
{
    [Flags]
    public enum TaskDialogCommonButtons { None = 0, Ok = 1, Yes = 2, No = 4, Cancel = 8, Retry = 16, Close = 32 }

    public enum TaskDialogResult
    {
        None = 0, Ok = 1, Cancel = 2, Retry = 4, Yes = 6, No = 7, Close = 8,
        CommandLink1 = 1001, CommandLink2 = 1002, CommandLink3 = 1003, CommandLink4 = 1004
    }

    public enum TaskDialogCommandLinkId { CommandLink1 = 1001, CommandLink2 = 1002, CommandLink3 = 1003, CommandLink4 = 1004 }

    public enum TaskDialogIcon { TaskDialogIconNone, TaskDialogIconWarning, TaskDialogIconError, TaskDialogIconInformation, TaskDialogIconShield }

    public partial class TaskDialog
    {
        private readonly List<KeyValuePair<TaskDialogCommandLinkId, string>> m_links = new List<KeyValuePair<TaskDialogCommandLinkId, string>>();

        public TaskDialog(string title) { Title = title; }

        public string Title { get; set; }
        public bool TitleAutoPrefix { get; set; } = true;
        public string MainInstruction { get; set; }
        public string MainContent { get; set; }
        public string FooterText { get; set; }
        public string Id { get; set; }
        public TaskDialogIcon MainIcon { get; set; }
        public TaskDialogCommonButtons CommonButtons { get; set; } = TaskDialogCommonButtons.None;
        public TaskDialogResult DefaultButton { get; set; } = TaskDialogResult.None;

        public void AddCommandLink(TaskDialogCommandLinkId id, string mainContent) => m_links.Add(new KeyValuePair<TaskDialogCommandLinkId, string>(id, mainContent));

        /// <summary>
        /// The supporting text is joined to the main text with " -- " into one string, where the
        /// host shows it as a second, smaller line under the link.
        /// </summary>
        public void AddCommandLink(TaskDialogCommandLinkId id, string mainContent, string supportingContent)
            => m_links.Add(new KeyValuePair<TaskDialogCommandLinkId, string>(id, mainContent + " -- " + supportingContent));

        /// <summary>
        /// The host's Show opens a modal window and returns the button the user clicks; this stub
        /// opens none, prints the dialog to the console and returns a queued or default answer at
        /// once.
        /// </summary>
        public TaskDialogResult Show()
        {
            TaskDialogResult result = Answer();
            Console.WriteLine("[TaskDialog] " + (TitleAutoPrefix ? "Host - " : "") + Title + (Id != null ? " (" + Id + ")" : ""));
            if (!string.IsNullOrEmpty(MainInstruction)) Console.WriteLine("  " + MainInstruction);
            if (!string.IsNullOrEmpty(MainContent)) Console.WriteLine("  " + MainContent);
            foreach (KeyValuePair<TaskDialogCommandLinkId, string> link in m_links) Console.WriteLine("  [" + link.Key + "] " + link.Value);
            if (!string.IsNullOrEmpty(ExpandedContent)) Console.WriteLine("  " + ExpandedContent.Replace("\n", "\n  "));
            if (!string.IsNullOrEmpty(FooterText)) Console.WriteLine("  " + FooterText);
            Console.WriteLine("  -> " + result);
            return result;
        }

        private TaskDialogResult Answer()
        {
            if (TakeAnswer(out TaskDialogResult answer)) return answer;
            if (DefaultButton != TaskDialogResult.None) return DefaultButton;
            foreach (TaskDialogCommonButtons button in new[] { TaskDialogCommonButtons.Ok, TaskDialogCommonButtons.Yes, TaskDialogCommonButtons.No, TaskDialogCommonButtons.Cancel, TaskDialogCommonButtons.Retry, TaskDialogCommonButtons.Close })
            {
                if ((CommonButtons & button) != 0) return (TaskDialogResult)Enum.Parse(typeof(TaskDialogResult), button.ToString());
            }
            return TaskDialogResult.Close;
        }

        public static TaskDialogResult Show(string title, string mainInstruction) => new TaskDialog(title) { MainInstruction = mainInstruction }.Show();

        public static TaskDialogResult Show(string title, string mainInstruction, TaskDialogCommonButtons buttons)
            => new TaskDialog(title) { MainInstruction = mainInstruction, CommonButtons = buttons }.Show();
    }
}
