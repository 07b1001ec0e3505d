// Stands in for the maker's WPF UI framework (UIFramework.Utility.Cef): the journaling helper of the
// embedded Chromium browser control. Its routed events carry what a page reports (an element's id and
// event data, a finished request's id); the Send* calls raise the same events on the browser control
// again, as the page would on replay. No page is loaded: nothing here runs a browser.
using System;
using System.Windows;
using System.Windows.Controls;

namespace UIFramework.Utility.Cef
{
    public delegate void ChromiumElementEventHandler(object sender, ChromiumElementEventArgs e);

    public delegate void ChromiumXhrEventHandler(object sender, ChromiumXhrEventArgs e);

    public class ChromiumElementEventArgs : RoutedEventArgs
    {
        public ChromiumElementEventArgs(RoutedEvent routedEvent, string elementId, string eventData)
            : base(routedEvent)
        {
            ElementId = elementId;
            EventData = eventData;
        }

        public string ElementId { get; }
        public string EventData { get; }
    }

    public class ChromiumXhrEventArgs : RoutedEventArgs
    {
        public ChromiumXhrEventArgs(RoutedEvent routedEvent, string id)
            : base(routedEvent)
        {
            Id = id;
        }

        public string Id { get; }
    }

    public static class ChromiumJournalingHelper
    {
        public static readonly RoutedEvent ElementClickEvent = Register("ElementClick");
        public static readonly RoutedEvent ElementMouseDownEvent = Register("ElementMouseDown");
        public static readonly RoutedEvent ElementMouseUpEvent = Register("ElementMouseUp");
        public static readonly RoutedEvent ElementKeyDownEvent = Register("ElementKeyDown");
        public static readonly RoutedEvent ElementKeyUpEvent = Register("ElementKeyUp");
        public static readonly RoutedEvent ElementKeyPressEvent = Register("ElementKeyPress");
        public static readonly RoutedEvent ElementInputEvent = Register("ElementInput");
        public static readonly RoutedEvent ElementChangeEvent = Register("ElementChange");
        public static readonly RoutedEvent XhrFinishEvent = EventManager.RegisterRoutedEvent(
            "XhrFinish", RoutingStrategy.Bubble, typeof(ChromiumXhrEventHandler), typeof(ChromiumJournalingHelper));

        private static RoutedEvent Register(string name)
        {
            return EventManager.RegisterRoutedEvent(name, RoutingStrategy.Bubble, typeof(ChromiumElementEventHandler), typeof(ChromiumJournalingHelper));
        }

        /// <summary>The event raised when a browser control has loaded.</summary>
        public static RoutedEvent GetWpfBrowserLoadedEvent()
        {
            return FrameworkElement.LoadedEvent;
        }

        /// <summary>Hooks the page's scripts of the browser to raise the element events: no page runs here.</summary>
        public static void AddJournalingToBrowser(Control browser)
        {
        }

        public static void SendClick(Control browser, string elementId, string eventData) => Raise(browser, ElementClickEvent, elementId, eventData);
        public static void SendMouseDown(Control browser, string elementId, string eventData) => Raise(browser, ElementMouseDownEvent, elementId, eventData);
        public static void SendMouseUp(Control browser, string elementId, string eventData) => Raise(browser, ElementMouseUpEvent, elementId, eventData);
        public static void SendKeyDown(Control browser, string elementId, string eventData) => Raise(browser, ElementKeyDownEvent, elementId, eventData);
        public static void SendKeyUp(Control browser, string elementId, string eventData) => Raise(browser, ElementKeyUpEvent, elementId, eventData);
        public static void SendKeyPress(Control browser, string elementId, string eventData) => Raise(browser, ElementKeyPressEvent, elementId, eventData);
        public static void SendInput(Control browser, string elementId, string eventData) => Raise(browser, ElementInputEvent, elementId, eventData);
        public static void SendChange(Control browser, string elementId, string eventData) => Raise(browser, ElementChangeEvent, elementId, eventData);

        public static void SendPlaybackXhrFinish(Control browser, string id)
        {
            browser.RaiseEvent(new ChromiumXhrEventArgs(XhrFinishEvent, id));
        }

        private static void Raise(Control browser, RoutedEvent routedEvent, string elementId, string eventData)
        {
            browser.RaiseEvent(new ChromiumElementEventArgs(routedEvent, elementId, eventData));
        }
    }
}
