// Stands in for the maker's WPF UI framework of the host (UIFramework): the helpers it keeps beside the
// ribbon's items (a command id per item, the hide-if-disabled setting) and the handler that runs a ribbon
// item's command. The stand-in host draws no ribbon; a run item is written to the console.
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Autodesk.Windows;

namespace UIFramework
{
    public enum CommandType
    {
        Default
    }

    /// <summary>Settings the UI framework keeps in a ribbon item's Tag.</summary>
    public class ControlHelperExtension
    {
        public bool HideIfDisabled { get; set; } = true;
    }

    public static class ControlHelper
    {
        private static readonly ConditionalWeakTable<RibbonItem, string> s_commandIds = new ConditionalWeakTable<RibbonItem, string>();

        public static void SetCommandId(RibbonItem item, string commandId)
        {
            s_commandIds.Remove(item);
            if (commandId != null) s_commandIds.Add(item, commandId);
        }

        internal static string GetCommandId(RibbonItem item) => s_commandIds.TryGetValue(item, out string id) ? id : null;
    }

    /// <summary>Runs the command of the ribbon item it is given.</summary>
    public class CustomRibbonItemHandler : ICommand
    {
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter)
        {
            if (parameter is RibbonItem item) Console.WriteLine("[Ribbon] run " + (ControlHelper.GetCommandId(item) ?? item.Id));
        }
    }
}
