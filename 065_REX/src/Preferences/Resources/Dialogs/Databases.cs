/*
 * Dialog that lists a catalogue's databases and hands back the ones the user selects.
 * Update(catalogue, remove_dbs) stores its inputs, and the parameterless Update rebuilds the list
 * from them, then selects the first row and refreshes button states. Ticking the user checkbox
 * rebuilds the list. The add button copies a chosen XML file into the user folder and selects the
 * new entry. The shouldClose flag cancels the single closing that the add button's OK dialog
 * result triggers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.REX.Framework;

namespace REX.Preferences.Resources.Dialogs {
	public partial class Databases : Form {
		private REX.Common.Forms.ListViewColumnSorter lvwColumnSorter;
		private REXCatalogue catalogue;
		private List<string> remove_dbs;

		public Databases() {
			InitializeComponent();

			listViewCats.SmallImageList = new System.Windows.Forms.ImageList();
			listViewCats.SmallImageList.Images.Add(Properties.Resources.TOOLBAR_sup);
			listViewCats.SmallImageList.Images.Add(Properties.Resources.TOOLBAR_sdown);
			listViewCats.SmallImageList.Images.Add(Properties.Resources.TOOLBAR_sno);
			// The sorter covers the first three columns, and Sort(0) orders rows by the first
			// column when the dialog opens.
			this.lvwColumnSorter = new REX.Common.Forms.ListViewColumnSorter(this.listViewCats, 0, 1, 2);
			this.lvwColumnSorter.Sort(0);
		}

		public List<REXDatabase> Selected {
			get {
				if (this.listViewCats.SelectedItems.Count > 0) {
					List<REXDatabase> databases = new List<REXDatabase>();
					foreach (ListViewItem lvi in this.listViewCats.SelectedItems) {
						databases.Add((REXDatabase)lvi.Tag);
					}
					return databases;
				}
				// Returns null, not an empty list, when no row is selected.
				return null;
			}
		}

		public bool User {
			get {
				return this.checkBoxUser.Checked;
			}
			// The setter also enables or disables the add button to match the checkbox.
			set {
				this.checkBoxUser.Checked = value;
				this.buttonAddUserDB.Enabled = value;
			}
		}

		public bool UserCheckBox {
			get {
				return this.checkBoxUser.Visible;
			}
			set {
				this.checkBoxUser.Visible = value;
				this.buttonAddUserDB.Visible = value;
			}
		}

		public void Update() {
			if (this.catalogue == null) {
				return;
			}

			// Skips rows named in remove_dbs (compared lowercased), repeats by item key, and user
			// databases while the checkbox is clear.
			this.listViewCats.Items.Clear();
			foreach (REXDatabase dbase in this.catalogue.Databases) {
				bool add = true;
				if (this.remove_dbs != null) {
					if (this.remove_dbs.Contains(dbase.Name.ToLower())) {
						add = false;
					}
				}
				if (this.listViewCats.Items.ContainsKey(dbase.Name.ToLower())) add = false;
				if (!this.User) {
					if (dbase.IsUser) add = false;
				}

				if (add) {
					ListViewItem lvi = PreferencesCatalogues.GetDatabaseLVI(dbase);
					this.listViewCats.Items.Add(lvi);
				}
			}
			if (this.listViewCats.Items.Count > 0) {
				this.listViewCats.Items[0].Selected = true;
			}
			this.EnableButtons();
		}

		public void Update(REXCatalogue catalogue, List<string> remove_dbs) {
			this.catalogue = catalogue;
			this.remove_dbs = remove_dbs;
			this.Update();
		}

		private void EnableButtons() {
			this.ButtonApply.Enabled = this.listViewCats.SelectedItems.Count != 0;
			this.buttonAddUserDB.Enabled = this.checkBoxUser.Checked;
		}

		private bool shouldClose = true;
		private void listViewCats_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e) {
			this.EnableButtons();
		}

		private void checkBoxUser_CheckedChanged(object sender, EventArgs e) {
			this.Update();
		}

		private void buttonAddUserDB_Click(object sender, EventArgs e) {
			using (OpenFileDialog ofd = new OpenFileDialog()) {
				// The add button's DialogResult is OK, so clicking it would close the form; the
				// flag makes FormClosing cancel that close.
				this.shouldClose = false;
				ofd.Filter = "(*.xml)|*.xml";
				ofd.CheckFileExists = true;
				ofd.CheckPathExists = true;
				ofd.InitialDirectory = REXEnvironment.Current.GetDocumentsLocation();
				if (ofd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
					string name = System.IO.Path.GetFileNameWithoutExtension(ofd.FileName);

					// Copy file
					try {
						// File.Copy does not overwrite, so an existing file throws; the empty
						// catch swallows this and the list is still rebuilt.
						System.IO.File.Copy(ofd.FileName,
							System.IO.Path.Combine(this.catalogue.Catalogues.UserFullPath, System.IO.Path.GetFileName(ofd.FileName)));
						RegionalSettings settings = this.catalogue.Catalogues.Settings as RegionalSettings;
						if (settings != null) {
							settings.RefreshUserDataBases();
						}
					} catch { }

					this.Update();

					foreach (ListViewItem lvi in this.listViewCats.Items) {
						// The copied database is matched by its file name without extension,
						// ignoring case.
						if (String.Compare(((REXDatabase)lvi.Tag).Name, name, true) == 0) {
							this.listViewCats.SelectedItems.Clear();
							lvi.Selected = true;
							this.listViewCats.EnsureVisible(lvi.Index);
							break;
						}
					}
				}
			}
		}

		private void Databases_FormClosing(object sender, FormClosingEventArgs e) {
			if (this.shouldClose == false) {
				e.Cancel = true;
				// The flag is reset so that the next close request goes through.
				this.shouldClose = true;
			}
		}
	}
}
