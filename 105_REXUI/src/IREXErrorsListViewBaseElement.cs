/*
 * Name, tag and on-screen object shared by error groups and error items.
 */
namespace REX.UI
{
    public interface IREXErrorsListViewBaseElement
    {
        string Name { get; set; }
        object Tag { get; set; }
        /// <summary>
        /// REXErrorsEngine compares this by reference to map a displayed control back to its entry.
        /// </summary>
        object VisibleElement { get; }
    }
}
