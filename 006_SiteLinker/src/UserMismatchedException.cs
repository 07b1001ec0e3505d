using System;

namespace SiteLinker
{
    /// <summary>
    /// This exception is thrown when the username of current user and the username who publish the activity
    /// is different. Silent operation is not current supported in this situation.
    /// </summary>
    public class UserMismatchedException : Exception
    {
        /// <summary>
        /// No message is carried; the exception type alone signals the user mismatch.
        /// </summary>
        public UserMismatchedException()
        {
        }
    }
}
