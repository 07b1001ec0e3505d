/*
 * Reads a list of category ids from an XML file, deserialized as an int array, and passes it with
 * a model file and view id to RceProxy.SetExcludedCategories.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ATFRevitWCFInterface;

namespace ATFRevitBroker.Commands
{
    [CancellableCommand]
    internal sealed class ExcludeCategoriesCommand : HostCommand
    {
        private int[] m_excludedCategories;

        public ExcludeCategoriesCommand(List<string> args) : base(args)
        {
            if (Args.Count < 3)
                throw new ArgumentOutOfRangeException("Args", "Revit file name, input.xml, and viewId were expected.");

            ExtractRevitFileName(Args[0]);

            string fileName = Args[1];
            if (!File.Exists(fileName))
                throw new FileNotFoundException("Cannot find file '" + fileName + "'.");
            // The file is read and deserialized in the constructor, so any deserialization error
            // is raised during construction, before the host is contacted.
            string fromFile = File.ReadAllText(fileName);
            m_excludedCategories = XmlStringSerializer.FromXmlString<int[]>(fromFile);

            m_ViewId = ExtractViewId(Args[2]);

            // Arguments after the third are optional; only progress is read from them.
            var optionalArgs = ProcessOptionalArguments(Args, 3);
            ExtractProgress(optionalArgs);
        }

        public override void ExecuteCommand()
        {
            RceProxy.SetExcludedCategories(RevitFileName, m_excludedCategories, m_ViewId);
        }
    }
}
