/*
 * Preferences page for turning DMU on or off globally and per updater module. LoadSettings creates
 * an application service by reflection from an assembly path and asks it for an update manager.
 * The manager's saved settings and its module map fill the fields that SetDialogs turns into a
 * checkbox and a checked list. Update resets the controls to the regional defaults, and SetData
 * writes the control state back to the settings dictionary, the manager and RS.DMU. SetDialogs
 * must run before SetData, because SetData reads the list items that SetDialogs creates.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Autodesk.REX.Framework;

namespace REX.Preferences.Resources.Dialogs
{
    public partial class PreferencesDMU : PreferencesControl
    {
        /// <summary>
        /// List entry that keeps the module key (Name) apart from the text shown. ToString returns
        /// Description, so the CheckedListBox displays the description while SetData and Update
        /// read Name back.
        /// </summary>
        internal class UpdaterItem
        {
            public string Name { get; set; }
            public string Description { get; set; }

            public UpdaterItem(string name, string description)
            {
                Name = name;
                Description = description;
            }

            public override string ToString()
            {
                return Description;
            }
        }

        /// <summary>
        /// Regional settings that supply the DMU defaults (Global and Modules) when the manager has
        /// no saved values; SetData also writes back to them.
        /// </summary>
        private RegionalSettings RS = null;

        /// <summary>
        /// Per-module enabled flags from the manager, keyed by module name; SetData adds any listed
        /// module missing from it.
        /// </summary>
        private Dictionary<string, bool> modulesSettings;
        bool globalDMU;

        /// <summary>
        /// Set by LoadSettings. It stays null when the service or the manager can't be obtained,
        /// and SetDialogs then leaves the controls as designed.
        /// </summary>
        IREXDynamicUpdateManager manager;

        public PreferencesDMU(RegionalSettings regionalSettings)
        {
            InitializeComponent();
            RS = regionalSettings;
        }

        public Dictionary<string, string> LoadSettings()
        {
            // The service type is created by name from an assembly under the APPSERVREMOVE path. A
            // null result means it couldn't be created, and the method returns null.
            object service = REXApplicationCaller.CreateAssemblyClass(REXEnvironment.Current.GetPath(REXEnvironment.PathType.APPSERVREMOVE) + "REX.ApplicationServices.dll", "REX.ApplicationServices.REXApplicationService");
            if (service == null)
                return null;

            // Method found by name and invoked with no arguments; the as-cast gives null if the
            // result doesn't implement the manager interface.
            manager = service.GetType().GetMethod("GetRevitDynamicUpdateManager").Invoke(service, null) as IREXDynamicUpdateManager;
            if (manager != null)
            {
                this.modulesSettings = manager.GetDynamicUpdateSettings(out this.globalDMU);
                // With no saved per-module settings, the global flag falls back to the regional
                // default rather than the value the manager reported.
                if (this.modulesSettings == null || this.modulesSettings.Count == 0)
                    this.globalDMU = RS.DMU.Global;
                // Module key-to-description map; both failure paths return null instead.
                return manager.UpdaterModules;
            }
            else
                return null;
        }

        #region Abstracts

        public override void SetDialogs()
        {
            // Loads on demand so the page works whether or not LoadSettings ran first; the second
            // check covers a failed load.
            if (manager == null)
                LoadSettings();
            if (manager == null) return;

            this.checkBoxEnableDMU.Checked = globalDMU;
            foreach (string type in manager.UpdaterModules.Keys)
            {
                UpdaterItem item = new UpdaterItem(type, manager.UpdaterModules[type]);
                // Checked state per module, in order of precedence: the manager's saved value,
                // then the regional default, then checked.
                if (this.modulesSettings != null && this.modulesSettings.ContainsKey(type))
                    this.checkedListBoxModules.Items.Add(item, modulesSettings[type]);
                else if (RS.DMU.Modules != null && RS.DMU.Modules.ContainsKey(type))
                    this.checkedListBoxModules.Items.Add(item, RS.DMU.Modules[type]);
                else
                    this.checkedListBoxModules.Items.Add(item, true);
            }

            // Set here as well because assigning Checked above raises CheckedChanged only when the
            // value actually changes.
            this.checkedListBoxModules.Enabled = this.checkBoxEnableDMU.Checked;
            this.groupBoxDMU.Enabled = this.checkBoxEnableDMU.Checked;

            // Sorting reorders items by ToString, the description. SetData and Update go by
            // position and read Name from each item, so the new order doesn't affect them.
            this.checkedListBoxModules.Sorted = true;
        }
        public override void Update(Preferences prefsForm, PreferencesGeneral generalCtrl, bool defaults = false)
        {
            // Only a defaults request changes anything. Modules absent from RS.DMU.Modules keep
            // their current check state.
            if (defaults)
            {
                this.checkBoxEnableDMU.Checked = RS.DMU.Global;
                for (int i = 0; i < checkedListBoxModules.Items.Count; i++)
                {
                    object item = checkedListBoxModules.Items[i];
                    if (RS.DMU.Modules != null && RS.DMU.Modules.ContainsKey((item as UpdaterItem).Name))
                        checkedListBoxModules.SetItemChecked(i, RS.DMU.Modules[(item as UpdaterItem).Name]);
                }
            }
        }
        public override void SetData(bool defaults = false)
        {
            // When the manager returned no dictionary, nothing is saved and RS.DMU stays as it
            // was.
            if (this.modulesSettings != null)
            {
                if (manager != null)
                {
                    for (int i = 0; i < this.checkedListBoxModules.Items.Count; i++)
                    {
                        UpdaterItem item = this.checkedListBoxModules.Items[i] as UpdaterItem;
                        if (this.modulesSettings.ContainsKey(item.Name))
                            this.modulesSettings[item.Name] = this.checkedListBoxModules.GetItemChecked(i);
                        else
                            this.modulesSettings.Add(item.Name, this.checkedListBoxModules.GetItemChecked(i));
                    }
                    // For defaults the dictionary and RS.DMU are still updated, but the manager
                    // isn't told.
                    if (!defaults)
                        manager.SetDynamicUpdateSettings(this.modulesSettings, this.checkBoxEnableDMU.Checked);
                }
                RS.DMU.Global = this.checkBoxEnableDMU.Checked;
                // Copied so that later edits to modulesSettings don't reach RS.DMU.Modules.
                RS.DMU.Modules = new Dictionary<string, bool>(this.modulesSettings);
            }
        }

        #endregion

        #region Events

        private void checkBoxEnableDMU_CheckedChanged(object sender, EventArgs e)
        {
            this.checkedListBoxModules.Enabled = this.checkBoxEnableDMU.Checked;
            this.groupBoxDMU.Enabled = this.checkBoxEnableDMU.Checked;
        }

        #endregion
    }
}
