/*
 * Lists the databases of one catalogue for one region, and lets the user add, remove, reorder and
 * mark one as current, with the bold font showing the current one. SetDialogs fills the list for
 * the preferences page; Setup fills it when the control is embedded and lets Options decide which
 * actions are allowed. Edits change only the list items and removedItems until SetIntData writes
 * region membership and the Selected flag back into the RegionalSettings catalogue. Update reacts
 * to a region change by first saving the old region and then reloading.
 */
using Autodesk.Common;
using Autodesk.REX.Framework;
using REX.Common;
using REX.Common.Forms;
using REX.Controls.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#pragma warning disable IDE0044
#pragma warning disable IDE0306

namespace REX.Preferences.Resources.Dialogs
{
	public partial class PreferencesCatalogues : PreferencesControl, IREXRegionalSettingsCatalogueControl
	{
		#region "Local Variables"

		/// <summary>
		/// Chooses which axis GetDpiFactor reads.
		/// </summary>
		private enum DIR
		{
			DIR_X = 0, 
			DIR_Y = 1
		}

		/// <summary>
		/// Key into RS.Catalogues; it must be set, directly or through Catalogue, before
		/// SetDialogs, SetData or Setup, because each looks the catalogue up by it.
		/// </summary>
		private string CatalogueNameVal;

		/// <summary>
		/// Starts empty, so the first non-empty region chosen on the general page makes Update
		/// reload the list.
		/// </summary>
		private string RegionNameVal = "";

		/// <summary>
		/// Bold font that marks the current database. It is created once on the first fill and
		/// reused, because SetIntData tells the current item apart only by item.Font.Bold.
		/// </summary>
		private Font SelectedFont;

		private Font StandardFont;

		/// <summary>
		/// The item now shown bold, if any; each fill resets it to null before choosing a new one.
		/// </summary>
		private ListViewItem lastSelectedItem = null;

		private ImageList ImageListRef = new ImageList();

		/// <summary>
		/// MoveItem disables it so a manual reorder is not undone by sorting.
		/// </summary>
		private ListViewColumnSorter lvwColumnSorter;

		private RegionalSettings RS;

		/// <summary>
		/// Extra database names kept out of the add dialog; they are compared in lower case.
		/// </summary>
		private List<string> FilterRef = null;

		/// <summary>
		/// When set before Setup, these names replace the region's database list, in this order;
		/// the List getter rewrites it from the current items.
		/// </summary>
		private List<string> ListRef = null;

		/// <summary>
		/// When true, add and remove also change CAT.Databases at once instead of leaving every
		/// change to SetIntData.
		/// </summary>
		private bool DirectRegionalSupport = false;

		/// <summary>
		/// Set by Setup; while true, Options flags limit Insert, Delete, the listing and adding of
		/// user databases.
		/// </summary>
		private bool EmbeddedControl = false;

		/// <summary>
		/// Items deleted since the last SetIntData, which takes the current region off each one's
		/// database and then clears this list.
		/// </summary>
		private List<ListViewItem> removedItems = new List<ListViewItem>();

		/// <summary>
		/// Ratio to 96 DPI, for example 144 DPI gives 1.5.
		/// </summary>
		private double screenFactorX = 1.0;

		private double screenFactorY = 1.0;

		private REXRegionalSettingsCatalogueControlOptionsType OptionsVal = REXRegionalSettingsCatalogueControlOptionsType.DBA_ADD | REXRegionalSettingsCatalogueControlOptionsType.DBA_REMOVE | REXRegionalSettingsCatalogueControlOptionsType.DBA_PRIORITY;

		private REXRegionalSettingsCatalogueControlColumnsType ColumnsVal = REXRegionalSettingsCatalogueControlColumnsType.DBA_COLUMN_ALL;

		#endregion

		#region "Events"

		/// <summary>
		/// Raised after add, delete, set current, move up or down and selection change; the
		/// arguments carry no data.
		/// </summary>
		public event REXRegionalSettingsCatalogueControlEvent Event;

		#endregion

		#region "Constructor"

