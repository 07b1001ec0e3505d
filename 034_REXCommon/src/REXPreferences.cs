/*
 * Holds the framework preferences object for an extension; it is assigned through PreferencesBase
 * after construction.
 */
using Autodesk.REX.Framework;

namespace REX.Common
{
    public class REXPreferences:REXExtensionObject
    {
        IREXPreferences PreferencesBaseRef;
        public REXPreferences(REXExtension Ext) : base(Ext)
        {
        }
        public IREXPreferences PreferencesBase
        {
            get { return PreferencesBaseRef; }
            set { PreferencesBaseRef = value; }
        }
        public IREXPreferences2 PreferencesBase2
        {
            // The explicit cast throws InvalidCastException when the stored object does not
            // implement IREXPreferences2. It yields null while nothing is assigned.
            get { return (IREXPreferences2)PreferencesBaseRef;  }
        }

    }
}
