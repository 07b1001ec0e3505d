/*
 * Fetches translation info for a model from the host and writes it as XML, optionally decoding two
 * base64 fields into readable text first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ATFRevitWCFInterface;

namespace ATFRevitBroker.Commands
{
    [CancellableCommand]
    internal class GetTranslationInfoCommand : HostCommand
    {
        private readonly bool m_NeedExpanded;

        public GetTranslationInfoCommand(List<string> args) : base(args)
        {
            if (Args.Count < 2)
                throw new ArgumentOutOfRangeException("Args", "Revit file name and output file name were expected.");

            // revit file name
            ExtractRevitFileName(Args[0]);

            // output file name
            ExtractOutputFileName(Args[1], ".xml");

            var optionalArgs = ProcessOptionalArguments(Args, 2);
            // Only the presence of Expanded matters; its value is ignored.
            if (optionalArgs.TryGetValue("Expanded", out var _))
                m_NeedExpanded = true;
        }

        public override void ExecuteCommand()
        {
            TranslationInfo info = RceProxy.ExtractTranslationInfo(RevitFileName);

            // Without Expanded the snapshot and settings are written exactly as the host returned
            // them.
            if (m_NeedExpanded)
            {
                info.Snapshot = ExpandBase64(info.Snapshot);
                info.ModelingSettings = ExpandBase64(info.ModelingSettings);
            }

            XmlStringSerializer.WriteToFile(info, OutputFileName);
        }

        /// <summary>
        /// Decodes base64 to UTF-8 text, e.g. "aGk=" becomes "hi"; a null or non-base64 string is
        /// returned unchanged because the conversion error is swallowed.
        /// </summary>
        private static string ExpandBase64(string str)
        {
            try
            {
                var bytes = Convert.FromBase64String(str);
                return Encoding.UTF8.GetString(bytes);
            }
            catch
            {
            }
            return str;
        }
    }
}
