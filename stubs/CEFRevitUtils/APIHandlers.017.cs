// Stand-in for the embedded-browser UI utilities' API handlers (CEFRevitUtils.APIHandlers.ExternalEventsManager):
// the external events through which browser pages reach the host API. The stand-in's pages call nothing,
// so registering makes the manager ready and keeps the choice it was given.
namespace CEFRevitUtils.APIHandlers
{
    public partial class ExternalEventsManager
    {
        public static ExternalEventsManager Instance { get; } = new ExternalEventsManager();

        public bool HandlersRegistered { get; private set; }

        public bool WithDocumentHandlers { get; private set; }

        public void RegisterHandlers(bool withDocumentHandlers)
        {
            HandlersRegistered = true;
            WithDocumentHandlers = withDocumentHandlers;
        }
    }
}
