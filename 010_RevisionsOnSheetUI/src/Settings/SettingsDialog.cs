namespace RevisionsOnSheetUI.Settings
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Controls;
    using RevisionsOnSheetUI.Properties;
    using Autodesk.Revit.UI;
    using Autodesk.Revit.Exceptions;
    using Autodesk.UI.Windows;
    using Autodesk.Revit.DB;

    /// <summary>
    /// Base for the settings dialogs. The Document argument of the second constructor is not used.
    /// </summary>
    public class SettingsDialog : ChildWindow
    {
        /// <summary>
        /// Constructor for a child window
        /// </summary>
        public SettingsDialog() : base()
        {
        }

        /// <summary>
        /// Constructor for a child window
        /// </summary>
        public SettingsDialog(Document doc) : base()
        {
        }

        /// <summary>
        /// Revisions on Sheet Context Help
        /// </summary>
        /// <returns></returns>
        protected override bool OnContextHelp()
        {
            //F1 Help from Settings Dialog
            ContextualHelp contextHelp = new ContextualHelp(ContextualHelpType.ChmFile, "EXLINK_REV_CLOUD_SPECIFY");
            // Help opens first; the usage record is sent afterwards. Returning true reports that
            // help was handled.
            contextHelp.Launch();

            //send ADP data
            //Add in additional information
            Dictionary<String,String> dData = new Dictionary<String,String>();
            // A second Add with the same key would throw, so the dictionary is built fresh on each
            // call.
            dData.Add("Rvt.Attr.HelpAccessed", "Revisions on Sheet Help Accessed");
            RevisionsOnSheetUIAnalytics.Instance.collectADPData(dData);  
            return true;
        }
    }
}
