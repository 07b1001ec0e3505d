using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using SiteLinker.ADP;
using SiteLinker.Views;

namespace SiteLinker
{
    /// <summary>
    /// A class only accesbile within the library, responsible for error handling.
    /// </summary>
    internal class ErrorHandlingUtils
    {
        /// <summary>
        /// The singleton instance of <see cref="ErrorHandlingUtils"/>
        /// </summary>
        static private ErrorHandlingUtils m_sErrorHandlingUtils;

        /// <summary>
        /// Must be set by Init before any method that writes to the journal is called.
        /// </summary>
        private Autodesk.Revit.ApplicationServices.Application m_app;
        /// <summary>
        /// When true, every dialog is replaced by a journal comment, and yes/no and ok/cancel
        /// prompts count as accepted.
        /// </summary>
        private bool m_isInAPIMode;

        /// <summary>
        /// Records the failing surfaces of a file.
        /// </summary>
        private List<string> m_invalidSurface;

        /// <summary>
        /// SetUp <see cref="ErrorHandlingUtils"/> for its sub class called by the command application class. Executed in expansion phase.
        /// </summary>
        /// <param name="app">The current session of application</param>
        /// <param name="isInAAPIMode">The flag for API mode under Journaling</param>
        static public void Init(Autodesk.Revit.ApplicationServices.Application app, bool isInAAPIMode)
        {
            // Each Init creates a new instance, which discards any surface warnings collected
            // before.
            m_sErrorHandlingUtils = new ErrorHandlingUtils();
            m_sErrorHandlingUtils.m_app = app;
            m_sErrorHandlingUtils.m_isInAPIMode = isInAAPIMode;
        }

        /// <summary>
        /// SetUp <see cref="ErrorHandlingUtils"/> for its sub class called by the command application class. Executed in expansion phase.
        /// </summary>
        static public void UnInit()
        {
            // After this, GetInstance returns null until Init is called again.
            m_sErrorHandlingUtils = null;
        }

        /// <summary>
        /// Get the current instance of <see cref="ErrorHandlingUtils"/> 
        /// </summary>
        /// <returns>The singleton instance of <see cref="ErrorHandlingUtils"/></returns>
        static public ErrorHandlingUtils GetInstance()
        {
            // Returns null if Init has not been called or UnInit has run. Callers dereference the
            // result directly.
            return m_sErrorHandlingUtils;
        }

        /// <summary>
        /// Private constructor.
        /// </summary>
        private ErrorHandlingUtils()
        {
            m_app = null;
            m_isInAPIMode = false;
            m_invalidSurface = new List<string>();
        }

        /// <summary>
        /// Serves as the utilities to handle the task dialog, substituted by the journal if IsInAPIMode is true
        /// </summary>
        /// <param name="instruction">The main instruction</param>
        /// <param name="content">The main content</param>
        /// <param name="footer">The footer text</param>
        /// <param name="id">The id of task dialog</param>
        /// <param name="icon">The icon shown</param>
        public void ShowStdTaskDialg(string instruction, string content = null, string footer = null, string id = null, TaskDialogIcon icon = TaskDialogIcon.TaskDialogIconError)
        {
            // In API mode no dialog is shown; only the instruction is journaled, and content and
            // footer are dropped.
            if (!m_isInAPIMode)
            {
                TaskDialog td1 = new TaskDialog(SiteLinkerResources.LinkTopography);
                td1.TitleAutoPrefix = false;
                td1.MainInstruction = instruction;
                td1.MainContent = content;
                td1.MainIcon = icon;
                td1.CommonButtons = TaskDialogCommonButtons.Close;
                if (id != null)
                {
                    // this api runs for both api local mode and normal run, if id is null an exception occurs
                    td1.Id = id;
                }

                if (footer != null)
                {
                    // The footer is rendered as a link, so it must be plain text without markup of
                    // its own.
                    td1.FooterText = string.Format("<a href=\"#\">{0}</a>", footer);
                }

                td1.Show();
            }
            else
            {
                m_app.WriteJournalComment("SiteLinker - " + instruction, true);
            }
        }

