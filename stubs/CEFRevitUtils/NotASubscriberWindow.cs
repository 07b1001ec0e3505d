// Stand-in for CEFRevitUtils.NotASubscriberInfo and NotASubscriberWindow: the WPF window that tells a user
// without a subscription how to get one. There is no browser page here: showing it writes its texts to the
// console, and with no user to answer it the dialog closes at once (ShowDialog returns false).
using System;

namespace CEFRevitUtils
{
    public class NotASubscriberInfo
    {
        public string Title { get; set; }
        public string SubscriptionContent { get; set; }
        public string SubscriptionMessage { get; set; }
        public string HelpText { get; set; }
        public string HelpLink { get; set; }
        public bool IsContextualHelp { get; set; }
    }

    public class NotASubscriberWindow : System.Windows.Window
    {
        public NotASubscriberWindow(IntPtr ownerHandle, NotASubscriberInfo info)
        {
            OwnerHandle = ownerHandle;
            Info = info;
        }

        public IntPtr OwnerHandle { get; }
        public NotASubscriberInfo Info { get; }

        public new bool? ShowDialog()
        {
            Console.WriteLine("[NotASubscriberWindow] " + Info.Title);
            Console.WriteLine("  " + Info.SubscriptionMessage);
            Console.WriteLine("  " + Info.SubscriptionContent);
            Console.WriteLine("  " + Info.HelpText + " -> " + Info.HelpLink);
            return false;
        }
    }
}
