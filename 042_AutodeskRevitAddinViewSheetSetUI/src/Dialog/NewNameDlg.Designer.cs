using System.ComponentModel;
using System.Windows.Forms;

namespace Autodesk.Revit.Addin.ViewSheetSetUI.Dialog
{
  partial class NewNameDlg
  {
    private IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(NewNameDlg));
      mTextBoxPrevious = new TextBox();
      mLabelPrevious = new Label();
      mTextBoxName = new TextBox();
      mLabelName = new Label();
      mToolStrip = new ToolStrip();
      mToolStripSeparator = new ToolStripSeparator();
      mButtonCancel = new Button();
      mButtonOK = new Button();
      mToolStrip.SuspendLayout();
      SuspendLayout();
      //
      // mTextBoxPrevious
      //
      resources.ApplyResources(mTextBoxPrevious, "mTextBoxPrevious");
      mTextBoxPrevious.Name = "mTextBoxPrevious";
      mTextBoxPrevious.ReadOnly = true;
      //
      // mLabelPrevious
      //
      resources.ApplyResources(mLabelPrevious, "mLabelPrevious");
      mLabelPrevious.Name = "mLabelPrevious";
      //
      // mTextBoxName
      //
      resources.ApplyResources(mTextBoxName, "mTextBoxName");
      mTextBoxName.Name = "mTextBoxName";
      mTextBoxName.TextChanged += new System.EventHandler(mTextBoxName_TextChanged);
      //
      // mLabelName
      //
      resources.ApplyResources(mLabelName, "mLabelName");
      mLabelName.Name = "mLabelName";
      //
      // mToolStrip
      //
      resources.ApplyResources(mToolStrip, "mToolStrip");
      mToolStrip.GripMargin = new Padding(0);
      mToolStrip.GripStyle = ToolStripGripStyle.Hidden;
      mToolStrip.Items.AddRange(new ToolStripItem[] { mToolStripSeparator });
      mToolStrip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
      mToolStrip.Name = "mToolStrip";
      mToolStrip.RenderMode = ToolStripRenderMode.System;
      //
      // mToolStripSeparator
      //
      mToolStripSeparator.Name = "mToolStripSeparator";
      resources.ApplyResources(mToolStripSeparator, "mToolStripSeparator");
      //
      // mButtonCancel
      //
      mButtonCancel.DialogResult = DialogResult.Cancel;
      resources.ApplyResources(mButtonCancel, "mButtonCancel");
      mButtonCancel.Name = "mButtonCancel";
      mButtonCancel.UseVisualStyleBackColor = true;
      mButtonCancel.Click += new System.EventHandler(mButtonCancel_Click);
      //
      // mButtonOK
      //
      resources.ApplyResources(mButtonOK, "mButtonOK");
      mButtonOK.Name = "mButtonOK";
      mButtonOK.UseVisualStyleBackColor = true;
      mButtonOK.Click += new System.EventHandler(mButtonOK_Click_1);
      //
      // NewNameDlg
      //
      AcceptButton = mButtonOK;
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = mButtonCancel;
      Controls.Add(mButtonCancel);
      Controls.Add(mButtonOK);
      Controls.Add(mToolStrip);
      Controls.Add(mTextBoxPrevious);
      Controls.Add(mLabelPrevious);
      Controls.Add(mTextBoxName);
      Controls.Add(mLabelName);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "NewNameDlg";
      ShowIcon = false;
      ShowInTaskbar = false;
      FormClosing += new FormClosingEventHandler(NewNameDlg_FormClosing);
      Load += new System.EventHandler(NewNameDlg_Load);
      mToolStrip.ResumeLayout(false);
      mToolStrip.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }

    private TextBox mTextBoxPrevious;
    private Label mLabelPrevious;
    private TextBox mTextBoxName;
    private Label mLabelName;
    private ToolStrip mToolStrip;
    private ToolStripSeparator mToolStripSeparator;
    private Button mButtonCancel;
    private Button mButtonOK;
  }
}
