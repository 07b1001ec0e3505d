/*
 * Converts between WinForms controls and the path text used in journals. GetControlClass turns a
 * type into a journal class name, and PathNameFromControl writes a form, or a child of a form, as
 * such a path. ControlFromPathName reads the path back, finding the form window by name and the
 * child by name plus index. Lookup problems are written to the journal and give null or an empty
 * string instead of an exception.
 */
using AddInJournalEngine;
using System;
using System.Windows.Forms;

namespace AddInJournalClient
{
    internal class WinformNamingHelper
    {

        /// <summary>
        /// Checks run in order and the first match wins, which matters for related types:
        /// CheckedListBox derives from ListBox and MenuStrip from ToolStrip, so each subclass is
        /// tested before its base. Subclasses take their base's name, so a class derived from
        /// TextBox gives WinformTextBox. Any other type gets a Winform prefix, so Label gives
        /// WinformLabel.
        /// </summary>
        public static string GetControlClass(Type myType)
        {
            string typeName = myType.Name;

            if (typeof(Form).IsAssignableFrom(myType))
            {
                typeName = "WinformWindow";
            }
            else if (typeof(ComboBox).IsAssignableFrom(myType))
            {
                typeName = "WinformComboBox";
            }
            else if (typeof(RadioButton).IsAssignableFrom(myType))
            {
                typeName = "WinformRadioButton";
            }
            else if (typeof(Button).IsAssignableFrom(myType))
            {
                typeName = "WinformButton";
            }
            else if (typeof(TextBox).IsAssignableFrom(myType))
            {
                typeName = "WinformTextBox";
            }
            else if (typeof(CheckBox).IsAssignableFrom(myType))
            {
                typeName = "WinformCheckBox";
            }
            else if (typeof(TreeView).IsAssignableFrom(myType))
            {
                typeName = "WinformTreeView";
            }
            else if (typeof(CheckedListBox).IsAssignableFrom(myType))
            {
                typeName = "WinformCheckedListBox";
            }
            else if (typeof(ListBox).IsAssignableFrom(myType))
            {
                typeName = "WinformListBox";
            }
            else if (typeof(ListView).IsAssignableFrom(myType))
            {
                typeName = "WinformListView";
            }
            else if (typeof(DataGridView).IsAssignableFrom(myType))
            {
                typeName = "WinformDataGridView";
            }
            else if (typeof(PictureBox).IsAssignableFrom(myType))
            {
                typeName = "WinformPictureBox";
            }
            else if (typeof(PropertyGrid).IsAssignableFrom(myType))
            {
                typeName = "WinformPropertyGrid";
            }
            else if (typeof(MenuStrip).IsAssignableFrom(myType))
            {
                typeName = "WinformMenuStrip";
            }
            else if (typeof(ToolStrip).IsAssignableFrom(myType))
            {
                typeName = "WinformToolStrip";
            }
            else if (typeof(TabControl).IsAssignableFrom(myType))
            {
                typeName = "WinformTabControl";
            }
            else
            {
                typeName = "Winform" + typeName;
            }

            return typeName;
        }

        /// <summary>
        /// A control that is not on any form gives an empty string and a journal comment.
        /// </summary>
        public static string PathNameFromControl(Control control)
        {
            Form form = control.FindForm();
            if (form == null)
            {
                JournalWriter.WriteComment("Method PathNameFromControl, control.FindForm() return null");

                return String.Empty;
            }

            if (control != form)
            {
                // Controls.Find searches the whole form recursively and may return several
                // controls with the same name. This control's position in that result is written
                // as the index so that ControlFromPathName can pick it out again; the second
                // button named okButton gets index 1.
                Control[] controls = form.Controls.Find(control.Name, true);
                int index = Array.IndexOf(controls, control);
                return string.Format("{0}({1},{2}).{3}({4},{5})",
                                                              GetControlClass(form.GetType()),
                                                              form.Name,
                                                              JournalParser.Encode(form.Text),
                                                              GetControlClass(control.GetType()),
                                                              index,
                                                              JournalParser.Encode(control.Name));
            }
            else
            {
                // The form itself is written as a single segment, which ControlFromPathName
                // returns directly.
                return string.Format("{0}({1},{2})",
                                                              GetControlClass(form.GetType()),
                                                              form.Name,
                                                              JournalParser.Encode(form.Text));
            }


        }


        /// <summary>
        /// The first segment supplies the form name and title. The window is found by the decoded
        /// name, and the title appears only in the error message.
        /// </summary>
        public static Control ControlFromPathName(string pathName)
        {
            try
            {
                
                var splits = AddInJournalEngine.JournalParser.SplitWithDot(pathName);
                var parentParas = AddInJournalEngine.JournalParser.GetMethodParameters(splits[0]);
                string formName = parentParas[0];
                string formTitle = parentParas[1];
                formName = AddInJournalEngine.JournalParser.Decode(formName);
                ThreadWindows threadWnds = new ThreadWindows();
                IntPtr hwnd = threadWnds.FindByName(formName);
                if (IntPtr.Zero == hwnd)
                {
                    JournalWriter.WriteFatalError("Can't find window with title:" + formTitle);
                    return null;
                }

                // Control.FromHandle gives null when the handle is not a WinForms control, so
                // parentForm can be null. A one-segment path then returns null, and a two-segment
                // path throws and is caught below.
                Form parentForm = Control.FromHandle(hwnd) as Form;
                // Only a path of exactly two segments leads to a child lookup; any other count
                // returns the form.
                if (splits.Count == 2)
                {
                    var childParas = AddInJournalEngine.JournalParser.GetMethodParameters(splits[1]);
                    string index = childParas[0];
                    string controlName = childParas[1];
                    Control[] controls = parentForm.Controls.Find(controlName, true);
                    if (controls.Length == 0)
                    {
                        JournalWriter.WriteFatalError("Can't find control with name:" + controlName);
                        return null;
                    }

                    // An index that does not parse, or that is past the end of the matches, throws
                    // and is reported as a fatal error with a null result.
                    int indexNum = int.Parse(index);
                    Control control = controls[indexNum];
                    string methodName = AddInJournalEngine.JournalParser.GetMethodName(splits[1]);
                    string type = GetControlClass(control.GetType());
                    // A class name that differs from the found control's is only logged as FYI,
                    // and the control is still returned.
                    if (!methodName.Equals(type))
                    {
                        JournalWriter.WriteFYI("Get a control with mismatched type:" + type);
                    }
                    return control;
                }
                else
                {
                    return parentForm;
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteFatalError(ex.ToString());
            }

            return null;
        }
    }
}
