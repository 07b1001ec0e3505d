/*
 * Prints the executable's file name followed by fixed help text showing command syntax; it ignores
 * its arguments and, being marked host-free, makes no host call.
 */
namespace ATFRevitBroker.Commands
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    [HostNotRequired]
    internal sealed class UsageCommand : HostCommand
    {
        public UsageCommand(List<String> args) : base(args)
        { }
        public override void ExecuteCommand()
        {
            // CodeBase is a file URI, and Path.GetFileName keeps only the part after the last
            // separator, leaving the bare executable name.
            Console.WriteLine(Path.GetFileName(Assembly.GetExecutingAssembly().CodeBase));
            Console.WriteLine("Usage:");
            Console.WriteLine("* HELP");
            Console.WriteLine("     Prints this page");
            // Switch names are matched ignoring case and may start with '-' or '/', so "-pid=42"
            // equals "/PID=42"; the PID must name a running process and the timeout must be at
            // least ten seconds.
            Console.WriteLine("* INIT path_to_RCE [/PID=pid] [/LANGUAGE=lcid] [/TIMEOUT=hh:mm:ss]");
            Console.WriteLine("     Initializes RCE");
            // A bare /PROGRESS has an empty value and selects the default progress style, while
            // leaving it out selects no progress output.
            Console.WriteLine("* OPEN file.rvt [/PROGRESS]");
            Console.WriteLine("     Opens Revit file");
            Console.WriteLine("* CREATE3DVIEW file.rvt viewName [/PROGRESS]");
            Console.WriteLine("     Creates new 3D View");
            Console.WriteLine("* VIEWS file.rvt views.xml [/PROGRESS]");
            Console.WriteLine("     Writes the available 3D views to .xml file");
            // The ViewId switch must be the third argument, because ImageHostCommand reads it by
            // position.
            Console.WriteLine("* IMAGE file.rvt file.jpg /ViewId=viewId [/PROGRESS]");
            Console.WriteLine("     Creates JPG image of the view in the Revit file");
            Console.WriteLine("* TRANSLATE file.rvt file.atf[x|z|xz] [/ViewId=viewId] [/PROGRESS]");
            Console.WriteLine("     Translates Revit file");
            Console.WriteLine("* INCREMENTALTRANSLATE file.rvt file.[ufcad|atfxz] snapshotstream.sss [/ModelSettings=modelsettings.atfxsettings] [/ViewId=viewId] [/PROGRESS]");
            Console.WriteLine("     Re-translates Revit file");
            Console.WriteLine("* CLOSE file.rvt");
            Console.WriteLine("     Closes Revit file");
            Console.WriteLine("* INFO  file.rvt info.xml [/PROGRESS]");
            Console.WriteLine("     Writes file statistics to .xml file");
            Console.WriteLine("* REFERENCES file.rvt info.xml");
            Console.WriteLine("     Writes file references info to .xml file");
            // Here too the ViewId switch is read by position as the third argument, and a blank
            // value is rejected.
            Console.WriteLine("* VIEWINFO  file.rvt info.xml /ViewId=viewId [/PROGRESS]");
            Console.WriteLine("     Writes 3D view info (elements count, categories) to .xml file");
            Console.WriteLine("* EXCLUDECATEGORIES  file.rvt input.xml /ViewId=viewId [/PROGRESS]");
            Console.WriteLine("     Creates 3DView with the whole categories hidden");
            Console.WriteLine("* CREATERVT file.rvt input.atfx[z] [/Template=template.rte] [/Metric] [/DirectShapeCreationMode=1] [/Guid={guid}]");
            Console.WriteLine("     Creates Revit file from ATF file set");
            Console.WriteLine("* UPDATERVT file.rvt input.atfx[z] [/DirectShapeCreationMode=1] [/Guid={guid}]");
            Console.WriteLine("     Updates Revit file from ATF file set");
            Console.WriteLine("* GETTRANSLATIONINFO file.rvt translationInfo.xml [/Expanded]");
            Console.WriteLine("     Saves translation info (snapshot, settings, versions) into translationInfo.xml");
            Console.WriteLine("* CREATERFA file.[rfa|ifc] input.[dwg|sat] options.xml [/Metric]");
            Console.WriteLine("     Creates Revit family file or IFC file from 3D DWG or SAT file");
            Console.WriteLine("* GETCOORDINATES file.[rvt|rte] info.xml");
            Console.WriteLine("     Writes positioning info from the Revit document to .xml file");
            // The optional argument must end in .xml; when given, translation info is written to
            // it after the version is printed.
            Console.WriteLine("* VERSION [translationInfo.xml]");
            Console.WriteLine("     Reports version of the host + default settings for TranslationInfo, optionally");
            // No error is reported when the host's endpoint is already gone.
            Console.WriteLine("* SHUTDOWN");
            Console.WriteLine("     Closes RCE");
        }
    }
}
