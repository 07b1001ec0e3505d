// Stands in for the maker's ribbon library (Autodesk.Windows): the host's ribbon and its items. The host's
// ribbon holds one enabled button for each built-in command the host knows (its id is the command's name);
// no ribbon is drawn.
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows.Media;
using Autodesk.Internal.InfoCenter;

namespace Autodesk.Windows
{
    public class RibbonItem
    {
        public string Id { get; set; }
        public string Text { get; set; }
        public bool IsEnabled { get; set; } = true;
        public object Tag { get; set; }
        public ImageSource Image { get; set; }
    }

    public class RibbonButton : RibbonItem
    {
        public ICommand CommandHandler { get; set; }
    }

    public class RibbonMenuItem : RibbonButton
    {
    }

    public class RibbonSeparator : RibbonItem
    {
    }

    public class RibbonControl
    {
        /// <summary>The button of the built-in command with this id; null when the host has no such command.</summary>
        public RibbonItem FindItem(string id, bool searchActiveTabOnly)
        {
            Autodesk.Revit.UI.RevitCommandId command = Autodesk.Revit.UI.RevitCommandId.LookupCommandId(id);
            if (command == null || !command.CanHaveBinding) return null;
            return new RibbonButton { Id = id, Text = id };
        }
    }

    public static class ComponentManager
    {
        public static RibbonControl Ribbon { get; } = new RibbonControl();

        public static PaletteMgr InfoCenterPaletteManager { get; } = new PaletteMgr();

        public static InfoToolbar InfoCenterToolBar { get; } = new InfoToolbar();
    }
}
