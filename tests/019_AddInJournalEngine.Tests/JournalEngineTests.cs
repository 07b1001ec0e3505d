/*
 * Exercises the journal playback helpers. ThreadWindows finds a shown form's handle by WinForms
 * name, by title or as a WinForms window. JournalParser escapes and unescapes the separator
 * characters and splits a journal line into dotted calls with their method names and parameters.
 * The parser tests follow the order playback uses: split at unescaped dots, then take each part's
 * name and decoded parameters.
 */
using System;
using System.Windows.Forms;
using AddInJournalEngine;
using Xunit;

namespace AddInJournalEngine.Tests
{
    public class JournalEngineTests
    {
        /// <summary>Playback finds an add-in's window among the thread's windows by its WinForms name.</summary>
        [Fact]
        public void ThreadWindows_FindAShownFormByNameAndTitle()
        {
            // ShowInTaskbar is off, so the form opens without a taskbar entry. It is shown before
            // ThreadWindows is made and the lookups run.
            using (Form form = new Form { Name = "ChoseLev", Text = "Space Naming", ShowInTaskbar = false })
            {
                form.Show();
                ThreadWindows windows = new ThreadWindows();

                Assert.Equal(form.Handle, windows.FindByName("ChoseLev"));
                Assert.Equal(form.Handle, windows.FindByTitle("Space Naming"));
                Assert.Equal(form.Handle, windows.FindWinformWindow("ChoseLev"));
                Assert.Equal(IntPtr.Zero, windows.FindByName("Other"));
                // A form with this title is not a message box, so FindMessageBox gives
                // IntPtr.Zero.
                Assert.Equal(IntPtr.Zero, windows.FindMessageBox("Space Naming"));
            }
        }

        [Fact]
        public void Encode_EscapesTheSeparatorsAndDecodeRestoresThem()
        {
            string encoded = JournalParser.Encode(@"a.b(c),d\e");

            // Each of the five characters (dot, both parentheses, comma and backslash) gets a
            // backslash in front, and Decode drops each escaping backslash again.
            Assert.Equal(@"a\.b\(c\)\,d\\e", encoded);
            Assert.Equal(@"a.b(c),d\e", JournalParser.Decode(encoded));
            // A backslash before an ordinary character is kept as it is.
            Assert.Equal(@"a\b", JournalParser.Decode(@"a\b"));
        }

        [Fact]
        public void AJournalLine_SplitsAtUnescapedDotsIntoPathAndCall()
        {
            // The escaped dot in v1\.2 keeps the first call whole, so three calls come back; an
            // escaped comma likewise stays inside one parameter.
            var splits = JournalParser.SplitWithDot(@"WinformWindow(Dlg,v1\.2).WinformButton(0,ok).Click(a\,b,c)");

            Assert.Equal(3, splits.Count);
            Assert.Equal("WinformWindow", JournalParser.GetMethodName(splits[0]));
            Assert.Equal(new[] { "Dlg", "v1.2" }, JournalParser.GetMethodParameters(splits[0]));
            Assert.Equal(new[] { "a,b", "c" }, JournalParser.GetMethodParameters(splits[2]));
            // CombineWithDot(splits, 0, 1) rejoins parts 0 through 1 with dots and keeps their
            // escapes, giving the window and button path without the Click call.
            Assert.Equal(@"WinformWindow(Dlg,v1\.2).WinformButton(0,ok)", JournalParser.CombineWithDot(splits, 0, 1));
        }

        [Fact]
        public void ACallWithoutArguments_HasOneEmptyParameter()
        {
            // Empty parentheses give one empty parameter rather than none; a name with no
            // parentheses at all throws ArgumentOutOfRangeException.
            Assert.Equal(new[] { "" }, JournalParser.GetMethodParameters("Click()"));
            Assert.Throws<ArgumentOutOfRangeException>(() => JournalParser.GetMethodName("Click"));
        }
    }
}
