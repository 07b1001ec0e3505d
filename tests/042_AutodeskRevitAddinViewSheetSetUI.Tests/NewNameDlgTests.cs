using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.Addin.ViewSheetSetUI.Dialog;
using Xunit;

namespace ViewSheetSetUI.Tests
{
    /// <summary>
    /// The WinForms name dialog that the New, Duplicate and Rename buttons open (Xvfb): names are typed and OK
    /// pressed once the dialog shows.
    /// </summary>
    [Collection("Console")]
    public class NewNameDlgTests
    {
        /// <summary>Shows the dialog, types each name in turn and presses OK; the dialog's result and the warnings shown.</summary>
        private static (DialogResult result, string name, string console) Run(NewNameDlg dlg, params string[] names)
        {
            TextBox box = (TextBox)typeof(NewNameDlg).GetField("mTextBoxName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
            Button ok = (Button)typeof(NewNameDlg).GetField("mButtonOK", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
            Timer timer = new Timer { Interval = 50 };
            int next = 0;
            timer.Tick += (s, e) =>
            {
                if (!dlg.Visible) return;
                if (next == names.Length) { timer.Stop(); dlg.DialogResult = DialogResult.Cancel; return; }
                box.Text = names[next++];
                ok.PerformClick();
            };
            TextWriter old = Console.Out;
            StringWriter console = new StringWriter();
            Console.SetOut(console);
            try
            {
                timer.Start();
                DialogResult result = dlg.ShowDialog();
                timer.Stop();
                return (result, dlg.NewName, console.ToString());
            }
            finally { Console.SetOut(old); }
        }

        [Fact]
        public void TakenAndInvalidNames_AreRefusedUntilANewNameIsGiven()
        {
            var dlg = new NewNameDlg("Set 1", new List<string> { "Set A" });

            var run = Run(dlg, " set a ", "Plans{1}", "Plans");

            Assert.Equal(DialogResult.OK, run.result);
            Assert.Equal("Plans", run.name);
            Assert.Contains("Warning duplicate name", run.console);
            Assert.Contains("Invalid name", run.console);
        }
    }
}
