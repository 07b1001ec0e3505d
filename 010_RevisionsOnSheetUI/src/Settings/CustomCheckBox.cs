using System.Windows;
using System.Windows.Controls;

namespace RevisionsOnSheetUI.Settings
{
    //
    // This class is a custom check box. 
    // Like any other check box, it has 3 states: 
    // true(checked), false(unchecked) null(intermediate). 
    // 
    // However, when the property "UseIndeterminateInsteadOfUnchecked" is set
    // to true, the behavior of this check box becomes different: 
    // true(checked), true(unchecked) null(intermediate). 
    //
    // The implementation of the property "UseIndeterminateInsteadOfUnchecked" is based on
    // of the following post: 
    // http://social.msdn.microsoft.com/Forums/vstudio/en-US/30236983-0433-46e0-ad9b-ed0cc29d04d7/three-state-checkbox-2?forum=wpf
    //
    public class CustomCheckBox : CheckBox
    {
        /// <summary>
        /// When true, clicking only cycles between checked and indeterminate, so the user can never
        /// reach unchecked by clicking.
        /// </summary>
        public bool UseIndeterminateInsteadOfUnchecked
        {
            get { return (bool)GetValue(UseIndeterminateInsteadOfUncheckedProperty); }
            set { SetValue(UseIndeterminateInsteadOfUncheckedProperty, value); }
        }

        // Using a DependencyProperty as the backing store for UseIndeterminateInsteadOfUnchecked.
        public static readonly DependencyProperty UseIndeterminateInsteadOfUncheckedProperty =
            DependencyProperty.Register(
                "UseIndeterminateInsteadOfUnchecked",
                typeof(bool),
                typeof(CustomCheckBox),
                new UIPropertyMetadata(false));

        /// <summary>
        /// Replaces the toggle cycle. With the property set, checked goes to indeterminate and
        /// anything else goes to checked. Without it, indeterminate goes to checked and other
        /// states use the base cycle.
        /// </summary>
        protected override void OnToggle()
        {
            if (UseIndeterminateInsteadOfUnchecked)
            {
                if (IsChecked == true)
                    IsChecked = null;
                else
                    IsChecked = true;
            }
            else
            {
                if (IsChecked == null)
                    IsChecked = true;
                else
                    base.OnToggle(); // do the normal thing
            }
        }
    }
}
