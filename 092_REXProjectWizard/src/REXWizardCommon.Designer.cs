using REX.Controls.Forms;
using REX.ProjectWizard.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace REX.ProjectWizard
{
    partial class REXWizardCommon : IREXWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Show this controls as a REXWizardForm
        /// </summary>
        /// <returns></returns>
        DialogResult IREXWizard.ShowDialog()
        {
            return ShowDialog();
        }

        /// <summary>
        /// Set or get the dialogresult
        /// </summary>
        DialogResult IREXWizard.DialogResult
        {
            get
            {
                return DialogResult;
            }
            set
            {
                DialogResult = value;
            }
        }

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(REXWizardCommon));
            this.buttonGenerate = new System.Windows.Forms.Button();
            this.textBoxDsc = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textBoxFullDsc = new System.Windows.Forms.TextBox();
            this.comboBoxCategory = new System.Windows.Forms.ComboBox();
            this.labelCat = new System.Windows.Forms.Label();
            this.labelCatId = new System.Windows.Forms.Label();
            this.textBoxCategoryId = new System.Windows.Forms.TextBox();
            this.checkBoxSetup = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxMenu = new System.Windows.Forms.CheckBox();
            this.checkBoxToolMenu = new System.Windows.Forms.CheckBox();
            this.checkBoxToolbar = new System.Windows.Forms.CheckBox();
            this.checkBoxStatus = new System.Windows.Forms.CheckBox();
            this.groupBoxUI = new System.Windows.Forms.GroupBox();
            this.checkBoxAutoSize = new System.Windows.Forms.CheckBox();
            this.checkBoxSizable = new System.Windows.Forms.CheckBox();
            this.rexImageComboBoxLayouts = new REX.Controls.Forms.REXImageComboBox();
            this.checkBoxUI = new System.Windows.Forms.CheckBox();
            this.groupBoxUIInt = new System.Windows.Forms.GroupBox();
            this.radioButtonCategory = new System.Windows.Forms.RadioButton();
            this.radioButtonPushButton = new System.Windows.Forms.RadioButton();
            this.checkBoxExteInt = new System.Windows.Forms.CheckBox();
            this.checkBoxRAC = new System.Windows.Forms.CheckBox();
            this.checkBoxRST = new System.Windows.Forms.CheckBox();
            this.checkBoxMEP = new System.Windows.Forms.CheckBox();
            this.groupBoxRevitInt = new System.Windows.Forms.GroupBox();
            this.checkBoxExchange = new System.Windows.Forms.CheckBox();
            this.labelVersionUsed = new System.Windows.Forms.Label();
            this.radioButtonVRelease = new System.Windows.Forms.RadioButton();
            this.radioButtonVDebug = new System.Windows.Forms.RadioButton();
            this.textBoxVendorDescription = new System.Windows.Forms.TextBox();
            this.checkBoxCopyAddin = new System.Windows.Forms.CheckBox();
            this.labelVendorDescription = new System.Windows.Forms.Label();
            this.textBoxVendorId = new System.Windows.Forms.TextBox();
            this.labelVendorId = new System.Windows.Forms.Label();
            this.checkBoxLoc = new System.Windows.Forms.CheckBox();
            this.groupBoxAdditional = new System.Windows.Forms.GroupBox();
            this.checkBoxStartProject = new System.Windows.Forms.CheckBox();
            this.panelAdvanced = new System.Windows.Forms.Panel();
            this.linkLabelAdvanced = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBoxUI.SuspendLayout();
            this.groupBoxUIInt.SuspendLayout();
            this.groupBoxRevitInt.SuspendLayout();
            this.groupBoxAdditional.SuspendLayout();
            this.panelAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonGenerate
            // 
            this.buttonGenerate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonGenerate.BackColor = System.Drawing.SystemColors.Control;
            this.buttonGenerate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonGenerate.Location = new System.Drawing.Point(618, 527);
            this.buttonGenerate.Name = "buttonGenerate";
            this.buttonGenerate.Size = new System.Drawing.Size(75, 23);
            this.buttonGenerate.TabIndex = 11;
            this.buttonGenerate.Text = "Generate";
            this.buttonGenerate.UseVisualStyleBackColor = false;
            this.buttonGenerate.Click += new System.EventHandler(this.buttonGenerate_Click);
            // 
            // textBoxDsc
            // 
            this.textBoxDsc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDsc.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxDsc.Location = new System.Drawing.Point(134, 12);
            this.textBoxDsc.Name = "textBoxDsc";
            this.textBoxDsc.Size = new System.Drawing.Size(216, 20);
            this.textBoxDsc.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(12, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Name:";
            // 
            // labelDescription
            // 
            this.labelDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelDescription.Location = new System.Drawing.Point(13, 38);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(104, 33);
            this.labelDescription.TabIndex = 2;
            this.labelDescription.Text = "Description (Tooltip):";
            // 
            // textBoxFullDsc
            // 
            this.textBoxFullDsc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFullDsc.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxFullDsc.Location = new System.Drawing.Point(134, 38);
            this.textBoxFullDsc.Multiline = true;
            this.textBoxFullDsc.Name = "textBoxFullDsc";
            this.textBoxFullDsc.Size = new System.Drawing.Size(216, 86);
            this.textBoxFullDsc.TabIndex = 3;
            // 
            // comboBoxCategory
            // 
            this.comboBoxCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCategory.FormattingEnabled = true;
            this.comboBoxCategory.Location = new System.Drawing.Point(115, 60);
            this.comboBoxCategory.Name = "comboBoxCategory";
            this.comboBoxCategory.Size = new System.Drawing.Size(213, 21);
            this.comboBoxCategory.TabIndex = 3;
            this.comboBoxCategory.SelectedIndexChanged += new System.EventHandler(this.comboBoxCategory_SelectedIndexChanged);
            this.comboBoxCategory.TextUpdate += new System.EventHandler(this.comboBoxCategory_TextUpdate);
            // 
            // labelCat
            // 
            this.labelCat.AutoSize = true;
            this.labelCat.Location = new System.Drawing.Point(39, 63);
            this.labelCat.Name = "labelCat";
            this.labelCat.Size = new System.Drawing.Size(52, 13);
            this.labelCat.TabIndex = 2;
            this.labelCat.Text = "Category:";
            // 
            // labelCatId
            // 
            this.labelCatId.AutoSize = true;
            this.labelCatId.Location = new System.Drawing.Point(4, 542);
            this.labelCatId.Name = "labelCatId";
            this.labelCatId.Size = new System.Drawing.Size(64, 13);
            this.labelCatId.TabIndex = 9;
            this.labelCatId.Text = "Category Id:";
            this.labelCatId.Visible = false;
            // 
            // textBoxCategoryId
            // 
            this.textBoxCategoryId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCategoryId.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxCategoryId.Location = new System.Drawing.Point(80, 539);
            this.textBoxCategoryId.Name = "textBoxCategoryId";
            this.textBoxCategoryId.Size = new System.Drawing.Size(213, 20);
            this.textBoxCategoryId.TabIndex = 10;
            this.textBoxCategoryId.Visible = false;
            this.textBoxCategoryId.TextChanged += new System.EventHandler(this.textBoxCategoryId_TextChanged);
            // 
            // checkBoxSetup
            // 
            this.checkBoxSetup.AutoSize = true;
            this.checkBoxSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxSetup.Location = new System.Drawing.Point(13, 76);
            this.checkBoxSetup.Name = "checkBoxSetup";
            this.checkBoxSetup.Size = new System.Drawing.Size(183, 17);
            this.checkBoxSetup.TabIndex = 1;
            this.checkBoxSetup.Text = "Add installation project to solution";
            this.checkBoxSetup.UseVisualStyleBackColor = true;
            this.checkBoxSetup.Visible = false;
            this.checkBoxSetup.CheckedChanged += new System.EventHandler(this.checkBoxSetup_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Layout:";
            // 
            // checkBoxMenu
            // 
            this.checkBoxMenu.AutoSize = true;
            this.checkBoxMenu.Location = new System.Drawing.Point(14, 282);
            this.checkBoxMenu.Name = "checkBoxMenu";
            this.checkBoxMenu.Size = new System.Drawing.Size(53, 17);
            this.checkBoxMenu.TabIndex = 4;
            this.checkBoxMenu.Text = "Menu";
            this.checkBoxMenu.UseVisualStyleBackColor = true;
            // 
            // checkBoxToolMenu
            // 
            this.checkBoxToolMenu.AutoSize = true;
            this.checkBoxToolMenu.Location = new System.Drawing.Point(14, 236);
            this.checkBoxToolMenu.Name = "checkBoxToolMenu";
            this.checkBoxToolMenu.Size = new System.Drawing.Size(106, 17);
            this.checkBoxToolMenu.TabIndex = 2;
            this.checkBoxToolMenu.Text = "Menu as Toolbar";
            this.checkBoxToolMenu.UseVisualStyleBackColor = true;
            // 
            // checkBoxToolbar
            // 
            this.checkBoxToolbar.AutoSize = true;
            this.checkBoxToolbar.Location = new System.Drawing.Point(14, 259);
            this.checkBoxToolbar.Name = "checkBoxToolbar";
            this.checkBoxToolbar.Size = new System.Drawing.Size(62, 17);
            this.checkBoxToolbar.TabIndex = 3;
            this.checkBoxToolbar.Text = "Toolbar";
            this.checkBoxToolbar.UseVisualStyleBackColor = true;
            // 
            // checkBoxStatus
            // 
            this.checkBoxStatus.AutoSize = true;
            this.checkBoxStatus.Location = new System.Drawing.Point(14, 305);
            this.checkBoxStatus.Name = "checkBoxStatus";
            this.checkBoxStatus.Size = new System.Drawing.Size(74, 17);
            this.checkBoxStatus.TabIndex = 5;
            this.checkBoxStatus.Text = "Status bar";
            this.checkBoxStatus.UseVisualStyleBackColor = true;
            // 
            // groupBoxUI
            // 
            this.groupBoxUI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxUI.Controls.Add(this.checkBoxStatus);
            this.groupBoxUI.Controls.Add(this.checkBoxToolbar);
            this.groupBoxUI.Controls.Add(this.checkBoxToolMenu);
            this.groupBoxUI.Controls.Add(this.checkBoxAutoSize);
            this.groupBoxUI.Controls.Add(this.checkBoxSizable);
            this.groupBoxUI.Controls.Add(this.checkBoxMenu);
            this.groupBoxUI.Controls.Add(this.rexImageComboBoxLayouts);
            this.groupBoxUI.Controls.Add(this.label1);
            this.groupBoxUI.Location = new System.Drawing.Point(356, 22);
            this.groupBoxUI.Name = "groupBoxUI";
            this.groupBoxUI.Size = new System.Drawing.Size(339, 352);
            this.groupBoxUI.TabIndex = 6;
            this.groupBoxUI.TabStop = false;
            // 
            // checkBoxAutoSize
            // 
            this.checkBoxAutoSize.AutoSize = true;
            this.checkBoxAutoSize.Location = new System.Drawing.Point(145, 328);
            this.checkBoxAutoSize.Name = "checkBoxAutoSize";
            this.checkBoxAutoSize.Size = new System.Drawing.Size(176, 17);
            this.checkBoxAutoSize.TabIndex = 7;
            this.checkBoxAutoSize.Text = "Fit main window to user controls";
            this.checkBoxAutoSize.UseVisualStyleBackColor = true;
            // 
            // checkBoxSizable
            // 
            this.checkBoxSizable.AutoSize = true;
            this.checkBoxSizable.Location = new System.Drawing.Point(14, 328);
            this.checkBoxSizable.Name = "checkBoxSizable";
            this.checkBoxSizable.Size = new System.Drawing.Size(123, 17);
            this.checkBoxSizable.TabIndex = 6;
            this.checkBoxSizable.Text = "Main window sizable";
            this.checkBoxSizable.UseVisualStyleBackColor = true;
            // 
            // rexImageComboBoxLayouts
            // 
            this.rexImageComboBoxLayouts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.rexImageComboBoxLayouts.DropDownHeight = 300;
            this.rexImageComboBoxLayouts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rexImageComboBoxLayouts.DropDownWidth = 57;
            this.rexImageComboBoxLayouts.FormattingEnabled = true;
            this.rexImageComboBoxLayouts.IntegralHeight = false;
            this.rexImageComboBoxLayouts.ItemHeight = 180;
            this.rexImageComboBoxLayouts.Location = new System.Drawing.Point(11, 31);
            this.rexImageComboBoxLayouts.Name = "rexImageComboBoxLayouts";
            this.rexImageComboBoxLayouts.Size = new System.Drawing.Size(317, 186);
            this.rexImageComboBoxLayouts.TabIndex = 1;
            // 
            // checkBoxUI
            // 
            this.checkBoxUI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxUI.AutoSize = true;
            this.checkBoxUI.Location = new System.Drawing.Point(356, 11);
            this.checkBoxUI.Name = "checkBoxUI";
            this.checkBoxUI.Size = new System.Drawing.Size(92, 17);
            this.checkBoxUI.TabIndex = 5;
            this.checkBoxUI.Text = "User interface";
            this.checkBoxUI.UseVisualStyleBackColor = true;
            this.checkBoxUI.CheckedChanged += new System.EventHandler(this.checkBoxUI_CheckedChanged);
            // 
            // groupBoxUIInt
            // 
            this.groupBoxUIInt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxUIInt.Controls.Add(this.radioButtonCategory);
            this.groupBoxUIInt.Controls.Add(this.radioButtonPushButton);
            this.groupBoxUIInt.Controls.Add(this.comboBoxCategory);
            this.groupBoxUIInt.Controls.Add(this.labelCat);
            this.groupBoxUIInt.Location = new System.Drawing.Point(15, 36);
            this.groupBoxUIInt.Name = "groupBoxUIInt";
            this.groupBoxUIInt.Size = new System.Drawing.Size(335, 89);
            this.groupBoxUIInt.TabIndex = 1;
            this.groupBoxUIInt.TabStop = false;
            // 
            // radioButtonCategory
            // 
            this.radioButtonCategory.AutoSize = true;
            this.radioButtonCategory.Location = new System.Drawing.Point(18, 33);
            this.radioButtonCategory.Name = "radioButtonCategory";
            this.radioButtonCategory.Size = new System.Drawing.Size(240, 17);
            this.radioButtonCategory.TabIndex = 1;
            this.radioButtonCategory.Text = "Display as item in pulldown button of category";
            this.radioButtonCategory.UseVisualStyleBackColor = true;
            this.radioButtonCategory.CheckedChanged += new System.EventHandler(this.radioButtonCategory_CheckedChanged);
            // 
            // radioButtonPushButton
            // 
            this.radioButtonPushButton.AutoSize = true;
            this.radioButtonPushButton.Checked = true;
            this.radioButtonPushButton.Location = new System.Drawing.Point(18, 10);
            this.radioButtonPushButton.Name = "radioButtonPushButton";
            this.radioButtonPushButton.Size = new System.Drawing.Size(132, 17);
            this.radioButtonPushButton.TabIndex = 0;
            this.radioButtonPushButton.TabStop = true;
            this.radioButtonPushButton.Text = "Display as push button";
            this.radioButtonPushButton.UseVisualStyleBackColor = true;
            this.radioButtonPushButton.CheckedChanged += new System.EventHandler(this.radioButtonPushButton_CheckedChanged);
            // 
            // checkBoxExteInt
            // 
            this.checkBoxExteInt.AutoSize = true;
            this.checkBoxExteInt.Location = new System.Drawing.Point(15, 13);
            this.checkBoxExteInt.Name = "checkBoxExteInt";
            this.checkBoxExteInt.Size = new System.Drawing.Size(129, 17);
            this.checkBoxExteInt.TabIndex = 0;
            this.checkBoxExteInt.Text = "Extensions integration";
            this.checkBoxExteInt.UseVisualStyleBackColor = true;
            this.checkBoxExteInt.CheckedChanged += new System.EventHandler(this.checkBoxExteInt_CheckedChanged);
            // 
            // checkBoxRAC
            // 
            this.checkBoxRAC.AutoSize = true;
            this.checkBoxRAC.Location = new System.Drawing.Point(19, 22);
            this.checkBoxRAC.Name = "checkBoxRAC";
            this.checkBoxRAC.Size = new System.Drawing.Size(111, 17);
            this.checkBoxRAC.TabIndex = 0;
            this.checkBoxRAC.Text = "Revit Architecture";
            this.checkBoxRAC.UseVisualStyleBackColor = true;
            // 
            // checkBoxRST
            // 
            this.checkBoxRST.AutoSize = true;
            this.checkBoxRST.Location = new System.Drawing.Point(19, 45);
            this.checkBoxRST.Name = "checkBoxRST";
            this.checkBoxRST.Size = new System.Drawing.Size(133, 17);
            this.checkBoxRST.TabIndex = 1;
            this.checkBoxRST.Text = "Revit Structure / Revit";
            this.checkBoxRST.UseVisualStyleBackColor = true;
            // 
            // checkBoxMEP
            // 
            this.checkBoxMEP.AutoSize = true;
            this.checkBoxMEP.Location = new System.Drawing.Point(19, 68);
            this.checkBoxMEP.Name = "checkBoxMEP";
            this.checkBoxMEP.Size = new System.Drawing.Size(77, 17);
            this.checkBoxMEP.TabIndex = 2;
            this.checkBoxMEP.Text = "Revit MEP";
            this.checkBoxMEP.UseVisualStyleBackColor = true;
            // 
            // groupBoxRevitInt
            // 
            this.groupBoxRevitInt.Controls.Add(this.checkBoxExchange);
            this.groupBoxRevitInt.Controls.Add(this.labelVersionUsed);
            this.groupBoxRevitInt.Controls.Add(this.radioButtonVRelease);
            this.groupBoxRevitInt.Controls.Add(this.radioButtonVDebug);
            this.groupBoxRevitInt.Controls.Add(this.checkBoxMEP);
            this.groupBoxRevitInt.Controls.Add(this.checkBoxRST);
            this.groupBoxRevitInt.Controls.Add(this.checkBoxRAC);
            this.groupBoxRevitInt.Controls.Add(this.textBoxVendorDescription);
            this.groupBoxRevitInt.Controls.Add(this.checkBoxCopyAddin);
            this.groupBoxRevitInt.Controls.Add(this.labelVendorDescription);
            this.groupBoxRevitInt.Controls.Add(this.textBoxVendorId);
            this.groupBoxRevitInt.Controls.Add(this.labelVendorId);
            this.groupBoxRevitInt.Location = new System.Drawing.Point(16, 132);
            this.groupBoxRevitInt.Name = "groupBoxRevitInt";
            this.groupBoxRevitInt.Size = new System.Drawing.Size(335, 242);
            this.groupBoxRevitInt.TabIndex = 4;
            this.groupBoxRevitInt.TabStop = false;
            this.groupBoxRevitInt.Text = "Revit integration (Addin)";
            // 
            // checkBoxExchange
            // 
            this.checkBoxExchange.AutoSize = true;
            this.checkBoxExchange.Location = new System.Drawing.Point(200, 22);
            this.checkBoxExchange.Name = "checkBoxExchange";
            this.checkBoxExchange.Size = new System.Drawing.Size(129, 17);
            this.checkBoxExchange.TabIndex = 11;
            this.checkBoxExchange.Text = "Support for Exchange";
            this.checkBoxExchange.UseVisualStyleBackColor = true;
            this.checkBoxExchange.CheckedChanged += new System.EventHandler(this.checkBoxAppStore_CheckedChanged);
            // 
            // labelVersionUsed
            // 
            this.labelVersionUsed.AutoSize = true;
            this.labelVersionUsed.Location = new System.Drawing.Point(16, 176);
            this.labelVersionUsed.Name = "labelVersionUsed";
            this.labelVersionUsed.Size = new System.Drawing.Size(127, 13);
            this.labelVersionUsed.TabIndex = 8;
            this.labelVersionUsed.Text = "Version used in addin file:";
            // 
            // radioButtonVRelease
            // 
            this.radioButtonVRelease.AutoSize = true;
            this.radioButtonVRelease.Location = new System.Drawing.Point(42, 219);
            this.radioButtonVRelease.Name = "radioButtonVRelease";
            this.radioButtonVRelease.Size = new System.Drawing.Size(64, 17);
            this.radioButtonVRelease.TabIndex = 10;
            this.radioButtonVRelease.Text = "Release";
            this.radioButtonVRelease.UseVisualStyleBackColor = true;
            // 
            // radioButtonVDebug
            // 
            this.radioButtonVDebug.AutoSize = true;
            this.radioButtonVDebug.Checked = true;
            this.radioButtonVDebug.Location = new System.Drawing.Point(42, 196);
            this.radioButtonVDebug.Name = "radioButtonVDebug";
            this.radioButtonVDebug.Size = new System.Drawing.Size(57, 17);
            this.radioButtonVDebug.TabIndex = 9;
            this.radioButtonVDebug.TabStop = true;
            this.radioButtonVDebug.Text = "Debug";
            this.radioButtonVDebug.UseVisualStyleBackColor = true;
            // 
            // textBoxVendorDescription
            // 
            this.textBoxVendorDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxVendorDescription.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxVendorDescription.Location = new System.Drawing.Point(118, 118);
            this.textBoxVendorDescription.Name = "textBoxVendorDescription";
            this.textBoxVendorDescription.Size = new System.Drawing.Size(207, 20);
            this.textBoxVendorDescription.TabIndex = 6;
            // 
            // checkBoxCopyAddin
            // 
            this.checkBoxCopyAddin.AutoSize = true;
            this.checkBoxCopyAddin.Location = new System.Drawing.Point(19, 149);
            this.checkBoxCopyAddin.Name = "checkBoxCopyAddin";
            this.checkBoxCopyAddin.Size = new System.Drawing.Size(170, 17);
            this.checkBoxCopyAddin.TabIndex = 7;
            this.checkBoxCopyAddin.Text = "Copy addin file to addins folder";
            this.checkBoxCopyAddin.UseVisualStyleBackColor = true;
            // 
            // labelVendorDescription
            // 
            this.labelVendorDescription.AutoSize = true;
            this.labelVendorDescription.Location = new System.Drawing.Point(16, 125);
            this.labelVendorDescription.Name = "labelVendorDescription";
            this.labelVendorDescription.Size = new System.Drawing.Size(100, 13);
            this.labelVendorDescription.TabIndex = 5;
            this.labelVendorDescription.Text = "Vendor Description:";
            // 
            // textBoxVendorId
            // 
            this.textBoxVendorId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxVendorId.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxVendorId.Location = new System.Drawing.Point(118, 92);
            this.textBoxVendorId.Name = "textBoxVendorId";
            this.textBoxVendorId.Size = new System.Drawing.Size(207, 20);
            this.textBoxVendorId.TabIndex = 4;
            // 
            // labelVendorId
            // 
            this.labelVendorId.AutoSize = true;
            this.labelVendorId.Location = new System.Drawing.Point(16, 99);
            this.labelVendorId.Name = "labelVendorId";
            this.labelVendorId.Size = new System.Drawing.Size(56, 13);
            this.labelVendorId.TabIndex = 3;
            this.labelVendorId.Text = "Vendor Id:";
            // 
            // checkBoxLoc
            // 
            this.checkBoxLoc.AutoSize = true;
            this.checkBoxLoc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxLoc.Location = new System.Drawing.Point(13, 21);
            this.checkBoxLoc.Name = "checkBoxLoc";
            this.checkBoxLoc.Size = new System.Drawing.Size(79, 17);
            this.checkBoxLoc.TabIndex = 0;
            this.checkBoxLoc.Text = "Localizable";
            this.checkBoxLoc.UseVisualStyleBackColor = true;
            // 
            // groupBoxAdditional
            // 
            this.groupBoxAdditional.Controls.Add(this.checkBoxLoc);
            this.groupBoxAdditional.Controls.Add(this.checkBoxStartProject);
            this.groupBoxAdditional.Controls.Add(this.checkBoxSetup);
            this.groupBoxAdditional.Location = new System.Drawing.Point(356, 3);
            this.groupBoxAdditional.Name = "groupBoxAdditional";
            this.groupBoxAdditional.Size = new System.Drawing.Size(340, 122);
            this.groupBoxAdditional.TabIndex = 2;
            this.groupBoxAdditional.TabStop = false;
            this.groupBoxAdditional.Text = "Additional options";
            // 
            // checkBoxStartProject
            // 
            this.checkBoxStartProject.AutoSize = true;
            this.checkBoxStartProject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxStartProject.Location = new System.Drawing.Point(13, 99);
            this.checkBoxStartProject.Name = "checkBoxStartProject";
            this.checkBoxStartProject.Size = new System.Drawing.Size(154, 17);
            this.checkBoxStartProject.TabIndex = 2;
            this.checkBoxStartProject.Text = "Add start project to solution";
            this.checkBoxStartProject.UseVisualStyleBackColor = true;
            this.checkBoxStartProject.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // panelAdvanced
            // 
            this.panelAdvanced.Controls.Add(this.groupBoxAdditional);
            this.panelAdvanced.Controls.Add(this.checkBoxExteInt);
            this.panelAdvanced.Controls.Add(this.groupBoxUIInt);
            this.panelAdvanced.Location = new System.Drawing.Point(1, 393);
            this.panelAdvanced.Name = "panelAdvanced";
            this.panelAdvanced.Size = new System.Drawing.Size(702, 132);
            this.panelAdvanced.TabIndex = 8;
            // 
            // linkLabelAdvanced
            // 
            this.linkLabelAdvanced.AutoSize = true;
            this.linkLabelAdvanced.Location = new System.Drawing.Point(9, 377);
            this.linkLabelAdvanced.Name = "linkLabelAdvanced";
            this.linkLabelAdvanced.Size = new System.Drawing.Size(107, 13);
            this.linkLabelAdvanced.TabIndex = 5;
            this.linkLabelAdvanced.TabStop = true;
            this.linkLabelAdvanced.Text = "Advanced settings ...";
            this.linkLabelAdvanced.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAdvanced_LinkClicked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::REX.ProjectWizard.Properties.Resources.REX;
            this.pictureBox1.Location = new System.Drawing.Point(16, 53);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(63, 73);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // REXWizardCommon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(705, 562);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.linkLabelAdvanced);
            this.Controls.Add(this.panelAdvanced);
            this.Controls.Add(this.textBoxCategoryId);
            this.Controls.Add(this.labelCatId);
            this.Controls.Add(this.groupBoxRevitInt);
            this.Controls.Add(this.checkBoxUI);
            this.Controls.Add(this.groupBoxUI);
            this.Controls.Add(this.textBoxFullDsc);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.textBoxDsc);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonGenerate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(658, 432);
            this.Name = "REXWizardCommon";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "%context% Extension %version%";
            this.groupBoxUI.ResumeLayout(false);
            this.groupBoxUI.PerformLayout();
            this.groupBoxUIInt.ResumeLayout(false);
            this.groupBoxUIInt.PerformLayout();
            this.groupBoxRevitInt.ResumeLayout(false);
            this.groupBoxRevitInt.PerformLayout();
            this.groupBoxAdditional.ResumeLayout(false);
            this.groupBoxAdditional.PerformLayout();
            this.panelAdvanced.ResumeLayout(false);
            this.panelAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonGenerate;
        private System.Windows.Forms.TextBox textBoxDsc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox textBoxFullDsc;
        private System.Windows.Forms.ComboBox comboBoxCategory;
        private System.Windows.Forms.Label labelCat;
        private System.Windows.Forms.Label labelCatId;
        private System.Windows.Forms.TextBox textBoxCategoryId;
        private System.Windows.Forms.CheckBox checkBoxSetup;
        private REXImageComboBox rexImageComboBoxLayouts;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxMenu;
        private System.Windows.Forms.CheckBox checkBoxToolMenu;
        private System.Windows.Forms.CheckBox checkBoxToolbar;
        private System.Windows.Forms.CheckBox checkBoxStatus;
        private System.Windows.Forms.GroupBox groupBoxUI;
        private System.Windows.Forms.CheckBox checkBoxUI;
        private System.Windows.Forms.GroupBox groupBoxUIInt;
        private System.Windows.Forms.RadioButton radioButtonCategory;
        private System.Windows.Forms.RadioButton radioButtonPushButton;
        private System.Windows.Forms.CheckBox checkBoxExteInt;
        private System.Windows.Forms.CheckBox checkBoxRAC;
        private System.Windows.Forms.CheckBox checkBoxRST;
        private System.Windows.Forms.CheckBox checkBoxMEP;
        private System.Windows.Forms.GroupBox groupBoxRevitInt;
        private System.Windows.Forms.CheckBox checkBoxLoc;
        private System.Windows.Forms.GroupBox groupBoxAdditional;
        private System.Windows.Forms.CheckBox checkBoxStartProject;
        private System.Windows.Forms.TextBox textBoxVendorDescription;
        private System.Windows.Forms.Label labelVendorDescription;
        private System.Windows.Forms.TextBox textBoxVendorId;
        private System.Windows.Forms.Label labelVendorId;
        private System.Windows.Forms.Panel panelAdvanced;
        private System.Windows.Forms.LinkLabel linkLabelAdvanced;
        private System.Windows.Forms.CheckBox checkBoxSizable;
        private System.Windows.Forms.CheckBox checkBoxAutoSize;
        private System.Windows.Forms.CheckBox checkBoxCopyAddin;
        private PictureBox pictureBox1;
        private Label labelVersionUsed;
        private RadioButton radioButtonVRelease;
        private RadioButton radioButtonVDebug;
        private CheckBox checkBoxExchange;
    }
}