		/// <summary>
		/// Scales the toolbar images and the column widths by the DPI factors; for example a 16 by
		/// 16 image size at factor 1.5 becomes 24 by 24. The three list images are added at indexes
		/// 0, 1 and 2 in this order.
		/// </summary>
		public PreferencesCatalogues(RegionalSettings regionalSettings)
			: base()
		{
			InitializeComponent();

			screenFactorX = GetDpiFactor(DIR.DIR_X);
			screenFactorY = GetDpiFactor(DIR.DIR_Y);

			RS = regionalSettings;

			listViewCats.SmallImageList = new ImageList();

			// Size is a struct, so it is changed as a copy and then assigned back.
			Size bs = toolStripDatabases.ImageScalingSize;
			bs.Width = (int)(bs.Width * screenFactorX);
			bs.Height = (int)(bs.Height * screenFactorY);
			toolStripDatabases.ImageScalingSize = bs;

			listViewCats.SmallImageList.Images.Add((Bitmap)ResizeBitmap(global::REX.Preferences.Properties.Resources.TOOLBAR_sup, bs.Width, bs.Height));
			listViewCats.SmallImageList.Images.Add((Bitmap)ResizeBitmap(global::REX.Preferences.Properties.Resources.TOOLBAR_sdown, bs.Width, bs.Height));
			listViewCats.SmallImageList.Images.Add((Bitmap)ResizeBitmap(global::REX.Preferences.Properties.Resources.TOOLBAR_sno, bs.Width, bs.Height));

			listViewCats.Columns[0].Width = (int)(listViewCats.Columns[0].Width * screenFactorX);
			listViewCats.Columns[1].Width = (int)(listViewCats.Columns[1].Width * screenFactorX);
			listViewCats.Columns[2].Width = (int)(listViewCats.Columns[2].Width * screenFactorX);

			// Create an instance of a ListView column sorter and assign it to the ListView control.
			lvwColumnSorter = new ListViewColumnSorter(listViewCats, 0, 1, 2);

			listViewCats.KeyDown += new KeyEventHandler(this.listViewCats_KeyDown);
		}

		private void listViewCats_KeyDown(object sender, KeyEventArgs e)
		{
			// Delete is not gated here because DeleteSelected checks DBA_REMOVE itself; Insert is
			// blocked only for an embedded control without DBA_ADD.
			if (e.KeyCode == Keys.Delete)
				DeleteSelected();
			if (e.KeyCode == Keys.Insert && !(EmbeddedControl && (Options & REXRegionalSettingsCatalogueControlOptionsType.DBA_ADD) == 0))
				AddDataBase();
		}
		#endregion

		#region "Main"

		public override void SetDialogs()
		{
			SetDialogs(false);
		}

		/// <summary>
		/// Rebuilds the list from the catalogue's databases in the current region. The first
		/// database with Selected set becomes bold and later ones stay plain; if none is marked,
		/// the first row is selected and made bold.
		/// </summary>
		public void SetDialogs(bool ControlMode)
		{
			lastSelectedItem = null;

			REXCatalogue CAT = RS.Catalogues[CatalogueName];

			if (CAT == null)
				return;

			listViewCats.Items.Clear();

			toolStripButtonUseCG.Checked = CAT.UseCertificatedFamilies;

			// Without an entry for this catalogue, the visibility of the toggle keeps its earlier
			// value.
			if (RS.CataloguesData.ContainsKey(CAT.Name))
				toolStripButtonUseCG.Visible = RS.CataloguesData[CAT.Name].Families;

			toolStripSeparatorCG.Visible = toolStripButtonUseCG.Visible;

			toolStripButtonAdd.Visible = true;
			toolStripButtonRemove.Visible = true;
			toolStripSeparator1.Visible = true;

			List<REXDatabase> DBS = CAT.Databases.GetByRegion(RegionName);

			ListViewItem item = new ListViewItem();

			if (StandardFont == null)
				StandardFont = item.Font;

			if (SelectedFont == null)
				SelectedFont = new Font(item.Font, FontStyle.Bold);

			foreach (REXDatabase DB in DBS)
			{
				ListViewItem dbItem = GetDatabaseLVI(DB);

				if (DB.Selected && lastSelectedItem == null)
					dbItem.Font = SelectedFont;
				else
					dbItem.Font = StandardFont;

				// Better control of user database addition.

				bool Add = true;

				// An embedded control without DBA_ADD_USER does not list user databases.
				if (EmbeddedControl && (Options & REXRegionalSettingsCatalogueControlOptionsType.DBA_ADD_USER) == 0 && DB.IsUser)
				{
					Add = false;
				}

				if (Add)
					listViewCats.Items.Add(dbItem);

				if (Add && DB.Selected && lastSelectedItem == null)
					lastSelectedItem = listViewCats.Items[listViewCats.Items.Count - 1];
			}

			if (lastSelectedItem == null && listViewCats.Items.Count > 0)
			{
				listViewCats.Items[0].Selected = true;
				listViewCats.Items[0].Font = SelectedFont;

				lastSelectedItem = listViewCats.Items[0];
			}

			EnableButtons();
		}

