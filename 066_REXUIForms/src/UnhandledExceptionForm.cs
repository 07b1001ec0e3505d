/*
 * Shows the unhandled-exception dialog: a bold title, the date or source line, e-mail and comment
 * boxes, the exception's title and details behind a check box, and Send / Don't send. Initialize
 * must run once before showing, since it formats the date and hides the details, shrinking the
 * window by their height. Send passes the details, comment and e-mail to the engine and hides the
 * form, as Don't send does; closing the form stores the "do not show" choice in the registry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.REX.Framework;
using REX.UI.Forms.AFErrorsForm;

namespace REX.UI.Forms
{
    /// <summary>
    /// The plainest WinForms unhandled-exception dialog: the error's date or source, the user's e-mail and
    /// comment, the exception's title and details behind "See details", and Send / Don't send.
    /// </summary>
    public class UnhandledExceptionForm : SystemForm, IREXUnhandledExceptionDialog
    {
        private readonly REXUnhandledExceptionEngine engine = new REXUnhandledExceptionEngine();
        /// <summary>
        /// Starts true because both detail boxes are visible when built. Initialize's
        /// ShowDetails(false) then hides them and shrinks the window; starting false would skip
        /// that first hide and leave the window too tall.
        /// </summary>
        private bool detailsShown = true;
        private readonly Label labelTitle = new Label { Dock = DockStyle.Top, Height = 50, Text = "An unexpected error has occurred." };
        /// <summary>
        /// The {0} is filled by Initialize; SetSource overwrites the whole text, so only one of
        /// them takes effect, whichever runs last.
        /// </summary>
        private readonly Label labelExceptionDate = new Label { Dock = DockStyle.Top, Height = 30, Text = "This error occurred on: {0}" };
        private readonly Label labelEMail = new Label { Dock = DockStyle.Top, Height = 20, Text = "E-mail:" };
        private readonly TextBox textBoxEMail = new TextBox { Dock = DockStyle.Top };
        private readonly Label labelComment = new Label { Dock = DockStyle.Top, Height = 20, Text = "What were you doing when the error occurred?" };
        private readonly TextBox textBoxComment = new TextBox { Dock = DockStyle.Top, Height = 60, Multiline = true, ScrollBars = ScrollBars.Vertical };
        private readonly CheckBox checkBoxDetails = new CheckBox { Dock = DockStyle.Top, Height = 28, Text = "See details" };
        private readonly TextBox titleBox = new TextBox { Dock = DockStyle.Top, Height = 40, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly TextBox detailBox = new TextBox { Dock = DockStyle.Top, Height = 150, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
        private readonly Panel panelButtons = new Panel { Dock = DockStyle.Top, Height = 40 };
        /// <summary>
        /// Placed by absolute position inside the button panel, not docked.
        /// </summary>
        private readonly Button buttonNotSend = new Button { Text = "Don't send", Size = new Size(90, 24), Location = new Point(400, 8) };
        private readonly Button buttonSend = new Button { Text = "Send", Size = new Size(90, 24), Location = new Point(300, 8) };
        private readonly CheckBox checkBoxDoNotShow = new CheckBox { Text = "Do not show this message again", Location = new Point(10, 10), Width = 280 };

        public UnhandledExceptionForm()
        {
            Text = "Unhandled exception";
            ClientSize = new Size(500, 510);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            labelTitle.Font = new Font(Font, FontStyle.Bold);
            panelButtons.Controls.AddRange(new Control[] { buttonNotSend, buttonSend, checkBoxDoNotShow });
            // The last control in the range docks first, so top to bottom the window shows the
            // title, date, e-mail, comment, the details check box, the title and detail boxes and,
            // last, the button panel.
            Controls.AddRange(new Control[] { panelButtons, detailBox, titleBox, checkBoxDetails, textBoxComment, labelComment, textBoxEMail, labelEMail, labelExceptionDate, labelTitle });
            UIResources = REXUIResources.NewResources();

            // The box starts unchecked and Initialize hides the details, so check box and
            // visibility stay in step.
            checkBoxDetails.CheckedChanged += (s, e) => ShowDetails(checkBoxDetails.Checked);
            // Hides the form without closing it, so FormClosing does not run from this button.
            buttonNotSend.Click += (s, e) => Visible = false;
            // The title text is not sent, only the details, the comment and the e-mail.
            buttonSend.Click += (s, e) => { engine.SendToServer(detailBox.Text, textBoxComment.Text, textBoxEMail.Text); Visible = false; };
            // Runs only when the form is really closed, not when a button hides it; without a
            // current environment nothing is stored, and a checked box stores 1, else 0.
            FormClosing += (s, e) =>
            {
                if (REXEnvironment.Current != null)
                    REXEnvironment.Current.SetRegistryData("DoNotShowExceptionMessage", checkBoxDoNotShow.Checked ? 1 : 0);
            };
        }

        /// <summary>Called once before showing: fills in the date and hides the title and details.</summary>
        public void Initialize()
        {
            ActiveControl = buttonNotSend;
            // Formats the {0} with the current time; a second call finds no placeholder and leaves
            // the text as it is.
            labelExceptionDate.Text = string.Format(labelExceptionDate.Text, DateTime.Now);
            ShowDetails(false);
        }

        private void ShowDetails(bool show)
        {
            // Repeating the current state would change the height twice, so it returns early.
            if (detailsShown == show) return;
            // The chained assignment sets both boxes' visibility and the flag to the same value.
            detailsShown = titleBox.Visible = detailBox.Visible = show;
            // Example: 40 + 150 = 190, so hiding shrinks the client height from 510 to 320 and
            // showing restores 510.
            int height = titleBox.Height + detailBox.Height;
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + (show ? height : -height));
        }

        public void SetSource(string src) { labelExceptionDate.Text = "This error occurred on: " + src; }

        /// <summary>
        /// Brings the dialog in front even when minimised; TopMost stays set afterwards.
        /// </summary>
        public void ForceForward()
        {
            TopMost = true;
            WindowState = FormWindowState.Normal;
            Activate();
        }

        public void ClearDetailedText() { detailBox.Clear(); }
        public void AppendDetailedText(string txt) { detailBox.AppendText(txt); }
        public void SetDetailedText(string txt) { detailBox.Text = txt; }
        /// <summary>
        /// Appends only; nothing clears the title box.
        /// </summary>
        public void AppendTitleText(string txt) { titleBox.AppendText(txt); }

        void IREXSystemControls.Show() { Show(); }
        void IREXSystemControls.Close() { Close(); }
    }
}
