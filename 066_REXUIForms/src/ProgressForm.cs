/*
 * Shows a small progress dialog whose header, text and bar are driven by a REXProgressEngine. The
 * engine holds the state: the dialog's properties and Step calls are handed straight to it, and it
 * writes to whichever controls it was last given through small adapter classes. Those are the
 * form's own at first; ConnectExternal can point the engine at a caller's controls instead. The
 * engine's progress event is raised again with the form as sender.
 */
using System.Windows.Forms;
using REX.UI.Forms.AFErrorsForm;

namespace REX.UI.Forms
{
    /// <summary>
    /// The plainest WinForms progress dialog: a header, a text and a bar driven by REXProgressEngine.
    /// </summary>
    public class ProgressForm : SystemForm, IREXProgressDialog
    {
        /// <summary>
        /// Single owner of the steps, position and texts; the form keeps no copy of them.
        /// </summary>
        private readonly REXProgressEngine engine = new REXProgressEngine();
        private readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Top };
        private readonly Label header = new Label { Dock = DockStyle.Top };
        private readonly Label label = new Label { Dock = DockStyle.Top };

        public ProgressForm()
        {
            Text = "Progress";
            ClientSize = new System.Drawing.Size(360, 80);
            // The last-added control docks first, so top to bottom the window shows the header,
            // the text, then the bar.
            Controls.Add(bar);
            Controls.Add(label);
            Controls.Add(header);
            // Adapters let the engine drive plain WinForms controls through its own interfaces.
            engine.SetControls(new Bar(bar), new TextLabel(header), new TextLabel(label));
            // The handler is looked up when the engine fires, so subscribers added after
            // construction still receive the event, with this form as sender.
            engine.ProgressEventHandler += (s, e) => { if (ProgressEventHandler != null) ProgressEventHandler(this, e); };
        }

        public event ProgressEventHandler ProgressEventHandler;

        /// <summary>
        /// The casts throw when an argument is not a ProgressBar or Label, so check with
        /// VerifyExternal first; the form's own controls stay in the window but no longer change.
        /// </summary>
        public void ConnectExternal(object ProgressBarEx, object HeaderLabelEx, object LabelEx)
        {
            engine.SetControls(new Bar((ProgressBar)ProgressBarEx), new TextLabel((Label)HeaderLabelEx), new TextLabel((Label)LabelEx));
        }

        public bool VerifyExternal(object ProgressBarEx, object HeaderLabelEx, object LabelEx)
        {
            // A null argument fails its is-test, so nulls give false.
            return ProgressBarEx is ProgressBar && HeaderLabelEx is Label && LabelEx is Label;
        }

        /// <summary>
        /// A null parent reaches SystemForm's Show or ShowDialog as having no owner.
        /// </summary>
        public void ShowProgressAndCreateParent(bool Modal) { ShowProgress(null, Modal); }
        public void ShowProgress(object Parent) { ShowProgress(Parent, false); }

        public void ShowProgress(object Parent, bool Modal)
        {
            // Modal blocks in ShowDialog until the dialog closes; otherwise Show returns at once.
            if (Modal) ShowDialog(Parent); else Show(Parent);
        }

        /// <summary>Closes the dialog; true when it is disposed and a new one is needed.</summary>
        public bool CloseProgress()
        {
            // The engine is told first, then the form closes. A modeless form is disposed by
            // Close, while one shown with ShowDialog is only hidden, so the result tells the
            // caller whether the form can be shown again.
            engine.CloseProgress();
            Close();
            return IsDisposed;
        }

        public string LabelHeader { get { return engine.LabelHeader; } set { engine.LabelHeader = value; } }
        public string LabelText { get { return engine.LabelText; } set { engine.LabelText = value; } }
        public int Steps { get { return engine.Steps; } set { engine.Steps = value; } }
        public int Position { get { return engine.Position; } set { engine.Position = value; } }
        public void Step() { engine.Step(); }
        public void StepBack() { engine.StepBack(); }
        /// <summary>
        /// Kept for the caller to read back; the dialog shows no buttons of its own.
        /// </summary>
        public long Buttons { get; set; }
        public void SetButtons(long Buttons) { this.Buttons = Buttons; }
        public void SetButtonLabel(long Button, string Text) { }

        void IREXSystemControls.Show() { Show(); }
        void IREXSystemControls.Close() { Close(); }

        private class Bar : IREXProgressBar
        {
            private readonly ProgressBar bar;
            public Bar(ProgressBar bar) { this.bar = bar; }
            public bool Visible { get { return bar.Visible; } set { bar.Visible = value; } }
            public bool ChangeVisibility { get { return false; } }
            public int Maximum { get { return bar.Maximum; } set { bar.Maximum = value; } }
            public int Minimum { get { return bar.Minimum; } set { bar.Minimum = value; } }
            /// <summary>
            /// ProgressBar rejects a value outside Minimum to Maximum, so the range has to be set
            /// before the value.
            /// </summary>
            public int Value { get { return bar.Value; } set { bar.Value = value; } }
            public void Refresh() { bar.Refresh(); }
            public void Invalidate() { bar.Invalidate(); }
        }

        private class TextLabel : IREXProgressLabel
        {
            private readonly Label label;
            public TextLabel(Label label) { this.label = label; }
            /// <summary>
            /// Explicit, so the text is reached only through the IREXProgressLabel interface.
            /// </summary>
            string IREXProgressLabel.Text { get { return label.Text; } set { label.Text = value; } }
            public void Invalidate() { label.Invalidate(); }
            /// <summary>
            /// Repaints the whole parent so the new text appears at once; a label not yet placed in
            /// a parent is left alone.
            /// </summary>
            public void RefreshParent() { if (label.Parent != null) label.Parent.Refresh(); }
        }
    }
}
