/*
 * Extension data object whose constructor tags it as plain data rather than results.
 */
using System.Windows;
using Autodesk.REX.Framework;

namespace REX.Common
{
    public class REXData : REXExtensionData
    {
        public REXData(REXExtension Ext)
            : base(Ext)
        {
            DataTypeVal = DataType.Data;
        }
    }
}
