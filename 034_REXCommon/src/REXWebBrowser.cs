/*
 * Navigates a WPF WebBrowser to URL from a newly started thread, which passes the Navigate call
 * back onto the browser's dispatcher thread.
 */
using System;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Threading;
using System.Windows;

namespace REX.Common
{
    public class REXWebBrowser
    {
        public WebBrowser WB;
        public String URL;
        public Thread ThreadRef;

        public void Start()
        {
            ThreadStart Ts = new ThreadStart(StartThread);
            ThreadRef = new Thread(Ts);
            ThreadRef.Start();
        }

        public void StartThread()
        {
            // Invoke blocks this worker thread until Navigate has run on the dispatcher. WB and
            // URL must be set before Start, and new Uri throws for a null or malformed URL.
            WB.Dispatcher.Invoke(new Action(() => WB.Navigate(new Uri(URL))));
        }
    }
}
