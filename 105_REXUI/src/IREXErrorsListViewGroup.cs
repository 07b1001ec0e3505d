/*
 * Error list entry that heads a group; its Header is the shown title.
 */
namespace REX.UI
{
    public interface IREXErrorsListViewGroup : IREXErrorsListViewBaseElement
    {
        string Header { get; set; }
    }
}
