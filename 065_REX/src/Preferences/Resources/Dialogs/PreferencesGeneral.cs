/*
 * A preferences page that lists the available regional settings by country and applies the one
 * chosen. SetDialogs fills the list box and the regs list together from the sorted Regionals, so
 * an item's index in one is its index in the other; SetData, Selected and the selection handler
 * all rely on that. Changing the selection updates the flag and region shown on the parent
 * Preferences form and applies the regional at once, and SetData applies it again when data is
 * committed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace REX.Preferences.Resources.Dialogs
{
    public class PreferencesGeneral : PreferencesControl
    {
        #region Constructor / Dispose / Private Methods
        public PreferencesGeneral(RegionalSettings regionalSettings)
            : base()
        {
            InitializeComponent();
            this.RS = regionalSettings;
        }

        private static int CompareRegionals(Autodesk.REX.Framework.REXRegional x, Autodesk.REX.Framework.REXRegional y)
        {
            if (x == null)
            {
                if (y == null) return 0; // If x is null and y is null, they're the same.
                else return -1; // If x is null and y is not null, then y is greater.
            }
            // If x is not null...
            if (y == null) return 1; // ...and y is null, x is greater.
            // string.CompareTo is culture-sensitive, so the list order follows the current
            // culture's sorting rules.
            return x.Country.CompareTo(y.Country);
        }
        #endregion

        #region Private Fields
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox listBoxLanguages;
        #endregion

        #region Private Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer Code
        // PreferencesGeneral
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesGeneral));
            this.listBoxLanguages = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // listBoxLanguages
            this.listBoxLanguages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.listBoxLanguages, "listBoxLanguages");
            this.listBoxLanguages.FormattingEnabled = true;
            this.listBoxLanguages.Items.AddRange(new object[] {
            resources.GetString("listBoxLanguages.Items"),
            resources.GetString("listBoxLanguages.Items1")});
            this.listBoxLanguages.Name = "listBoxLanguages";
            this.listBoxLanguages.SelectedIndexChanged += new System.EventHandler(this.listBoxLanguages_SelectedIndexChanged);
            // PreferencesGeneral
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.listBoxLanguages);
            this.Name = "PreferencesGeneral";
            this.ResumeLayout(false);

        }
        #endregion

        #region Public Members
        public override void Update(Preferences prefsForm, PreferencesGeneral generalCtrl, bool defaults = false)
        {
            // Reads the regional settings from the parent form, not from the RS field set in the
            // constructor.
            RegionalSettings r = ((Preferences)ParentForm).RegionalSettings;
            if (r.Selected == null)
            {
                // Assumes the list holds at least one item; setting index 0 on an empty list box
                // throws.
                listBoxLanguages.SelectedIndex = 0;
            }
            else
            {
                // IndexOf gives -1 when the country is not listed, which leaves nothing selected.
                listBoxLanguages.SelectedIndex = listBoxLanguages.Items.IndexOf(r.Selected.Country);
            }
        }
        public override void SetData(bool defaults = false)
        {
            if (listBoxLanguages.SelectedIndex != -1)
            {
                RS.SetRegional(regs[listBoxLanguages.SelectedIndex]);
            }
        }

        public override void SetDialogs()
        {
            listBoxLanguages.Items.Clear();
            regs.Clear();
            // Sorting the Regionals collection first puts both the list box and regs in country
            // order.
            RS.Env.Settings.Regionals.Sort(CompareRegionals);
            foreach (Autodesk.REX.Framework.REXRegional reg in RS.Env.Settings.Regionals)
            {
                listBoxLanguages.Items.Add(reg.Country);
                regs.Add(reg);
            }

            if (RS.Selected == null)
            {
                listBoxLanguages.SelectedIndex = 0;
            }
            else
            {
                listBoxLanguages.SelectedIndex = listBoxLanguages.Items.IndexOf(RS.Selected.Country);
            }
        }
        #endregion

        public Autodesk.REX.Framework.REXRegional Selected
        {
            get
            {
                // Valid only while an item is selected; with SelectedIndex at -1 the list indexer
                // throws.
                return regs[listBoxLanguages.SelectedIndex];
            }
        }

        private void listBoxLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when the selection is cleared, for example after Items.Clear,
            // so an index of -1 returns early.
            if (listBoxLanguages.SelectedIndex == -1) return;
            Image im;
            // The image key is r plus the country code padded to three digits, so code 48 gives
            // r048; the 32 by 32 image goes to the flag, and a second one fetched with size 0 by 0
            // is passed with the country name to SetRegion.
            im = ((Preferences)this.ParentForm).GetImage("r" + regs[listBoxLanguages.SelectedIndex].CountryCode.ToString("000"), new Size(32, 32));
            ((Preferences)this.ParentForm).UpdateFlag(im);
            im = ((Preferences)this.ParentForm).GetImage("r" + regs[listBoxLanguages.SelectedIndex].CountryCode.ToString("000"), new Size(0, 0));
            ((Preferences)this.ParentForm).SetRegion((string)listBoxLanguages.Items[listBoxLanguages.SelectedIndex], im);
            ((Preferences)this.ParentForm).RegionalSettings.SetRegional(regs[listBoxLanguages.SelectedIndex]);
        }


        private System.Collections.Generic.List<Autodesk.REX.Framework.REXRegional> regs = new System.Collections.Generic.List<Autodesk.REX.Framework.REXRegional>();
        private RegionalSettings RS;
    }
}
