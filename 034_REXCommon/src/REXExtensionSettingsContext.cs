/*
 * Holds the settings read for one extension as public fields, with case-insensitive substring
 * tests over the Options and Languages strings. The nested REXReadStatus records whether
 * ControlMode and Parameters were read. The two small Languages and UserInterface classes carry
 * only a Valid flag and a Supported flag that starts true.
 */
using System;

namespace REX.Common {
    public class REXExtensionSettingsContext
    {
        /// <summary>
        /// CheckOption matches the member's name, not its number, so the text "subscription" in
        /// Options satisfies OptionList.Subscription.
        /// </summary>
        public enum OptionList { None = 1, Subscription = 2 };

        public string Options = "";

        public string Languages = "";

        public string Architecture = "";

        public string OperatingSystem = "";

        public string Name;

        public string SubName;

        public string MinVersion;

        public bool Supported;

        public Autodesk.REX.Framework.REXControlMode ControlMode;

        public bool Parameters;

        public bool CheckOption(REXExtensionSettingsContext.OptionList Option)
        {
            if (this.Options == null || this.Options == "")
                return false;
            // Both sides are lowercased and matched by containment: with Options
            // "Trial;Subscription", Subscription gives true, and a name inside a longer word also
            // counts.
            if (this.Options.ToLower().IndexOf(Option.ToString().ToLower()) >= 0)
                return true;
            else
                return false;
        }

        public bool CheckLanguage(string Language)
        {
            if (this.Languages == null || this.Languages == "")
                return false;
            // An empty Language matches any non-empty Languages string, because IndexOf of an
            // empty string returns 0.
            if (this.Languages.ToLower().IndexOf(Language.ToString().ToLower()) >= 0)
                return true;
            else
                return false;
        }

        public string Style = "REX.Default.dll";

        public string StyleName = "REXStyles.xaml";

        public REXReadStatus ReadStatus = new REXReadStatus();

        public class REXReadStatus
        {
            public bool ControlMode;

            public bool Parameters;
        }
    }

    public class REXExtensionSettingsLanguages
    {
        public bool Valid;

        public bool Supported = true;
    }

    public class REXExtensionSettingsUserInterface
    {
        public bool Valid;

        public bool Supported = true;
    }

}
