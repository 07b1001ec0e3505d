// Stands in for CefSharp (the embedded Chromium browser library): the repository of .NET objects
// that a page's script can bind to by name.
using System;
using System.Collections.Generic;

namespace CefSharp
{
    public partial interface IJavascriptObjectRepository
    {
        event EventHandler<JavascriptBindingEventArgs> ResolveObject;

        void Register(string name, object objectToBind, bool isAsync);
    }

    public class JavascriptBindingEventArgs : EventArgs
    {
        public JavascriptBindingEventArgs(IJavascriptObjectRepository objectRepository, string objectName)
        {
            ObjectRepository = objectRepository;
            ObjectName = objectName;
        }

        public IJavascriptObjectRepository ObjectRepository { get; }

        public string ObjectName { get; }
    }

    internal partial class JavascriptObjectRepository : IJavascriptObjectRepository
    {
        private readonly Dictionary<string, object> _objects = new Dictionary<string, object>();

        public event EventHandler<JavascriptBindingEventArgs> ResolveObject;

        public void Register(string name, object objectToBind, bool isAsync)
        {
            _objects[name] = objectToBind;
        }

        /// <summary>What the page gets when its script binds <paramref name="name"/>: asked of the
        /// ResolveObject handlers when not yet registered; null when nobody registers it.</summary>
        internal object Bind(string name)
        {
            if (!_objects.ContainsKey(name))
            {
                ResolveObject?.Invoke(this, new JavascriptBindingEventArgs(this, name));
            }
            return _objects.TryGetValue(name, out var bound) ? bound : null;
        }
    }

    public static class WebBrowserExtensions
    {
        /// <summary>Queues a script to run in the page's main frame.</summary>
        public static void ExecuteScriptAsync(this IWebBrowser browser, string script)
        {
            (browser as Wpf.ChromiumWebBrowser)?.ExecutedScripts.Add(script);
        }
    }
}
