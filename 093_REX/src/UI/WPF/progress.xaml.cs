/*
 * Drives a progress window, or controls supplied by the caller, through a REXProgressEngine that
 * holds the header, the text, the step count and the position. Each public setter and step call is
 * marshalled with Dispatcher.Invoke at Render priority. It then calls itself again with first set
 * to false, and that second call does the work on the window's thread. Once the window has closed,
 * the _closed flag turns all these calls into no-ops. The button panel is hidden by shrinking the
 * window height and shown again by growing it. The Break button raises ProgressEventHandler so the
 * caller can stop its work.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using REX.UI;
using REX.Common;
using Autodesk.REX.Framework;

using System.Reflection;

namespace REX.UI.WPF
{
    public partial class Progress : IREXProgressDialog, IREXSystemControls
    {
        /// <summary>
        /// Raised with Break set to true when the Break button is clicked; nothing else in this
        /// class raises it.
        /// </summary>
        public event ProgressEventHandler ProgressEventHandler;
        
        /// <summary>
        /// Bit mask of the requested buttons: zero hides the whole panel, and only bit 1, the Break
        /// button, has a visible effect here.
        /// </summary>
        long ButtonsSet = 0;
        /// <summary>
        /// Window height with the button panel shown, taken from the XAML before SetButtons(0)
        /// shrinks it; the resize logic compares Height with it so the window is never shrunk or
        /// grown twice.
        /// </summary>
        double DefHeight;
        REXProgressEngine _engine;
        /// <summary>
        /// Set by ConnectExternal; it turns off button resizing and makes CloseProgress leave the
        /// window alone.
        /// </summary>
        bool _externalControls;
        /// <summary>
        /// Stored by ShowProgress so that CloseProgress closes a modal dialog but only hides a
        /// modeless one.
        /// </summary>
        bool _modal;
        /// <summary>
        /// Set in OnClosed; from then on each marshalled update returns early.
        /// </summary>
        bool _closed;
        REXUIResources _resources;

        public Progress()
        {
            InitializeComponent();

            this.SnapsToDevicePixels = true;

            DefHeight = Height;

            _engine = new REXProgressEngine();

            // The window's own bar is wrapped with changeVisibility true, while external bars get
            // false in ConnectExternal.
            _engine.SetControls(
                new REXProgressBarWpf(ProgressBar, true), 
                new REXProgressLabelWpf(LabelTop),
                new REXProgressLabelWpf(LabelBottom)
            );

            // Starts with no buttons, so the window opens shorter by the height of the button
            // panel.
            SetButtons(0);
            _resources = new REXUIResources();

            // Default Break caption from the resources; SetButtonLabel can replace it.
            buttonBreak.Content = _resources.GetText("REXBreakDot");
            _closed = false;
        }
        
        /// <summary>
        /// Points the engine at controls owned by the caller, so later label, step and position
        /// updates go to them and this window's own controls stop changing.
        /// </summary>
        public void ConnectExternal(System.Windows.Controls.ProgressBar ProgressBarEx, System.Windows.Controls.TextBlock HeaderLabelEx, System.Windows.Controls.TextBlock LabelEx)
        {
            _engine.SetControls(
                new REXProgressBarWpf(ProgressBarEx, false),
                new REXProgressLabelWpf(HeaderLabelEx),
                new REXProgressLabelWpf(LabelEx)
            );
            _externalControls = true;
        }

        //
        // IREXSystemControl
        //
        public void SetVisible (bool Value)
        {
            if (Value)
                Visibility = Visibility.Visible;
            else
                Visibility = Visibility.Hidden;
        }
        public bool GetVisible ()
        {
            return base.IsVisible;
        }
        //
        // IREXProgressDialog
        //
        public void ShowProgress(bool Modal, object parent)
        {
            // Steps is read from the engine directly; a step count of zero hides the bar so that
            // only the labels show.
            if (Steps == 0)
                ProgressBar.Visibility = Visibility.Hidden;
            else
                ProgressBar.Visibility = Visibility.Visible;

            this.Topmost = true;

            // Sets the owner from a window handle or an IWin32Window; a WPF Window parent is left
            // as it is.
            WPFCommon.SetOwner(parent, this);
            _modal = Modal;

            // ShowDialog does not return until the window closes, whereas Show returns at once.
            if (!Modal)
                Show();
            else
                ShowDialog();
        }

        public bool CloseProgress()
        {
            // These resets go through SetEngineValue, so they are skipped once the window has
            // closed.
            LabelHeader = "";
            LabelText = "";
            Position = 0;

            // Returns false without touching the window when external controls are in use or a
            // modal window has already closed; for example, a second CloseProgress on a modal
            // dialog returns false.
            if (_externalControls || (_closed && _modal))
                return false;

            // Closing a modal dialog ends its ShowDialog; a modeless window is only hidden and can
            // be shown again.
            if (_modal)
                Dispatcher.Invoke(new Action(Close), System.Windows.Threading.DispatcherPriority.Normal);
            else
                Dispatcher.Invoke(new Action(Hide), System.Windows.Threading.DispatcherPriority.Normal);

            return true;
        }

        public string LabelHeader
        {
            get { return _engine.LabelHeader; }
            // Each of these four properties reads the engine directly but writes through
            // SetEngineValue, so the write happens on the window's thread.
            set { SetEngineValue("LabelHeader", value, true); }
        }

        public string LabelText
        {
            get { return _engine.LabelText; }
            set { SetEngineValue("LabelText", value, true); }
        }

        public int Steps
        {
            get { return _engine.Steps; }
            set { SetEngineValue("Steps", value, true); }
        }

        public int Position
        {
            get { return _engine.Position; }
            set { SetEngineValue("Position", value, true); }
        }

        public void Step()
        {
            Step(true);
        }

        /// <summary>
        /// With first true the call is marshalled to the window's thread and returns; the second
        /// call, with false, advances the engine.
        /// </summary>
        void Step(bool first)
        {
            if (_closed)
                return;

            if (first)
            {
                Dispatcher.Invoke(new Action<bool>(Step), System.Windows.Threading.DispatcherPriority.Render, new object[] { false } );
                return;
            }

            _engine.Step();
        }

        public void StepBack()
        {
            StepBack(true);
        }

        void StepBack(bool first)
        {
            if (_closed)
                return;
            if (first)
            {
                Dispatcher.Invoke(new Action<bool>(StepBack), System.Windows.Threading.DispatcherPriority.Render, new object[] { false } );
                return;
            }

            _engine.StepBack();
        }

        public long Buttons
        {
            get { return ButtonsSet; }
            set
            {
                // The value is stored here and again inside SetButtons, where the second store
                // runs on the window's thread.
                ButtonsSet = value;
                SetButtons(value);
            }
        }

        /// <summary>
        /// Sets an engine property by name through reflection. A name with no public property is
        /// ignored, and the value must match the property type, for example a boxed int for Steps.
        /// </summary>
        void SetEngineValue(string property, object value, bool first)
        {
            if (_closed)
                return;

            if (first)
            {
                Dispatcher.Invoke(new Action<string, object, bool>(SetEngineValue), System.Windows.Threading.DispatcherPriority.Render, new object[] { property, value, false } );
                return;
            }

            PropertyInfo Prop = _engine.GetType().GetProperty(property);
            if (Prop != null)
                Prop.SetValue(_engine, value, null);
        }

        public void SetButtons(long Buttons)
        {
            SetButtons(Buttons, true);
        }

        void SetButtons(long Buttons, bool first)
        {
            if (_closed)
                return;

            if (first)
            {
                Dispatcher.Invoke(new Action<long, bool>(SetButtons), System.Windows.Threading.DispatcherPriority.Render, new object[] { Buttons, false });
                return;
            }

            ButtonsSet = Buttons;

            // External controls have no button panel here, so only ButtonsSet changes.
            if (!_externalControls)
            {
                if (ButtonsSet == 0)
                {
                    // Shrinks only from the full height. For example, with DefHeight 150 and a
                    // panel 30 high, SetButtons(0) gives 120, and a second SetButtons(0) leaves
                    // 120.
                    if (Height == DefHeight)
                    {
                        Height -= ButtonPanel.Height;
                        
                        buttonBreak.Visibility = Visibility.Hidden;
                        ProgressBar.UpdateLayout();
                    }
                }
                else
                {
                    // Grows only from a shrunk height, so any nonzero mask restores DefHeight
                    // once; the Break button becomes visible only if bit 1 is set at that moment.
                    if (Height < DefHeight)
                    {
                        Height += ButtonPanel.Height;
                        if ((Buttons & 1) != 0)
                            buttonBreak.Visibility = Visibility.Visible;
                        ProgressBar.UpdateLayout();
                    }
                }
            }
        }

        /// <summary>
        /// Only bit 1 maps to a button; all other bits are ignored.
        /// </summary>
        public void SetButtonLabel(long Button, string Text)
        {
            if ((Button & 1) != 0)
                buttonBreak.Content = Text;
        }

        void buttonBreak_Click(object sender, EventArgs e)
        {
            ProgressEventArgs ev = new ProgressEventArgs();
            ev.Break = true;

            if (ProgressEventHandler != null)
                ProgressEventHandler(this, ev);
        }

        public void ConnectExternal(object ProgressBarEx, object HeaderLabelEx, object LabelEx)
        {
            // The casts use as, so an object of the wrong type reaches the adapters as null and is
            // then ignored; VerifyExternal checks these same types.
            ConnectExternal(ProgressBarEx as System.Windows.Controls.ProgressBar, HeaderLabelEx as System.Windows.Controls.TextBlock, LabelEx as System.Windows.Controls.TextBlock);
        }

        public void ShowProgress(object Parent, bool Modal)
        {
            ShowProgress(Modal, Parent);
        }

        public void ShowProgress(object Parent)
        {
            ShowProgress(Parent, false);
        }

        public void ShowProgressAndCreateParent(bool Modal)
        {
            // Passes a null parent, so the window is shown with no owner.
            ShowProgress(Modal, null);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Set before the base call, so handlers of the Closed event already see the window as
            // closed.
            _closed = true;
            base.OnClosed(e);
        }

        public object GetIcon()
        {
            return Icon;
        }

        public bool IsVisible()
        {
            return base.IsVisible;
        }

        public void SetIcon(object icon)
        {
            Icon = icon as ImageSource;
        }

        public void Show(object parent)
        {
            ShowProgress(false, parent);
        }

        public void ShowDialog(object parent)
        {
            ShowProgress(true, parent);
        }

        void IREXSystemControls.ShowDialog()
        {
            ShowProgress(true, null);
        }

        public void SetStartPosition(EDialogStartPosition position)
        {
        }

        public bool VerifyExternal(object ProgressBarEx, object HeaderLabelEx, object LabelEx)
        {
            // Accepts exactly the types that ConnectExternal(object, object, object) can use.
            return (ProgressBarEx is System.Windows.Controls.ProgressBar && HeaderLabelEx is System.Windows.Controls.TextBlock && LabelEx is System.Windows.Controls.TextBlock);
        }

        /// <summary>
        /// Only raises ProgressEventHandler with Break set to true; stopping the work or closing
        /// the window is left to the handler.
        /// </summary>
        private void buttonBreak_Click(object sender, RoutedEventArgs e)
        {
            ProgressEventArgs ev = new ProgressEventArgs();
            ev.Break = true;

            if (ProgressEventHandler != null)
                ProgressEventHandler(this, ev);
        }

        void IREXSystemControls.Show()
        {
            Show();
        }

        void IREXSystemControls.Hide()
        {
            Hide();
        }

        void IREXSystemControls.Close()
        {
            Close();
        }
    }
}
