/*
 * Modal dialog that asks which levels' spaces to rename and whether to write the associated room's
 * name, its number, or both onto them. The Document constructor collects each level that hosts a
 * located space, sorted by elevation. Load then lists those levels and preselects all of them. The
 * level radio buttons and the list selection keep m_levelName in step with the current choice and
 * add to the radio caption how many spaces it covers, while the naming radio buttons swap the
 * example labels. The caller reads LevelNames and Choice after ShowDialog returns OK.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Collections.Generic;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace SpaceNaming
{
    /// <summary>
    /// For user's level choose.
    /// </summary>
    public class ChoseLev : System.Windows.Forms.Form
    {

        /// <summary>
        /// Set only by the Document constructor; every space and level query in this form reads it.
        /// </summary>
        private Autodesk.Revit.DB.Document m_doc;
        /// <summary>
        /// Naming mode: 1 is name and number, 2 is name only, 3 is number only, 0 is none. Choice
        /// recomputes it from the radio buttons and closeDlg sets it to 0.
        /// </summary>
        private int m_choice;

        //store level.
        private List<string> m_levelName = new List<string>();
        /// <summary>
        /// Distinct levels hosting at least one located space, in ascending elevation. getLevel
        /// fills it once, and it is reused to rebuild the list and the all-levels name set.
        /// </summary>
        private List<Level> m_level = new List<Level>();

        /// <summary>
        /// Radio captions as the designer set them, kept so that each refresh appends a fresh space
        /// count to the base text instead of to the previous count.
        /// </summary>
        private string m_allLevels;
        private string m_specificLevels;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radNumber;
        private System.Windows.Forms.RadioButton radNam;
        private System.Windows.Forms.RadioButton radNamAndNum;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListBox listLev;
        private System.Windows.Forms.RadioButton radSpecLevel;
        private System.Windows.Forms.RadioButton radAllLevel;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.LinkLabel helpLinkLabel;

        /// <summary>
        /// Builds the controls without a document, so m_level stays empty and no levels are listed.
        /// </summary>
        public ChoseLev()
        {
            InitializeComponent();
            // Make Escape key input legal.
            IsInputKey(Keys.Escape);

            //Refresh
            m_allLevels = radAllLevel.Text;
            m_specificLevels = radSpecLevel.Text;
        }

        /// <summary>
        /// Escape runs the same reset as Cancel before the default key processing. Because closeDlg
        /// empties m_levelName, the caller sees no levels and changes nothing.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                closeDlg();
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Clears the selected level names and the choice, then closes. Closing a modal form with
        /// Close leaves DialogResult at Cancel, so the caller skips the rename.
        /// </summary>
        private void closeDlg()
        {
            // Reset LevelName.
            m_levelName.Clear();
            m_choice = 0;
            Close();
        }

        /// <summary>
        /// Runs when the dialog first shows, with radAllLevel checked by the designer. It fills the
        /// list with each distinct level name in elevation order but leaves the list disabled, and
        /// seeds m_levelName with all the names so that OK with no further input applies to every
        /// level.
        /// </summary>
        private void ChoseLev_Load(object sender, EventArgs e)
        {
            listLev.Items.Clear();
            listLev.Enabled = false;

            //Add all levels in property list.
            foreach (Level level in m_level)
            {
                if (!listLev.Items.Contains(level.Name))
                {
                    listLev.Items.Add(level.Name);
                }
            }

            // Default choice is "All levels".
            foreach (Level level in m_level)
            {
                string name = level.Name;
                if (!m_levelName.Contains(name))
                {
                    m_levelName.Add(name);
                }
            }

            // The caption shows the total of matching spaces; for example, three levels holding 4,
            // 2 and 5 located spaces give 11.
            int count = getSpaceCount(m_levelName);

            // Refresh text "SpaceNumApplyFor".
            radAllLevel.Text = m_allLevels + "  " + string.Format(Properties.Resources.SpaceNumApplyFor, count);
        }

        /// <summary>
        /// The document is stored before getLevel runs because getLevel queries it, and Load later
        /// relies on m_level being filled here.
        /// </summary>
        public ChoseLev(Document doc)
        {
            m_doc = doc;
            InitializeComponent();
            // Make Escape key input legal.
            IsInputKey(Keys.Escape);

            //Store all levels in document.
            getLevel();

            //Refresh.
            m_allLevels = radAllLevel.Text;
            m_specificLevels = radSpecLevel.Text;
        }

        //Define a sorting function.
        private static int CompareByElevation(Level x, Level y)
        {
            // Orders levels by ascending elevation for List.Sort. Comparing 0.0 with 3.5 returns
            // -1, so the lower level sorts first; equal elevations return 0.
            double left = x.Elevation;
            double right = y.Elevation;

            if (left > right)
            {
                return 1;
            }
            else if (left < right)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Names of the levels whose spaces the caller should rename, taken from m_levelName at the
        /// time of reading; empty after Cancel or Escape.
        /// </summary>
        public Collection<string> LevelNames
        {
            get { return new Collection<string>(m_levelName); }
        }

        /// <summary>
        /// Levels are taken from spaces rather than from all levels, so a level with no spaces
        /// never appears. A level is kept only if it resolves and both the level and the space have
        /// a location, which drops unplaced spaces; repeats are skipped before the elevation sort.
        /// </summary>
        private void getLevel()
        {
            FilteredElementCollector collector = new FilteredElementCollector(m_doc);
            Autodesk.Revit.DB.Mechanical.SpaceFilter filter = new Autodesk.Revit.DB.Mechanical.SpaceFilter();
            IList<Element> spaces = collector.WherePasses(filter).ToElements();

            foreach (Element c in spaces)
            {
                Autodesk.Revit.DB.Mechanical.Space space = c as Autodesk.Revit.DB.Mechanical.Space;

                Level level = m_doc.GetElement(space.LevelId) as Level;

                //Prevent importing CAD.
                if (level != null && level.Location != null && space.Location != null)
                {
                    if (!m_level.Contains(level))
                    {
                        m_level.Add(level);
                    }
                }
            }
            m_level.Sort(CompareByElevation);
        }

        /// <summary>
        /// Counts located spaces whose level name appears in m_levelName, which each caller passes
        /// in. It uses the same location test as SpacesData.getSpaces, so the caption matches what
        /// will be renamed.
        /// </summary>
        private int getSpaceCount(List<string> levelname)
        {
            int count = 0;
            FilteredElementCollector collector = new FilteredElementCollector(m_doc);
            Autodesk.Revit.DB.Mechanical.SpaceFilter filter = new Autodesk.Revit.DB.Mechanical.SpaceFilter();
            IList<Element> spaces = collector.WherePasses(filter).ToElements();

            foreach (Element c in spaces)
            {
                Autodesk.Revit.DB.Mechanical.Space space = c as Autodesk.Revit.DB.Mechanical.Space;

                //Prevent importing CAD.
                if (space != null && space.Location != null)
                {
                    string levelName = m_doc.GetElement(space.LevelId).Name;

                    if (m_levelName.Contains(levelName))
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Maps the checked naming radio button to the mode number that SpacesData switches on. If
        /// none is checked, the last stored value is returned, which starts at 0.
        /// </summary>
        public int Choice
        {
            get
            {
                if (radNamAndNum.Checked)
                {
                    m_choice = 1;
                }
                else if (radNam.Checked)
                {
                    m_choice = 2;
                }
                else if (radNumber.Checked)
                {
                    m_choice = 3;
                }
                return m_choice;
            }
        }

        /// <summary>
        /// OK is accepted only with a naming mode. With no mode, a warning asks the user: OK there
        /// closes without setting DialogResult.OK, so nothing is renamed, while Cancel leaves the
        /// dialog open.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            if (Choice == 0)
            {
                if (DialogResult.OK == MessageBox.Show(Properties.Resources.invalidChose, Properties.Resources.warning, MessageBoxButtons.OKCancel))
                {
                    Close();
                }
            }
            else
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Cancel shares the Escape path, so the caller receives no level names.
        /// </summary>
        private void butCancel_Click(object sender, EventArgs e)
        {
            closeDlg();
        }

        #region interface
        /// <summary>
        /// Preview for name-and-number mode. radNam and radNumber below set the same six labels for
        /// their own modes, so the button clicked last decides the preview.
        /// </summary>
        private void radNamAndNum_Click(object sender, EventArgs e)
        {
            if (radNamAndNum.Checked)
            {
                label6.Text = Properties.Resources.Space1;
                label7.Text = Properties.Resources.SpaceNum1;
                label8.Text = Properties.Resources.Space2;
                label9.Text = Properties.Resources.SpaceNum2;
                label10.Text = Properties.Resources.Space3;
                label11.Text = Properties.Resources.SpaceNum3;
            }
        }

        private void radNam_Click(object sender, EventArgs e)
        {
            if (radNam.Checked)
            {
                label6.Text = Properties.Resources.Space1;
                label7.Text = Properties.Resources.SpaceNum4;
                label8.Text = Properties.Resources.Space2;
                label9.Text = Properties.Resources.SpaceNum5;
                label10.Text = Properties.Resources.Space3;
                label11.Text = Properties.Resources.SpaceNum6;
            }
        }

        private void radNumber_Click(object sender, EventArgs e)
        {
            if (radNumber.Checked)
            {
                label6.Text = Properties.Resources.SpaceName;
                label7.Text = Properties.Resources.SpaceNum1;
                label8.Text = Properties.Resources.SpaceName;
                label9.Text = Properties.Resources.SpaceNum2;
                label10.Text = Properties.Resources.SpaceName;
                label11.Text = Properties.Resources.SpaceNum3;
            }
        }

        /// <summary>
        /// Both level radio buttons raise CheckedChanged whenever either is switched, so each
        /// handler acts only for the button becoming checked. Choosing all levels rebuilds
        /// m_levelName from every known level, recounts the spaces, restores the specific-levels
        /// caption and enables OK.
        /// </summary>
        private void radAllLevel_CheckedChanged(object sender, EventArgs e)
        {
            if (radAllLevel.Checked)
            {
                // Clear listLevel's selectedItem.
                listLev.ClearSelected();
                listLev.Enabled = false;
                // The name set is rebuilt only after the selection is cleared, so any
                // selection-change handling raised by ClearSelected cannot leave it emptied.
                m_levelName.Clear();
                foreach (Level level in m_level)
                {
                    string name = level.Name;
                    if (!m_levelName.Contains(name))
                    {
                        m_levelName.Add(name);
                    }
                }

                int count = getSpaceCount(m_levelName);

                // Refresh text "SpaceNumApplyFor".
                radAllLevel.Text = m_allLevels + "  " + string.Format(Properties.Resources.SpaceNumApplyFor, count);
                // Drops any count appended by listLev_SelectedIndexChanged.
                radSpecLevel.Text = m_specificLevels;

                // RadioButton choose something:
                // 1.listViewSelectedCount!=0 -> Show;
                // 2.listViewSelectedCount==0 -> Hide;
                butOk.Enabled = true;
                Update();
            }
        }

        /// <summary>
        /// Choosing specific levels starts with no names and with OK disabled, so the user must
        /// pick at least one level before accepting. The all-levels caption also loses its count.
        /// </summary>
        private void radSpecLevel_CheckedChanged(object sender, EventArgs e)
        {
            if (radSpecLevel.Checked)
            {
                m_levelName.Clear();
                // Clear all data first.
                listLev.Items.Clear();

                // RadioButton choose something:
                // 1.listViewSelectedCount!=0 -> Show;
                // 2.listViewSelectedCount==0 -> Hide;
                listLev.Enabled = true;
                butOk.Enabled = false;

                // Reset text.
                radAllLevel.Text = m_allLevels;
                
                //Add levels.
                foreach (Level level in m_level)
                {
                    // The list is refilled from m_level in elevation order, with no repeated
                    // names.
                    if(radSpecLevel.Checked && !listLev.Items.Contains(level.Name))
                    {
                        listLev.Items.Add(level.Name);
                    }
                }
                Update();
            }
        }

        /// <summary>
        /// With MultiExtended selection, m_levelName is replaced by exactly the selected names on
        /// each change, so deselecting shrinks it too. For example, picking two levels holding 3
        /// and 1 spaces appends a count of 4 to the caption and enables OK; an empty selection
        /// disables OK.
        /// </summary>
        private void listLev_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selectedItems = listLev.SelectedItems;

            m_levelName.Clear();

            //Add levels.
            foreach (object selectl in selectedItems)
            {
                string name = selectl.ToString();
                if (!m_levelName.Contains(name))
                {
                    m_levelName.Add(name);
                }
            }

            int count = getSpaceCount(m_levelName);

            //Refresh text.
            radSpecLevel.Text = m_specificLevels + "  " + string.Format(Properties.Resources.SpaceNumApplyFor, count);

            //If user has chosen level , Press listOk() at last.
            if (selectedItems.Count != 0)
            {
                butOk.Enabled = true;
            }
            else
            {
                butOk.Enabled = false;
            }
            Update();
        }
        #endregion

        #region Help

        private void ChoseLev_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            LaunchHelp();
        }

        private void helpLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LaunchHelp();
        }

        /// <summary>
        /// F1 and the help link both open the same Revit contextual help topic by its context id.
        /// </summary>
        private void LaunchHelp()
        {
            ContextualHelp contextualHelp = new ContextualHelp(ContextualHelpType.ContextId, "HID_MEP_SPACE_NAMING_UTILITY");
            contextualHelp.Launch();
        }

        #endregion Help        

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: text, positions and images come from the form's resources. radNamAndNum
        /// and radAllLevel start checked, which gives Choice 1 and the all-levels state that Load
        /// relies on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChoseLev));
            groupBox1 = new System.Windows.Forms.GroupBox();
            label11 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            radNumber = new System.Windows.Forms.RadioButton();
            radNam = new System.Windows.Forms.RadioButton();
            radNamAndNum = new System.Windows.Forms.RadioButton();
            groupBox2 = new System.Windows.Forms.GroupBox();
            listLev = new System.Windows.Forms.ListBox();
            radSpecLevel = new System.Windows.Forms.RadioButton();
            radAllLevel = new System.Windows.Forms.RadioButton();
            butOk = new System.Windows.Forms.Button();
            butCancel = new System.Windows.Forms.Button();
            helpLinkLabel = new System.Windows.Forms.LinkLabel();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            groupBox2.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Controls.Add(label11);
            groupBox1.Controls.Add(label10);
            groupBox1.Controls.Add(label9);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(pictureBox1);
            groupBox1.Controls.Add(radNumber);
            groupBox1.Controls.Add(radNam);
            groupBox1.Controls.Add(radNamAndNum);
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // label11
            // 
            label11.BackColor = System.Drawing.Color.FromArgb(216, 255, 216);
            resources.ApplyResources(label11, "label11");
            label11.Name = "label11";
            // 
            // label10
            // 
            label10.BackColor = System.Drawing.Color.FromArgb(216, 255, 216);
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // label9
            // 
            label9.BackColor = System.Drawing.Color.FromArgb(216, 255, 216);
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // label8
            // 
            label8.BackColor = System.Drawing.Color.FromArgb(216, 255, 216);
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // label7
            // 
            label7.BackColor = System.Drawing.Color.FromArgb(216, 255, 216);
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // label6
            // 
            label6.BackColor = System.Drawing.Color.FromArgb(216, 255, 216);
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.BackColor = System.Drawing.SystemColors.Control;
            label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.BackColor = System.Drawing.SystemColors.Control;
            label4.Name = "label4";
            // 
            // label3
            // 
            label3.BackColor = System.Drawing.Color.FromArgb(216, 238, 247);
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label2
            // 
            label2.BackColor = System.Drawing.Color.FromArgb(216, 238, 247);
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.Color.FromArgb(216, 238, 247);
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            // 
            // radNumber
            // 
            resources.ApplyResources(radNumber, "radNumber");
            radNumber.Name = "radNumber";
            radNumber.TabStop = true;
            radNumber.UseVisualStyleBackColor = true;
            radNumber.Click += new System.EventHandler(radNumber_Click);
            // 
            // radNam
            // 
            resources.ApplyResources(radNam, "radNam");
            radNam.Name = "radNam";
            radNam.TabStop = true;
            radNam.UseVisualStyleBackColor = true;
            radNam.Click += new System.EventHandler(radNam_Click);
            // 
            // radNamAndNum
            // 
            resources.ApplyResources(radNamAndNum, "radNamAndNum");
            radNamAndNum.Checked = true;
            radNamAndNum.Name = "radNamAndNum";
            radNamAndNum.TabStop = true;
            radNamAndNum.UseVisualStyleBackColor = true;
            radNamAndNum.Click += new System.EventHandler(radNamAndNum_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Controls.Add(listLev);
            groupBox2.Controls.Add(radSpecLevel);
            groupBox2.Controls.Add(radAllLevel);
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // listLev
            // 
            resources.ApplyResources(listLev, "listLev");
            listLev.FormattingEnabled = true;
            listLev.MultiColumn = true;
            listLev.Name = "listLev";
            listLev.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            listLev.SelectedIndexChanged += new System.EventHandler(listLev_SelectedIndexChanged);
            // 
            // radSpecLevel
            // 
            resources.ApplyResources(radSpecLevel, "radSpecLevel");
            radSpecLevel.Name = "radSpecLevel";
            radSpecLevel.TabStop = true;
            radSpecLevel.UseVisualStyleBackColor = true;
            radSpecLevel.CheckedChanged += new System.EventHandler(radSpecLevel_CheckedChanged);
            // 
            // radAllLevel
            // 
            resources.ApplyResources(radAllLevel, "radAllLevel");
            radAllLevel.Checked = true;
            radAllLevel.Name = "radAllLevel";
            radAllLevel.TabStop = true;
            radAllLevel.UseVisualStyleBackColor = true;
            radAllLevel.CheckedChanged += new System.EventHandler(radAllLevel_CheckedChanged);
            // 
            // butOk
            // 
            resources.ApplyResources(butOk, "butOk");
            butOk.Name = "butOk";
            butOk.UseVisualStyleBackColor = true;
            butOk.Click += new System.EventHandler(butOk_Click);
            // 
            // butCancel
            // 
            resources.ApplyResources(butCancel, "butCancel");
            butCancel.Name = "butCancel";
            butCancel.UseVisualStyleBackColor = true;
            butCancel.Click += new System.EventHandler(butCancel_Click);
            // 
            // helpLinkLabel
            // 
            resources.ApplyResources(helpLinkLabel, "helpLinkLabel");
            helpLinkLabel.LinkColor = System.Drawing.Color.FromArgb(0, 102, 204);
            helpLinkLabel.Name = "helpLinkLabel";
            helpLinkLabel.TabStop = true;
            helpLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(helpLinkLabel_LinkClicked);
            // 
            // ChoseLev
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(helpLinkLabel);
            Controls.Add(butCancel);
            Controls.Add(butOk);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ChoseLev";
            ShowIcon = false;
            Load += new System.EventHandler(ChoseLev_Load);
            HelpRequested += new System.Windows.Forms.HelpEventHandler(ChoseLev_HelpRequested);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

    }
}
