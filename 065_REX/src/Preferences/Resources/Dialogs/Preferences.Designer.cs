namespace REX.Preferences.Resources.Dialogs
{
	partial class Preferences
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Preferences));
			REX.Controls.Forms.CREXToolbox.Toolbox.Tab tab1 = new REX.Controls.Forms.CREXToolbox.Toolbox.Tab();
			REX.Controls.Forms.CREXToolbox.Toolbox.Item item1 = new REX.Controls.Forms.CREXToolbox.Toolbox.Item();
			REX.Controls.Forms.CREXToolbox.Toolbox.Item item2 = new REX.Controls.Forms.CREXToolbox.Toolbox.Item();
			REX.Controls.Forms.CREXToolbox.Toolbox.Tab tab2 = new REX.Controls.Forms.CREXToolbox.Toolbox.Tab();
			this.TB = new REX.Controls.Forms.CREXToolbox.Toolbox(false);
			this.ButtonClose = new System.Windows.Forms.Button();
			this.ButtonApply = new System.Windows.Forms.Button();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonOpenDefaults = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSaveDefaults = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonBuildIn = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
			this.panelMain = new REX.Controls.Forms.REXPanel();
			this.panelRegionalInfo = new System.Windows.Forms.Panel();
			this.pictureBoxFlag = new REX.Controls.Forms.REXPictureBox();
			this.labelRegion = new System.Windows.Forms.Label();
			this.panelTab = new REX.Controls.Forms.REXPanel();
			this.toolStrip1.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.panelRegionalInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFlag)).BeginInit();
			this.SuspendLayout();
			// 
			// TB
			// 
			this.TB.AllowToolboxItems = true;
			resources.ApplyResources(this.TB, "TB");
			this.TB.BackColorGradientEnd = System.Drawing.Color.White;
			this.TB.BorderColor = System.Drawing.Color.Empty;
			tab1.AllowDelete = false;
			item1.Name = "Regional";
			item1.Tag = null;
			item1.Text = "Parametry regionalne";
			item1.Tooltip = "Parametry regionalne";
			item2.Name = "DMU";
			item2.Tag = null;
			item2.Text = "Automatyczna aktualizacja";
			item2.Tooltip = "Automatyczna aktualizacja";
			tab1.Items.AddRange(new REX.Controls.Forms.CREXToolbox.Toolbox.Item[] {
            item1,
            item2});
			tab1.Name = "General";
			tab1.Opened = true;
			tab1.Tag = null;
			tab1.Text = "Ogólne";
			tab2.AllowDelete = false;
			tab2.Name = "Catalogues";
			tab2.Opened = true;
			tab2.Tag = null;
			tab2.Text = "Katalogi";
			this.TB.Categories.AddRange(new REX.Controls.Forms.CREXToolbox.Toolbox.Tab[] {
            tab1,
            tab2});
			this.TB.DrawTabLevel = false;
			this.TB.ItemHeight = 30;
			this.TB.ItemHoverColorBottom = System.Drawing.Color.LightBlue;
			this.TB.ItemSelectColorBottom = System.Drawing.Color.Honeydew;
			this.TB.ItemSelectHoverColorBottom = System.Drawing.Color.PaleTurquoise;
			this.TB.Name = "TB";
			this.TB.ShowItemMenu = false;
			this.TB.ShowPointer = false;
			this.TB.ShowTabMenu = false;
			this.TB.TabFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.TB.TabHeight = 20;
			this.TB.TabSelectBorderColor = System.Drawing.Color.Transparent;
			this.TB.TabSelectColorBottom = System.Drawing.Color.Lavender;
			// 
			// ButtonClose
			// 
			resources.ApplyResources(this.ButtonClose, "ButtonClose");
			this.ButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonClose.Name = "ButtonClose";
			this.ButtonClose.UseVisualStyleBackColor = true;
			// 
			// ButtonApply
			// 
			resources.ApplyResources(this.ButtonApply, "ButtonApply");
			this.ButtonApply.Name = "ButtonApply";
			this.ButtonApply.UseVisualStyleBackColor = true;
			this.ButtonApply.Click += new System.EventHandler(this.ButtonApply_Click);
			// 
			// toolStrip1
			// 
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonOpen,
            this.toolStripButtonSave,
            this.toolStripSeparator1,
            this.toolStripButtonOpenDefaults,
            this.toolStripButtonSaveDefaults,
            this.toolStripSeparator2,
            this.toolStripButtonBuildIn,
            this.toolStripSeparator3,
            this.toolStripButtonHelp});
			this.toolStrip1.Name = "toolStrip1";
			// 
			// toolStripButtonOpen
			// 
			this.toolStripButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonOpen.Image = global::REX.Preferences.Properties.Resources.TOOLBAR_open;
			resources.ApplyResources(this.toolStripButtonOpen, "toolStripButtonOpen");
			this.toolStripButtonOpen.Name = "toolStripButtonOpen";
			this.toolStripButtonOpen.Click += new System.EventHandler(this.toolStripButtonOpen_Click);
			// 
			// toolStripButtonSave
			// 
			this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSave.Image = global::REX.Preferences.Properties.Resources.TOOLBAR_save;
			resources.ApplyResources(this.toolStripButtonSave, "toolStripButtonSave");
			this.toolStripButtonSave.Name = "toolStripButtonSave";
			this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// toolStripButtonOpenDefaults
			// 
			this.toolStripButtonOpenDefaults.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonOpenDefaults.Image = global::REX.Preferences.Properties.Resources.TOOLBAR_open_def;
			resources.ApplyResources(this.toolStripButtonOpenDefaults, "toolStripButtonOpenDefaults");
			this.toolStripButtonOpenDefaults.Name = "toolStripButtonOpenDefaults";
			this.toolStripButtonOpenDefaults.Click += new System.EventHandler(this.toolStripButtonOpenDefaults_Click);
			// 
			// toolStripButtonSaveDefaults
			// 
			this.toolStripButtonSaveDefaults.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSaveDefaults.Image = global::REX.Preferences.Properties.Resources.TOOLBAR_save_def;
			resources.ApplyResources(this.toolStripButtonSaveDefaults, "toolStripButtonSaveDefaults");
			this.toolStripButtonSaveDefaults.Name = "toolStripButtonSaveDefaults";
			this.toolStripButtonSaveDefaults.Click += new System.EventHandler(this.toolStripButtonSaveDefaults_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// toolStripButtonBuildIn
			// 
			this.toolStripButtonBuildIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonBuildIn, "toolStripButtonBuildIn");
			this.toolStripButtonBuildIn.Name = "toolStripButtonBuildIn";
			this.toolStripButtonBuildIn.Click += new System.EventHandler(this.toolStripButtonBuildIn_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// toolStripButtonHelp
			// 
			this.toolStripButtonHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonHelp, "toolStripButtonHelp");
			this.toolStripButtonHelp.Name = "toolStripButtonHelp";
			this.toolStripButtonHelp.Click += new System.EventHandler(this.toolStripButtonHelp_Click);
			// 
			// panelMain
			// 
			resources.ApplyResources(this.panelMain, "panelMain");
			this.panelMain.BackColor = System.Drawing.SystemColors.Window;
			this.panelMain.BorderColor = System.Drawing.Color.LightGray;
			this.panelMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelMain.BorderWidth = 1;
			this.panelMain.Controls.Add(this.panelRegionalInfo);
			this.panelMain.Controls.Add(this.panelTab);
			this.panelMain.GradientFill = false;
			this.panelMain.Name = "panelMain";
			this.panelMain.Resize += new System.EventHandler(this.panel1_Resize);
			// 
			// panelRegionalInfo
			// 
			resources.ApplyResources(this.panelRegionalInfo, "panelRegionalInfo");
			this.panelRegionalInfo.Controls.Add(this.pictureBoxFlag);
			this.panelRegionalInfo.Controls.Add(this.labelRegion);
			this.panelRegionalInfo.Name = "panelRegionalInfo";
			// 
			// pictureBoxFlag
			// 
			this.pictureBoxFlag.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.pictureBoxFlag, "pictureBoxFlag");
			this.pictureBoxFlag.Name = "pictureBoxFlag";
			this.pictureBoxFlag.TabStop = false;
			// 
			// labelRegion
			// 
			resources.ApplyResources(this.labelRegion, "labelRegion");
			this.labelRegion.Name = "labelRegion";
			// 
			// panelTab
			// 
			resources.ApplyResources(this.panelTab, "panelTab");
			this.panelTab.BorderColor = System.Drawing.Color.LightGray;
			this.panelTab.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelTab.BorderWidth = 1;
			this.panelTab.GradientFill = false;
			this.panelTab.Name = "panelTab";
			// 
			// Preferences
			// 
			this.AcceptButton = this.ButtonApply;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.ButtonClose;
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.ButtonClose);
			this.Controls.Add(this.ButtonApply);
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.TB);
			this.Name = "Preferences";
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.panelMain.ResumeLayout(false);
			this.panelRegionalInfo.ResumeLayout(false);
			this.panelRegionalInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFlag)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private REX.Controls.Forms.REXPanel panelMain;
		private System.Windows.Forms.Button ButtonClose;
		private System.Windows.Forms.Button ButtonApply;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButtonOpen;
		private System.Windows.Forms.ToolStripButton toolStripButtonSave;
		private System.Windows.Forms.ToolStripButton toolStripButtonOpenDefaults;
		private System.Windows.Forms.ToolStripButton toolStripButtonSaveDefaults;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		protected REX.Controls.Forms.CREXToolbox.Toolbox TB;
		private System.Windows.Forms.Label labelRegion;
		private REX.Controls.Forms.REXPictureBox pictureBoxFlag;
		private REX.Controls.Forms.REXPanel panelTab;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolStripButtonBuildIn;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolStripButtonHelp;
		private System.Windows.Forms.Panel panelRegionalInfo;
	}
}
