/*
 * Window operations shared by every REX dialog contract: icon, visibility, modal and modeless
 * showing with an optional parent, hiding, closing and start position. The parent is passed as a
 * plain object so any UI technology can supply its own window type.
 */
namespace REX.UI
{
    public interface IREXSystemControls
    {
        void SetIcon(object icon);
        object GetIcon();
        bool GetVisible();
        void SetVisible(bool visible);
        void ShowDialog();
        void ShowDialog(object parent);
        void Show();
        void Show(object parent);
        void Hide();
        void Close();
        void SetStartPosition(EDialogStartPosition position);
    }

    public enum EDialogStartPosition
    {
        Manual,
        CenterScreen,
        WindowsDefaultLocation,
        WindowsDefaultBounds,
        CenterParent,
        /// <summary>
        /// Alias with the same value as CenterParent.
        /// </summary>
        EDialogStartPositionCenterParent = CenterParent
    }

    public enum EMessageBoxButtons
    {
        OK,
        /// <summary>
        /// Alias with the same value as OK; because an implicit value follows the previous member,
        /// OKCancel still gets OK plus 1, that is 1.
        /// </summary>
        EMessageBoxButtonsOK = OK,
        OKCancel,
        AbortRetryIgnore,
        YesNoCancel,
        YesNo,
        RetryCancel
    }
}
