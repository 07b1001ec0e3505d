/*
 * Collects the options for a new extension project, fills its controls from a shared
 * WizardSettings object and writes the user's choices back into it. The constructor loads the
 * three layout images, shows the Revit group only for a REVIT context, sets the initial enabled
 * states and collapses the advanced panel. SetFrom is meant to run before the dialog is shown and
 * SetTo after it closes; both read and change the same Settings instance. The event handlers keep
 * dependent controls in step: extension integration enables the category group, Exchange support
 * forces integration and category display, and the link label grows or shrinks the form by the
 * panel height.
 */
using Autodesk.REX.Framework;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using REX.Controls.Forms;
using Microsoft.Win32;

namespace REX.ProjectWizard
{
    /// <summary>
    /// This class represents a form of the wizard
    /// </summary>
    internal partial class REXWizardCommon : Form, IREXWizard
    {
        /// <summary>
        /// The context of the wizard
        /// </summary>
        string context;

        /// <summary>
        /// The pesentation technology to use (from enum), defaults to WPF (1)
        /// </summary>
        private REXPresentationTechnologyType presentationTechnologyType = REXPresentationTechnologyType.WPF;

        /// <summary>
        /// State of the advanced panel
        /// </summary>
        bool advancedOn;

        /// <summary>
        /// Wizard setting data
        /// </summary>
        private WizardSettings Settings;

        /// <summary>
        /// Initialize the form
        /// </summary>
        /// <param name="SettingsRef">Wizard setting data reference</param>
        /// <param name="context">The context of the wizard</param>
        /// <param name="presentationTechnologyType">The pesentation technology to use (from enum), defaults to WPF (1)</param>
        public REXWizardCommon(WizardSettings SettingsRef, string context, REXPresentationTechnologyType presentationTechnologyType)
        {
            // Stored before InitializeComponent; presentationTechnologyType is read again in
            // SetFrom to decide whether auto size can be offered.
            this.context = context;
            this.presentationTechnologyType = presentationTechnologyType;

            this.Settings = SettingsRef;
            this.InitializeComponent();
            // Replaces the drop-down height of 300 set in InitializeComponent; with the designed
            // ItemHeight of 180, three items need 540 pixels, which fits in 550.
            this.rexImageComboBoxLayouts.DropDownHeight = 550;
            // Item order matters: SetTo maps SelectedIndex 0, 1 and 2 to the contexts Layout1,
            // Layout2 and Layout3, so reordering these lines changes which layout is generated.
            this.rexImageComboBoxLayouts.Items.Add(new REXImageComboBoxItem(Properties.Resources.Layout1));
            this.rexImageComboBoxLayouts.Items.Add(new REXImageComboBoxItem(Properties.Resources.Layout2));
            this.rexImageComboBoxLayouts.Items.Add(new REXImageComboBoxItem(Properties.Resources.Layout3));
            // Index 1 is the second image, which SetTo turns into the Layout2 context unless the
            // user picks another.
            this.rexImageComboBoxLayouts.SelectedIndex = 1;
            // The comparison ignores case, so "revit" also shows the group; for other contexts the
            // group is hidden but its checkboxes are still read by SetTo.
            this.groupBoxRevitInt.Visible = (String.Compare(context, "REVIT", true) == 0);
            // InitializeComponent sets radioButtonPushButton.Checked before attaching its handler,
            // so this call applies the starting state: integration unchecked, so the category
            // group and setup box are disabled.
            RefreshUIInt();
            // advancedOn is still false, so the panel is hidden and the form height drops by the
            // panel height (132 as designed).
            ToggleAdvanced();
        }

