using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using REX.UI.Forms.AFErrorsForm;

namespace REX.UI.Forms
{
    /// <summary>
    /// The plainest WinForms HTML about dialog: a browser showing the product's about page, with the
    /// replacement dictionary's keys replaced by its values.
    /// </summary>
    public class AboutHTMLForm : SystemForm, IREXAboutHTMLDialog
    {
        private readonly WebBrowser webBrowser = new WebBrowser { Dock = DockStyle.Fill };
        private Dictionary<string, string> dictionary;

        public AboutHTMLForm()
        {
            ClientSize = new Size(520, 420);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(webBrowser);
        }

        public void SetCaption(string Caption) { Text = Caption; }

        /// <summary>Read by SetHTML, so it is set first.</summary>
        public void SetReplacementDictionary(Dictionary<string, string> dictionary) { this.dictionary = dictionary; }

        /// <summary>Without a dictionary the file is shown as it is; with one, a replaced copy in the temp folder.</summary>
        public void SetHTML(string FileName)
        {
            if (dictionary == null)
            {
                webBrowser.Navigate("file://" + FileName);
                return;
            }
            string input = File.ReadAllText(FileName);
            foreach (string key in dictionary.Keys)
                input = input.Replace(key, dictionary[key]);
            string path = Path.Combine(Path.GetTempPath(), "about.html");
            File.WriteAllText(path, input);
            webBrowser.Navigate("file://" + path);
        }

        void IREXSystemControls.Show() { Show(); }
        void IREXSystemControls.Close() { Close(); }
    }
}
