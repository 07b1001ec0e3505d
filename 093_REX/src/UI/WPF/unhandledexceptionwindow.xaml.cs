/*
 * Shows an unhandled exception report whose detail and title panels can be folded away, and lets
 * the user send the details with a comment and an address through REXUnhandledExceptionEngine.
 * Initialize collapses both panels and shrinks the window. The detail checkbox handlers then
 * expand and collapse the panels by the same heights. The Send and Not Send buttons only hide the
 * window, and the do-not-show checkbox is saved only when the window really closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Autodesk.REX.Framework;

namespace REX.UI.WPF
{
    public partial class UnhandledExceptionWindow : IREXUnhandledExceptionDialog, IREXSystemControls
    {
        REXUnhandledExceptionEngine _engine;

        protected REXUIResources UIResources { get; set; }

        public UnhandledExceptionWindow()
        {
            InitializeComponent();
            UIResources = REXUIResources.NewResources();
            _engine = new REXUnhandledExceptionEngine();
            
            // Registered here so the preference is stored on each real close, and not when a
            // button merely hides the window.
            Closing += UnhandledExceptionWindow_Closing;
        }

        private void UnhandledExceptionWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            REXEnvironment env = REXEnvironment.Current;
            // Nothing is saved when there is no current environment; otherwise the checkbox is
            // stored as 1 or 0.
            if (env != null)
                env.SetRegistryData("DoNotShowExceptionMessage", checkBoxDoNotShow.IsChecked.Value ? 1 : 0);
        }

        public void AppendDetailedText(string txt)
        {
            detailBox.AppendText(txt);
        }

        public void ClearDetailedText()
        {
            detailBox.Clear();
        }

        public void ForceForward()
        {
            Topmost = true;
            WindowState = WindowState.Normal;
            Activate();
        }

        /// <summary>
        /// Expects both panels to start expanded, and a second call would shrink the height again.
        /// The date label's own text is used as the format string, so "On {0}" becomes "On "
        /// followed by the current time, and the placeholder is then gone.
        /// </summary>
        public void Initialize()
        {          
            buttonNotSend.Focus();

            labelExceptionDate.Text = string.Format(labelExceptionDate.Text, DateTime.Now);

            Height -= PanelDetails.Height;
            Height -= PanelTitle.Height;
            PanelDetails.Visibility = Visibility.Collapsed;
            PanelTitle.Visibility = Visibility.Collapsed;
        }

        public void SetDetailedText(string txt)
        {
            detailBox.Text = txt;
        }

        public void SetSource(string src)
        {
            // Replaces the whole label, including any date written by Initialize.
            labelExceptionDate.Text = "This error occured on: " + src;
        }

        public bool Visible { 
            get { return GetVisible (); }
            // Hiding leaves the window open, so the Closing handler does not run.
            set 
            {
                if (value)
                    Visibility = Visibility.Visible;
                else
                    Visibility = Visibility.Hidden;
            }
        }

        public void SetStartPosition(EDialogStartPosition position)
        {
        }

        public void SetVisible(bool visible)
        {
            if (visible)
                Visibility = Visibility.Visible;
            else
                Visibility = Visibility.Hidden;
        }

        public object GetIcon()
        {
            return Icon;
        }

        public bool GetVisible()
        {
            return IsVisible;
        }

        public void SetIcon(object icon)
        {
            Icon = icon as ImageSource;
        }

        public void Show(object parent)
        {
            // A null parent leaves the owner unset.
            if (parent != null)
                WPFCommon.SetOwner(parent, this);
            Show();
        }

        public void ShowDialog(object parent)
        {
            if (parent != null)
                WPFCommon.SetOwner(parent, this);
            ShowDialog();
        }

        void IREXSystemControls.ShowDialog()
        {
            ShowDialog();
        }

        /// <summary>
        /// Reverses Initialize. The handlers must alternate for the height to return to its start:
        /// for example, a window 300 high with panels 100 and 40 high goes from 160 to 300 and
        /// back.
        /// </summary>
        private void checkBox1_Checked(object sender, RoutedEventArgs e)
        {
            PanelDetails.Visibility = Visibility.Visible;
            PanelTitle.Visibility = Visibility.Visible;
            Height += PanelDetails.Height;
            Height += PanelTitle.Height;
        }

        private void checkBox1_Unchecked(object sender, RoutedEventArgs e)
        {
            PanelDetails.Visibility = Visibility.Collapsed;
            PanelTitle.Visibility = Visibility.Collapsed;
            Height -= PanelDetails.Height;
            Height -= PanelTitle.Height;
        }

        private void buttonNotSend_Click(object sender, RoutedEventArgs e)
        {
            Visible = false;
        }

        private void buttonSend_Click(object sender, RoutedEventArgs e)
        {
            // Sends the full detail text with the user's comment and address, then hides the
            // window rather than closing it.
            _engine.SendToServer(detailBox.Text, textBoxComment.Text, textBoxEMail.Text);
            Visible = false;
        }

        public void AppendTitleText(string txt)
        {
            titleBox.AppendText(txt);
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
