/*
 * Drives the WinForms errors dialog directly through its IREXErrorsDialog interface: errors are
 * added, the form is shown and its messages pumped once, then its private ListView, toolbar button
 * and error engine are read by reflection. A second test checks how the Information property
 * treats null on a form that is never shown.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.REX.Framework;
using REX.UI;
using REX.UI.Forms;
using Xunit;

namespace REXUIForms.Tests
{
    /// <summary>The WinForms errors dialog (under Xvfb): lists errors, filters them by level, saves them.</summary>
    [Collection("WinForms")]
    public class ErrorsFormTests
    {
        /// <summary>
        /// An unknown field name makes GetField return null and GetValue throw
        /// NullReferenceException.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void ErrorsDialog_ListsFiltersAndSaves()
        {
            IREXErrorsDialog dialog = new REXUIFactoryForms().GetErrorsDialog();
            ErrorsForm form = (ErrorsForm)dialog;
            try
            {
                // Level 0 with the "rex_group" tag is a group row: it is counted by Count() but
                // not listed, which is why the list holds 3 of the 4 entries.
                dialog.AddError("calc", "g", "Beam B1", "rex_group", 0);
                dialog.AddError("calc", "e1", "Section too small", null, REXErrorLevel.Critical);
                dialog.AddError("calc", "w1", "Large deflection", null, REXErrorLevel.Warning);
                dialog.AddError("load", "i1", "Loads read", null, REXErrorLevel.Information);
                dialog.Show();
                // DoEvents lets the shown form process pending messages before the list is read.
                Application.DoEvents();

                ListView list = Field<ListView>(form, "ListView");
                Assert.Equal("Messages list", form.Text);
                Assert.Equal(3, list.Items.Count);
                Assert.Equal(4, dialog.Count());
                // Only the Critical entry counts as an error; warning and information do not.
                Assert.Equal(1, dialog.CountErrors());
                Assert.Equal("Section too small", dialog.GetDescription("e1"));
                // The first row's ImageIndex maps back to Critical through the form's engine.
                Assert.Equal(REXErrorLevel.Critical, ((REXErrorsEngine)Field<object>(form, "_engine")).GetErrorLevel(list.Items[0].ImageIndex));

                // The Warnings button hides the warnings (CheckOnClick, then Filter).
                Field<ToolStripButton>(form, "TBWarnings").PerformClick();
                // The remaining rows keep their insertion order.
                Assert.Equal(new[] { "Section too small", "Loads read" }, new[] { list.Items[0].Text, list.Items[1].Text });
                Assert.Equal(2, list.Items.Count);

                string file = Path.Combine(Path.GetTempPath(), "errors-" + Guid.NewGuid().ToString("N") + ".txt");
                try
                {
                    Field<REXErrorsEngine>(form, "_engine").SaveToFile(file);
                    // The save still writes the hidden warning and the group row, so the level
                    // filter changes only the view; the first line is empty.
                    Assert.Equal(new[] { "", "Beam B1", "Section too small", "Large deflection", "Loads read" }, File.ReadAllLines(file));
                }
                finally { File.Delete(file); }

                // Clear empties both the engine's count and the list view.
                dialog.Clear();
                Assert.Empty(list.Items);
                Assert.Equal(0, dialog.Count());
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void ErrorsDialog_InformationShowsOnlyWhenSet()
        {
            using (ErrorsForm form = new ErrorsForm())
            {
                form.Information = "Check the model";
                Assert.Equal("Check the model", form.Information);
                // Setting null reads back as an empty string.
                form.Information = null;
                Assert.Equal("", form.Information);
                // With no information text the description panel is not visible.
                Assert.False(Field<Panel>(form, "DescPanel").Visible);
            }
        }
    }
}
