/*
 * Validates a model path, an output path with one of the listed extensions and optional switches,
 * then asks the host to translate the model and throws TranslationFailedException when the host
 * reports failure.
 */
namespace ATFRevitBroker.Commands
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using ATFRevitWCFInterface;

    [CancellableCommand]
    internal sealed class TranslateHostCommand : HostCommand
    {
        public TranslateHostCommand(List<String> args) : base(args)
        {
            if (Args.Count < 2)
                throw new ArgumentOutOfRangeException("Args", "Revit file name and output file name were expected.");

            ExtractRevitFileName(Args[0]);
            // Only the extension is checked here, not whether the file or its folder exists.
            this.OutputFileName = Args[1];

            HashSet<String> supportedExtenstions = new HashSet<String>(StringComparer.OrdinalIgnoreCase)
            {
                ".atfx", ".atfxz", ".sat", ".sab", ".smt", ".smb",
            };

            ValidateFileNameExtension(OutputFileName, supportedExtenstions);

            var optionals = ProcessOptionalArguments(Args, 2);
            this.ExtractProgress(optionals);

            // ViewId is optional here; TryGetValue leaves the field null when the switch is
            // absent, and the key matches any casing.
            optionals.TryGetValue("ViewId", out this.m_ViewId);
        }

        public override void ExecuteCommand()
        {
            ConsoleWriteLine("Translating " + Path.GetFileName(this.RevitFileName) + " -> " + Path.GetFileName(this.OutputFileName));

            Boolean done = this.RceProxy.Translate(this.RevitFileName, this.OutputFileName, this.m_ViewId);

            if (!done)
                throw new TranslationFailedException();
            ConsoleWriteLine("Translated to " + Path.GetFileName(OutputFileName));
        }
    }
}
