/*
 * Win32 interop for the journaling code: user32 imports for dialog item lookup, focus, messaging
 * and visibility or enabled checks. It also holds common message and dialog result ids, plus
 * helpers that split or build the 16-bit halves packed into wParam and lParam.
 */
using System;
using System.Runtime.InteropServices;

namespace AddInJournalClient
{
    internal static class WindowsAPI
    {
        /// Return Type: HWND->HWND__*
        ///hDlg: HWND->HWND__*
        ///nIDDlgItem: int
        [DllImportAttribute("user32.dll", EntryPoint = "GetDlgItem")]
        public static extern System.IntPtr GetDlgItem(System.IntPtr hDlg, int nIDDlgItem);

        /// Return Type: HWND->HWND__*
        ///hWnd: HWND->HWND__*
        [DllImportAttribute("user32.dll", EntryPoint = "SetFocus")]
        public static extern System.IntPtr SetFocus(System.IntPtr hWnd);

        /// Return Type: LRESULT->int
        ///hWnd: HWND->HWND__*
        ///Msg: UINT->unsigned int
        ///wParam: WPARAM->unsigned int
        ///lParam: LPARAM->int
        [DllImportAttribute("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(System.IntPtr hWnd, uint Msg, System.IntPtr wParam, System.IntPtr lParam);

        /// Return Type: BOOL->int
        ///hWnd: HWND->HWND__*
        [DllImportAttribute("user32.dll", EntryPoint = "IsWindowVisible")]
        [return: MarshalAsAttribute(UnmanagedType.Bool)]
        public static extern bool IsWindowVisible(System.IntPtr hWnd);

        /// Return Type: BOOL->int
        ///hWnd: HWND->HWND__*
        [DllImportAttribute("user32.dll", EntryPoint = "IsWindowEnabled")]
        [return: MarshalAsAttribute(UnmanagedType.Bool)]
        public static extern bool IsWindowEnabled(System.IntPtr hWnd);

        /// <summary>
        /// Message ids used when sending or reading window messages; SC_CLOSE is the WM_SYSCOMMAND
        /// wParam that asks a window to close.
        /// </summary>
        public static uint WM_COMMAND = 0x0111;
        public static uint WM_NOTIFY = 0x004E;
        public static uint WM_DESTROY = 0x0002;
        public static uint WM_SYSCOMMAND = 0x0112;
        public static uint WM_CLOSE = 0x0010;

        public static System.IntPtr SC_CLOSE = new System.IntPtr(0xF060);

        /// <summary>
        /// Standard Win32 dialog result ids, which also serve as the control ids of the matching
        /// dialog buttons.
        /// </summary>
        public const int IDOK = 1;
        public const int IDCANCEL = 2;
        public const int IDABORT = 3;
        public const int IDRETRY = 4;
        public const int IDIGNORE = 5;
        public const int IDYES = 6;
        public const int IDNO = 7;

        /// <summary>
        /// In 64-bit processes the value is converted through long, because ToInt32 throws
        /// OverflowException for values outside the int range. For example, 0x00020001 gives low
        /// word 1 and high word 2.
        /// </summary>
        public static int LowWord(IntPtr wparam)
        {
            if (IntPtr.Size == 8)
                return (int)((long)wparam & 0xFFFF);
            return wparam.ToInt32() & 0xFFFF;
        }

        public static int HighWord(IntPtr wparam)
        {
            if (IntPtr.Size == 8)
                return (int)(((long)wparam >> 16) & 0xFFFF);
            return (wparam.ToInt32() >> 16) & 0xFFFF;
        }

        public static IntPtr MakeWParam(int low, int high)
        {
            return new IntPtr(((high & 0xFFFF) << 16) | (low & 0xFFFF));
        }

        /// <summary>
        /// Places high in the upper 16 bits and low in the lower 16 bits. Because &amp; binds
        /// tighter than |, only low is masked: x=10 and y=20 give 20&lt;&lt;16 | 10 = 0x0014000A.
        /// </summary>
        public static IntPtr MakeLParam(int low, int high)
        {
            return new IntPtr(high << 16 | low & 0xFFFF);
        }
    }
}
