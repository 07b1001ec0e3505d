/*
 * A modal dialog that shows modules from an XML structure as a tree and returns the Name of the
 * node the user confirms. Create must run before SelectModule, because SelectModule takes the icon
 * and parent window from the stored Settings. SelectModule returns an empty string when the tree
 * is empty, on cancel, with no selection, or when the chosen node has no item attached.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using REX.Common.Manager;

namespace REX.Manager.Resources.Dialogs {
    public class DModifier : Form {
        Settings settingsRef;

        private IContainer components;
        private Button button1;
        private Button button2;
        private TreeView treeView1;
        private Panel panel1;

        public DModifier() {
            InitializeComponent();
        }

        public void Create(Settings settings) {
            this.settingsRef = settings;
        }

        /// <summary>
        /// The tree is filled from xml.RootNode, with the names first handed to GUILimitedList. If
        /// nothing is added, the dialog is not shown at all.
        /// </summary>
        public string SelectModule(XMLStructure xml, string[] names) {
            treeView1.Nodes.Clear();            
            treeView1.Sorted = true;
            treeView1.ShowRootLines = false;

            GUILimitedList list = new GUILimitedList(treeView1);
            list.SetList(names);
            list.readStructureTree(xml.RootNode);

            if (treeView1.Nodes.Count == 0) return "";

            this.Icon = this.settingsRef.getContextIcon();
            // The selection is taken while the dialog closes: Mono's tree view drops it with its window.
            TreeNode selected = null;
            // A new handler is attached on every call, so reusing the same dialog instance
            // accumulates handlers.
            this.FormClosing += delegate { selected = treeView1.SelectedNode; };
            DialogResult dr = this.ShowDialog(this.settingsRef.getParentWindow());
            if (dr == DialogResult.OK) {
                if (selected != null) {
                    if (selected.Tag != null) {
                        // Only nodes carrying a REXManagerXMLItem in Tag can be returned. Nodes
                        // with a null Tag give an empty string.
                        return ((REXManagerXMLItem)selected.Tag).Name;
                    }
                    return "";
                }
                return "";
            }
            return "";
        }

        private void treeView1_DoubleClick(object sender, EventArgs e) {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The designer gives button1 DialogResult.Cancel, so it is this handler that makes a
        /// click, or Enter through AcceptButton, confirm the dialog with OK.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DModifier));
            this.button1 = new Button();
            this.button2 = new Button();
            this.treeView1 = new TreeView();
            this.panel1 = new Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // button1
            resources.ApplyResources(this.button1, "button1");
            this.button1.DialogResult = DialogResult.Cancel;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // button2
            resources.ApplyResources(this.button2, "button2");
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            // treeView1
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.Name = "treeView1";
            this.treeView1.DoubleClick += new EventHandler(this.treeView1_DoubleClick);
            // panel1
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Name = "panel1";
            // DModifier
            this.AcceptButton = this.button1;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.treeView1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DModifier";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
