/*
 * Parameterless handler signature for the document's OnUpdateAll event, kept out of COM exports.
 */
namespace Robin
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IRobinDocEvents_OnUpdateAllEventHandler();
}
