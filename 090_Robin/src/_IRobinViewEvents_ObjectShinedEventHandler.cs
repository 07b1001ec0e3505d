/*
 * Handler signature for ObjectShined, receiving the object number the view reports and kept out of
 * COM exports.
 */
namespace Robin
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IRobinViewEvents_ObjectShinedEventHandler([In] int Number);
}
