/*
 * Supplies the WinForms versions of the system dialogs and message boxes when the presentation
 * technology is Forms. Each Create method returns a new form, and the helper methods turn the
 * loosely typed parents and windows callers pass into WinForms owners, handles and icons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.REX.Framework;

namespace REX.UI.Forms
{
    /// <summary>
    /// The WinForms UI factory the system component uses when the presentation technology is Forms.
    /// </summary>
    public class REXUIFactoryForms : REXUIFactory
    {
        public override REXPresentationTechnologyType GetTechnology() { return REXPresentationTechnologyType.Forms; }

        public override IREXErrorsDialog CreateErrorsDialog() { return new ErrorsForm(); }

        public override IREXProgressDialog CreateProgress() { return new ProgressForm(); }

        public override IREXAboutDialog CreateAboutDialog() { return new AboutForm(); }

        public override IREXAboutHTMLDialog CreateAboutHTMLDialog() { return new AboutHTMLForm(); }

        public override IREXUnhandledExceptionDialog CreateUnhandledException() { return new UnhandledExceptionForm(); }

        public override bool ShowMessageBox(string caption, string message, object parent)
        {
            // A parent that is not an IWin32Window gives a null owner, so the box is unowned; the
            // result is true only for DialogResult.OK.
            return MessageBox.Show(parent as IWin32Window, message, caption) == DialogResult.OK;
        }

        public override void ShowMessageBox(REXErrorLevel error, string caption, string message, EMessageBoxButtons buttons, object parent)
        {
            // Critical and Error both show the error icon; any level not listed keeps no icon.
            MessageBoxIcon icon = MessageBoxIcon.None;
            switch (error)
            {
                case REXErrorLevel.Critical:
                case REXErrorLevel.Error: icon = MessageBoxIcon.Error; break;
                case REXErrorLevel.Warning: icon = MessageBoxIcon.Warning; break;
                case REXErrorLevel.Information: icon = MessageBoxIcon.Information; break;
            }
            // The buttons enum is passed on by its numeric value as MessageBoxButtons.
            MessageBox.Show(parent as IWin32Window, message, caption, (MessageBoxButtons)buttons, icon);
        }

        public override bool ValidateParent(object obj)
        {
            // Only a non-zero IntPtr counts as a valid parent; a Form object is refused here,
            // though GetHandle accepts one.
            return obj is IntPtr && (IntPtr)obj != IntPtr.Zero;
        }

        public override int GetHandle(object obj)
        {
            IWin32Window window = obj as IWin32Window;
            // A window gives its own handle, a raw IntPtr is taken as a handle, and anything else,
            // including null, gives 0.
            if (window != null) return window.Handle.ToInt32();
            if (obj is IntPtr) return ((IntPtr)obj).ToInt32();
            return 0;
        }

        public override object GetIcon(object obj)
        {
            // Only a Form has an icon here; anything else gives null.
            Form form = obj as Form;
            return form != null ? form.Icon : null;
        }

        /// <summary>
        /// Null when no form of this application is active.
        /// </summary>
        public override object GetActiveWindow() { return Form.ActiveForm; }

        /// <summary>
        /// Processes pending window messages so the UI can repaint during long work on the UI
        /// thread.
        /// </summary>
        public override void DoEventsInApplication() { Application.DoEvents(); }
    }
}