        /// <summary>
        /// Serves as the entry point of error handling
        /// </summary>
        /// <param name="type">Refer to the enum <see cref="ErrorType"/> for corresponding content of each error type</param>
        /// <param name="msg">The exception error info for further analysis</param>
        public void ShowLinkError(ErrorType type, string msg = null)
        {
            // The raw message is journaled without the "SiteLinker - " prefix, and before the
            // dialog is shown.
            if (msg != null)
            {
                // Write exception message in journal for analysis, for troubleshooting purpose
                m_app.WriteJournalComment(msg, true);
            }

            switch (type)
            {
                case ErrorType.InvalidXML:
                    ShowStdTaskDialg(SiteLinkerResources.InvalidXMLInstruction, SiteLinkerResources.InvalidXMLContent, icon: TaskDialogIcon.TaskDialogIconError);
                    break;
                case ErrorType.NoValidSurface:
                    ShowStdTaskDialg(SiteLinkerResources.NoValidSurfaceInstruction, icon: TaskDialogIcon.TaskDialogIconError);
                    // The surface warnings collected so far are dropped, so ShowReadLandXMLWarings
                    // shows nothing after this error.
                    m_invalidSurface.Clear();
                    break;
                case ErrorType.NoValidRefPoint:
                    ShowStdTaskDialg(SiteLinkerResources.NoValidRefPointInstruction, icon: TaskDialogIcon.TaskDialogIconWarning);
                    break;
                case ErrorType.PathTooLong:
                    ShowStdTaskDialg(SiteLinkerResources.PathTooLongInstruction, SiteLinkerResources.PathTooLongContent, icon: TaskDialogIcon.TaskDialogIconError);
                    break;
                case ErrorType.DCError:
                    ShowStdTaskDialg(SiteLinkerResources.DCErrorInstruction, footer: SiteLinkerResources.DCErrorHelp, id: "ID_DCError", icon: TaskDialogIcon.TaskDialogIconNone);
                    break;
                case ErrorType.Unknown:
                default:
                    ShowStdTaskDialg(SiteLinkerResources.UnknownErrorInstruction, footer: SiteLinkerResources.UnknownErrorHelp, id: "Dialog_LinkTopography", icon: TaskDialogIcon.TaskDialogIconError);
                    break;
            }
            // The report is sent after the dialog closes, and it uses the enum name. Renaming an
            // ErrorType member changes the reported value.
            ADPWorker.Report(ADPWorker.Key.ERR_GENERIC_ITEM, type.ToString());
        }


        /// <summary>
        /// Serves as the yes/no dialog utility substituted by journal in API mode
        /// </summary>
        /// <param name="mainInstruction">The main instruction</param>
        /// <param name="content">The main content</param>
        /// <returns></returns>
        public bool ShowYesNoTaskDialog(string mainInstruction, string content = null)
        {
            if (!m_isInAPIMode)
            {
                TaskDialog yesOrNo = new TaskDialog(SiteLinkerResources.LinkTopography);
                yesOrNo.TitleAutoPrefix = false;
                yesOrNo.MainIcon = TaskDialogIcon.TaskDialogIconWarning;
                yesOrNo.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No;
                yesOrNo.MainInstruction = mainInstruction;
                yesOrNo.MainContent = content;
                // Closing the dialog without choosing Yes counts as No.
                if (yesOrNo.Show() != TaskDialogResult.Yes)
                {
                    return false;
                }
            }
            else
            {
                // In API mode the answer is always yes.
                m_app.WriteJournalComment("SiteLinker - " +  mainInstruction, true);
            }
            return true;
        }

