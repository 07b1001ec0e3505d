/*
 * Runs one link-topography session. It builds the browser window and its interop, seeds the
 * topography options from the caller's data, and shows the window modally. It then copies the
 * user's choice back into that data. The result is true only when a path was picked. A cancelled
 * sign-in prompt returns false quietly, while a missing sign-in with no prompt shows an error
 * dialog first.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using SiteLinker;

namespace SiteLinkerUI
{
    internal class SiteLinkerUIBuilder
    {
        public bool Show(Document document, bool popSignin, ref SiteLinkerUIData data)
        {
            try
            {
                var browser = new SiteLinkerBrowser();
                // The interop constructor checks sign-in and throws the exceptions caught below,
                // so it must succeed before anything is shown.
                var interop = new SiteLinkerUIInterop(browser, document, popSignin, GetLanguage(document.Application));
                interop.SetTopographyOptions(data);
                browser.Show(interop);

                // After the dialog returns, the CEF browser is force-closed before the results are
                // read.
                browser.browser.GetBrowser().CloseBrowser(true);
                // An empty SelectedPath means the window closed without OpenDCItem, for example
                // through Escape.
                if (string.IsNullOrEmpty(browser.SelectedPath))
                    return false;

                data.FilePath = browser.SelectedPath;
                ElementId selectedTypeId, selectedLevelId;
                // Both ids must parse or neither is written. If one fails, data keeps its incoming
                // type and level ids while FilePath still takes the new path.
                if (ElementId.TryParse(browser.SelectedTypeId, out selectedTypeId) && ElementId.TryParse(browser.SelectedLevelId, out selectedLevelId))
                {
                    data.ElemTypeId = selectedTypeId;
                    data.LevelId = selectedLevelId;
                }

                return true;
            }
            catch (CancelUIException)
            {
                return false;
            }
            catch (NotSigninException)
            {
                Util.ShowStdTaskDialg(SiteLinkerUIResource.NotSigninInstruction);
                return false;
            }
        }

        /// <summary>
        /// Maps Revit's UI language to the locale code the page uses. For example,
        /// Chinese_Simplified gives "zh-hans", and any language not listed falls back to "en".
        /// </summary>
        private string GetLanguage(Application app)
        {
            switch (app.Language)
            {
                case LanguageType.German:
                    return "de";
                case LanguageType.Spanish:
                    return "es";
                case LanguageType.French:
                    return "fr";
                case LanguageType.Italian:
                    return "it";
                case LanguageType.Chinese_Simplified:
                    return "zh-hans";
                case LanguageType.Chinese_Traditional:
                    return "zh-hant";
                case LanguageType.Japanese:
                    return "ja";
                case LanguageType.Korean:
                    return "ko";
                case LanguageType.Russian:
                    return "ru";
                case LanguageType.Czech:
                    return "cs";
                case LanguageType.Polish:
                    return "pl";
                case LanguageType.Brazilian_Portuguese:
                    return "pt-br";
                case LanguageType.English_GB:
                    return "en-gb";
                default:
                    return "en";
            }
        }
    }
}
