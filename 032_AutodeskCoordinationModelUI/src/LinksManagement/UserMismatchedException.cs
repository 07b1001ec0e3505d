using System;

namespace Autodesk.CoordinationModelUI.LinksManagement
{
    /// <summary>
    /// Represents the exception happen when the user switches to a different account on HTML while selecting files in BIM360 Model Browser.
    /// </summary>
    public class UserMismatchedException : Exception
    {
        /// <summary>
        /// Thrown when the account signed in on the web page differs from the one the host is
        /// using.
        /// </summary>
        public UserMismatchedException()
        {
        }
    }
}
