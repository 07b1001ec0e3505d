// Stand-in for the host API's ribbon (Autodesk.Revit.UI.RibbonPanel, RibbonItem, PushButton,
// PushButtonData): the tabs, panels and buttons add-ins create are recorded for the host to list and run.
using System.Collections.Generic;

namespace Autodesk.Revit.UI
{
    public partial class UIControlledApplication
    {
        /// <summary>
        /// Records in the shared host context the ribbon tabs and panels add-ins create, and keeps
        /// on each panel the items it adds, each item built from its data object by CreateItem.
        /// </summary>
        public void CreateRibbonTab(string tabName)
        {
            if (Context.RibbonTabs.Contains(tabName)) throw new Exceptions.ArgumentException("The tab " + tabName + " exists already.");
            Context.RibbonTabs.Add(tabName);
        }

        /// <summary>A panel on the add-ins tab.</summary>
        public RibbonPanel CreateRibbonPanel(string panelName) => CreateRibbonPanel(RibbonPanel.AddInsTab, panelName);

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            if (tabName != RibbonPanel.AddInsTab && !Context.RibbonTabs.Contains(tabName))
                throw new Exceptions.ArgumentException("There is no tab " + tabName + ".");
            RibbonPanel panel = new RibbonPanel(tabName, panelName);
            Context.RibbonPanels.Add(panel);
            return panel;
        }

        public List<RibbonPanel> GetRibbonPanels() => GetRibbonPanels(RibbonPanel.AddInsTab);

        public List<RibbonPanel> GetRibbonPanels(string tabName) => Context.RibbonPanels.FindAll(p => p.TabName == tabName);
    }

    public partial class RibbonPanel
    {
        internal const string AddInsTab = "Add-Ins";

        private readonly List<RibbonItem> m_items = new List<RibbonItem>();

        internal RibbonPanel(string tabName, string name)
        {
            TabName = tabName;
            Name = name;
            Title = name;
        }

        internal string TabName { get; }
        public string Name { get; }
        public string Title { get; set; }
        public RibbonItem AddItem(RibbonItemData itemData)
        {
            RibbonItem item = itemData.CreateItem();
            m_items.Add(item);
            return item;
        }

        /// <summary>
        /// Revit adds a separator to the panel here; this stub's empty body records nothing, so
        /// GetItems never lists one.
        /// </summary>
        public void AddSeparator() { }

        public IList<RibbonItem> GetItems() => m_items.AsReadOnly();
    }

    public abstract partial class RibbonItemData
    {
        protected RibbonItemData(string name) { Name = name; }
        public string Name { get; }
        public string ToolTip { get; set; }
        internal abstract RibbonItem CreateItem();
    }

    public partial class ButtonData : RibbonItemData
    {
        public ButtonData(string name, string text) : base(name) { Text = text; }
        public string Text { get; set; }
        internal override RibbonItem CreateItem() => new RibbonButton(this);
    }

    public partial class PushButtonData : ButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            AssemblyName = assemblyName;
            ClassName = className;
        }

        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
        internal override RibbonItem CreateItem() => new PushButton(this);
    }

    public abstract partial class RibbonItem
    {
        protected RibbonItem(RibbonItemData data)
        {
            Name = data.Name;
            ToolTip = data.ToolTip;
        }

        public string Name { get; }
        public string ItemText { get; set; }
        public string ToolTip { get; set; }
    }

    public partial class RibbonButton : RibbonItem
    {
        internal RibbonButton(ButtonData data) : base(data) { ItemText = data.Text; }
    }

    public partial class PushButton : RibbonButton
    {
        internal PushButton(PushButtonData data) : base(data)
        {
            AssemblyName = data.AssemblyName;
            ClassName = data.ClassName;
            AvailabilityClassName = data.AvailabilityClassName;
        }

        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
    }
}
