/*
 * Collects what the host needs to build a new model file from an ATF package: the output path, the
 * input package, and optional template, units, shape mode and marker settings. Positional checks
 * run first, then optional arguments are read by name, and every failure throws from the
 * constructor before RceProxy.CreateRvtFile is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ATFRevitWCFInterface;

namespace ATFRevitBroker.Commands
{
    // this program converts an .atfz file into a .rvt file
    internal class CreateRvtHostCommand : HostCommand
    {
        private readonly string m_AtfzFileName;
        private readonly DirectShapeCreationMode m_DirectShapeCreationMode = DirectShapeCreationMode.OneDirectShapePerAtfFile;
        private readonly Guid m_DirectShapesMarker;
        private readonly bool m_UseMetricUnits;
        private readonly string m_TemplateFileName;

        public CreateRvtHostCommand(List<string> args) : base(args)
        {
            if (Args.Count < 2)
                throw new ArgumentOutOfRangeException("Args", "Rvt and Atf(z) file names are expected.");

            // rvt output file name

            ExtractOutputFileName(Args[0], ".rvt");
            // Only new files are produced here; an existing output path is refused, whereas
            // UpdateRvtHostCommand requires the file to exist.
            if (File.Exists(OutputFileName))
                throw new NotImplementedException("Cannot update '" + OutputFileName + "'.");

            // .atfz input file

            m_AtfzFileName = Args[1];
            var supportedAtfExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { ".atfz", ".atfx", ".atfxz", };
            ValidateFileNameExtension(m_AtfzFileName, supportedAtfExtensions);
            if (!File.Exists(m_AtfzFileName))
                throw new FileNotFoundException("Cannot find '" + m_AtfzFileName + "'.");

            var optionalArgs = ProcessOptionalArguments(Args, 2);
            String value;

            //  "Template"
            if (optionalArgs.TryGetValue("Template", out m_TemplateFileName))
            {
                var templateExt = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
                { ".rte", };
                ValidateFileNameExtension(m_TemplateFileName, templateExt);
                if (!File.Exists(m_TemplateFileName))
                    throw new FileNotFoundException("Cannot find Revit template '" + m_TemplateFileName + "'.");
            }

            //  "Metric", default is "False"
            if (optionalArgs.TryGetValue("Metric", out value))
            {
                m_UseMetricUnits = true;
                if (String.Equals(value, bool.FalseString, StringComparison.OrdinalIgnoreCase) ||
                    String.Equals(value, "0", StringComparison.OrdinalIgnoreCase))
                    m_UseMetricUnits = false;
            }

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

            // A Guid value that fails to parse raises no error; the marker simply keeps its
            // default.
            if (optionalArgs.TryGetValue("Guid", out value))
                Guid.TryParse(value, out m_DirectShapesMarker);
        }

        public override void ExecuteCommand()
        {
            RceProxy.CreateRvtFile(OutputFileName, m_AtfzFileName, m_TemplateFileName, m_UseMetricUnits, m_DirectShapeCreationMode, m_DirectShapesMarker);
        }
    }
}
