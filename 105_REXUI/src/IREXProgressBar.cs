/*
 * Progress bar that REXProgressEngine sets, steps and redraws.
 */
namespace REX.UI
{
    public interface IREXProgressBar
    {
        bool Visible { get; set; }
        /// <summary>
        /// When true, REXProgressEngine.SetSteps shows or hides the bar depending on the step
        /// count.
        /// </summary>
        bool ChangeVisibility { get; }
        int Maximum { get; set; }
        int Minimum { get; set; }
        void Refresh();
        void Invalidate();
        int Value { get; set; }
    }
}
