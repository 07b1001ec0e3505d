using Autodesk.Windows;
using Autodesk.RaaS.RevitAddin.Properties;
namespace Autodesk.RaaS.RevitAddin
{
    /// <summary>
    /// A lightweight wrapper around the RibbonMenuItem that allows us to 
    /// treat the underlying RevitRibbonItem as a resource to be swapped
    /// into the ribbon menu when the render animation is being managed.
    /// 
    /// We accomplish this by enclosing a visibility field and sensible
    /// defaults.  It's a wee bit like a combination of a flyweight pattern
    /// with a wrapper.
    /// </summary>
    internal class CustomMenuItem : RibbonMenuItem
    {
        /// <summary>
        /// This flag is read when the login drop-down opens, to decide whether to add this item. It
        /// does not change how the item itself is displayed.
        /// </summary>
        private bool _isVisible;

        internal CustomMenuItem()
        {
            // Starts hidden, so the item is not added to the drop-down until makeItemVisible is
            // called.
            _isVisible = false;
        }

        /// <summary>
        /// Make this harbor item visible.
        /// </summary>
        internal void makeItemVisible()
        {
            _isVisible = true;
        }

        /// <summary>
        /// Make the harbor menu item invisible.
        /// </summary>
        internal void makeItemInvisible()
        {
            _isVisible = false;
        }

        /// <summary>
        /// Return the item's visible status.
        /// </summary>
        /// <returns></returns>
        internal bool getVisibleStatus()
        {
            return _isVisible;
        }
    }
}
