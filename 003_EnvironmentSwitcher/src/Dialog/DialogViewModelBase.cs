/*
 * Base view model for modal dialogs, carrying a title, a message and a result of type T.
 */
namespace EnvironmentSwitcher.Dialog
{
    public abstract class DialogViewModelBase<T>
    {
        public string Title { get; set; }

        public string Message { get; set; }

        public T DialogResult { get; set; }

        /// <summary>
        /// Missing title or message arguments become empty strings rather than null.
        /// </summary>
        public DialogViewModelBase() : this(string.Empty, string.Empty) { }

        public DialogViewModelBase(string title) : this(title, string.Empty) { }

        public DialogViewModelBase(string title, string message)
        {
            Title = title;
            Message = message;
        }

        /// <summary>
        /// The result is stored before the window's DialogResult is set, so it is in place when the
        /// modal ShowDialog call returns. A null dialog still records the result but closes
        /// nothing.
        /// </summary>
        public void CloseDialogWithResult(IDialogWindow dialog, T result)
        {
            DialogResult = result;

            if (dialog != null)
            {
                dialog.DialogResult = true;
            }
        }

    }
}
