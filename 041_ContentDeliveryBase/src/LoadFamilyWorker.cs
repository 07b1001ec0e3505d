using CEFRevitUtils.APIHandlers;
using Autodesk.Revit.UI;

namespace ContentDeliveryBase
{
    /// <summary>
    /// wrapper class that can be used to load a family via Revit.ExternalEvent
    /// </summary>
    public class LoadFamilyWorker : IExternalEventWorker
    {
        /// <summary>
        /// Stored at construction and used unchanged on every Execute.
        /// </summary>
        string m_familyPath;

        /// <summary>
        /// create class instance - with driving configuration.
        /// </summary>
        /// <param name="familyPath">path to family to load</param>
        public LoadFamilyWorker( string familyPath )
        {
            m_familyPath = familyPath;
        }

        /// <summary>
        /// receive devs callback to execute load family call, and be fed the UIApplication required
        /// to find the document.
        /// </summary>
        /// <param name="revitApp">UIApplication for Revit</param>
        public void Execute(UIApplication revitApp)
        {
            // Runs on the Revit API context supplied by the external event. The load result is
            // discarded, so failures are not reported to the caller.
            Loader.LoadFamily(revitApp, m_familyPath);
        }

        /// <summary>
        /// debug tool
        /// </summary>
        /// <returns>name of the worker</returns>
        public string GetName()
        {
            // A fixed name that identifies this worker.
            return "LoadFamilyWorker";
        }

    }
}
