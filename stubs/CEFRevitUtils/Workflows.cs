// Stand-in for CEFRevitUtils' locale helper and sign-in workflow: the locale code of the host's interface
// language, the family categories a content page filters by, and the sign-in a cloud workflow needs (the
// sign-in dialog of part 063's stand-in: a signed-out user stays signed out).
using System.Collections.Generic;
using Autodesk.Revit;

namespace CEFRevitUtils
{
    public static class LocaleHelper
    {
        private static readonly Dictionary<string, string> s_locales = new Dictionary<string, string>
        {
            { "English_USA", "en-US" }, { "German", "de-DE" }, { "Spanish", "es-ES" }, { "French", "fr-FR" },
            { "Italian", "it-IT" }, { "Dutch", "nl-NL" }, { "Chinese_Simplified", "zh-CN" }, { "Chinese_Traditional", "zh-TW" },
            { "Japanese", "ja-JP" }, { "Korean", "ko-KR" }, { "Russian", "ru-RU" }, { "Czech", "cs-CZ" },
            { "Polish", "pl-PL" }, { "Hungarian", "hu-HU" }, { "Brazilian_Portuguese", "pt-BR" }, { "English_GB", "en-GB" },
        };

        /// <summary>The locale code of a host language name; English (US) for a name it does not know.</summary>
        public static string convertLanguage(string language)
        {
            return language != null && s_locales.TryGetValue(language, out string code) ? code : "en-US";
        }

        /// <summary>The family categories by id, with their names.</summary>
        public static Dictionary<string, string> GetCategories()
        {
            var categories = new Dictionary<string, string>();
            foreach (string name in new[] { "OST_Doors", "OST_Windows", "OST_Furniture", "OST_GenericModel", "OST_LightingFixtures",
                                            "OST_MechanicalEquipment", "OST_PlumbingFixtures", "OST_StructuralFraming" })
            {
                categories[name] = name.Substring(4);
            }
            return categories;
        }
    }

    public static class AuthWorkflows
    {
        /// <summary>Makes sure a user is signed in for a cloud workflow (asking to sign in when needed); true when one is.</summary>
        public static bool HandleSSOForCloudWorkflow()
        {
            AdWebServicesBase services = AdWebServicesBase.GetInstance();
            if (services.IsLoggedIn() && !services.IsLoginExpired()) return true;
            return AdWebServicesBaseUI.GetInstance().Login();
        }
    }
}