        /// <summary>
        /// Set the dialog with data to generate a project
        /// </summary>
        /// <param name="DevEnv">Flag is called in dev environment</param>
        /// <param name="replacementsDictionary">Replacements enviroinment</param>
        public void SetFrom(bool DevEnv, ref Dictionary<string, string> replacementsDictionary)
        {
            // Name matching is exact and case-sensitive, unlike GetOptionStatus; only these seven
            // context names are marked as wizard-supported.
            foreach (ContextData context in Settings.Contexts)
            {
                if (context.Name == "UserInterface")
                {// Force UI
                    context.WizardSupport = true;
                }
                if (context.Name == "ExtensionsIntegration")
                {// Force UI
                    context.WizardSupport = true;
                }
                if (context.Name == "Layout0")
                {// Force UI
                    context.WizardSupport = true;
                }
                if (context.Name == "Layout1")
                {// Force UI
                    context.WizardSupport = true;
                }
                if (context.Name == "Layout2")
                {// Force UI
                    context.WizardSupport = true;
                }
                if (context.Name == "Layout3")
                {// Force UI
                    context.WizardSupport = true;
                }
                if (context.Name == "APPSTORE")
                {// Force UI
                    context.WizardSupport = true;
                }
            }
            // "$projectname$" is read here and in SetTo; if the dictionary lacks it, indexing
            // throws KeyNotFoundException.
            this.Text = this.Text + " - " + replacementsDictionary["$projectname$"];



            this.textBoxDsc.Text = replacementsDictionary["$projectname$"];
            this.textBoxFullDsc.Text = replacementsDictionary["$projectname$"];


            // Settings.Texts must hold both keys; these values are only defaults and are replaced
            // below when the registry has an organization.
            this.textBoxVendorId.Text = this.Settings.Texts["MyVendorId"];
            this.textBoxVendorDescription.Text = this.Settings.Texts["MyVendorDescription"];

            // Registry.GetValue returns the given String.Empty when the value is missing and null
            // when the key is missing; IsNullOrEmpty covers both. Example: organization "Org" on
            // host "PC1" for user "ann" gives id "Org" and description "Org (PC1 / ann)".
            string org = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\Microsoft\\Windows NT\\CurrentVersion", "RegisteredOrganization", String.Empty);

            if (!String.IsNullOrEmpty(org))
            {
                textBoxVendorId.Text = org;
                textBoxVendorDescription.Text = org + " (" + Environment.MachineName + " / " + Environment.UserName + ")";

            }

            foreach (string s in Settings.Categories.Keys)
            {
                comboBoxCategory.Items.Add(Settings.Categories[s]);
            }
            // Items were added in the key order of Settings.Categories, which
            // comboBoxCategory_SelectedIndexChanged relies on to map back to a key; this
            // assignment fires that handler and fills the id box with the first key, and throws if
            // Categories is empty.
            comboBoxCategory.SelectedIndex = 0;

            // Only REXPresentationTechnologyType.WPF supports auto size
            if (presentationTechnologyType == REXPresentationTechnologyType.WinForms)
            {
                // The box is unchecked as designed, so once disabled SetTo adds no AutoSizeForm
                // flag.
                this.checkBoxAutoSize.Enabled = false;
            }

            // checkBoxExchange starts unchecked, so setting it to false raises no CheckedChanged
            // and the Exchange handler does not run here.
            this.checkBoxCopyAddin.Checked = true;
            // Names absent from Settings.Options come back false, so their boxes start unchecked.
            this.checkBoxLoc.Checked = GetOptionStatus("LanguagesSupport");
            this.checkBoxUI.Checked = GetOptionStatus("UserInterface");
            this.checkBoxRST.Checked = GetOptionStatus("RevitStructure");
            this.checkBoxRAC.Checked = GetOptionStatus("RevitArchitecture");
            this.checkBoxMEP.Checked = GetOptionStatus("RevitMEP");
            this.checkBoxExchange.Checked = false;


        }

        /// <summary>
        /// Get option status
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool GetOptionStatus(string name)
        {
            // Linear case-insensitive search; the first matching option wins.
            ProjectOption option = Settings.Options.Find(delegate (ProjectOption param) { return String.Compare(param.Name, name, true) == 0; });
            if (option != null)
            {
                return option.Supported;
            }
            return false;
        }

        /// <summary>
        /// Set option status
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        private void SetOptionStatus(string name, bool value)
        {
            // Names not found are ignored; no option is created.
            ProjectOption option = Settings.Options.Find(delegate (ProjectOption param) { return String.Compare(param.Name, name, true) == 0; });
            if (option != null)
            {
                option.Supported = value;
            }
        }

