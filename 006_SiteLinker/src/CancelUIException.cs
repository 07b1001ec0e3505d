using System;

namespace SiteLinker
{
    /// <summary>
    /// This exception is thrown when user cancel operation of <see cref="T:LinkTopographyView.xaml"/>. 
    /// </summary>
    public class CancelUIException : Exception
    {
        /// <summary>
        /// No message is carried; the type alone signals that the user cancelled.
        /// </summary>
        public CancelUIException()
        {
        }
    }
}
