/*
 * Holds one row of an export list (a site name, an element id, a view and an included flag) for
 * data binding. Each property setter stores the value and then raises PropertyChanged with that
 * property's name.
 */
using Autodesk.Revit.DB;
using System.ComponentModel;

namespace SiteLinker
{
    internal class ExportSiteListItemData : INotifyPropertyChanged
    {
        #region "Members"

        bool mIncluded;

        string mSiteName = string.Empty;
        /// <summary>
        /// Starts as the invalid id until a caller assigns a real element.
        /// </summary>
        ElementId mId = ElementId.InvalidElementId;
        View mView;

        #endregion

        #region "Events"

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region "Properties"

        public bool Included
        {
            get { return mIncluded; }
            set { this.mIncluded = value; EmitPropertyChanged("Included"); }
        }

        public string SiteName
        {
            get { return mSiteName; }
            set { this.mSiteName = value; EmitPropertyChanged("SiteName"); }
        }
        public ElementId Id
        {
            get { return mId; }
            set { this.mId = value; EmitPropertyChanged("Id"); }
        }
        public View View
        {
            get { return mView; }
            set { this.mView = value; EmitPropertyChanged("View"); }
        }

        #endregion

        #region "Private methods"

        /// <summary>
        /// The event is raised on every assignment, even when the new value equals the old one;
        /// with no subscribers nothing is raised.
        /// </summary>
        private void EmitPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        #endregion
    }
}
