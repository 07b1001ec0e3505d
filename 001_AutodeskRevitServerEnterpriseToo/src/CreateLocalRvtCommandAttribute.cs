/*
 * Marks a command class with the localized CommandCreateLocalRvt name; CommandCreateLocalRvt
 * carries this attribute.
 */
using Autodesk.RevitServer.Enterprise.CommandLineFramework;
using Autodesk.RevitServer.Enterprise.ToolCommand.Resources;

namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
    internal class CreateLocalRvtCommandAttribute : CommandAttribute
    {
        public CreateLocalRvtCommandAttribute()
            : base(LocalStrings.CommandCreateLocalRvt)
        {
        }
    }
}
