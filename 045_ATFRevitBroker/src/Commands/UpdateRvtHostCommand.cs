/*
 * Updates an existing .rvt file from an ATF package: the .rvt path serves as OutputFileName and
 * must already exist, unlike CreateRvtHostCommand, which refuses existing files. Optional Guid and
 * DirectShapeCreationMode values are parsed the same way as there, and every check throws from the
 * constructor before RceProxy.UpdateRvtFile runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ATFRevitWCFInterface;

namespace ATFRevitBroker.Commands
{
    [CancellableCommand]
    internal class UpdateRvtHostCommand : HostCommand
    {
        private readonly string m_AtfzFileName;
        private readonly DirectShapeCreationMode m_DirectShapeCreationMode = DirectShapeCreationMode.OneDirectShapePerAtfFile;
        private readonly Guid m_DirectShapesMarker;

        public UpdateRvtHostCommand(List<string> args) : base(args)
        {
            if (Args.Count < 2)
                throw new ArgumentOutOfRangeException("Args", "Rvt and Atf(x|z|xz) file names are expected.");

            // rvt output file name

            ExtractOutputFileName(Args[0], ".rvt");
            if (!File.Exists(OutputFileName))
                throw new FileNotFoundException(OutputFileName);

            // .atfz input file

            m_AtfzFileName = Args[1];
            var supportedAtfExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { ".atfz", ".atfx", ".atfxz", };
            // The package extension check ignores case, so ".ATFZ" is accepted, and the file must
            // also exist.
            ValidateFileNameExtension(m_AtfzFileName, supportedAtfExtensions);
            if (!File.Exists(m_AtfzFileName))
                throw new FileNotFoundException("Cannot find '" + m_AtfzFileName + "'.");

            var optionalArgs = ProcessOptionalArguments(Args, 2);
            String value;

            //  "Guid"
            if (optionalArgs.TryGetValue("Guid", out value))
                Guid.TryParse(value, out m_DirectShapesMarker);

            //  "DirectShapeCreationMode", default is "OneDirectShapePerAtfFile"
            if (optionalArgs.TryGetValue("DirectShapeCreationMode", out value))
                switch (value)
                {
                    case "0":
                        m_DirectShapeCreationMode = DirectShapeCreationMode.OneDirectShapePerAtfComponent;
                        break;
                    case "1":
                        m_DirectShapeCreationMode = DirectShapeCreationMode.OneDirectShapePerAtfFile;
                        break;
                    case "2":
                        throw new NotImplementedException("DirectShapeCreationMode = " + value);
                    default:
                        throw new ArgumentOutOfRangeException("DirectShapeCreationMode = " + value);
                }
        }

        public override void ExecuteCommand()
        {
            RceProxy.UpdateRvtFile(OutputFileName, m_AtfzFileName, m_DirectShapeCreationMode, m_DirectShapesMarker);
        }
    }
}
