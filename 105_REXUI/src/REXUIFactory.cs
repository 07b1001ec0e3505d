/*
 * Base for the UI factories of one presentation technology. A subclass supplies creation of each
 * dialog type, message boxes, parent validation, window handles and icons, and event pumping. The
 * Get methods create each dialog on first request and then return the same instance every time for
 * that factory object. Callers that use the Get methods share one dialog of each kind, while the
 * Create methods always return whatever the subclass builds.
 */
namespace REX.UI
{
    public abstract class REXUIFactory
    {
        /// <summary>
        /// Reports which presentation technology the subclass implements.
        /// </summary>
        public abstract Autodesk.REX.Framework.REXPresentationTechnologyType GetTechnology();
        public abstract IREXAboutDialog CreateAboutDialog();
        public abstract IREXAboutHTMLDialog CreateAboutHTMLDialog();
        public abstract IREXErrorsDialog CreateErrorsDialog();
        public abstract IREXProgressDialog CreateProgress();
        public abstract IREXUnhandledExceptionDialog CreateUnhandledException();

        /// <summary>
        /// The first overload returns a bool result; the second takes a level, a caption, a message
        /// and a button set, and returns nothing.
        /// </summary>
        public abstract bool ShowMessageBox(string caption, string message, object parent);
        public abstract void ShowMessageBox(Autodesk.REX.Framework.REXErrorLevel error, string caption, string message, EMessageBoxButtons buttons, object parent);
        public abstract bool ValidateParent(object obj);
        public abstract int GetHandle(object obj);
        public abstract object GetIcon(object obj);

        public abstract object GetActiveWindow();
        public abstract void DoEventsInApplication();

        /// <summary>
        /// Each cached dialog is per factory instance and stays null until the matching Get method
        /// first runs.
        /// </summary>
        IREXAboutDialog _aboutDialog = null;
        IREXAboutHTMLDialog _aboutHTMLDialog = null;
        IREXErrorsDialog _errorsDialog = null;
        IREXProgressDialog _progress = null;
        IREXUnhandledExceptionDialog _unhandledException = null;

        public IREXAboutDialog GetAboutDialog()
        {
            // The Create method is called only when the cache is empty; once it holds a dialog,
            // later calls reuse that dialog.
            if (_aboutDialog == null)
            {
                _aboutDialog = CreateAboutDialog();
            }
            return _aboutDialog;
        }

        public IREXAboutHTMLDialog GetAboutHTMLDialog()
        {
            if (_aboutHTMLDialog == null)
            {
                _aboutHTMLDialog = CreateAboutHTMLDialog();
            }
            return _aboutHTMLDialog;
        }

        public IREXErrorsDialog GetErrorsDialog()
        {
            if (_errorsDialog == null)
            {
                _errorsDialog = CreateErrorsDialog();
            }
            return _errorsDialog;
        }

        public IREXProgressDialog GetProgress()
        {
            if (_progress == null)
            {
                _progress = CreateProgress();
            }
            return _progress;
        }

        public IREXUnhandledExceptionDialog GetUnhandledException()
        {
            if (_unhandledException == null)
            {
                _unhandledException = CreateUnhandledException();
            }
            return _unhandledException;
        }
    }
}
