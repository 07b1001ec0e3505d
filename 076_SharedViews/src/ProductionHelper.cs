/*
 * Maps a Revit UI language to a language code in one of two formats, chosen by LanguageTag, and
 * holds a settable version number.
 */
using System.Collections.Generic;
using Autodesk.Revit.ApplicationServices;


namespace SharedViews
{
    public class ProductionHelper
    {
        /// <summary>
        /// Selects which table getLanguageCode reads; Java is the default.
        /// </summary>
        public enum LanguageTag
        {
            Java = 0,
            Custom_BCP47_lc = 1,
        }

        /// <summary>
        /// Region-qualified codes for the Java format; Dutch is the only entry without a region,
        /// and Unknown maps to en-US.
        /// </summary>
        static Dictionary<LanguageType, string> javaLangMap = new Dictionary<LanguageType, string>()
        {
            { LanguageType.English_USA, "en-US" },
            { LanguageType.German, "de-DE" },
            { LanguageType.Spanish, "es-ES" },
            { LanguageType.French, "fr-FR" },
            { LanguageType.Italian, "it-IT" },
            { LanguageType.Dutch, "nl" },
            { LanguageType.Chinese_Simplified, "zh-CN" },
            { LanguageType.Chinese_Traditional, "zh-TW" },
            { LanguageType.Japanese, "ja-JP" },
            { LanguageType.Korean, "ko-KR" },
            { LanguageType.Russian, "ru-RU" },
            { LanguageType.Czech, "cs-CZ" },
            { LanguageType.Polish, "pl-PL" },
            { LanguageType.Hungarian, "hu-HU" },
            { LanguageType.Brazilian_Portuguese, "pt-BR" },
            { LanguageType.Unknown, "en-US" },
        };

        /// <summary>
        /// LanguageType to BCP47 language tag custom map
        /// </summary>
        static Dictionary<LanguageType, string> customBCP47LangMap = new Dictionary<LanguageType, string>()
        {
            { LanguageType.English_USA, "en" },
            { LanguageType.German, "de" },
            { LanguageType.Spanish, "es" },
            { LanguageType.French, "fr" },
            { LanguageType.Italian, "it" },
            { LanguageType.Chinese_Simplified, "zh-hans" },
            { LanguageType.Japanese, "ja" },
            { LanguageType.Korean, "ko" },
            { LanguageType.Russian, "ru" },
            { LanguageType.Brazilian_Portuguese, "pt-br" }
        };

        public static string VersionNumber { get; set; }

        static Dictionary<LanguageTag, Dictionary<LanguageType, string>> langTagMap = new Dictionary<LanguageTag, Dictionary<LanguageType, string>>()
        {
            {LanguageTag.Java, javaLangMap},
            {LanguageTag.Custom_BCP47_lc, customBCP47LangMap}
        };

        /// <summary>
        /// Languages missing from the chosen map fall back to English_USA. Dutch gives "nl" with
        /// Java but "en" with Custom_BCP47_lc, and Korean gives "ko-KR" or "ko". Both LanguageTag
        /// values have a map, so a lookup fails only for a value outside the enum.
        /// </summary>
        public static string getLanguageCode(LanguageType languageType, LanguageTag languageTag = LanguageTag.Java)
        {
            LanguageType langType = (langTagMap[languageTag].ContainsKey(languageType))? languageType : LanguageType.English_USA;
            return langTagMap[languageTag][langType];
        }
    }
}
