/*
 * Extension data object whose constructor tags it as results, the counterpart of REXData's data
 * tag.
 */
using System.Windows;
using Autodesk.REX.Framework;
using System.Xml.Serialization;

namespace REX.Common
{
    public class REXResults : REXExtensionData
    {
        public REXResults(REXExtension Ext)
            : base(Ext)
        {
            DataTypeVal = DataType.Results;
        }
    }
}
