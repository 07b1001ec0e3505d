/*
 * A WPF window lists messages graded as info, warning, error or critical, and REXErrorsEngine
 * holds and filters them. The window's AddError overloads work out an image index and pass each
 * message to the engine. The engine receives this window at construction, and the IREXErrorsDialog
 * members give it the bound item collection, the group table, the shared image list and the three
 * filter flags. The toolbar buttons flip those flags, restyle themselves and ask the engine to
 * refilter. Selecting a row raises ErrorsEventHandler. Closing is cancelled and the window only
 * hides, so one instance can be shown again with its contents.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Autodesk.REX.UI;
using Autodesk.REX.Framework;
using Microsoft.Win32;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace REX.UI.WPF
{
    public partial class ErrorsWindow : Window, IREXErrorsDialog
    {
        private static bool CanResize = true;
        /// <summary>
        /// Created on the first request to show groups, as the default view over the list's item
        /// source.
        /// </summary>
        private CollectionView cv;
        REXErrorsEngine _engine;

        // Resources
        REXUIResources _resources;
        /// <summary>
        /// Indexes 0 to 3 hold the info, warning, error and critical images added in SetResources;
        /// images passed to AddError are appended after them.
        /// </summary>
        List<ImageSource> _imageList;

        /// <summary>
        /// Set as the list's ItemsSource in the constructor, so adding or removing an item updates
        /// the display at once.
        /// </summary>
        private ObservableCollection<REXListViewItem> _listViewItems;
        /// <summary>
        /// Keyed by group name; AddListViewGroup ignores later groups that reuse a name.
        /// </summary>
        private Dictionary<string, REXListViewGroup> _groups;

        bool _showGroups = false;
        /// <summary>
        /// Each filter flag is true while its level is shown; the Are...Shown methods report them.
        /// </summary>
        bool _warnings = true;
        bool _errors = true;
        bool _messages = true;
        string _txt;

        bool _closed = false;
        public bool IsDisposed { get { return _closed; } }
        protected override void OnClosed(EventArgs e)
        {
            _closed = true;
            base.OnClosed(e);
        }

        #region Constructors 
        /// <summary>
        /// The image list must exist before SetResources appends to it, and the engine must exist
        /// before Clear, which calls into it.
        /// </summary>
        public ErrorsWindow()
            : base()
        {
            InitializeComponent();

            this.SnapsToDevicePixels = true;

            // Init images
            _imageList = new List<ImageSource>();

            // Init data used
            _listViewItems = new ObservableCollection<REXListViewItem>();
            _groups = new Dictionary<string, REXListViewGroup>();

            // Initialize resources used
            _resources = new REXUIResources();
            _engine = new REXErrorsEngine(this, _resources);
            SetResources();

            listView.ItemsSource = _listViewItems;
            // An empty value collapses the description panel until a non-empty text is set.
            Information = "";
            Clear();

            _closed = false;
        }
        #endregion 


        #region		Resources 

        private void SetResources()
        {
            AddImage(_resources.GetBitmapIntPtr("ERR_Info"));
            AddImage(_resources.GetBitmapIntPtr("ERR_Warning"));
            AddImage(_resources.GetBitmapIntPtr("ERR_Error"));
            AddImage(_resources.GetBitmapIntPtr("ERR_Critical"));

            // Only the first three images get toolbar buttons; critical items share the errors
            // button, as AddListViewItem shows.
            TBMessagesImage.Source = _imageList[0];
            TBWarningsImage.Source = _imageList[1];
            TBErrorsImage.Source = _imageList[2];

            TBSaveAsImage.Source = WPFCommon.GetImage(_resources.GetBitmapIntPtr("TOOLBAR_save_as"));

            TBErrorsLabel.Text = _resources.GetText("REXErrors");
            TBMessagesLabel.Text = _resources.GetText("REXMessages");
            TBWarningsLabel.Text = _resources.GetText("REXWarnings");

            this.Title = _resources.GetText("REXMessagesList");
            ButtonOK.Content = _resources.GetText("REXClose");
        }

        /// <summary>
        /// An index outside the list, such as -1, gives null, so the row shows no image.
        /// </summary>
        internal ImageSource GetImageSource(int index) 
        {
            if (index >= 0 && index < _imageList.Count)
                return _imageList[index];
            else
                return null;
        }

        #endregion Resources 


        #region		Eventhandlers 

        private void TBSaveAs_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            // If the user cancels the dialog, nothing is saved.
            dlg.Filter = _resources.GetText("REXErrorFileFilter");
            dlg.OverwritePrompt = true;
            dlg.DefaultExt = ".txt";
            dlg.AddExtension = true;

            if (dlg.ShowDialog(this) == true)
            {
                // The dialog adds ".txt" only when the chosen name has no extension, so the
                // overwrite prompt covers the name that is written.
                string fileName = dlg.FileName;
                _engine.SaveToFile(fileName);
            }
        }

        /// <summary>
        /// The flag is flipped before Filter runs, so AreErrorsShown already reports the new state
        /// while the engine refilters.
        /// </summary>
        private void TBErrors_Click(object sender, RoutedEventArgs e)
        {
            _errors = !_errors;
            RefreshTBs();
            _engine.Filter();
        }

        private void TBWarnings_Click(object sender, RoutedEventArgs e)
        {
            _warnings = !_warnings;
            RefreshTBs();
            _engine.Filter();
        }

        private void TBMessages_Click(object sender, RoutedEventArgs e)
        {
            _messages = !_messages;
            RefreshTBs();
            _engine.Filter();
        }

        /// <summary>
        /// A checked button gets a blue border and the active-caption gradient; an unchecked one
        /// gets a transparent border and no background brush.
        /// </summary>
        private void RefreshTB(bool isChecked, Button button)
        {
            if (isChecked)
            {
                button.BorderBrush = Brushes.Blue;
                button.Background = SystemColors.GradientActiveCaptionBrush;
            }
            else
            {
                button.BorderBrush = Brushes.Transparent;
                button.Background = null;
            }
        }

        private void RefreshTBs()
        {
            RefreshTB(_messages, TBMessages);
            RefreshTB(_warnings, TBWarnings);
            RefreshTB(_errors, TBErrors);
        }

        #endregion 


        #region		Message handling methods 

        public event ErrorsEventHandler ErrorsEventHandler;

        /// <summary>
        /// A supplied image is appended and takes the last index; with only the four built-in
        /// images, the first custom image gets index 4. Without an image the warning image, index
        /// 1, is used.
        /// </summary>
        public void AddError(
            string Source, 
            string Name, 
            string Description, 
            object Tag, 
            System.Windows.Media.ImageSource ErrorImage)
        {
            int imageIndex = -1;
            if (ErrorImage != null)
            {
                _imageList.Add(ErrorImage);
                imageIndex = _imageList.Count - 1;
            }
            else
            {
                imageIndex = 1; //	warning
            }

            AddError(Source, Name, Description, Tag, imageIndex);
        }

        public void AddError(
            string Source,
            string Name,
            string Description,
            object Tag,
            int ImageIndex)
        {
            _engine.AddError(Source, Name, Description, Tag, ImageIndex);
        }

        public void AddError(
            string Source,
            string Name,
            string Description,
            object Tag,
            REXErrorLevel Level)
       {
            // A level with numeric value n maps to image index n - 1; for example, a value of 2
            // gives index 1, the warning image.
            _engine.AddError(Source, Name, Description, Tag, ((int)Level - 1));
        }

        
        #endregion 
        #region		Public methods and properties 

        /// <summary>
        /// Resets to the starting state: no items or groups, all three levels shown, and all
        /// toolbar buttons collapsed until items of their level arrive. The engine is then cleared,
        /// and RefreshTBs styles every button as checked.
        /// </summary>
        public void Clear()
        {
            _listViewItems.Clear();
            _showGroups = false;
            _errors = true;
            _messages = true;
            _warnings = true;

            _groups.Clear();

            TBErrors.Visibility = Visibility.Collapsed;
            TBWarnings.Visibility = Visibility.Collapsed;
            TBMessages.Visibility = Visibility.Collapsed;

            _engine.Clear();
            RefreshTBs();
        }

        public void Clear(
            string Source)
        {
            _engine.Clear(Source);

        }
        public void RemoveError(
            string Name)
        {
            _engine.RemoveError(Name);
        }

        public bool IsError(
            string Source)
        {
            return _engine.IsError(Source);
        }

        public int Count()
        {
            return _engine.Count();
        }

        public int CountErrors()
        {
            return _engine.CountErrors();
        }
        public string GetDescription(
            string Name)
        {
           return _engine.GetDescription(Name);
        }

        public object GetTag(
            string Name)
        {
            return _engine.GetTag(Name);
        }
        /// <summary>
        /// Null or empty hides the description panel and stores "", so the getter never returns
        /// null.
        /// </summary>
        public string Information
        {
            get
            {
                return this.labelDesc.Text;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    DescPanel.Visibility = Visibility.Visible;
                    this.labelDesc.Text = value;
                }
                else
                {
                    DescPanel.Visibility = Visibility.Collapsed;
                    this.labelDesc.Text = "";
                }
            }
        }

        private void UpdateSize()
        {
            if (!CanResize)
                return;

            CanResize = false;
            CanResize = true;
        }

        /// <summary>
        /// Returns null when the engine's first item is not a ListViewItem.
        /// </summary>
        internal ListViewItem GetFirstItem()
        {
            return _engine.GetFirstItem() as ListViewItem;
        }

        private void Filter()
        {
            _engine.Filter();
        }

        #endregion Public methods and properties 

        public REXErrorLevel GetItemLevel(int index)
        {
            return _engine.GetItemLevel(index);
        }

        public string GetItemText(int index)
        {
            return _engine.GetItemText(index);
        }

        /// <summary>
        /// An object that is not an ImageSource becomes null, so the message gets the warning
        /// image.
        /// </summary>
        public void AddError(string Source, string Name, string Description, object Tag, object ErrorImage)
        {
            AddError(Source, Name, Description, Tag, ErrorImage as ImageSource);
        }

        public void SetStartPosition(EDialogStartPosition position)
        {
            // Do nothing
        }

        public object GetIcon()
        {
            return this.Icon;
        }

        public bool GetVisible()
        {
            return IsVisible;
        }

        public void SetVisible(bool visible)
        {
            if (visible)
                Visibility = Visibility.Visible;
            else
                Visibility = Visibility.Hidden;
        }

        public void SetIcon(object icon)
        {
            Icon = icon as ImageSource;
        }

        /// <summary>
        /// base.Show is called to reach Window.Show rather than any member of this class.
        /// </summary>
        public void Show(object parent)
        {
            /// Set the current window as the window behind the dialog
            if (parent != null)
                WPFCommon.SetOwner(parent, this);

            // Display the window... this call doesn't suspend execution
            base.Show();
        }

        public void ShowDialog(object parent)
        {
            // Set the current window as the window behind the dialog
            if (parent != null)
                WPFCommon.SetOwner(parent, this);

            // Display the window... this call suspends execution until the window is closed
            base.ShowDialog();
        }

        /// <summary>
        /// Calls the parent overload with null, so the dialog opens with no owner.
        /// </summary>
        public void ShowDialog()
        {
            ShowDialog(null);
        }

        void IREXSystemControls.Show()
        {
            base.Show();
        }

        void IREXSystemControls.Hide()
        {
            Hide();
        }

        void IREXSystemControls.Close()
        {
            Close();
        }

        #region		IREXErrorsDialog.IREXErrorsDialog 

        public void AddImage(IntPtr img)
        {
            ImageSource image = WPFCommon.GetImage(img);
            _imageList.Add(image);
        }

        public void AddListViewGroup(IREXErrorsListViewGroup group)
        {
            // The first group with a given name is kept; the as cast stores null for group objects
            // of other types.
            if (!_groups.ContainsKey(group.Name))
                _groups.Add(group.Name, group as REXListViewGroup);
        }

        /// <summary>
        /// The engine turns the item's image index into a level, and the first item of each level
        /// makes that level's toolbar button visible. A level outside the four cases, such as one
        /// from a custom image, shows no button. The item is still added.
        /// </summary>
        public void AddListViewItem(IREXErrorsListViewItem item)
        {
            // Some internal state handling
            switch (_engine.GetErrorLevel(item.ImageIndex))
            {
                case REXErrorLevel.RL_ERROR:
                case REXErrorLevel.RL_CRITICAL:
                    TBErrors.Visibility = Visibility.Visible;
                    break;

                case REXErrorLevel.RL_INFO:
                    TBMessages.Visibility = Visibility.Visible;
                    break;

                case REXErrorLevel.RL_WARNING:
                    TBWarnings.Visibility = Visibility.Visible;
                    break;
            }

            // Add to collection... shown automatically due to binding
            _listViewItems.Add(item as REXListViewItem);
            RefreshTBs();
        }

        public bool AreErrorsShown()
        {
            return _errors;
        }

        public bool AreInfoShown()
        {
            return _messages;
        }

        public bool AreWarningShown()
        {
            return _warnings;
        }

        public void ClearGroups()
        {
            _groups.Clear();
        }

        public void ClearItems()
        {
            _listViewItems.Clear();
        }

        public IREXErrorsListViewGroup CreateNewListViewGroup() 
        {
            return new REXListViewGroup();   
        }

        public IREXErrorsListViewItem CreateNewListViewItem()
        {
            return new REXListViewItem(this);              
        }

        /// <summary>
        /// Matches Name exactly and returns an empty list when nothing matches.
        /// </summary>
        public List<IREXErrorsListViewItem> Find(string key, bool searchAllSubItems)
        {
            List<IREXErrorsListViewItem> res = new List<IREXErrorsListViewItem>();
            // Linear search of the items
            foreach(IREXErrorsListViewItem item in _listViewItems)
            {
                if (item.Name == key)
                    res.Add(item);
            }
            return res;
        }

        public int GetImageCount()
        {
            return _imageList.Count;
        }

        public void RemoveItem(IREXErrorsListViewItem item)
        {
            // Compares by reference and scans from the end, so only the last occurrence of the
            // item is removed.
            for (int i = _listViewItems.Count - 1; i >= 0; --i)
            {
                if (item == _listViewItems[i])
                {
                    _listViewItems.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Does nothing when the state is unchanged. Otherwise it removes any existing grouping,
        /// and when showing groups it groups the view by each item's GroupName; items without a
        /// group share the empty name.
        /// </summary>
        public void SetVisibilityOfGroups(bool visible)
        {
            if (visible == _showGroups)
                return;

            _showGroups = visible;

            if (cv != null)
                cv.GroupDescriptions.Clear();

            if (visible)
            {
                if (cv == null)
                    cv = CollectionViewSource.GetDefaultView(listView.ItemsSource) as CollectionView;                
                PropertyGroupDescription groupDescription = new PropertyGroupDescription("GroupName");
                cv.GroupDescriptions.Add(groupDescription);
            }
        }

        public string Text 
        {
            get
            {
                return _txt;
            }
            set
            {
                _txt = value;
            }
        }
        #endregion


        private void listView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first newly selected item is reported, and only when the event has
            // subscribers.
            if (e.AddedItems.Count > 0 && ErrorsEventHandler != null)
            {
               ErrorsEventHandler(this, _engine.GetNewEventArgs(e.AddedItems[0] as IREXErrorsListViewItem));                
            }
        }

        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Cancelling the close and hiding instead keeps the window, its items and its image list
        /// alive, so the Close button and Close calls only hide it.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = true;
            base.OnClosing(e);
            Hide();
        }
    }



    /// <summary>
    /// A row object bound into the list. It keeps a reference to its window so its image can be
    /// looked up there.
    /// </summary>
    internal class REXListViewItem : IREXErrorsListViewItem
    {
        ErrorsWindow _errors;
        REXListViewGroup _group;

        public REXListViewItem(ErrorsWindow errorsWnd)
        {
            _errors = errorsWnd; 
        }
        #region IREXErrorsListViewItem Members

        public object VisibleElement
        {
            get { return this; }
        }

        public IREXErrorsListViewGroup Group
        {
            get
            {
                return _group;
            }
            set
            {
                _group = value as REXListViewGroup;
            }
        }

        public int ImageIndex { get; set; }
        /// <summary>
        /// Read from the window's image list on each access, so an out-of-range index yields no
        /// image.
        /// </summary>
        public ImageSource Image { get { return _errors.GetImageSource(ImageIndex); } }

        /// <summary>
        /// Returns "" when the item has no group, which gives ungrouped rows a shared group key.
        /// </summary>
        public string GroupName { get { if (_group != null) return _group.Name; else return ""; } }
        public string Name { get; set; }
        public object Tag { get; set; }
        public string Text { get; set; }
        public string ToolTipText { get; set; }
        
        #endregion
    }



    /// <summary>
    /// A plain holder for a group's header, name and tag; VisibleElement returns the object itself.
    /// </summary>
    internal class REXListViewGroup : IREXErrorsListViewGroup
    {
        #region IREXErrorsListViewGroup Members

        public object VisibleElement
        {
            get { return this; }
        }

        public REXListViewGroup()
        {
        }

        public String Header { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }

        #endregion
    }
}
