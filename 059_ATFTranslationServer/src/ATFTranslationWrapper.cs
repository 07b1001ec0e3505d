/*
 * Plugs a document translator into the application's built-in ATF translation service. At startup
 * the register class only subscribes to the ApplicationInitialized event. When that event fires,
 * its handler adds one ATFTranslationServer to the service and makes it the active server by its
 * id. The service then calls Translate, which passes the document, output location and export
 * options to an ATFPTranslator and returns that translator's result.
 */
using System;
using System.Security.AccessControl;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.DB.Events;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB.Architecture;
using ATFRevitProducerTranslator;
using System.Runtime.Versioning;

namespace ATFTranslationServer
{
    class ATFTranslationServer : IATFTranslationServer
    {
        public bool Translate(ATFTranslationServiceData externalData)
        {
            // Any exception, including one from a null externalData or its document, is caught and
            // reported only as false, so callers cannot tell an error from a failed translation.
            try
            {
                ATFPTranslationArguments args = new ATFPTranslationArguments(
                    externalData.DocumentToTranslate, externalData.OutputLocation, externalData.ExportOptions);
                // The translator is built from the Application that owns the document being
                // translated.
                ATFPTranslator translator = new ATFPTranslator(externalData.DocumentToTranslate.Application);
                return translator.Translate(args);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public Guid GetServerId()
        {
            // This returns the same fixed Guid on every call, so SetActiveServer can find the
            // instance that was just added.
            return new Guid("252F643E-9927-4C06-A704-4A8B3587B979");
        }

        public ExternalServiceId GetServiceId()
        {
            return ExternalServices.BuiltInExternalServices.ATFTranslationService;
        }

        public string GetName()
        {
            return "ATFTranslationServer";
        }

        public string GetVendorId()
        {
            return "JALRANIX";
        }

        public string GetDescription()
        {
            return "ATFTranslationServer allows translation of Revit documents.";
        }
    }
    public class ATFTranslationServerRegister: IExternalDBApplication
    {
        public ExternalDBApplicationResult OnStartup(ControlledApplication application)
        {
            // OnStartup only subscribes to the event and reports success; the server is registered
            // later, in AppInitializedHandler.
            application.ApplicationInitialized += new EventHandler<ApplicationInitializedEventArgs>(AppInitializedHandler);
            return ExternalDBApplicationResult.Succeeded;
        }

        public ExternalDBApplicationResult OnShutdown(ControlledApplication application)
        {
            return ExternalDBApplicationResult.Succeeded;
        }

        public void AppInitializedHandler(object sender, ApplicationInitializedEventArgs args)
        {
            SingleServerService atfts = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.ATFTranslationService) as SingleServerService;
            // If the service is missing or is not a SingleServerService, the cast gives null and
            // no server is registered.
            if (atfts != null)
            {
                ATFTranslationServer atftw = new ATFTranslationServer();
                atfts.AddServer(atftw);
                atfts.SetActiveServer(atftw.GetServerId());
            }
            return;
        }
    }    
}
