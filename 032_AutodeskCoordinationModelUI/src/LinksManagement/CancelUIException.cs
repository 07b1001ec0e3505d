using System;

namespace Autodesk.CoordinationModelUI.LinksManagement
{
    /// <summary>
    /// Represents the exception happen when UI cancels.
    /// </summary>
    public class CancelUIException : Exception
    {
        /// <summary>
        /// Used to abort opening the dialog when no valid login can be obtained.
        /// </summary>
        public CancelUIException()
        {
        }
    }
}
