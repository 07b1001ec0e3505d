/*
 * A radio button that asks for confirmation before the selection moves away from a sibling marked
 * as the cancel trigger. When it is checked while a same-group sibling with IsCancelTrigger set is
 * still checked, it shows a Revit warning dialog and then either lets the check go ahead or undoes
 * it.
 */
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Revit.Addin.ViewSheetSetUI.Properties;
using Autodesk.Revit.UI;

namespace Autodesk.Revit.Addin.ViewSheetSetUI.Controller
{
    public class RadioButtonWithCancel : RadioButton
    {
        /// <summary>
        /// Identifies the IsCancelTrigger dependency property.
        /// </summary>
        public static readonly DependencyProperty IsCancelTriggerProperty = DependencyProperty.Register(
            name: "IsCancelTrigger",
            propertyType: typeof(bool),
            ownerType: typeof(RadioButtonWithCancel),
            typeMetadata: new UIPropertyMetadata(defaultValue: false));

        /// <summary>
        /// Gets or sets the value indicating whether this instance is "cancel".
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is "cancel"; otherwise, <c>false</c>.
        /// </value>
        public bool IsCancelTrigger
        {
            get
            {
                return (bool)GetValue(IsCancelTriggerProperty);
            }
            set
            {
                SetValue(IsCancelTriggerProperty, value);
            }
        }

        /// <summary>
        /// This runs before base.OnChecked, which is where WPF unchecks the other buttons of the
        /// group, so the sibling that was checked still reports IsChecked here. Choosing Cancel
        /// resets this button and marks the event handled, which leaves the earlier selection in
        /// place. Choosing OK, or having no checked trigger sibling, lets the normal group update
        /// happen.
        /// </summary>
        protected override void OnChecked(RoutedEventArgs e)
        {
            if (IsCancelTriggerOn())
            {
                var resultDialog = new TaskDialog(Properties.Resources.STR_Warning_Manual_Title)
                {
                    TitleAutoPrefix = false,
                    MainInstruction = Properties.Resources.STR_Warning_Manual_Instruction,
                    MainContent = Properties.Resources.STR_Warning_Manual_Content,
                    CommonButtons = TaskDialogCommonButtons.Ok | TaskDialogCommonButtons.Cancel,
                    MainIcon = TaskDialogIcon.TaskDialogIconWarning
                };

                if (resultDialog.Show() is TaskDialogResult.Ok)
                {
                    base.OnChecked(e);
                }
                else
                {
                    IsChecked = false;
                    e.Handled = true;
                }
            }
            else
            {
                base.OnChecked(e);
            }
        }

        /// <summary>
        /// This is true only when another button in the group has IsCancelTrigger set and is
        /// checked. The button itself is excluded, so checking the trigger button never prompts.
        /// </summary>
        private bool IsCancelTriggerOn()
        {
            var buttons = GetRadioButtonsUnderSameGroup();
            foreach (RadioButtonWithCancel button in buttons)
            {
                if (button.IsCancelTrigger && button.IsChecked == true && !ReferenceEquals(button, this))
                {
                    return true;
                }
            }
            return false;
        }

        private IEnumerable GetRadioButtonsUnderSameGroup()
        {
            // Only logical children of the same Parent with a matching GroupName count. Buttons of
            // the same group elsewhere in the tree are not seen, and siblings of other types are
            // skipped.
            var siblingRadioButtons = LogicalTreeHelper.GetChildren(Parent)
                                                   .OfType<RadioButtonWithCancel>();
            var buttons = siblingRadioButtons.Where(rb => rb.GroupName == GroupName);
            return buttons;
        }
    }
}