		/// <summary>
		/// Columns are name, full name and description. Tag keeps the database so SetIntData and
		/// GetDatabases can read it back, and Name holds the lower-case name as the item key.
		/// </summary>
		internal static ListViewItem GetDatabaseLVI(REXDatabase db)
		{
			ListViewItem dbItem = new ListViewItem(new string[] { db.Name, db.FullName, db.Description });
			dbItem.Text = db.Name;
			dbItem.Tag = db;
			dbItem.Name = db.Name.ToLower();

			return dbItem;
		}

		public override void SetData(bool defaults = false)
		{
			SetIntData(false);
		}

		/// <summary>
		/// Works in two passes whose order matters: deleted items first lose the current region,
		/// then each remaining item's database gains it again. A database removed and added back in
		/// the same session therefore stays in the region.
		/// </summary>
		public void SetIntData(bool ControlMode)
		{
			REXCatalogue CAT = RS.Catalogues[CatalogueName];

			if (CAT == null)
				return;

			// Remove first the deleted DBS from the current region

			foreach (ListViewItem item in removedItems)
			{
				REXDatabase db = (REXDatabase)item.Tag;

				if (db.Regions != null)
					if (db.Regions.Contains(RegionName))
						db.Regions.Remove(RegionName);
			}

			removedItems.Clear();

			// after that make the remaining changes

			foreach (ListViewItem item in listViewCats.Items)
			{
				REXDatabase DBCAT = (REXDatabase)item.Tag;

				// If already exists some database (from the item) in the current region, ignore the new one

				REXDatabase DB = CAT.Databases.Find(delegate(REXDatabase db)
				{
					if (db.Regions != null)
					{
						if (db.Name == DBCAT.Name && db.Regions.Contains(RegionName))
							return true;
					}
					else
					{
						if (db.Name == DBCAT.Name)
							return true;
					}
					return false;
				});

				if (DB == null)
					DB = CAT.Databases[DBCAT.Name];

				if (DB.Regions == null)
					DB.Regions = new List<string>();

				if (!DB.Regions.Contains(RegionName))
					DB.Regions.Add(RegionName);

				// Bold is the only mark of the current database, so exactly the bold items end up
				// with Selected set.
				if (item.Font.Bold)
					DB.Selected = true;
				else
					DB.Selected = false;
			}
		}

		/// <summary>
		/// Runs only when the general page's region differs from this one. SetData saves the edits
		/// under the old region before RegionName changes; in the other order the old list would be
		/// written into the new region.
		/// </summary>
		public override void Update(Preferences prefsForm, PreferencesGeneral generalCtrl, bool defaults = false)
		{
			REXRegional REG = generalCtrl.Selected;

			if (REG != null && REG.Name != RegionName)
			{
				SetData();

				RegionName = REG.Name;
				SetDialogs();
				EnableButtons();
			}
		}

		#endregion

		#region "Internal Usage Functions"

		private double GetDpiFactor(DIR dir)
		{
			double factor = 1.0;

			// A Graphics for the whole screen gives the system DPI, compared with the 96 DPI
			// baseline.
			Graphics g = Graphics.FromHwnd(IntPtr.Zero);

			switch (dir)
			{
				case DIR.DIR_X:
					factor = (double)g.DpiX / (double)96;
					break;
				case DIR.DIR_Y:
					factor = (double)g.DpiY / (double)96;
					break;
			}

			return factor;
		}

		/// <summary>
		/// Stretches the whole original onto the new size with high-quality settings; the aspect
		/// ratio is not kept.
		/// </summary>
		private Bitmap ResizeBitmap(Bitmap orginalBitmap, int newWidth, int newHeight)
		{
			Bitmap resizedBitmap = new Bitmap(newWidth, newHeight);

			Graphics g = Graphics.FromImage(resizedBitmap);

			g.SmoothingMode = SmoothingMode.HighQuality;
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g.PixelOffsetMode = PixelOffsetMode.HighQuality;
			g.CompositingQuality = CompositingQuality.HighQuality;

			g.DrawImage(orginalBitmap, new Rectangle(0, 0, newWidth, newHeight));

			return resizedBitmap;
		}

