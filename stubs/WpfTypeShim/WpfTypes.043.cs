// Stands in for WPF's PresentationFramework and PresentationCore under Mono, for tests only (see WpfTypes.cs):
// for the P&ID modeling add-in (part 043): loading a component's XAML (nothing is loaded: no XAML runs here),
// an element's enabled state, which the add-in sets, and closing a window (the page base class, modal showing and
// the owner helper are in WpfTypes.017.cs and WpfTypes.034.cs).
namespace System.Windows
{
    public partial class Application
    {
        public static void LoadComponent(object component, Uri resourceLocator) { }
    }

    public partial class UIElement
    {
        public bool IsEnabled { get; set; } = true;
    }
}

namespace System.Windows
{
    public partial class Window
    {
        /// <summary>No window opens here: the dialog closes at once without a result.</summary>
        public void Close() { }
    }
}


// The settings dialog's property mapping page groups its rows by mapping type through a collection
// view: the view here only hands out the source rows; nothing is grouped, sorted or filtered.
namespace System.Windows.Data
{
    public class PropertyGroupDescription : System.ComponentModel.GroupDescription
    {
        public PropertyGroupDescription(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; set; }
        public override object GroupNameFromItem(object item, int level, Globalization.CultureInfo culture) => null;
    }

    public class ListCollectionView : System.ComponentModel.ICollectionView
    {
        private readonly Collections.IList m_list;
        public ListCollectionView(Collections.IList list) { m_list = list; }
        public Collections.ObjectModel.ObservableCollection<System.ComponentModel.GroupDescription> GroupDescriptions { get; } = new Collections.ObjectModel.ObservableCollection<System.ComponentModel.GroupDescription>();
        public Collections.IEnumerable SourceCollection => m_list;
        public Collections.IEnumerator GetEnumerator() => m_list.GetEnumerator();
        public bool CanFilter => false;
        public bool CanGroup => true;
        public bool CanSort => false;
        public Globalization.CultureInfo Culture { get; set; }
        public object CurrentItem => null;
        public int CurrentPosition => -1;
        public Predicate<object> Filter { get; set; }
        public Collections.ObjectModel.ReadOnlyObservableCollection<object> Groups => null;
        public bool IsCurrentAfterLast => false;
        public bool IsCurrentBeforeFirst => true;
        public bool IsEmpty => m_list.Count == 0;
        public System.ComponentModel.SortDescriptionCollection SortDescriptions { get; } = new System.ComponentModel.SortDescriptionCollection();
        public event EventHandler CurrentChanged { add { } remove { } }
        public event System.ComponentModel.CurrentChangingEventHandler CurrentChanging { add { } remove { } }
        public event Collections.Specialized.NotifyCollectionChangedEventHandler CollectionChanged { add { } remove { } }
        public bool Contains(object item) => m_list.Contains(item);
        public IDisposable DeferRefresh() => null;
        public bool MoveCurrentTo(object item) => false;
        public bool MoveCurrentToFirst() => false;
        public bool MoveCurrentToLast() => false;
        public bool MoveCurrentToNext() => false;
        public bool MoveCurrentToPosition(int position) => false;
        public bool MoveCurrentToPrevious() => false;
        public void Refresh() { }
    }
}
