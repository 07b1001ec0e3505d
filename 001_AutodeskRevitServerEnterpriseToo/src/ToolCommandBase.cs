/*
 * Base for this tool's commands. It declares the language argument shared by every subclass,
 * exposes the parsed value as Language, and supplies the fixed tool name that
 * CommandCreateLocalRvt uses for the personal folder.
 */
using Autodesk.RevitServer.Enterprise.CommandLineFramework;

namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
    [LanguageArgument]
    public abstract class ToolCommandBase : Autodesk.RevitServer.Enterprise.CommandLineFramework.Command
    {
        //
        //  Attributes
        //

        public string Language
        {
        	get 
            {
                ArgumentAttribute argAttrib = Argument(typeof(LanguageArgumentAttribute));
                ArgumentValue<string> value = new ArgumentValue<string>(argAttrib);
                return value.Value;
        	}
        }


        //
        //  Static
        //

        static protected string RevitServerToolName
        {
            get { return "RevitServerTool2023"; }
        }
    }
}
