/*
 * Checks three positional file names and one optional flag at construction, then passes them
 * unchanged to RceProxy.CreateRfaFile. The output name is only checked for its extension, while
 * both input files must also exist, so missing inputs fail before the host is contacted.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ATFRevitBroker.Commands
{
    // this program converts a CAD (.dwg or .sat) file into a .rfa (or .ifc) output file
    // using the input options described by a XML file
    internal class CreateRfaHostCommand : HostCommand
    {
        private readonly string m_outputFile;
        private readonly string m_cadFile;
        private readonly string m_optionsFile;
        private readonly bool m_UseMetricUnits;

        public CreateRfaHostCommand(List<string> args) : base(args)
        {
            if (Args.Count < 3)
                throw new ArgumentOutOfRangeException("Args", "Rfa(Ifc), dwg(sat), and options file names are expected.");

            // output file name

            m_outputFile = Args[0];
            // The extension sets use OrdinalIgnoreCase, so "model.RFA" passes the same as
            // "model.rfa".
            var supportedRvtOut = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { ".rfa", ".ifc", };
            ValidateFileNameExtension(m_outputFile, supportedRvtOut);

            // cad input file

            m_cadFile = Args[1];
            var supportedCadExts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { ".dwg", ".sat", };
            ValidateFileNameExtension(m_cadFile, supportedCadExts);
            if (!File.Exists(m_cadFile))
                throw new FileNotFoundException("Cannot find '"+ m_cadFile+"'.");

            m_optionsFile = Args[2];
            var supportedOptionExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { ".xml", };
            ValidateFileNameExtension(m_optionsFile, supportedOptionExtensions);
            if (!File.Exists(m_optionsFile))
                throw new FileNotFoundException("Cannot find '"+ m_optionsFile+"'.");

            // command-line parameters

            var optionalArgs = ProcessOptionalArguments(Args, 3);
            String value;

            //  "Metric", default is "False"
            if (optionalArgs.TryGetValue("Metric", out value))
            {
                m_UseMetricUnits = true;
                if (String.Equals(value, bool.FalseString, StringComparison.OrdinalIgnoreCase) ||
                    String.Equals(value, "0", StringComparison.OrdinalIgnoreCase))
                    m_UseMetricUnits = false;
            }
        }

        public override void ExecuteCommand()
        {
            RceProxy.CreateRfaFile(m_outputFile, m_cadFile, m_optionsFile, m_UseMetricUnits);
        }
    }
}
