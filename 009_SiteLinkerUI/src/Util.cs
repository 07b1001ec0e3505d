/*
 * Shared helpers. One shows a standard error task dialog under the Link Topography title. The
 * other maps Desktop Connector exceptions to the JSDCFailure records that GetDCStatus hands to the
 * page. The mapping has three cases, checked in order: the API needs an update, the connector
 * needs an update, and any other failure.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using SiteLinkerUI;
using Autodesk.DesktopConnector.API;
using SiteLinker;


namespace SiteLinkerUI
{
    internal class Util
    {
        /// <summary>
        /// A null content leaves the dialog with no body text. The dialog offers only a Close
        /// button, and Show blocks until it is dismissed.
        /// </summary>
        public static void ShowStdTaskDialg(string instruction, string content = null, TaskDialogIcon icon = TaskDialogIcon.TaskDialogIconError)
        {
            var dlg = new TaskDialog(SiteLinkerUIResource.LinkTopography);
            // Turning this off stops Revit from prefixing the dialog title.
            dlg.TitleAutoPrefix = false;
            dlg.MainInstruction = instruction;
            dlg.MainContent = content;
            dlg.MainIcon = icon;
            dlg.CommonButtons = TaskDialogCommonButtons.Close;
            dlg.Show();
        }

        /// <summary>
        /// An API-requires-update exception yields the "needs downgrade" text. Either
        /// requires-update type yields the upgrade text. Anything else yields the "not available"
        /// text with two help links.
        /// </summary>
        public static JSDCFailure ConvertAutodeskDriveException(Exception e)
        {
            if (e is Autodesk.DesktopConnector.API.DesktopConnectorApiRequiresUpdateException)
            {
                return new JSDCFailure()
                {
                    Title = SiteLinkerUIResource.DesktopConnectorNotAvailableTitle,
                    Content = SiteLinkerUIResource.DesktopConnectorNeedsDowngrade,
                    Helps = new[]
                    {
                        new JSDCFailure.JSDCFailureHelp()
                        {
                            // Each help Path goes through the interop's LaunchHelp. An id such as
                            // "HID_PrepareDC" opens as a help context id.
                            Path = "HID_PrepareDC",
                            Text = SiteLinkerUIResource.DesktopConnectorPrepareHelp
                        }
                    }
                };
            }
            if (e is Autodesk.DesktopConnector.API.DesktopConnectorRequiresUpdateException || e is SiteLinker.DesktopConnectorRequiresUpdateException)
            {
                return new JSDCFailure()
                {
                    Title = SiteLinkerUIResource.DesktopConnectorNeedsUpgradeTitle,
                    Content = SiteLinkerUIResource.DesktopConnectorNeedsUpgradeContent,
                    Helps = new[]
                    {
                        new JSDCFailure.JSDCFailureHelp()
                        {
                            Path = "HID_AUTODESK_DRIVE_UPGRADE",
                            Text = SiteLinkerUIResource.DesktopConnectorUpgradeHelp
                        }
                    }
                };
            }

            return new JSDCFailure()
            {
                Title = SiteLinkerUIResource.DesktopConnectorNotAvailableTitle,
                Content = SiteLinkerUIResource.DesktopConnectorNotAvailableContent,
                Helps = new[]
                {
                    new JSDCFailure.JSDCFailureHelp()
                    {
                        // This Path starts with "http", so LaunchHelp opens it as a URL rather
                        // than as a context id.
                        Path = "https://www.downloads.example/desktop-connector",
                        Text = SiteLinkerUIResource.DesktopConnectorInstallHelp
                    },
                    new JSDCFailure.JSDCFailureHelp()
                    {
                        Path = "HID_PrepareDC",
                        Text = SiteLinkerUIResource.DesktopConnectorPrepareHelp
                    }

                }
            };
        }
    }
}
