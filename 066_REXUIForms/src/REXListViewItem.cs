/*
 * Wraps a WinForms ListViewItem behind IREXErrorsListViewItem so the errors engine can build rows
 * without WinForms types. Name, Text, ToolTipText, Tag and ImageIndex read and write the wrapped
 * item, and VisibleElement returns it so ErrorsForm can add, remove or find it. The Group property
 * links the item to a REXListViewGroup's own ListViewGroup.
 */
using REX.UI.Forms.AFErrorsForm;

namespace REX.UI.Forms
{
    class REXListViewItem : IREXErrorsListViewItem
    {
        public System.Windows.Forms.ListViewItem Item { get; set; }

        private REXListViewGroup _group;

        /// <summary>
        /// Creates an item at once so the properties work before Item is set;
        /// ErrorsForm.CreateNewListViewItem replaces it with another new one.
        /// </summary>
        public REXListViewItem()
            : base()
        {
            Item = new System.Windows.Forms.ListViewItem();
        }

        #region IREXErrorsListViewItem Members

        public object VisibleElement
        {
            get { return Item; }
        }

        /// <summary>
        /// Only a REXListViewGroup is kept, and its ListViewGroup is assigned to the item; null or
        /// any other implementation stores null and leaves Item.Group unchanged.
        /// </summary>
        public IREXErrorsListViewGroup Group
        {
            get { return _group; }
            set
            {
                _group = value as REXListViewGroup;
                if (_group != null)
                    Item.Group = _group.Group;
            }
        }

        /// <summary>
        /// Index into ErrorsForm's ImageList; ErrorsForm.AddListViewItem also turns it into a level
        /// to pick which filter button to show.
        /// </summary>
        public int ImageIndex
        {
            get
            {
                return Item.ImageIndex;
            }
            set
            {
                Item.ImageIndex = value;
            }
        }

        public string Name
        {
            get
            {
                return Item.Name;
            }
            set
            {
                Item.Name = value;
            }
        }

        public object Tag
        {
            get
            {
                return Item.Tag;
            }
            set
            {
                Item.Tag = value;
            }
        }

        public string Text
        {
            get
            {
                return Item.Text;
            }
            set
            {
                Item.Text = value;
            }
        }

        public string ToolTipText
        {
            get
            {
                return Item.ToolTipText;
            }
            set
            {
                Item.ToolTipText = value;
            }
        }

        #endregion
    }
}