        /// <summary>
        /// Get dialog setup to generate a project
        /// </summary>
        /// <param name="replacementsDictionary">Replacements enviroinment</param>
        public void SetTo(ref Dictionary<string, string> replacementsDictionary)
        {
            StringBuilder sb;

            // Both Checked and WizardChecked get the control state. Layout0 is true exactly when
            // the UI is off; Layout1–3 need the UI on and a matching index. Example: UI on with
            // index 1 makes only Layout2 true; UI off makes only Layout0 true.
            foreach (ContextData context in Settings.Contexts)
            {
                if (context.Name == "UserInterface")
                {
                    context.Checked = context.WizardChecked = checkBoxUI.Checked;
                }
                if (context.Name == "ExtensionsIntegration")
                {
                    context.Checked = context.WizardChecked = checkBoxExteInt.Checked;
                }
                if (context.Name == "Layout0")
                {
                    context.Checked = context.WizardChecked = !checkBoxUI.Checked;
                }
                if (context.Name == "Layout1")
                {
                    context.Checked = context.WizardChecked = (rexImageComboBoxLayouts.SelectedIndex == 0) && checkBoxUI.Checked;
                }
                if (context.Name == "Layout2")
                {
                    context.Checked = context.WizardChecked = (rexImageComboBoxLayouts.SelectedIndex == 1) && checkBoxUI.Checked;
                }
                if (context.Name == "Layout3")
                {
                    context.Checked = context.WizardChecked = (rexImageComboBoxLayouts.SelectedIndex == 2) && checkBoxUI.Checked;
                }
                if (context.Name == "APPSTORE")
                {
                    context.Checked = context.WizardChecked = checkBoxExchange.Checked;
                }
            }

            Settings.CurrentCultureInfoName = Settings.BaseCultureInfoName;
            Settings.ProjectName = replacementsDictionary["$projectname$"];
            sb = new StringBuilder();
            // One VisibilityMode line per unchecked product; with only Architecture checked, the
            // Structure and MEP lines are written, and with all three checked the result is empty.
            if (!checkBoxRST.Checked)
            {
                sb.AppendLine("    <VisibilityMode>NotVisibleInStructure</VisibilityMode>");
            }
            if (!checkBoxMEP.Checked)
            {
                sb.AppendLine("    <VisibilityMode>NotVisibleInMEP</VisibilityMode>");
            }
            if (!checkBoxRAC.Checked)
            {
                sb.AppendLine("    <VisibilityMode>NotVisibleInArchitecture</VisibilityMode>");
            }

            StringBuilder sbo = new StringBuilder();
            // Flag names are joined into one statement. Example: Menu and Toolbar checked, sizable
            // unchecked gives "Layout.ConstOptionsByEnum |= REXUI.SetupOptions.Menu |
            // REXUI.SetupOptions.ToolBar | REXUI.SetupOptions.FormFixed;". FormFixed is added when
            // sizable is NOT checked.
            List<string> f = new List<string>();

            if (checkBoxMenu.Checked)
            {
                f.Add("REXUI.SetupOptions.Menu");
            }

            if (checkBoxToolMenu.Checked)
            {
                f.Add("REXUI.SetupOptions.ToolMenu");
            }

            if (checkBoxToolbar.Checked)
            {
                f.Add("REXUI.SetupOptions.ToolBar");
            }

            if (checkBoxStatus.Checked)
            {
                f.Add("REXUI.SetupOptions.Status");
            }


            if (!checkBoxSizable.Checked)
            {
                f.Add("REXUI.SetupOptions.FormFixed");
            }

            if (checkBoxAutoSize.Checked)
            {
                f.Add("REXUI.SetupOptions.AutoSizeForm");
            }

            // Exchange takes precedence: only ApplicationPluginsPath is set and RevitAddinPath is
            // left as it was; the Exchange handler also unchecks copy addin.
            if (checkBoxExchange.Checked)
            {
                Settings.ApplicationPluginsPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Autodesk\ApplicationPlugins\";
            }
            else if (checkBoxCopyAddin.Checked)
            {
                Settings.RevitAddinPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Autodesk\Revit\Addins\" + Settings.VersionName;
            }


            if (f.Count > 0)
            {
                sbo.AppendLine("    Layout.ConstOptionsByEnum |= " + String.Join(" | ", f.ToArray()) + ";");
            }

            // Debug is used whenever Release is not checked.
            if (radioButtonVRelease.Checked)
            {
                Settings.ProjectBinFolder = @"bin\Release";
            }
            else
            {
                Settings.ProjectBinFolder = @"bin\Debug";
            }

            // With the category radio selected, UIType is not assigned and keeps whatever value
            // Settings already holds.
            if (radioButtonPushButton.Checked)
            {
                Settings.UIType = @"Button";
            }

            Settings.ModuleDescription = textBoxDsc.Text;
            Settings.ModuleFullDescription = textBoxFullDsc.Text;
            // The category name is the id box text (a Categories key or typed text); the
            // description is the combo text.
            Settings.ModuleCategoryName = textBoxCategoryId.Text;
            Settings.ModuleCategoryDescription = comboBoxCategory.Text;
            Settings.ModuleRevitVisibility = sb.ToString();
            Settings.ModuleVendorDescription = textBoxVendorDescription.Text;
            Settings.ModuleVendorId = textBoxVendorId.Text;
            Settings.SourceExtensionLayoutOptions = sbo.ToString();

            this.SetOptionStatus("LanguagesSupport", checkBoxLoc.Checked);
            this.SetOptionStatus("UserInterface", checkBoxUI.Checked);
            this.SetOptionStatus("RevitStructure", checkBoxRST.Checked);
            this.SetOptionStatus("RevitArchitecture", checkBoxRAC.Checked);
            this.SetOptionStatus("RevitMEP", checkBoxMEP.Checked);

            Settings.CompillationConditionsDefines = "";
            Settings.AddSetupProject = checkBoxSetup.Checked;
            Settings.AddStartProject = checkBoxStartProject.Checked;
            Settings.AppStoreProject = checkBoxExchange.Checked;

            List<string> definedCompiles = new List<string>();
            List<string> generalDefines = new List<string>();

            // For each checked context, Condition is split on ';' and each entry kept once,
            // compared case-sensitively. Entries of WizardType contexts go only to generalDefines.
            // Example: "A;B" (not wizard type) plus "B;C" (wizard type) gives definedCompiles A;B
            // and generalDefines A;B;C. A trailing ';' yields an empty entry.
            for (int i = 0; i < Settings.Contexts.Count; i++)
            {
                if (Settings.Contexts[i].Checked)
                {
                    if (!String.IsNullOrEmpty(Settings.Contexts[i].Condition))
                    {
                        foreach (string sss in Settings.Contexts[i].Condition.Split(";".ToCharArray()))
                        {
                            if (!Settings.Contexts[i].WizardType)
                            {
                                if (definedCompiles.IndexOf(sss) < 0)
                                {
                                    definedCompiles.Add(sss);
                                }
                            }
                            if (generalDefines.IndexOf(sss) < 0)
                            {
                                generalDefines.Add(sss);
                            }
                        }
                    }
                }
            }

            if (Settings.CompillationConditionsDefines != "")
            {
                Settings.CompillationConditionsDefines += ";";
            }
            // GeneralContexts is not reset, so its earlier value is extended: "X" with new entries
            // D1 and D2 becomes "X;D1;D2".
            if (Settings.GeneralContexts != "")
            {
                Settings.GeneralContexts += ";";
            }

            if (definedCompiles.Count > 0)
            {
                Settings.CompillationConditionsDefines += String.Join(";", definedCompiles.ToArray());
            }
            if (generalDefines.Count > 0)
            {
                Settings.GeneralContexts += String.Join(";", generalDefines.ToArray());
            }
        }

