/*
 * Holds the script folder name, "Scripts" by default, that is combined with the assembly folder
 * when script paths are built.
 */
namespace Autodesk.LightboxUI
{
    internal class DynamoScriptPlayerSettings
    {
        public string Path
        {
            set;
            get;
        } = "Scripts";
    }
}
