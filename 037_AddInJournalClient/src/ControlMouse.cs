/*
 * Simulates mouse input on a WinForms control by sending Win32 button messages straight to its
 * window handle. The client coordinates are packed into lParam by WindowsAPI.MakeLParam, with x in
 * the low word and y in the high word. MouseClick sends a down message and then an up message at
 * the same point. MouseDown can send the double-click message instead of the plain down message.
 */
using System;
using System.Windows.Forms;

namespace AddInJournalClient
{
    public class ControlMouse
    {
        #region Mouse message
        /// <summary>
        /// Win32 message ids for button events; the down, up and double-click ids of each button
        /// sit next to each other.
        /// </summary>
        private const uint WM_LBUTTONDOWN = 0x0201;    // Left mouse button down
        private const uint WM_LBUTTONUP = 0x0202;      // Left mouse button up
        private const uint WM_LBUTTONDBLCLK = 0x0203;  // Left mouse button double click
        private const uint WM_RBUTTONDOWN = 0x0204;    // Right mouse button down
        private const uint WM_RBUTTONUP = 0x0205;      // Right mouse button up
        private const uint WM_RBUTTONDBLCLK = 0x0206;  // Right mouse button double click
        private const uint WM_MBUTTONDOWN = 0x0207;    // Middle mouse button down
        private const uint WM_MBUTTONUP = 0x0208;      // Middle mouse button up
        private const uint WM_MBUTTONDBLCLK = 0x0209;  // Middle mouse button double click
        #endregion

        /// <summary>
        /// Picks the down or double-click message for the button, where bSingle true gives the
        /// plain down message. SendMessage is synchronous, so the control has handled the message
        /// by the time this returns.
        /// </summary>
        public static void MouseDown(Control control, MouseButtons button, bool bSingle, int x, int y)
        {
            uint msgMouseDown = 0;
            if (button == MouseButtons.Left)
            {
                msgMouseDown = bSingle ? WM_LBUTTONDOWN : WM_LBUTTONDBLCLK;
            }
            else if (button == MouseButtons.Right)
            {
                msgMouseDown = bSingle ? WM_RBUTTONDOWN : WM_RBUTTONDBLCLK;
            }
            else if (button == MouseButtons.Middle)
            {
                msgMouseDown = bSingle ? WM_MBUTTONDOWN : WM_MBUTTONDBLCLK;
            }
            WindowsAPI.SendMessage(control.Handle, msgMouseDown, IntPtr.Zero, WindowsAPI.MakeLParam(x, y));
        }

        public static void MouseUp(Control control, MouseButtons button, int x, int y)
        {
            uint msgMouseUp = 0;
            if (button == MouseButtons.Left)
            {
                msgMouseUp = WM_LBUTTONUP;
            }
            else if (button == MouseButtons.Right)
            {
                msgMouseUp = WM_RBUTTONUP;
            }
            else if (button == MouseButtons.Middle)
            {
                msgMouseUp = WM_MBUTTONUP;
            }
            WindowsAPI.SendMessage(control.Handle, msgMouseUp, IntPtr.Zero, WindowsAPI.MakeLParam(x, y));
        }

        /// <summary>
        /// Sends down before up at the same x and y, the order a real click produces; the
        /// double-click message is never used here.
        /// </summary>
        public static void MouseClick(Control control, MouseButtons button, int x, int y)
        {
            MouseDown(control, button, true, x, y);
            MouseUp(control, button, x, y);
        }
    }
}
