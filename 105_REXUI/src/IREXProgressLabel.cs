/*
 * Progress text label that is redrawn and asks its parent to refresh after each change.
 */
namespace REX.UI
{
    public interface IREXProgressLabel
    {
        string Text { get; set; }
        void Invalidate();
        void RefreshParent();
    }
}
