using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Autodesk.Revit.UI;
using Autodesk.UI.Windows;
using SharedViews.Properties;

namespace SharedViews
{
    public partial class CreateSharedViewDialog : ChildWindow
    {
        // maximum length of SharedView name
        const int MAX_NAME_LENGTH = 255;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name = "app">Represents the Revit application.</param>
        public CreateSharedViewDialog(UIApplication app)
        {
            SetParent(app.MainWindowHandle);
            InitializeComponent();
            // Registered with handledEventsToo, so it runs even after a child control has marked
            // the press handled. Sender here is the window, and the labelBar check decides whether
            // to drag.
            AddHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnMouseLeftBarDown), true);
        }

        /// <summary>
        /// on OK event delegate
        /// </summary>
        public delegate void onOK();

        /// <summary>
        /// on OK event
        /// </summary>
        public event onOK onOKEvent;

        /// <summary>
        /// get the view name inputted by user
        /// </summary>
        /// <returns>Returns the shared view name.</returns>
        public String GetInputName()
        {
            //get user input name
            return sharedViewName.Text.Trim();
        }

        /// <summary>
        /// check if the input string includes the characters that are not supported in Shared View
        /// </summary>
        ///  <param name="srcStr">Present a string.</param>
        /// <returns>Returns true when srcStr includes invalid character otherwise return false.</returns>
        private bool HasInvalidCharacters(String srcStr)
        {
            //The characters unsupported in Shared View
            var unsupportedStr = Properties.Resources.IlegalNameCharacter;

            // Stops at the first unsupported character found in srcStr.
            foreach (char ch in unsupportedStr)
            {
                if (srcStr.Contains(ch.ToString()))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// check the error category of the Shared View name
        /// </summary>
        private String GetErrorMessage()
        {
            // An empty result means the name is valid. Callers compare it against String.Empty.
            String errorMessage = String.Empty;
            // The name is trimmed before any check, so "  abc  " is validated and measured as
            // "abc". GetInputName trims the same way.
            String userInputStr = sharedViewName.Text.Trim();

            // Text equal to the hint string counts as empty, so an untouched placeholder cannot be
            // shared. Rules are checked in order and only the first failure is reported. A
            // 300-character name with an illegal character reports the character, not the length.
            if (userInputStr == "" || userInputStr == Properties.Resources.DefaultHintStr)
            {
                //empty
                errorMessage = Properties.Resources.NameErrEmpty;
            }
            else if (HasInvalidCharacters(userInputStr))
            {
                //contains illegal character(s)
                errorMessage = Properties.Resources.NameErrIlegalCharacter + Properties.Resources.IlegalNameCharacter + ".";
            }
            else if (userInputStr.Length > MAX_NAME_LENGTH)
            {
                //too long
                errorMessage = Properties.Resources.NameErrTooLong;
            }

            return errorMessage;
        }

        //Show the errLine together with the errorHint when there is an error.
        private void UpdateErrorHint(String errStr)
        {
            // Hidden rather than Collapsed keeps the line's space reserved, so the layout does not
            // shift as errors come and go.
            errLine.Visibility = errStr == String.Empty ? Visibility.Hidden : Visibility.Visible;
            errorHint.Text = errStr;
        }

        /// <summary>
        /// event handler for close button (x on the up-right corner of the dialog)
        /// </summary>
        /// <param name="sender">control object</param>
        /// <param name="e">event parameters</param>
        private void OnClickClose(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// event handler for Share button
        /// </summary>
        /// <param name = "sender">Control object.</param>
        /// <param name = "e">Event parameters.</param>
        private void OnClickShare(object sender, RoutedEventArgs e)
        {
            // An invalid name leaves the dialog open and does nothing else. The hint is refreshed
            // only by text changes, so a Share with untouched text shows no message.
            if (GetErrorMessage() == String.Empty)
            {
                // Subscribers run before Close, so they can still read GetInputName from the text
                // box.
                onOKEvent?.Invoke();
                this.Close();
            }
        }

        /// <summary>
        /// event handler for Cancel button
        /// </summary>
        /// <param name="sender">control object</param>
        /// <param name="e">event parameters</param>
        private void OnClickCancel(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// event handler for text box text change
        /// </summary>
        /// <param name="sender">control object</param>
        /// <param name="e">event parameters</param>
        private void onTextChanged(object sender, RoutedEventArgs e)
        {
            UpdateErrorHint(GetErrorMessage());
        }

        /// <summary>
        /// event handler for clicking hyperlink
        /// </summary>
        /// <param name="sender">control object</param>
        /// <param name="e">event handler</param>
        private void OnHyperlinkClick(object sender, RoutedEventArgs e)
        {
            // Opens the help topic by its fixed id in the product help file.
            ContextualHelp help = new ContextualHelp(ContextualHelpType.ChmFile, "HID_WHAT_IS_SHARED_VIEW");
            help.Launch();
        }

        /// <summary>
        /// event handler for key up event
        /// </summary>
        /// <param name = "sender">control object</param>
        /// <param name = "e">event parameters</param>
        private void OnKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
            // Return goes through the same validation as the Share button. Sender and args are
            // null, and OnClickShare does not use them.
            if (e.Key == Key.Return)
            {
                OnClickShare(null, null);
            }
        }

        private void OnMouseLeftBarDown(object sender, MouseButtonEventArgs e)
        {
            if (sender as StackPanel == labelBar)
            {
                DragMove();
            }
        }
    }
}
