/*
 * Shared WPF helpers: one turns a native bitmap handle into an ImageSource, and one attaches a
 * native owner window to a WPF window.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace REX.UI.WPF
{
    class WPFCommon
     {
        public static ImageSource GetImage(IntPtr img)
        {
            // Converts the whole bitmap with no palette and with default sizing options.
            return Imaging.CreateBitmapSourceFromHBitmap(img, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        /// <summary>
        /// Sets the owner from a nonzero IntPtr handle or from an IWin32Window's Handle; a zero
        /// handle or any other object leaves the owner unset. Returns the object only when it is a
        /// Window, otherwise null.
        /// </summary>
        public static object SetOwner(object obj, Window window)
        {
            if (obj is Window) // WPF will set parent automatically
                return obj;

            if (obj is IntPtr)
            {
                IntPtr h = (IntPtr)obj;
                if (h.ToInt32() != 0)
                {
                    WindowInteropHelper whelp = new WindowInteropHelper(window);
                    whelp.Owner = h;
                }
            }

            if (obj is IWin32Window)
            {
                IWin32Window win32 = obj as IWin32Window;
                WindowInteropHelper whelp = new WindowInteropHelper(window);
                whelp.Owner = win32.Handle;
            }
            return null;
        }
    }
}
