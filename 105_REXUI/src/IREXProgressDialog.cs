/*
 * Contract for a progress dialog with header and body labels, a step counter, and configurable
 * standard buttons. It can attach external bar and label controls, and it raises
 * ProgressEventHandler, whose ProgressEventArgs.Break flag carries a break request.
 */
namespace REX.UI
{
    public interface IREXProgressDialog : IREXSystemControls
    {
        event ProgressEventHandler ProgressEventHandler;

        /// <summary>
        /// Takes a progress bar and two labels supplied by the caller; VerifyExternal checks such a
        /// set.
        /// </summary>
        void ConnectExternal(object ProgressBarEx, object HeaderLabelEx, object LabelEx);
        bool VerifyExternal(object ProgressBarEx, object HeaderLabelEx, object LabelEx);

        void ShowProgressAndCreateParent(bool Modal);
        void ShowProgress(object Parent);
        void ShowProgress(object Parent, bool Modal);
        bool CloseProgress();

        string LabelHeader { get; set; }
        string LabelText { get; set; }
        /// <summary>
        /// Steps, Position, Step and StepBack match the operations REXProgressEngine performs on
        /// its bar.
        /// </summary>
        int Steps { get; set; }
        int Position { get; set; }
        void Step();
        void StepBack();

        //  Standard dialog buttons
        long Buttons { get; set; }
        void SetButtons(long Buttons);
        void SetButtonLabel(long Button, string Text);
    }
}
