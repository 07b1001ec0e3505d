/*
 * Handler signature for SingleObjectAdded; it receives the added object's number and is kept out
 * of COM exports.
 */
namespace Robin
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IRobinDocEvents_SingleObjectAddedEventHandler([In] int Number);
}
