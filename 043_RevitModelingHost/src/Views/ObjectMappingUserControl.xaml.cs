/*
 * Provides the object mapping user control's code-behind, whose constructor only loads its XAML,
 * and BindingProxy, a Freezable that holds one arbitrary object in its Data dependency property.
 * Because Data is a dependency property, markup can set or bind it and read the value back through
 * the proxy.
 */
#region Namespaces
using System;
using System.Windows;
using System.Windows.Controls;
using RevitModelingHost.ViewModels;
#endregion

namespace RevitModelingHost.Views
{
    public class BindingProxy : System.Windows.Freezable
    {
        #region Constructor
        #endregion

        /// <summary>
        /// Freezable calls this to create new instances when cloning, and a plain BindingProxy is
        /// enough because its only state lives in DataProperty.
        /// </summary>
        protected override System.Windows.Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }

        #region Dependency Properties
        /// <summary>
        /// Registered with a null default, so Data reads null until it is set or bound.
        /// </summary>
        public static readonly System.Windows.DependencyProperty DataProperty =
            System.Windows.DependencyProperty.Register("Data",
            typeof(object), typeof(BindingProxy),
            new System.Windows.UIPropertyMetadata(null));
        #endregion

        #region Properties
        public object Data
        {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }
        #endregion
    }

    /// <summary>
    /// Interaction logic for ObjectMappingUserControl.xaml
    /// </summary>
    public partial class ObjectMappingUserControl : UserControl
    {
        #region Constructor
        public ObjectMappingUserControl()
        {
            InitializeComponent();
        }
        #endregion
        #region Event Handlers
        private void tbc_SelectionChanged(object sender, EventArgs e)
        {
            ObjectMappingViewModel vm = this.DataContext as ObjectMappingViewModel;
        }
        #endregion
    }
}
