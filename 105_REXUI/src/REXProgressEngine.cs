/*
 * Drives a progress bar and two text labels supplied through SetControls. The header, body text,
 * step count and position are exposed as properties, and every setter pushes its value into the
 * control and redraws it at once. Step and StepBack move the position by one, clamped to the bar's
 * range. The engine can also raise ProgressEventHandler with Break set to true. All three controls
 * start as null, so SetControls must come before any other member is used.
 */
using REX.UI;

namespace REX.UI
{
    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

    public class REXProgressEngine
    {
        IREXProgressBar ProgressBarRef;
        IREXProgressLabel HeaderLabelRef;
        IREXProgressLabel LabelRef;
        public event ProgressEventHandler ProgressEventHandler;

        public REXProgressEngine()
        {
            ProgressBarRef = null;
            HeaderLabelRef = null;
            LabelRef = null;
        }

        public void SetControls(IREXProgressBar ProgressBarEx, IREXProgressLabel HeaderLabelEx, IREXProgressLabel LabelEx)
        {
            // The engine keeps these references and does not check them for null.
            ProgressBarRef = ProgressBarEx;
            HeaderLabelRef = HeaderLabelEx;
            LabelRef = LabelEx;
        }

        /// <summary>
        /// Setting the properties here goes through the same setters, so the labels and the bar
        /// redraw while they reset.
        /// </summary>
        public void CloseProgress()
        {
            // resets the labels and the position
            LabelHeader = "";
            LabelText = "";
            Position = 0;
        }

        public string LabelHeader
        {
            get { return GetLabelHeader(); }
            set { SetLabelHeader(value); }
        }

        private void SetLabelHeader(string Value)
        {
            HeaderLabelRef.Text = Value;
            HeaderLabelRef.Invalidate();
            // The body label, not the header label, refreshes the parent, so the body label must
            // also be set before the header is changed.
            LabelRef.RefreshParent();
        }

        private string GetLabelHeader()
        {
            return HeaderLabelRef.Text;
        }

        public string LabelText
        {
            get { return GetLabelText(); }
            set { SetLabelText(value); }
        }

        private void SetLabelText(string Value)
        {
            LabelRef.Text = Value;
            LabelRef.Invalidate();
            LabelRef.RefreshParent();
        }

        private string GetLabelText()
        {
            return LabelRef.Text;
        }

        public int Steps
        {
            get { return GetSteps(); }
            set { SetSteps(value); }
        }

        private void SetSteps(int Value)
        {
            // The bar is shown or hidden here only when it allows it: a step count of 0 hides it,
            // and any other count shows it.
            if (ProgressBarRef.ChangeVisibility)
            {
                if (Value != 0)
                    ProgressBarRef.Visible = true;
                else
                    ProgressBarRef.Visible = false;
            }

            // The range always starts at 0, so Steps equals the number of steps; for example,
            // Steps = 5 allows positions 0 to 5.
            ProgressBarRef.Minimum = 0;
            ProgressBarRef.Maximum = Value;
            ProgressBarRef.Invalidate();
            ProgressBarRef.Refresh();
        }

        private int GetSteps()
        {
            return ProgressBarRef.Maximum;
        }

        public int Position
        {
            get { return GetPosition(); }
            set { SetPosition(value); }
        }

        private void SetPosition(int Pos)
        {
            // The value is passed to the bar unclamped; only Step and StepBack check the range.
            ProgressBarRef.Value = Pos;
            ProgressBarRef.Invalidate();
            ProgressBarRef.Refresh();
        }

        private int GetPosition()
        {
            return ProgressBarRef.Value;
        }

        public void Step()
        {
            // Does nothing at the maximum; for example, with Steps = 3 and Position = 3, the
            // position stays 3.
            if (ProgressBarRef.Value < ProgressBarRef.Maximum)
            {
                ProgressBarRef.Value += 1;
                ProgressBarRef.Invalidate();
                ProgressBarRef.Refresh();
            }
        }

        public void StepBack()
        {
            // Does nothing at the minimum, which SetSteps sets to 0.
            if (ProgressBarRef.Value > ProgressBarRef.Minimum)
            {
                ProgressBarRef.Value -= 1;
                ProgressBarRef.Invalidate();
                ProgressBarRef.Refresh();
            }
        }

        /// <summary>
        /// Raises ProgressEventHandler with Break set, and only if at least one handler is
        /// attached.
        /// </summary>
        private void buttonBreak_Click(object sender, System.EventArgs e)
        {
            ProgressEventArgs args = new ProgressEventArgs();
            args.Break = true;
            if (ProgressEventHandler != null)
                ProgressEventHandler(this, args);
        }
    }

    /// <summary>
    /// Event data for the progress dialog; Break set to true signals a break request.
    /// </summary>
    public class ProgressEventArgs : System.EventArgs
    {
        public bool Break;
    }
}
