/*
 * Error list row with text, tooltip, level image index and optional owning group.
 */
namespace REX.UI
{
    public interface IREXErrorsListViewItem : IREXErrorsListViewBaseElement
    {
        IREXErrorsListViewGroup Group { get; set; }
        int ImageIndex { get; set; }
        string Text { get; set; }
        string ToolTipText { get; set; }
    }
}
