/*
 * Adds nothing to REXXMLHelper; it exposes that base under this name.
 */
using Microsoft.Win32;
using Autodesk.REX.Framework;

namespace REX.Common
{
    public class REXExtensionXML : REXXMLHelper
    {
    }
}