        /// <summary>
        /// Serves as the Ok / Cancel dialog utility substituted by journal in API mode
        /// </summary>
        /// <param name="mainInstruction">The main instruction</param>
        /// <param name="content">The main content</param>
        public bool ShowOkCancelTaskDialog(string mainInstruction, string content = null)
        {
            if (!m_isInAPIMode)
            {
                TaskDialog yesOrNo = new TaskDialog(SiteLinkerResources.LinkTopography);
                yesOrNo.TitleAutoPrefix = false;
                yesOrNo.CommonButtons = TaskDialogCommonButtons.Ok | TaskDialogCommonButtons.Cancel;
                yesOrNo.MainInstruction = mainInstruction;
                yesOrNo.MainContent = content;
                // Any result other than Ok, including closing the dialog, returns false.
                if (yesOrNo.Show() != TaskDialogResult.Ok)
                {
                    return false;
                }
            }
            else
            {
                m_app.WriteJournalComment("SiteLinker - " + mainInstruction, true);
            }
            return true;
        }

        /// <summary>
        /// Serves as the utility to show detailed information in journal by clicking the Expand button
        /// </summary>
        /// <param name="mainInstruction">The main instruction</param>
        /// <param name="expandContent">The main content to be show after clicking Expand</param>
        public bool ShowExpandTaskDialog(string mainInstruction, string expandContent = null)
        {
            if (!m_isInAPIMode)
            {
                TaskDialog yesOrNo = new TaskDialog(SiteLinkerResources.LinkTopography);
                yesOrNo.TitleAutoPrefix = false;
                yesOrNo.MainIcon = TaskDialogIcon.TaskDialogIconWarning;
                yesOrNo.CommonButtons = TaskDialogCommonButtons.Ok | TaskDialogCommonButtons.Cancel;
                yesOrNo.MainInstruction = mainInstruction;
                // The detail text only appears when the user expands the dialog.
                yesOrNo.ExpandedContent = expandContent;
                if (yesOrNo.Show() != TaskDialogResult.Ok)
                {
                    return false;
                }
            }
            else
            {
                m_app.WriteJournalComment("SiteLinker - " + mainInstruction, true);
            }
            return true;
        }

        /// <summary>
        /// Add failing surface to the list in expansion phase
        /// </summary>
        /// <param name="name">The name of the failing surface</param>
        public void AddReadLandXMLWarning(string name)
        {
            m_invalidSurface.Add(name);
        }

        /// <summary>
        /// Add list of failing surface to the list in expansion phase
        /// </summary>
        /// <param name="names">The list of names of the failing surface</param>
        public void AddReadLandXMLWarning(IList<string> names)
        {
            // A null list is ignored. Duplicate names are kept as given.
            if (names != null)
            {
                m_invalidSurface.AddRange(names);
            }
        }

        /// <summary>
        /// Show the failing surfaces collected in expansion phase
        /// </summary>
        public void ShowReadLandXMLWarings()
        {
            // Nothing is shown or journaled when no surface has failed.
            if (m_invalidSurface.Count == 0)
            {
                return;
            }

            if (!m_isInAPIMode)
            {
                ExpandErrorDlg expandErrorDlg = new ExpandErrorDlg(m_app, SiteLinkerResources.LinkTopography);
                expandErrorDlg.MainInstruction.Text = SiteLinkerResources.InvalidSurfaceInstruction;
                expandErrorDlg.MainContent.Text = SiteLinkerResources.InvalidSurfaceContent;
                // The dialog receives the same list instance, not a copy.
                expandErrorDlg.InvalidSurfaces = m_invalidSurface;
                expandErrorDlg.ShowDialog();
            }
            else
            {
                // In API mode only the instruction is journaled, not the surface names.
                m_app.WriteJournalComment("SiteLinker - " + SiteLinkerResources.InvalidSurfaceInstruction, true);
            }
        }

        /// <summary>
        /// Dump error message to journal
        /// </summary>
        /// <param name="msg">THe error message to dump</param>
        public void WriteToJournal(string msg)
        {
            m_app.WriteJournalComment("SiteLinker - " + msg, true);
        }
    }
}
