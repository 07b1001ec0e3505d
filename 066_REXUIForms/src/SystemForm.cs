using System.Drawing;
using System.Windows.Forms;

namespace REX.UI.Forms.AFErrorsForm
{
    /// <summary>
    /// Base of the WinForms system dialogs: the window operations of IREXSystemControls over a Form, and the
    /// UI resources the dialog reads its texts and bitmaps from.
    /// </summary>
    public class SystemForm : Form
    {
        protected REXUIResources UIResources { get; set; }

        public void SetIcon(object icon)
        {
            Icon ico = icon as Icon;
            if (ico != null) Icon = ico;
        }

        public object GetIcon() { return Icon; }

        public bool GetVisible() { return Visible; }

        public void SetVisible(bool visible) { Visible = visible; }

        public new void ShowDialog() { base.ShowDialog(); }

        public void ShowDialog(object parent)
        {
            IWin32Window owner = parent as IWin32Window;
            if (owner != null) base.ShowDialog(owner);
            else base.ShowDialog();
        }

        public void Show(object parent)
        {
            IWin32Window owner = parent as IWin32Window;
            if (owner != null) base.Show(owner);
            else base.Show();
        }

        public void SetStartPosition(EDialogStartPosition position)
        {
            StartPosition = (FormStartPosition)position;
        }
    }
}
