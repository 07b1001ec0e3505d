using System.Drawing;
using System.IO;
using System.Windows.Forms;
using REX.UI.Forms.AFErrorsForm;

namespace REX.UI.Forms
{
    /// <summary>
    /// The plainest WinForms about dialog: the product, the description and the copyright in white over the
    /// background picture (black when there is none), the caption as the window title.
    /// </summary>
    public class AboutForm : SystemForm, IREXAboutDialog
    {
        /// <summary>
        /// Transparent back colors let the background picture show through behind the white text.
        /// </summary>
        private readonly Label labelProduct = new Label { Dock = DockStyle.Top, Height = 40, ForeColor = Color.White, BackColor = Color.Transparent };
        private readonly Label labelInformation = new Label { Dock = DockStyle.Bottom, Height = 30, ForeColor = Color.White, BackColor = Color.Transparent };
        private readonly Label labelCopyright = new Label { Dock = DockStyle.Bottom, Height = 30, ForeColor = Color.White, BackColor = Color.Transparent };

        public AboutForm()
        {
            ClientSize = new Size(480, 320);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            BackColor = Color.Black;
            BackgroundImageLayout = ImageLayout.Stretch;
            labelProduct.Font = new Font(Font.FontFamily, 12f, FontStyle.Bold);
            Controls.Add(labelInformation);
            Controls.Add(labelCopyright);
            Controls.Add(labelProduct);

            UIResources = new REXUIResources();
            labelCopyright.Text = UIResources.GetText(REXUIResources.Keys.TextCopyrightInfo);
        }

        /// <summary>The picture fills the window; a missing file leaves the black background.</summary>
        public void SetBackground(string FileName)
        {
            // Reset first so the window is black whenever no file is loaded.
            BackColor = Color.Black;
            if (!string.IsNullOrEmpty(FileName) && File.Exists(FileName))
                BackgroundImage = Image.FromFile(FileName);
        }

        /// <summary>
        /// Replaces every occurrence of the literal "2008" in the current text; when the text has
        /// none, nothing changes, so call it after SetCopyright, not before.
        /// </summary>
        public void SetCopyrightYear(string Year) { labelCopyright.Text = labelCopyright.Text.Replace("2008", Year); }
        public void SetProduct(string Name) { labelProduct.Text = Name; }
        public void SetCopyright(string Copyright) { labelCopyright.Text = Copyright; }
        public void SetDescription(string Description) { labelInformation.Text = Description; }
        public void SetCaption(string Caption) { Text = Caption; }

        /// <summary>
        /// Explicit implementations map the interface's parameterless Show and Close onto the
        /// Form's own, apart from SystemForm's Show(object).
        /// </summary>
        void IREXSystemControls.Show() { Show(); }
        void IREXSystemControls.Close() { Close(); }
    }
}
