/*
 * Starts the application: it clears the log used by OutputFileAppender, picks a UI culture from an
 * optional "/language" argument, applies it to the resource strings and shows the main window
 * bound to a new MainWindowViewModel. The log path is set and the old log deleted before any
 * culture lookup, because GetLanguageCode and GetCultureInfo already append to that log.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Globalization;
using EnvironmentSwitcher.Helpers;
using EnvironmentSwitcher.Properties;
using EnvironmentSwitcher.ViewModel;

namespace EnvironmentSwitcher
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // The path is set before Delete and before any Append, since both act on it.
            OutputFileAppender.Instance.OutputFilePath = RevitHelper.GetRevitIniFileLocation();
            OutputFileAppender.Instance.Delete();
            var cultureInfo = GetCultureInfo(GetLanguageCode(e));
            // The culture is set before MainWindow and its view model are built, so the strings
            // they read from Resources come in this culture.
            EnvironmentSwitcher.Properties.Resources.Culture = cultureInfo;
            var mainWindow = new MainWindow
            {
                DataContext = new MainWindowViewModel()
            };
            mainWindow.Show();
        }

        private static CultureInfo GetCultureInfo(string languageCode)
        {
            CultureInfo cultureInfo;
            // The match is case-sensitive. "/language FRA" gives fr-FR, but "/language fra" falls
            // to the default and gives en-EN. ESP and ESN both give es-ES.
            switch (languageCode)
            {
                case "ENU":
                    cultureInfo = new CultureInfo("en-EN");
                    break;
                case "ENG":
                    cultureInfo = new CultureInfo("en-GB");
                    break;
                case "FRA":
                    cultureInfo = new CultureInfo("fr-FR");
                    break;
                case "DEU":
                    cultureInfo = new CultureInfo("de-DE");
                    break;
                case "ITA":
                    cultureInfo = new CultureInfo("it-IT");
                    break;
                case "JPN":
                    cultureInfo = new CultureInfo("ja-JP");
                    break;
                case "KOR":
                    cultureInfo = new CultureInfo("ko-KR");
                    break;
                case "PLK":
                    cultureInfo = new CultureInfo("pl-PL");
                    break;
                case "ESP":
                case "ESN":
                    cultureInfo = new CultureInfo("es-ES");
                    break;
                case "CHS":
                    cultureInfo = new CultureInfo("zh-CN");
                    break;
                case "CHT":
                    cultureInfo = new CultureInfo("zh-TW");
                    break;
                case "PTB":
                    cultureInfo = new CultureInfo("pt-BR");
                    break;
                case "RUS":
                    cultureInfo = new CultureInfo("ru-RU");
                    break;
                case "CSY":
                    cultureInfo = new CultureInfo("cs-CZ");
                    break;
                // An unknown code gets the same culture as ENU and logs one extra line before the
                // common line below.
                default:
                    cultureInfo = new CultureInfo("en-EN");
                    OutputFileAppender.Instance.Append($"OnStartup - using default culture info ='{cultureInfo.Name}'");
                    break;
            }

            OutputFileAppender.Instance.Append($"OnStartup - culture info ='{cultureInfo.Name}'");
            return cultureInfo;
        }

        private static string GetLanguageCode(StartupEventArgs e)
        {
            // Only one exact form is read: two arguments with "/language" first, in any letter
            // case. A single argument, extra arguments or another switch all yield ENU.
            if (e.Args.Length == 2 &&
                string.Equals(e.Args[0], "/language", System.StringComparison.InvariantCultureIgnoreCase))
            {
                OutputFileAppender.Instance.Append($"GetLanguageCode - language code='{e.Args[1]}'");
                return e.Args[1];
            }

            OutputFileAppender.Instance.Append("GetLanguageCode - no language code provided. Using default language code='ENU'");
            return "ENU";
        }
    }
}
