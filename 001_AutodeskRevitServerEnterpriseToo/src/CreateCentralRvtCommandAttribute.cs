/*
 * Marks a command class with the localized CommandCreateCentralRvt name, which is passed to the
 * CommandAttribute base.
 */
using Autodesk.RevitServer.Enterprise.CommandLineFramework;
using Autodesk.RevitServer.Enterprise.ToolCommand.Resources;

namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
    internal class CreateCentralRvtCommandAttribute : CommandAttribute
    {
        public CreateCentralRvtCommandAttribute()
            : base(LocalStrings.CommandCreateCentralRvt)
        {
        }
    }
}
