/*
 * Row model for the category list. Each CategoryBinding carries a category id, a display name,
 * whether it is a real built-in category, and an ignored flag that raises change notification so a
 * bound view stays in sync. Obstacle holds only a description.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using System.ComponentModel;

namespace RouteAnalysisUI.Settings
{
    public class CategoryBinding : INotifyPropertyChanged
    {
        #region Ctor & Properties
        /// <summary>
        /// Marks the synthetic Imports row. The settings view model filters that row out of the
        /// ignored ids by IsBuiltIn, and finds it by this id.
        /// </summary>
        public static readonly ElementId IMPORTS_ID = new ElementId(666);

        public ElementId Id { get; set; }
        public string Name { get; set; }
        public bool IsBuiltIn { get; set; }

        public bool IsIgnoredByPathOfTravel
        {
            get { return m_isIgnoredByPathOfTravel; }
            // Notification fires only on an actual change, so setting the same value does not
            // refresh bound controls.
            set { if (value != m_isIgnoredByPathOfTravel) { m_isIgnoredByPathOfTravel = value; NotifyPropertyChanged("IsIgnoredByPathOfTravel"); } }
        }
        /// <summary>
        /// Returning Name lets a list that displays the object without a template show the category
        /// name.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
        #endregion

        #region INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Methods
        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Fields
        private bool m_isIgnoredByPathOfTravel;
        #endregion
    }

    public class Obstacle
    {
        public string Description { get; set; }
    }
}
