using System;

namespace SiteLinker
{
    /// <summary>
    /// This exception is thrown when user doesn't sign in into Autodesk account. Silent operation 
    /// cannot handle the situation.
    /// </summary>
    public class NotSigninException : Exception
    {
        /// <summary>
        /// No message is carried; the exception type alone signals the missing sign-in.
        /// </summary>
        public NotSigninException()
        {
        }
    }
}
