/*
 * Base class for journaling native Win32 dialogs. Initialize stores the window handle that every
 * later call reads, and it can hook the window procedure so a subclass's OnWinProc sees the
 * dialog's messages. Record writes one event line that names the window and the method.
 * ClickDialogButton replays a button press by sending WM_COMMAND to the dialog.
 */
using System;
using System.Windows.Forms;
using AddInJournalEngine;
using System.Threading;

namespace AddInJournalClient
{
    abstract class JournalNativeWindow
    {
        protected abstract void OnWinProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        void HookMSG(IntPtr hwnd)
        {
            WinProcHook hook = new WinProcHook();
            // Each call creates a new hook object that forwards the messages of hwnd to OnWinProc.
            hook.WinProcEvent += new WinProcHook.WinProcHandler(OnWinProc);
            hook.Attach(hwnd);
        }

        /// <summary>
        /// Call this before Record or ClickDialogButton, since both read NativeHandle. Pass false
        /// for hook when the object is only used for playback.
        /// </summary>
        internal void Initialize(IntPtr hwnd, bool hook)
        {
            NativeHandle = hwnd;
            if (hook)
            {
                HookMSG(NativeHandle);
            }
        }

        protected IntPtr NativeHandle { get; private set; }

        public void Record(string method, params object[] args)
        {
            string splitter = NativeWindowNamingHelper.NameFromWinHandle(NativeHandle);

            //Encode all arguments
            string argList = null;
            // Arguments are encoded and joined with commas, and a null leaves an empty slot. For
            // example, ("a", null, "b") becomes "a,,b" after encoding. With no arguments, argList
            // stays null.
            if (args != null && args.Length != 0)
            {
                for (int i = 0; i < args.Length - 1; i++)
                {
                    if (args[i] != null)
                    {
                        argList += JournalParser.Encode(args[i].ToString());
                    }
                    argList += ",";                    
                }
                if (args[args.Length - 1] != null)
                {
                    argList += JournalParser.Encode(args[args.Length - 1].ToString());
                }
            }

            // The line takes the shape Window.Method(args), where the window part comes from
            // NameFromWinHandle.
            JournalWriter.WriteAddInEvent("{0}.{1}({2})", true, splitter, method, argList);
        }
        #region Button helper functions

        /// <summary>
        /// Clicks the button with specified button ID.
        /// </summary>
        /// <param name="buttonId">Button ID</param>
        protected void ClickDialogButton(int buttonId)
        {
            IntPtr button = WindowsAPI.GetDlgItem(NativeHandle, buttonId);

            const int MaxSleepCount = 100;
            const int SleepMilliseconds = 20;

            int sleepCount = 0;
            // Polls up to 100 times at 20 ms intervals, about two seconds in all, until the button
            // is both visible and enabled.
            while (sleepCount < MaxSleepCount)
            {
                if (WindowsAPI.IsWindowVisible(button) && WindowsAPI.IsWindowEnabled(button))
                {
                    break;
                }
                Thread.Sleep(SleepMilliseconds);
                ++sleepCount;
            }

            // The state is checked once more after the wait, so a button that is still hidden or
            // disabled is reported through WriteFatalError.
            if (!WindowsAPI.IsWindowVisible(button) || !WindowsAPI.IsWindowEnabled(button))
            {
                JournalWriter.WriteFatalError("The button ID:{0} is invisible or disable", buttonId);
            }

            WindowsAPI.SetFocus(button);

            /**
             * Send WM_COMMAND message to the specified windows
             * The dwData specifies extra system information sent with the message. Using this parameter is not recommended.
             */
            int dwData = 0; 
            // The low word of wParam carries the button ID and the high word is zero, which is the
            // form of a button-click notification. lParam carries the button's handle.
            WindowsAPI.SendMessage(NativeHandle, WindowsAPI.WM_COMMAND, WindowsAPI.MakeWParam(buttonId, dwData), button);
        }
        #endregion
    }
}
