/*
 * Adds nothing to CommandCreateRvt, so it inherits its arguments, checks and execution unchanged.
 */
using Autodesk.RevitServer.Enterprise.CommandLineFramework;

namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
    public class CommandCreateCentralRvt : CommandCreateRvt
    {
    }
}
