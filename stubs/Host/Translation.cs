// Stand-in for the host CAD program: its translation of the open model through the ATF translation service.
//  - HOST_ATF_TRANSLATE=<output file>: the active server of the service (part 059 adds one) is asked to
//    translate the open document to that file, without export options (the format follows the file's extension).
using System;
using Autodesk.Revit.DB.ExternalService;

namespace Host
{
    public partial class Session
    {
        private const string TranslateCommand = "HOST_ATF_TRANSLATE=";

        /// <summary>Runs the translation command of the host; false when the name is not it.</summary>
        private bool TryTranslationCommand(string name, out bool ok)
        {
            ok = true;
            if (!name.StartsWith(TranslateCommand, StringComparison.Ordinal)) return false;
            string output = name.Substring(TranslateCommand.Length);
            SingleServerService service = (SingleServerService)ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.ATFTranslationService);
            IATFTranslationServer server = service.GetServer(service.GetActiveServerId()) as IATFTranslationServer;
            if (server == null || Document == null)
            {
                Console.WriteLine("[Translation] " + (server == null ? "no active translation server" : "no open model"));
                ok = false;
                return true;
            }
            ok = server.Translate(new ATFTranslationServiceData(Document, output, null));
            Console.WriteLine("[Translation] " + server.GetName() + ": " + Document.Title + " to " + output + ": " + (ok ? "translated" : "failed"));
            return true;
        }
    }
}
