/*
 * Wraps a WinForms ListViewGroup behind IREXErrorsListViewGroup so the errors engine can build
 * groups without WinForms types; Header, Name and Tag read and write the wrapped group, and
 * VisibleElement returns it for ErrorsForm.AddListViewGroup.
 */
using REX.UI.Forms.AFErrorsForm;

namespace REX.UI.Forms
{
    class REXListViewGroup : IREXErrorsListViewGroup
    {
        public System.Windows.Forms.ListViewGroup Group { get; set; }

        #region IREXErrorsListViewGroup Members

        public object VisibleElement
        {
            get { return Group; }
        }

        /// <summary>
        /// Creates a group at once so the properties work before Group is set;
        /// ErrorsForm.CreateNewListViewGroup replaces it with another new one.
        /// </summary>
        public REXListViewGroup()
            : base()
        {
            Group = new System.Windows.Forms.ListViewGroup();
        }

        #endregion

        #region IREXErrorsListViewGroup Members


        public string Header
        {
            get
            {
                return Group.Header;
            }
            set
            {
                Group.Header = value;
            }
        }

        public string Name
        {
            get
            {
                return Group.Name;
            }
            set
            {
                Group.Name = value;
            }
        }

        public object Tag
        {
            get
            {
                return Group.Tag;
            }
            set
            {
                Group.Tag = value;
            }
        }

        #endregion
    }
}
