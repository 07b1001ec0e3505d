// Stand-in for the embedded browser's WPF assembly (CefSharp.Wpf): the views' XAML names the browser
// control in this assembly; the control is the one of the browser stand-in (stubs/CefSharp), forwarded.
using System.Runtime.CompilerServices;

[assembly: TypeForwardedTo(typeof(CefSharp.Wpf.ChromiumWebBrowser))]
