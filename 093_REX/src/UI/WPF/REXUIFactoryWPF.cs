using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using Autodesk.REX.Framework;

namespace REX.UI.WPF
{
    /// <summary>
    /// Factory that returns the WPF implementations of the framework dialogs and window helpers.
    /// </summary>
    public class REXUIFactoryWPF: REXUIFactory
    {
        /// <summary>
        /// Create an about dialog.
        /// </summary>
        /// <returns>Interface to about dialog.</returns>
        public override IREXAboutDialog CreateAboutDialog()
        {
            return new AboutWindow();
        }

        /// <summary>
        /// Create an HTML about dialog.
        /// </summary>
        /// <returns>Interface to HTML about dialog.</returns>
        public override IREXAboutHTMLDialog CreateAboutHTMLDialog()
        {
            return new AboutHTMLWindow();
        }

        /// <summary>
        /// Create an errors dialog.
        /// </summary>
        /// <returns>Interface to errors dialog.</returns>
        public override IREXErrorsDialog CreateErrorsDialog()
        {
            return new ErrorsWindow();
        }

        /// <summary>
        /// Create a progress dialog.
        /// </summary>
        /// <returns>Interface to progress dialog.</returns>
        public override IREXProgressDialog CreateProgress()
        {
            return new Progress();
        }

        /// <summary>
        /// Create an unhandled exception dialog.
        /// </summary>
        /// <returns>Interface to unhandled exception dialog.</returns>
        public override IREXUnhandledExceptionDialog CreateUnhandledException()
        {
            return new UnhandledExceptionWindow();
        }

        /// <summary>
        /// Show a simple message box.
        /// </summary>
        /// <param name="caption">Window caption.</param>
        /// <param name="message">Text in the message box.</param>
        /// <param name="parent">Optional parent control for the dialog.</param>
        /// <returns>True if the message box was dismissed with the OK button..</returns>
        public override bool ShowMessageBox(string caption, string message, object parent)
        {
            // Only a Window becomes the owner. IntPtr and IWin32Window parents, which
            // ValidateParent accepts, get an unowned box.
            if (parent != null && parent is Window)
            {
                return MessageBox.Show((Window)parent, message, caption, MessageBoxButton.OK) == MessageBoxResult.OK;
            }
            else
            {
                return MessageBox.Show(message, caption, MessageBoxButton.OK) == MessageBoxResult.OK;
            }
        }

        /// <summary>
        /// Show a message box.
        /// </summary>
        /// <param name="error">Type of message to display. This determines the icon in the message box.</param>
        /// <param name="caption">Caption for the message box.</param>
        /// <param name="message">Text of the message to display.</param>
        /// <param name="buttons">Buttons to display in the message box.</param>
        /// <param name="parent">Optional parent control for the dialog.</param>
        public override void ShowMessageBox(REXErrorLevel error, string caption, string message, EMessageBoxButtons buttons, object parent)
        {
            // Fatal and Critical share the Hand icon; any other level shows no icon.
            MessageBoxImage icon = MessageBoxImage.None;
            switch (error)
            {
                case REXErrorLevel.Fatal:
                    icon = MessageBoxImage.Hand;
                    break;
                case REXErrorLevel.Critical:
                    icon = MessageBoxImage.Hand;
                    break;
                case REXErrorLevel.Warning:
                    icon = MessageBoxImage.Exclamation;
                    break;
                case REXErrorLevel.Message:
                    icon = MessageBoxImage.Asterisk;
                    break;
            }
            // Any other button value falls back to OK.
            MessageBoxButton messageButtons = MessageBoxButton.OK;
            switch (buttons)
            {
                case EMessageBoxButtons.OK:
                    messageButtons = MessageBoxButton.OK;
                    break;
                case EMessageBoxButtons.OKCancel:
                    messageButtons = MessageBoxButton.OKCancel;
                    break;
                case EMessageBoxButtons.YesNo:
                    messageButtons = MessageBoxButton.YesNo;
                    break;
                case EMessageBoxButtons.YesNoCancel:
                    messageButtons = MessageBoxButton.YesNoCancel;
                    break;
            }

            if (parent != null && parent is Window)
            {
                MessageBox.Show((Window)parent, message, caption, messageButtons, icon);
            }
            else
            {
                MessageBox.Show(message, caption, messageButtons, icon);
            }
        }

        /// <summary>
        /// Get the active window, not implemented.
        /// </summary>
        /// <returns>Null.</returns>
        public override object GetActiveWindow()
        {
            return null;
        }

        /// <summary>
        /// Get the handle (HWND) for the specified window object.
        /// </summary>
        /// <param name="obj">A window using this technology.</param>
        /// <returns>Handle (HWND) for window.</returns>
        public override int GetHandle(object obj)
        {
            if (obj is Window)
            {
                // Returns 0 for anything that is not a Window.
                return new WindowInteropHelper((Window)obj).Handle.ToInt32();
            }
            return 0;
        }

        /// <summary>
        /// Get the icon for the specified window object.
        /// </summary>
        /// <param name="obj">A window using this technology.</param>
        /// <returns>Icon for window.</returns>
        public override object GetIcon(object obj)
        {
            Window window = obj as Window;
            if (window != null)
            {
                return window.Icon;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Validate a parent object for this technology.
        /// </summary>
        /// <param name="obj">The parent object to validate.</param>
        /// <returns>True if the object is valid.</returns>
        public override bool ValidateParent(object obj)
        {
            // These are the three parent forms that SetOwner handles.
            return obj is Window || obj is IWin32Window || obj is IntPtr;
        }

        public override void DoEventsInApplication()
        {
            // The timer is never started and only supplies the current thread's dispatcher.
            // Invoking an empty delegate at Background priority blocks until queued higher
            // priority work, such as input and rendering, has run.
            DispatcherTimer timer = new DispatcherTimer();
            timer.Dispatcher.Invoke(DispatcherPriority.Background, new Action(delegate { }));
        }

        /// <summary>
        /// The technology that this object uses
        /// </summary>
        public override REXPresentationTechnologyType GetTechnology()
        {
            return REXPresentationTechnologyType.Technology_WPF;
        }
    }
}
