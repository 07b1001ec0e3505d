// Stand-in for the toolbox of the modules' WPF controls library (REX.Controls.WPF): a list of
// categories and items a module window lists its pages in, with the selected item.
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

namespace REX.Controls.WPF
{
    public class REXToolboxItem
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public ImageSource Image { get; set; }
        public object Tag { get; set; }
    }

    public class REXToolboxCategory
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public object Tag { get; set; }
        public List<REXToolboxItem> Items { get; } = new List<REXToolboxItem>();
    }

    public class REXToolbox : Control
    {
        public List<REXToolboxCategory> Categories { get; } = new List<REXToolboxCategory>();
        public List<REXToolboxItem> Items { get; } = new List<REXToolboxItem>();
        public REXToolboxItem SelectedItem { get; set; }
    }
}
