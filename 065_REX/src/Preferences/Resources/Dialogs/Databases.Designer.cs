namespace REX.Preferences.Resources.Dialogs {
  partial class Databases {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Databases));
      this.listViewCats = new System.Windows.Forms.ListView();
      this.columnName = new System.Windows.Forms.ColumnHeader();
      this.columnCatName = new System.Windows.Forms.ColumnHeader();
      this.columnCatDescription = new System.Windows.Forms.ColumnHeader();
      this.ButtonClose = new System.Windows.Forms.Button();
      this.ButtonApply = new System.Windows.Forms.Button();
      this.checkBoxUser = new System.Windows.Forms.CheckBox();
      this.buttonAddUserDB = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // listViewCats
      // 
      resources.ApplyResources(this.listViewCats, "listViewCats");
      this.listViewCats.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.listViewCats.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnCatName,
            this.columnCatDescription});
      this.listViewCats.FullRowSelect = true;
      this.listViewCats.HideSelection = false;
      this.listViewCats.Name = "listViewCats";
      this.listViewCats.UseCompatibleStateImageBehavior = false;
      this.listViewCats.View = System.Windows.Forms.View.Details;
      this.listViewCats.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewCats_ItemSelectionChanged);
      // 
      // columnName
      // 
      resources.ApplyResources(this.columnName, "columnName");
      // 
      // columnCatName
      // 
      resources.ApplyResources(this.columnCatName, "columnCatName");
      // 
      // columnCatDescription
      // 
      resources.ApplyResources(this.columnCatDescription, "columnCatDescription");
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
      this.ButtonApply.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.ButtonApply.Name = "ButtonApply";
      this.ButtonApply.UseVisualStyleBackColor = true;
      // 
      // checkBoxUser
      // 
      resources.ApplyResources(this.checkBoxUser, "checkBoxUser");
      this.checkBoxUser.Name = "checkBoxUser";
      this.checkBoxUser.UseVisualStyleBackColor = true;
      this.checkBoxUser.CheckedChanged += new System.EventHandler(this.checkBoxUser_CheckedChanged);
      // 
      // buttonAddUserDB
      // 
      resources.ApplyResources(this.buttonAddUserDB, "buttonAddUserDB");
      this.buttonAddUserDB.BackgroundImage = global::REX.Preferences.Properties.Resources.TOOLBAR_db_add;
      this.buttonAddUserDB.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonAddUserDB.Name = "buttonAddUserDB";
      this.buttonAddUserDB.UseVisualStyleBackColor = true;
      this.buttonAddUserDB.Click += new System.EventHandler(this.buttonAddUserDB_Click);
      // 
      // Databases
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.ButtonClose;
      this.Controls.Add(this.checkBoxUser);
      this.Controls.Add(this.ButtonClose);
      this.Controls.Add(this.buttonAddUserDB);
      this.Controls.Add(this.ButtonApply);
      this.Controls.Add(this.listViewCats);
      this.Name = "Databases";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Databases_FormClosing);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.ListView listViewCats;
    private System.Windows.Forms.ColumnHeader columnName;
    private System.Windows.Forms.ColumnHeader columnCatName;
    private System.Windows.Forms.ColumnHeader columnCatDescription;
    private System.Windows.Forms.Button ButtonClose;
    private System.Windows.Forms.Button ButtonApply;
    private System.Windows.Forms.CheckBox checkBoxUser;
    private System.Windows.Forms.Button buttonAddUserDB;
  }
}