		#endregion

		#region "Private Functions"

		/// <summary>
		/// The families toggle needs at least one item; the other buttons need a selection.
		/// </summary>
		private void EnableButtons()
		{
			toolStripButtonUseCG.Enabled = listViewCats.Items.Count != 0;
			toolStripButtonDown.Enabled = listViewCats.SelectedItems.Count != 0;
			toolStripButtonSetCurrent.Enabled = listViewCats.SelectedItems.Count != 0;
			toolStripButtonUp.Enabled = listViewCats.SelectedItems.Count != 0;
			toolStripButtonRemove.Enabled = listViewCats.SelectedItems.Count != 0;
		}

		/// <summary>
		/// Asks for confirmation, titled with the parent form's text. The loop runs backward
		/// because each removal shrinks SelectedItems. The event is raised after any Yes, even with
		/// nothing selected.
		/// </summary>
		private void DeleteSelected()
		{
			if (EmbeddedControl && (Options & REXRegionalSettingsCatalogueControlOptionsType.DBA_REMOVE) == 0)
				return;

			REXCatalogue CAT = RS.Catalogues[CatalogueName];

			if (MessageBox.Show(this, global::REX.Preferences.Resources.Strings.Texts.RS_RemoveDataBase, ParentForm.Text, System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				for (int i = listViewCats.SelectedItems.Count - 1; i > -1; i--)
				{
					if (DirectRegionalSupport)
						CAT.Databases.Remove((REXDatabase)listViewCats.SelectedItems[i].Tag);

					removedItems.Add(listViewCats.SelectedItems[i]);
					listViewCats.SelectedItems[i].Remove();
				}

				if (Event != null)
					Event(this, new REXRegionalSettingsCatalogueControlEventArgs(REXRegionalSettingsCatalogueControlEventArgs.EventType.DATABASE_DELETE_SELECTED, null));
			}
		}

		/// <summary>
		/// Builds a lower-case filter from the names already listed plus FilterRef, so the dialog
		/// can leave them out. Each chosen database is wrapped in a new REXDatabase and appended in
		/// plain font.
		/// </summary>
		private void AddDataBase()
		{
			REXCatalogue CAT = RS.Catalogues[CatalogueName];

			List<string> filter = new List<string>();

			foreach (ListViewItem item in listViewCats.Items)
				filter.Add(item.Text.ToLower());

			if (FilterRef != null)
			{
				foreach (string s in FilterRef)
					filter.Add(s.ToLower());
			}

			Databases dg = new Databases();

			dg.Icon = this.ParentForm.Icon;

			// Amounts to: not embedded, or embedded with DBA_ADD_USER.
			if (!EmbeddedControl || EmbeddedControl && (Options & REXRegionalSettingsCatalogueControlOptionsType.DBA_ADD_USER) != 0)
			{
				dg.UserCheckBox = CAT.UserDatabases;

				if (CAT.UserDatabases == false)
					dg.User = false;
				else
					dg.User = RS.ShowUserDataBases;
			}
			else
			{
				dg.User = false;
				dg.UserCheckBox = false;
			}

			dg.Update(CAT, filter);

			if (dg.ShowDialog(this) == DialogResult.OK)
			{
				// The user-database choice made in the dialog is kept in RS for the next time.
				RS.ShowUserDataBases = dg.User;

				List<REXDatabase> DBS = dg.Selected;

				if (DBS != null)
				{
					foreach (REXDatabase DB in DBS)
					{
						REXDatabase d = new REXDatabase(DB);

						if (DirectRegionalSupport)
						{
							CAT.Databases.Add(d);
						}

						ListViewItem dbItem = GetDatabaseLVI(d);

						listViewCats.Items.Add(dbItem);
					}

					if (Event != null)
						Event(this, new REXRegionalSettingsCatalogueControlEventArgs(REXRegionalSettingsCatalogueControlEventArgs.EventType.DATABASE_ADD, null));
				}
			}
		}

		private void toolStripButtonAdd_Click(object sender, EventArgs e)
		{
			AddDataBase();
		}

		private void toolStripButtonRemove_Click(object sender, EventArgs e)
		{
			DeleteSelected();
		}

		/// <summary>
		/// Moves the bold mark from the previous item to the first selected one; RS learns of it
		/// only through Selected in SetIntData.
		/// </summary>
		private void toolStripButtonSetCurrent_Click(object sender, EventArgs e)
		{
			if (listViewCats.SelectedItems.Count > 0)
			{
				if (lastSelectedItem != null)
					lastSelectedItem.Font = StandardFont;

				listViewCats.SelectedItems[0].Font = SelectedFont;
				lastSelectedItem = listViewCats.SelectedItems[0];

				if (Event != null)
					Event(this, new REXRegionalSettingsCatalogueControlEventArgs(REXRegionalSettingsCatalogueControlEventArgs.EventType.DATABASE_SET_CURRENT, null));
			}
			EnableButtons();
		}

		private void toolStripButtonUp_Click(object sender, EventArgs e)
		{
			MoveItem(-1);

			if (Event != null)
				Event(this, new REXRegionalSettingsCatalogueControlEventArgs(REXRegionalSettingsCatalogueControlEventArgs.EventType.DATABASE_UP, null));
		}

		private void toolStripButtonDown_Click(object sender, EventArgs e)
		{
			MoveItem(+1);

			if (Event != null)
				Event(this, new REXRegionalSettingsCatalogueControlEventArgs(REXRegionalSettingsCatalogueControlEventArgs.EventType.DATABASE_DOWN, null));
		}

		/// <summary>
		/// Moves the first selected item by one place and wraps at the ends; with three items, down
		/// from index 2 goes to 0 and up from 0 goes to 2. It needs a selection, and EnableButtons
		/// disables Up and Down without one.
		/// </summary>
		private void MoveItem(int Direction)
		{
			lvwColumnSorter.Enable = false;

			int selIndex = listViewCats.SelectedItems[0].Index;

			int newIndex = selIndex + 1;

			if (Direction > 0)
				newIndex = selIndex + 1;
			else
				newIndex = selIndex - 1;

			if (newIndex >= listViewCats.Items.Count)
				newIndex = 0;

			if (newIndex < 0)
				newIndex = listViewCats.Items.Count - 1;

			ListViewItem SelectedItem = listViewCats.SelectedItems[0];

			listViewCats.Items.RemoveAt(selIndex);
			listViewCats.Items.Insert(newIndex, SelectedItem);

			// Reinserting leaves the same item, so this only keeps lastSelectedItem on the bold
			// item.
			if (SelectedItem.Font.Bold)
				lastSelectedItem = SelectedItem;
		}

		private void listViewCats_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			EnableButtons();

			if (Event != null)
				Event(this, new REXRegionalSettingsCatalogueControlEventArgs(REXRegionalSettingsCatalogueControlEventArgs.EventType.DATABASE_SELECTION_CHANGED, null));
		}
		#endregion

