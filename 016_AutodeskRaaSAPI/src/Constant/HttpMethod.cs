namespace Autodesk.RaaS.API.Constant
{
    /// <summary>
    /// The HTTP verbs a render service request is sent with.
    /// </summary>
    public enum HttpMethod
    {
        GET,
        POST,
        PUT,
    }
}
