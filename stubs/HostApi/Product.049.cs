// Stand-in for the host API's engine entry without a user interface (Autodesk.Revit.Product,
// ClientApplicationId) and the application-wide failures processor (IFailuresProcessor,
// Application.RegisterFailuresProcessor). Starting the engine this way is reserved to callers the
// maker authorizes: the stand-in's Initialize_ForAutodeskInternalUseOnly always refuses, so no
// application is ever handed out.
using System;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit
{
    public partial class ClientApplicationId
    {
        public ClientApplicationId(Guid id, string name, string vendorId) { Id = id; Name = name; VendorId = vendorId; }
        public Guid Id { get; }
        public string Name { get; }
        public string VendorId { get; }
        public string Version { get; private set; }
        public void SetClientApplicationVer(string version) { Version = version; }
    }

    public partial class Product : IDisposable
    {
        private Product() { }

        /// <summary>The engine installed beside the caller (the stand-in is always there).</summary>
        public static Product GetInstalledProduct() => new Product();

        /// <summary>Null: the engine is never started (see Initialize_ForAutodeskInternalUseOnly).</summary>
        public Application Application { get; private set; }

        public LanguageType PreferredLanguage { get; private set; } = LanguageType.English_USA;
        public bool IFCEnabled { get; private set; }

        public void SetPreferredLanguage(LanguageType language) { PreferredLanguage = language; }
        public void EnableIFC(bool enable) { IFCEnabled = enable; }

        /// <summary>Always refuses: the caller holds no authorization to run the engine without a user interface.</summary>
        public void Initialize_ForAutodeskInternalUseOnly(ClientApplicationId id, string clientData)
        {
            throw new Exceptions.InvalidOperationException("The engine refused to start: the client application is not authorized to use it without a user interface.");
        }

        public void Exit() { Application = null; }

        /// <summary>The folder the engine records its journal in.</summary>
        internal string JournalOutputPath { get; private set; }

        private void SetJournalOutputPath(string path) { JournalOutputPath = path; }

        public void Dispose() => Exit();
    }
}

namespace Autodesk.Revit.DB
{
    public interface IFailuresProcessor
    {
        void Dismiss(Document document);
        FailureProcessingResult ProcessFailures(FailuresAccessor data);
    }

    public partial class CustomExporter
    {
        public static bool IsRenderingSupported() => true;
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        internal static Autodesk.Revit.DB.IFailuresProcessor FailuresProcessor { get; private set; }

        public static void RegisterFailuresProcessor(Autodesk.Revit.DB.IFailuresProcessor processor) { FailuresProcessor = processor; }
    }
}