		#region "IREXRegionalSettingsCatalogueControl implementation"

		/// <summary>
		/// Returns the control itself.
		/// </summary>
		public object CatalogueControl
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Embedded version of SetDialogs: Options decide which buttons show, ListRef can replace
		/// the region list with the named databases in its order, skipping unknown names, and user
		/// databases are not filtered out here.
		/// </summary>
		public void Setup()
		{
			EmbeddedControl = true;

			lastSelectedItem = null;

			REXCatalogue CAT = RS.Catalogues[CatalogueName];

			if (CAT == null)
				return;

			listViewCats.Items.Clear();

			toolStripButtonUseCG.Checked = CAT.UseCertificatedFamilies;

			if ((Options & REXRegionalSettingsCatalogueControlOptionsType.DBA_CHECK_FAMILIES) != 0 && RS.CataloguesData.ContainsKey(CAT.Name))
				toolStripButtonUseCG.Visible = RS.CataloguesData[CAT.Name].Families;

			toolStripButtonAdd.Visible = (Options & REXRegionalSettingsCatalogueControlOptionsType.DBA_ADD) != 0;
			toolStripButtonRemove.Visible = (Options & REXRegionalSettingsCatalogueControlOptionsType.DBA_REMOVE) != 0;
			toolStripButtonSetCurrent.Visible = (Options & REXRegionalSettingsCatalogueControlOptionsType.DBA_SET_CURRENT) != 0;
			toolStripButtonDown.Visible = (Options & REXRegionalSettingsCatalogueControlOptionsType.DBA_PRIORITY) != 0;
			toolStripButtonUp.Visible = (Options & REXRegionalSettingsCatalogueControlOptionsType.DBA_PRIORITY) != 0;

			// With no options the whole toolbar is hidden.
			if (Options == REXRegionalSettingsCatalogueControlOptionsType.NOTHING)
				toolStripDatabases.Visible = false;

			REXUISupport.HideToolStripSeparators(toolStripDatabases);

			List<REXDatabase> DBS = CAT.Databases.GetByRegion(RegionName);

			if (ListRef != null)
			{
				DBS = new List<REXDatabase>();

				foreach (string n in ListRef)
				{
					REXDatabase db = CAT.Databases.GetByNameOne(n);

					if (db != null)
						DBS.Add(db);
				}
			}

			ListViewItem item = new ListViewItem();

			if (StandardFont == null)
				StandardFont = item.Font;

			if (SelectedFont == null)
				SelectedFont = new Font(item.Font, FontStyle.Bold);

			foreach (REXDatabase DB in DBS)
			{
				ListViewItem dbItem = GetDatabaseLVI(DB);

				if (DB.Selected && lastSelectedItem == null)
					dbItem.Font = SelectedFont;
				else
					dbItem.Font = StandardFont;

				listViewCats.Items.Add(dbItem);

				if (DB.Selected && lastSelectedItem == null)
					lastSelectedItem = listViewCats.Items[listViewCats.Items.Count - 1];
			}

			if (lastSelectedItem == null && DBS.Count > 0)
			{
				listViewCats.Items[0].Selected = true;
				listViewCats.Items[0].Font = SelectedFont;

				lastSelectedItem = listViewCats.Items[0];
			}

			EnableButtons();
		}

