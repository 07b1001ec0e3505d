// Stands in for the maker's info center (Autodesk.Internal.InfoCenter, Autodesk.Private.InfoCenter): the
// sign-in button of the host's title bar with its drop-down items (nothing animates), and the balloon
// notifications (written to the console; a balloon is never clicked here).
using System;
using System.Collections.ObjectModel;
using Autodesk.Private.InfoCenter;
using Autodesk.Windows;

namespace Autodesk.Private.InfoCenter
{
    public class BalloonFunctionClickedEventArgs : EventArgs
    {
    }

    public delegate void BalloonFunctionClickedEventHandler(object sender, BalloonFunctionClickedEventArgs e);
}

namespace Autodesk.Internal.InfoCenter
{
    public enum WebServicesAnimationType
    {
        Continuous
    }

    public class PaletteMgr
    {
        public void ShowBalloon(string id, string category, string title, string message, string action, BalloonFunctionClickedEventHandler handler)
        {
            Console.WriteLine("[Balloon] " + title + ": " + message + " [" + action + "]");
        }
    }

    public class WebServicesLoginButton : RibbonButton
    {
        public ObservableCollection<RibbonItem> Items { get; } = new ObservableCollection<RibbonItem>();

        public event EventHandler DropDownOpened;

        public void StartAnimation(WebServicesAnimationType type) { }

        public void StopAnimation(WebServicesAnimationType type) { }
    }

    public class InfoToolbar
    {
        public WebServicesLoginButton WebServicesLoginButton { get; } = new WebServicesLoginButton();
    }
}
