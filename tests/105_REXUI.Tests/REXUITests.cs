/*
 * Drives the REX errors engine, the progress engine and the unhandled-exception reporter against
 * small in-test implementations of their UI interfaces. Dialog keeps the errors dialog as a plain
 * list: AddListViewItem and RemoveItem change Shown, the three flags answer the Are*Shown queries,
 * and AddImage only counts. Element, Group and Item are bare property holders that the engine
 * fills in and the tests read back. The progress tests read the values the engine writes into Bar.
 * The crash-report tests post to an HttpListener on a loopback port and read the body on a worker
 * task.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Autodesk.REX.Framework;
using REX.UI;
using Xunit;

namespace REXUI.Tests
{
    /// <summary>The errors engine over a list-only dialog, the progress engine, and the crash report post.</summary>
    public class REXUITests
    {
        /// <summary>
        /// The members that the engine needs here keep their state in Shown, the visibility flags
        /// and Images; the rest return defaults or do nothing.
        /// </summary>
        private class Dialog : IREXErrorsDialog
        {
            public readonly List<IREXErrorsListViewItem> Shown = new List<IREXErrorsListViewItem>();
            public bool Errors = true, Warnings = true, Info = true;
            public int Images;
            public event ErrorsEventHandler ErrorsEventHandler;
            public IREXErrorsListViewGroup CreateNewListViewGroup() { return new Group(); }
            public void AddListViewGroup(IREXErrorsListViewGroup group) { }
            public void SetVisibilityOfGroups(bool visible) { }
            public void ClearGroups() { }
            public IREXErrorsListViewItem CreateNewListViewItem() { return new Item(); }
            public void AddListViewItem(IREXErrorsListViewItem item) { Shown.Add(item); }
            public void RemoveItem(IREXErrorsListViewItem item) { Shown.Remove(item); }
            public void ClearItems() { Shown.Clear(); }
            /// <summary>
            /// Find matches on Name alone and ignores its second argument.
            /// </summary>
            public List<IREXErrorsListViewItem> Find(string key, bool all) { return Shown.Where(i => i.Name == key).ToList(); }
            public bool AreErrorsShown() { return Errors; }
            public bool AreWarningShown() { return Warnings; }
            public bool AreInfoShown() { return Info; }
            public void AddImage(IntPtr img) { Images++; }
            public int GetImageCount() { return Images; }
            public void AddError(string s, string n, string d, object t, object i) { }
            public void AddError(string s, string n, string d, object t, int i) { }
            public void AddError(string s, string n, string d, object t, REXErrorLevel l) { }
            public void Clear() { }
            public void Clear(string s) { }
            public int Count() { return 0; }
            public int CountErrors() { return 0; }
            public string GetDescription(string n) { return null; }
            public object GetTag(string n) { return null; }
            public string Information { get; set; }
            public REXErrorLevel GetItemLevel(int i) { return 0; }
            public string GetItemText(int i) { return null; }
            public bool IsError(string s) { return false; }
            public void RemoveError(string n) { }
            public string Text { get; set; }
            public bool IsDisposed { get { return false; } }
            public void SetIcon(object icon) { }
            public object GetIcon() { return null; }
            public bool GetVisible() { return false; }
            public void SetVisible(bool v) { }
            public void ShowDialog() { }
            public void ShowDialog(object p) { }
            public void Show() { }
            public void Show(object p) { }
            public void Hide() { }
            public void Close() { }
            public void SetStartPosition(EDialogStartPosition p) { }
        }

        private class Element : IREXErrorsListViewBaseElement
        {
            public string Name { get; set; }
            public object Tag { get; set; }
            /// <summary>
            /// VisibleElement returns the element itself, so what the engine adds to the dialog is
            /// this same object.
            /// </summary>
            public object VisibleElement { get { return this; } }
        }
        private class Group : Element, IREXErrorsListViewGroup { public string Header { get; set; } }
        private class Item : Element, IREXErrorsListViewItem
        {
            public IREXErrorsListViewGroup Group { get; set; }
            public int ImageIndex { get; set; }
            public string Text { get; set; }
            public string ToolTipText { get; set; }
        }

        [Fact]
        public void ErrorsEngine_ListsFiltersCountsAndSaves()
        {
            Dialog dialog = new Dialog();
            REXErrorsEngine engine = new REXErrorsEngine(dialog, null);
            // The constructor is expected to register four level images with the dialog.
            Assert.Equal(4, dialog.Images);   // the level images from the Images resources

            // The literal 0 binds to the int overload, because an identity conversion beats the
            // enum and object overloads. The "rex_group" tag makes this entry the group whose
            // header later reads "Beam B1" on e1.
            engine.AddError("calc", "g", "Beam B1", "rex_group", 0);
            engine.AddError("calc", "e1", "Section too small", null, REXErrorLevel.Critical);
            engine.AddError("calc", "w1", "Large deflection", null, REXErrorLevel.Warning);
            engine.AddError("load", "i1", "Loads read", null, REXErrorLevel.Information);

            // The group entry is one of the four counted entries, and CountErrors sees only the
            // Critical entry.
            Assert.Equal(4, engine.Count());
            Assert.Equal(1, engine.CountErrors());
            Assert.Equal("Section too small", engine.GetDescription("e1"));
            Assert.Equal("Beam B1", ((Item)engine.GetItemOfName("e1")).Group.Header);
            // IsError is asked by source here and is expected to be true for a source that holds
            // only an Information entry.
            Assert.True(engine.IsError("load"));

            dialog.Warnings = false;
            // Filter rebuilds the shown list from the flags. With warnings hidden, w1 drops out,
            // and the group entry is never listed as an item.
            engine.Filter();
            Assert.Equal(new[] { "e1", "i1" }, dialog.Shown.Select(i => i.Name));
            dialog.Errors = false;
            // The flag is changed without calling Filter, so CountErrors must read visibility at
            // call time.
            Assert.Equal(0, engine.CountErrors());

            string file = Path.Combine(Path.GetTempPath(), "rexui-" + Guid.NewGuid().ToString("N") + ".txt");
            try
            {
                engine.SaveToFile(file);
                // The file is expected to start with an empty line and the group header, followed
                // by each description in the order it was added. The warning hidden by Filter is
                // still saved.
                Assert.Equal(new[] { "", "Beam B1", "Section too small", "Large deflection", "Loads read" }, File.ReadAllLines(file));
            }
            finally { File.Delete(file); }

            // Clearing one source removes its entries, which leaves three.
            engine.Clear("load");
            Assert.False(engine.IsError("load"));
            Assert.Equal(3, engine.Count());
        }

        [Fact]
        public void ErrorsEngine_EmptyTextIsNeverShown()
        {
            Dialog dialog = new Dialog();
            REXErrorsEngine engine = new REXErrorsEngine(dialog, null);
            // An entry with empty text is counted but never added to the dialog.
            engine.AddError("s", "e", "", null, REXErrorLevel.Error);
            Assert.Equal(1, engine.Count());
            Assert.Empty(dialog.Shown);
        }

        [Fact]
        public void ErrorsEngine_ItemLevelIsTheLevelItWasAddedWith()
        {
            REXErrorsEngine engine = new REXErrorsEngine(new Dialog(), null);
            engine.AddError("calc", "i1", "Loads read", null, REXErrorLevel.Information);
            engine.AddError("calc", "w1", "Large deflection", null, REXErrorLevel.Warning);
            // GetItemLevel indexes entries in the order they were added and returns the level
            // passed to AddError.
            Assert.Equal(REXErrorLevel.Information, engine.GetItemLevel(0));
            Assert.Equal(REXErrorLevel.Warning, engine.GetItemLevel(1));
        }

        /// <summary>
        /// Bar and Label store what the progress engine sets, so the test can read back visibility
        /// and text.
        /// </summary>
        private class Bar : IREXProgressBar
        {
            public bool Visible { get; set; }
            public bool ChangeVisibility { get { return true; } }
            public int Maximum { get; set; }
            public int Minimum { get; set; }
            public int Value { get; set; }
            public void Refresh() { }
            public void Invalidate() { }
        }
        private class Label : IREXProgressLabel
        {
            public string Text { get; set; }
            public void Invalidate() { }
            public void RefreshParent() { }
        }

        [Fact]
        public void ProgressEngine_StepsStayInRange()
        {
            REXProgressEngine engine = new REXProgressEngine();
            Bar bar = new Bar();
            engine.SetControls(bar, new Label(), new Label());
            // Steps above zero is expected to show the bar; setting Steps to 0 further down hides
            // it again.
            engine.Steps = 2;
            Assert.True(bar.Visible);
            // Three steps on a two-step range stop at 2, and three steps back stop at 0, so
            // Position stays within 0..Steps.
            engine.Step(); engine.Step(); engine.Step();
            Assert.Equal(2, engine.Position);
            engine.StepBack(); engine.StepBack(); engine.StepBack();
            Assert.Equal(0, engine.Position);
            engine.LabelText = "Reading";
            // CloseProgress is expected to reset the label to an empty string.
            engine.CloseProgress();
            Assert.Equal("", engine.LabelText);
            engine.Steps = 0;
            Assert.False(bar.Visible);
        }

        [Fact]
        public void UnhandledException_PostsReportToTheSetServer()
        {
            // Random.Next excludes its upper bound, so the port falls between 20000 and 59999,
            // which makes a clash with another listener less likely.
            int port = new Random().Next(20000, 60000);
            string prefix = "http://127.0.0.1:" + port + "/";
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add(prefix);
                listener.Start();
                // GetContext blocks until one request arrives, so it runs on a task that closes
                // the response and returns the raw form body.
                Task<string> received = Task.Run(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    ctx.Response.Close();
                    return body;
                });
                REXUnhandledExceptionEngine engine = new REXUnhandledExceptionEngine { ReportUrl = prefix + "rex.php" };
                // SendToServer completes its post before returning, and Send records whether the
                // post succeeded.
                engine.SendToServer("stack & trace", "it crashed", "user@example.com");
                Assert.True(engine.Send);
                Assert.True(received.Wait(10000));
                // The body is expected to start with the function=bug field, then the email under
                // an EMAIL: heading.
                Assert.StartsWith("function=bug&body=EMAIL:\nuser@example.com", received.Result);
                // The test expects the ampersand to arrive as a %20 between the two encoded
                // spaces, so it cannot split the form into an extra field.
                Assert.Contains("stack%20%20%20trace", received.Result);
            }
        }

        [Fact]
        public void UnhandledException_NoServerLeavesSendFalse()
        {
            // The test expects the post to port 1 on loopback to fail, leaving Send false without
            // an exception.
            REXUnhandledExceptionEngine engine = new REXUnhandledExceptionEngine { ReportUrl = "http://127.0.0.1:1/rex.php" };
            engine.SendToServer("d", "c", "m");
            Assert.False(engine.Send);
        }
    }
}
