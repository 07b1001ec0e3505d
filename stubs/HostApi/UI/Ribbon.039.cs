// Stand-in for the host API members the sketch converter's ribbon (part 039) uses: split buttons, button
// images (WPF image sources, kept, not shown), contextual help of a button, a button's availability class
// (IExternalCommandAvailability, CategorySet), and the document-created event.
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.UI
{
    public interface IExternalCommandAvailability
    {
        bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories);
    }

    public partial class PushButtonData
    {
        public string AvailabilityClassName { get; set; }
    }

    public partial class RibbonButton
    {
        // Kept as object so that the class loads where WPF is missing (Mono); only the accessors need WPF.
        private object m_largeImage, m_image;
        public System.Windows.Media.ImageSource LargeImage { get => (System.Windows.Media.ImageSource)m_largeImage; set => m_largeImage = value; }
        public System.Windows.Media.ImageSource Image { get => (System.Windows.Media.ImageSource)m_image; set => m_image = value; }
    }

    public partial class RibbonItem
    {
        internal ContextualHelp ContextualHelp { get; private set; }
        public void SetContextualHelp(ContextualHelp contextualHelp) { ContextualHelp = contextualHelp; }
    }

    public partial class PushButton
    {
        public string AvailabilityClassName { get; set; }
    }

    public partial class SplitButtonData : RibbonItemData
    {
        public SplitButtonData(string name, string text) : base(name) { Text = text; }
        public string Text { get; set; }
        internal override RibbonItem CreateItem() => new SplitButton(this);
    }

    /// <summary>A split button: its push buttons, the first the default one.</summary>
    public partial class SplitButton : RibbonButton
    {
        private readonly List<PushButton> m_buttons = new List<PushButton>();
        internal SplitButton(SplitButtonData data) : base(new ButtonData(data.Name, data.Text)) { }

        public PushButton AddPushButton(PushButtonData buttonData)
        {
            PushButton button = (PushButton)buttonData.CreateItem();
            m_buttons.Add(button);
            return button;
        }

        public IList<RibbonItem> GetItems() => new List<RibbonItem>(m_buttons);
    }
}

namespace Autodesk.Revit.DB
{
    public partial class CategorySet : IEnumerable<Category>
    {
        private readonly List<Category> m_categories = new List<Category>();
        public int Size => m_categories.Count;
        public bool IsEmpty => m_categories.Count == 0;
        public bool Insert(Category category)
        {
            if (m_categories.Contains(category)) return false;
            m_categories.Add(category);
            return true;
        }
        public bool Contains(Category category) => m_categories.Contains(category);
        public IEnumerator<Category> GetEnumerator() => m_categories.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

