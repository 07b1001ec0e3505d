/*
 * Runs a translation of a model that also takes a snapshot stream file, writing to a .ufcad or
 * .atfxz output. The constructor checks names and extensions, requires the .sss file to exist, and
 * reads optional progress, ViewId and ModelSettings values; ExecuteCommand prints a line before
 * and after the host call.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ATFRevitBroker.Commands
{
    [CancellableCommand]
    internal sealed class IncrementalTranslateHostCommand : HostCommand
    {
        private string m_SnapshotStreamFileName { get; set; }
        private string m_SerializedServiceSettingsFileName;

        public IncrementalTranslateHostCommand(List<string> args) : base(args)
        {
            if (Args.Count < 3)
                throw new ArgumentOutOfRangeException("Args", "Revit file name, output file name and snapshot stream file name were expected.");

            // revit file name

            ExtractRevitFileName(Args[0]);

            // output file name

            OutputFileName = Args[1];
            var supportedOutputExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { ".ufcad", ".atfxz", };
            ValidateFileNameExtension(OutputFileName, supportedOutputExtensions);

            // snapshot stream file name

            m_SnapshotStreamFileName = Args[2];
            var supportedAtfExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { ".sss", };
            ValidateFileNameExtension(m_SnapshotStreamFileName, supportedAtfExtensions);

            if (!File.Exists(m_SnapshotStreamFileName))
                throw new FileNotFoundException("Cannot find file '" + m_SnapshotStreamFileName + "'.");

            var optionalArgs = ProcessOptionalArguments(Args, 3);
            ExtractProgress(optionalArgs);
            // ViewId and ModelSettings are both optional and are passed to the host as found.
            optionalArgs.TryGetValue("ViewId", out m_ViewId);

            optionalArgs.TryGetValue("ModelSettings", out m_SerializedServiceSettingsFileName);
        }

        public override void ExecuteCommand()
        {
            ConsoleWriteLine($"Translating {Path.GetFileName(RevitFileName)} -> {Path.GetFileName(OutputFileName)}");

            bool succeeded = RceProxy.IncrementalTranslate(RevitFileName, OutputFileName, m_ViewId, m_SnapshotStreamFileName, m_SerializedServiceSettingsFileName);
            // The host reports failure as false rather than as a fault, so it is turned into
            // TranslationFailedException, which reaches Program's general handler.
            if (!succeeded)
                throw new TranslationFailedException();

            ConsoleWriteLine($"Translated to {Path.GetFileName(OutputFileName)}");
        }
    }
}
