/*
 * Gathers process-wide helpers for WPF and Win32 hosting. They report the process bitness, bring
 * the main window to the front and repaint it, and pump the dispatcher while waiting on a flag.
 * They also load an image embedded in an assembly and pick an owner window for dialogs. The owner
 * lookups read a REXContext's Control.References under REXParentCurrent, then REXParent, then fall
 * back to Control.Parent. The architecture helpers also decide which class id the COM proxy
 * classes create.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Reflection;
using Autodesk.REX.Framework;

namespace REX.Common {
    public static class REXLibrary
    {
        /// <summary>
        /// Returns the process architecture as a .NET Enum type.
        /// </summary>
        /// <returns>REXEnums.ProcessArchitecture</returns>
        public static REXEnums.ProcessArchitecture GetProcessArchitectureByEnum()
        {
            // Pointer size decides bitness: 4 bytes means a 32-bit process, 8 bytes a 64-bit one.
            if (IntPtr.Size == 4) return REXEnums.ProcessArchitecture.x86;
            if (IntPtr.Size == 8) return REXEnums.ProcessArchitecture.x64;
            return REXEnums.ProcessArchitecture.Other;
        }

        /// <summary>
        /// Returns the process architecture as a string.
        /// </summary>
        /// <returns>string</returns>
        public static string GetProcessArchitecture()
        {
            REXEnums.ProcessArchitecture Enum = GetProcessArchitectureByEnum();
            // Other maps to an empty string, as does any value not listed.
            if (Enum == REXEnums.ProcessArchitecture.Other) return "";
            if (Enum == REXEnums.ProcessArchitecture.x64) return "x64";
            if (Enum == REXEnums.ProcessArchitecture.x86) return "x86";
            return "";
        }

        /// <summary>
        /// Activates the main window of this application
        /// </summary>
        public static void ActivateMainWindow(bool Redraw)
        {
            // MainWindowHandle is IntPtr.Zero when the process has no main window; the handle is
            // passed on without a check.
            IntPtr MainWindowHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
            Win32.User32.SetForegroundWindow(MainWindowHandle);
            if (Redraw)
                RedrawMainWindow();
        }

        /// <summary>
        /// Redraws the main window of this application
        /// </summary>
        public static void RedrawMainWindow()
        {
            IntPtr MainWindowHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
            Win32.User32.RECT rec = new Win32.User32.RECT();
            // RDW_INVALIDATE marks the window for repaint, RDW_ALLCHILDREN extends that to child
            // windows, and RDW_UPDATENOW paints before the call returns.
            Win32.User32.RedrawWindow(MainWindowHandle, ref rec, IntPtr.Zero, Win32.User32.RDW_UPDATENOW |
                Win32.User32.RDW_INVALIDATE | Win32.User32.RDW_ALLCHILDREN);
        }

        /// <returns>
        /// false --- Critical Time Hit!
        /// true --- Redraw forced!
        /// </returns>
        /// <param name="CriticalTime">Maximum wait time in ms</param>
        public static bool ModalLoop(ref bool Semaphore, int SleepTime, long CriticalTime)
        {
            // Returns true once Semaphore becomes true and false if CriticalTime milliseconds pass
            // first; a CriticalTime of zero or less waits without limit. Because Semaphore is a
            // ref to the caller's variable, a change made by a handler run during the pump is seen
            // on the next check.
            bool ret = true;
            System.Diagnostics.Stopwatch t = null;
            if (CriticalTime > 0)
            {
                t = new System.Diagnostics.Stopwatch();
                t.Start();
            }
            // This Window is never shown; it supplies the calling thread's Dispatcher, so the
            // invoke below drains that thread's queue.
            System.Windows.Window w = new System.Windows.Window();
            while (!Semaphore)
            {
				
				// An empty delegate queued at Background priority returns only after pending work
				// of higher priority, such as input and rendering, has run, which lets the UI stay
				// responsive while the loop waits.
				w.Dispatcher.Invoke(
                                     System.Windows.Threading.DispatcherPriority.Background,
                                     new EmptyDelegate(delegate { })
                                     );
                                         

                if (SleepTime > 0)
                    System.Threading.Thread.Sleep(SleepTime);
                // The timeout is checked after the sleep, so with SleepTime 100 and CriticalTime
                // 20000 the loop makes at most about 200 passes.
                if ((CriticalTime > 0) && (t.ElapsedMilliseconds > CriticalTime))
                {
                    ret = false;
                    break;
                }
            }
            if (CriticalTime > 0)
                if (t != null)
                    t.Stop();
            return ret;
        }

        /// <summary>
        /// loop which opens the window and let it dissapear before executing another code
        /// </summary>
        public static void ModalLoop(ref bool Semaphore)
        {
            // Polls every 100 ms and stops after 20 s; the true/false result of the timed overload
            // is not returned.
            ModalLoop(ref Semaphore, 100, 20000);
        }

        /// <summary>
        /// Signature of the no-op delegate that ModalLoop invokes.
        /// </summary>
        private delegate void EmptyDelegate();

        public static BitmapImage GetResourceImage(Assembly assembly, string resourcePath)
        {
            BitmapImage bi = new BitmapImage();
            string partName = assembly.GetName().Name;
            // The pack URI is built from the assembly's simple name and resourcePath, so
            // resourcePath is relative to that assembly's resource root.
            string packURI = string.Format("pack://application:,,,/{0};component/{1}", partName, resourcePath);
            try
            {
                System.Windows.Controls.Image fImage = new System.Windows.Controls.Image();

                bi.BeginInit();
                bi.CacheOption = BitmapCacheOption.None;
                // IgnoreImageCache bypasses the WPF image cache for this URI, so each call decodes
                // the resource afresh.
                bi.CreateOptions = BitmapCreateOptions.PreservePixelFormat | BitmapCreateOptions.IgnoreImageCache;
                bi.UriSource = new Uri(packURI);
                bi.EndInit();
            }
            catch (Exception ex)
            {
                // On failure the error is only traced and the same BitmapImage object is still
                // returned, never null.
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            return bi;
        }

        /// <summary>
        /// Gets the main window for dialog parent
        /// </summary>
        public static DependencyObject GetMainWindowForParent()
        {
            // With no context this returns null.
            return GetMainWindowForParent(null);
        }

        /// <summary>
        /// Gets the main window for dialog parent
        /// </summary>
        public static System.Windows.Window GetMainWindowForParent(REXContext Context)
        {
            System.Windows.Window DialogOwner = null;
            if (Context != null)
            {
                {
                    object ParentObj = null;
                    // REXParentCurrent is consulted first; a value that is not a Window is
                    // ignored.
                    Context.Control.References.TryGetValue(REXConst.REXParentCurrent, out ParentObj);
                    if (ParentObj != null && ParentObj is System.Windows.Window)
                        return (System.Windows.Window)ParentObj;
                }
                if (DialogOwner == null)
                {
                    object ParentObj = null;
                    // Next comes REXParent, again only when the stored value is a Window.
                    Context.Control.References.TryGetValue(REXConst.REXParent, out ParentObj);
                    if (ParentObj != null && ParentObj is System.Windows.Window)
                        return (System.Windows.Window)ParentObj;
                }
                // The last fallback is the control's own Parent, when it is a Window.
                if (Context.Control.Parent != null && DialogOwner == null && Context.Control.Parent is System.Windows.Window)
                    DialogOwner = (System.Windows.Window)Context.Control.Parent;
           }
            return DialogOwner;
        }

        /// <summary>
        /// Gets the main window for dialog parent TWindow
        /// </summary>
        public static System.Windows.Interop.IWin32Window GetMainWindowHandleForParent()
        {
            return GetMainWindowHandleForParent(null);
        }

        public static System.Windows.Interop.IWin32Window GetMainWindowHandleForParent(REXContext Context)
        {
            // Starts as IntPtr.Zero; each later step runs only while no live window handle has
            // been found.
            IntPtr DialogOwner = new IntPtr();
            if (Context != null)
            {
                {
                    object ParentObj = null;
                    Context.Control.References.TryGetValue(REXConst.REXParentCurrent, out ParentObj);
                    if (ParentObj != null)
                    {
                        // An IWin32Window is returned at once; a raw IntPtr is kept but must still
                        // pass IsWindow.
                        if (ParentObj is System.Windows.Interop.IWin32Window)
                            return (System.Windows.Interop.IWin32Window)ParentObj;
                        if (ParentObj is IntPtr)
                            DialogOwner = (IntPtr)ParentObj;
                    }
                }
                // Falls back to REXParent when the first entry gave no handle, or a handle whose
                // window no longer exists.
                if (DialogOwner == IntPtr.Zero || !Win32.User32.IsWindow(DialogOwner))
                {
                    object ParentObj = null;
                    Context.Control.References.TryGetValue(REXConst.REXParent, out ParentObj);
                    if (ParentObj != null)
                    {
                        if (ParentObj is System.Windows.Interop.IWin32Window)
                            return (System.Windows.Interop.IWin32Window)ParentObj;
                        if (ParentObj is IntPtr)
                            DialogOwner = (IntPtr)ParentObj;
                    }
                }
                if (Context.Control.Parent != null)
                    if ((DialogOwner == IntPtr.Zero || !Win32.User32.IsWindow(DialogOwner)))
                    {
                        // Only the Parent's Handle is taken here; it is checked by the final
                        // IsWindow test below.
                        if (Context.Control.Parent is System.Windows.Interop.IWin32Window)
                            DialogOwner = ((System.Windows.Interop.IWin32Window)Context.Control.Parent).Handle;
                    }
            }
            // A stale handle becomes IntPtr.Zero, so HWnd receives either a live window handle or
            // zero, and the method never returns null.
            if (DialogOwner == IntPtr.Zero || !Win32.User32.IsWindow(DialogOwner))
                DialogOwner = IntPtr.Zero;
            return new HWnd(DialogOwner);
        }
    }
}
