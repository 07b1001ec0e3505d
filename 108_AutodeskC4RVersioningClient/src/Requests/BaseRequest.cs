namespace Autodesk.C4R.Versioning.Client.Requests
{
    /// <summary>
    /// Provides a POCO for common request data such as
    /// <see cref="RequestId"/>, an optional impersonated user ID called
    /// <see cref="ImpersonatedUserId"/> and an optional impersonated client ID
    /// called <see cref="ImpersonatedClientId"/>.
    /// </summary>
    public class BaseRequest
    {
        /// <summary>
        /// Gets or sets the optional impersonated client ID.
        /// </summary>
        public string ImpersonatedClientId { get; set; }

        /// <summary>
        /// Gets or sets the optional impersonated user ID.
        /// </summary>
        public string ImpersonatedUserId { get; set; }

        /// <summary>
        /// Gets or sets the optional request id.
        /// </summary>
        public string RequestId { get; set; }
    }
}
