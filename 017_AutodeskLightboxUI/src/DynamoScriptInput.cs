/*
 * Holds three strings per input, a value, an identifier and a name, with no behavior.
 */
namespace Autodesk.LightboxUI
{
    internal struct DynamoScriptInput
    {        
        public string Value;
        public string Uid;
        public string Name;
    }
}