        #region Events
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void buttonGenerate_Click(object sender, EventArgs e)
        {
            // buttonGenerate has DialogResult OK, so the caller of ShowDialog receives OK once the
            // form closes.
            this.Close();
        }

        private void comboBoxCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 after the user types free text, so nothing changes then.
            // Otherwise the keys are counted up to the selected index; the matching key is shown
            // and the id box is locked.
            if (comboBoxCategory.SelectedIndex >= 0)
            {
                int i = 0;
                foreach (string s in Settings.Categories.Keys)
                {
                    if (i == comboBoxCategory.SelectedIndex)
                    {
                        textBoxCategoryId.Text = s;
                        textBoxCategoryId.Enabled = false;
                        textBoxCategoryId.BackColor = Color.FromKnownColor( KnownColor.ButtonFace);
                        return;
                    }
                    i++;
                }
            }
        }

        private void textBoxCategoryId_TextChanged(object sender, EventArgs e)
        {

        }

        private void comboBoxCategory_TextUpdate(object sender, EventArgs e)
        {
            // Typing a category unlocks the id box and copies the typed text into it, so a typed
            // "Tools" also becomes the id "Tools"; both branches copy the text.
            if (!textBoxCategoryId.Enabled)
            {
                textBoxCategoryId.Text = comboBoxCategory.Text;
                textBoxCategoryId.Enabled = true;
                textBoxCategoryId.BackColor = Color.FromKnownColor(KnownColor.Window);
            }
            else
            {
                textBoxCategoryId.Text = comboBoxCategory.Text;
            }
        }

