// Stand-in for CEFRevitUtils.APIHandlers: the host's embedded-browser utilities that let a page's script run
// work in the host's API context through one external event. No page runs here, so no work is ever posted.
using Autodesk.Revit.UI;

namespace CEFRevitUtils.APIHandlers
{
    /// <summary>Work a page asks for, run in the host's API context.</summary>
    public interface IExternalEventWorker
    {
        void Execute(UIApplication revitApp);

        string GetName();
    }

    /// <summary>The manager of APIHandlers.017.cs; the family content add-in (047) registers without arguments.</summary>
    public partial class ExternalEventsManager : IExternalEventHandler
    {
        private ExternalEvent m_event;

        /// <summary>Creates the external event the pages' work runs through (once).</summary>
        public void RegisterHandlers()
        {
            if (m_event == null) m_event = ExternalEvent.Create(this);
        }

        public void Execute(UIApplication app)
        {
        }

        public string GetName() => "CEFRevitUtils.ExternalEventsManager";
    }
}