		public List<string> Filter
		{
			get
			{
				return FilterRef;
			}
			set
			{
				FilterRef = value;
			}
		}

		/// <summary>
		/// With items present, the getter refills ListRef with names in display order; with none it
		/// returns ListRef unchanged, which may be null.
		/// </summary>
		public List<string> List
		{
			get
			{
				if (listViewCats.Items.Count > 0)
				{
					if (ListRef == null)
						ListRef = new List<string>();

					ListRef.Clear();

					foreach (ListViewItem item in listViewCats.Items)
					{
						REXDatabase DB = (REXDatabase)item.Tag;
						ListRef.Add(DB.Name);
					}
				}

				return ListRef;
			}
			set
			{
				ListRef = value;
			}
		}

		public REXRegionalSettingsCatalogueControlOptionsType Options
		{
			get
			{
				return OptionsVal;
			}
			set
			{
				OptionsVal = value;
			}
		}

		public REXRegionalSettingsCatalogueControlColumnsType Columns
		{
			get
			{
				return ColumnsVal;
			}
			set
			{
				ColumnsVal = value;
			}
		}

		public string CatalogueName
		{
			get
			{
				return CatalogueNameVal;
			}
			set
			{
				CatalogueNameVal = value;
			}
		}

		public string RegionName
		{
			get
			{
				return RegionNameVal;
			}
			set
			{
				RegionNameVal = value;
			}
		}

		/// <summary>
		/// The getter parses the stored name ignoring case and fails for a name that is not a
		/// KnownNames member; the setter stores the name in lower case.
		/// </summary>
		public REXCatalogues.KnownNames Catalogue
		{
			get
			{
				return (REXCatalogues.KnownNames)Enum.Parse(typeof(REXCatalogues.KnownNames), CatalogueNameVal, true);
			}
			set
			{
				CatalogueNameVal = value.ToString().ToLower();
			}
		}

		/// <summary>
		/// Returns the databases in display order, or null rather than an empty list when nothing
		/// is listed.
		/// </summary>
		public List<REXDatabase> GetDatabases()
		{
			List<REXDatabase> DBS = null;

			if (listViewCats.Items.Count > 0)
			{
				DBS = new List<REXDatabase>();

				foreach (ListViewItem item in listViewCats.Items)
				{
					REXDatabase DB = (REXDatabase)item.Tag;
					DBS.Add(DB);
				}
			}

			return DBS;
		}

		#endregion
	}
}