        private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshUIInt();
        }

        private void checkBoxUI_CheckedChanged(object sender, EventArgs e)
        {
            // Only the enabled state changes; the layout boxes keep their values and SetTo still
            // reads them.
            groupBoxUI.Enabled = checkBoxUI.Checked;
        }



        private void radioButtonPushButton_CheckedChanged(object sender, EventArgs e)
        {
            RefreshUIInt();
        }

        private void radioButtonCategory_CheckedChanged(object sender, EventArgs e)
        {
            RefreshUIInt();
        }

        /// <summary>
        /// Refresh the UI controls
        /// </summary>
        private void RefreshUIInt()
        {
            // All four controls follow radioButtonCategory.Checked, which also re-enables
            // textBoxCategoryId after comboBoxCategory_SelectedIndexChanged locked it.
            labelCat.Enabled = labelCatId.Enabled = comboBoxCategory.Enabled = textBoxCategoryId.Enabled = radioButtonCategory.Checked;
            groupBoxUIInt.Enabled = checkBoxExteInt.Checked;
            checkBoxSetup.Enabled = checkBoxExteInt.Checked;
            // Turning integration off clears setup, so SetTo cannot report AddSetupProject while
            // integration is off.
            if (!checkBoxExteInt.Checked)
            {
                checkBoxSetup.Checked = false;
            }
        }
        #endregion

        private void checkBoxExteInt_CheckedChanged(object sender, EventArgs e)
        {
            RefreshUIInt();
        }

        private void checkBoxSetup_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void linkLabelAdvanced_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The flag flips before ToggleAdvanced reads it; each grow has a matching shrink, so
            // repeated clicks return to the same height.
            advancedOn = !advancedOn;
            ToggleAdvanced();
        }

        private void ToggleAdvanced()
        {
            // Visible, Height and advancedOn must stay in step: calling this without flipping
            // advancedOn first would grow or shrink the form a second time.
            panelAdvanced.Visible = advancedOn;
            if (advancedOn)
            {
                this.Height += panelAdvanced.Height;
            }
            else
            {
                this.Height -= panelAdvanced.Height;
            }
        }

        private void checkBoxAppStore_CheckedChanged(object sender, EventArgs e)
        {

            // Checking Exchange locks copy addin off, opens the advanced panel, and forces
            // integration and category display, so RefreshUIInt runs through their handlers.
            // Unchecking re-enables these and checks copy addin again, but leaves integration
            // checked and the category radio selected.
            if (checkBoxExchange.Checked)
            {
                this.checkBoxCopyAddin.Checked = false;
                this.checkBoxCopyAddin.Enabled = false;
                // Visible is tested instead of advancedOn; ToggleAdvanced keeps both equal, and
                // setting advancedOn here keeps later link clicks consistent.
                if (!panelAdvanced.Visible)
                {
                    this.advancedOn = true;
                    ToggleAdvanced();
                }

                this.checkBoxExteInt.Checked = true;
                this.checkBoxExteInt.Enabled = false;
                this.radioButtonCategory.Checked = true;
                this.radioButtonPushButton.Enabled = false;
            }
            else
            {
                this.checkBoxCopyAddin.Enabled = true;
                this.checkBoxCopyAddin.Checked = true;
                this.checkBoxExteInt.Enabled = true;
                this.radioButtonPushButton.Enabled = true;

            }
        }
    }
}
