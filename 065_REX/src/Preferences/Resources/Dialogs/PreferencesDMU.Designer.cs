namespace REX.Preferences.Resources.Dialogs
{
    partial class PreferencesDMU
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesDMU));
            this.checkBoxEnableDMU = new System.Windows.Forms.CheckBox();
            this.checkedListBoxModules = new System.Windows.Forms.CheckedListBox();
            this.groupBoxDMU = new System.Windows.Forms.GroupBox();
            this.groupBoxDMU.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxEnableDMU
            // 
            resources.ApplyResources(this.checkBoxEnableDMU, "checkBoxEnableDMU");
            this.checkBoxEnableDMU.Name = "checkBoxEnableDMU";
            this.checkBoxEnableDMU.UseVisualStyleBackColor = true;
            this.checkBoxEnableDMU.CheckedChanged += new System.EventHandler(this.checkBoxEnableDMU_CheckedChanged);
            // 
            // checkedListBoxModules
            // 
            resources.ApplyResources(this.checkedListBoxModules, "checkedListBoxModules");
            this.checkedListBoxModules.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.checkedListBoxModules.FormattingEnabled = true;
            this.checkedListBoxModules.Name = "checkedListBoxModules";
            // 
            // groupBoxDMU
            // 
            resources.ApplyResources(this.groupBoxDMU, "groupBoxDMU");
            this.groupBoxDMU.Controls.Add(this.checkedListBoxModules);
            this.groupBoxDMU.Name = "groupBoxDMU";
            this.groupBoxDMU.TabStop = false;
            // 
            // PreferencesDMU
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.groupBoxDMU);
            this.Controls.Add(this.checkBoxEnableDMU);
            this.Name = "PreferencesDMU";
            this.groupBoxDMU.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxEnableDMU;
        private System.Windows.Forms.CheckedListBox checkedListBoxModules;
        private System.Windows.Forms.GroupBox groupBoxDMU;
    }
}
