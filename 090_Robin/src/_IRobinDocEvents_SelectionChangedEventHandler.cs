/*
 * Parameterless handler signature for the document's SelectionChanged event, kept out of COM
 * exports.
 */
namespace Robin
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IRobinDocEvents_SelectionChangedEventHandler();
}
