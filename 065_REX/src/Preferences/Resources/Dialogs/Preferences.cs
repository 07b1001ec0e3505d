/*
 * Runs a preferences dialog in which a toolbox on the left chooses which settings page panelTab
 * shows. Pages are PreferencesControl instances stored in SubControls under the same key as their
 * toolbox item's Name, so selecting an item finds its page and hides the rest. The constructor
 * builds the fixed pages, and SetDialogs localises the toolbox and adds one page per visible
 * catalogue. The toolbar loads, saves or resets the shared RegionalSettings, then refreshes the
 * pages through SetDialogs or Update.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Autodesk.REX.Framework;
using REX.Controls;
using REX.Preferences.Resources.Strings;
using REX.Controls.Forms.CREXToolbox;
using REX.Common;

namespace REX.Preferences.Resources.Dialogs
{
	public partial class Preferences : Form
	{
		private RegionalSettings regionalSettings;
		internal RegionalSettings RegionalSettings
		{
			get { return regionalSettings; }
			set { regionalSettings = value; }
		}

		/// <summary>
		/// Keys must match toolbox item names: "Regional", "DMU" and the catalogue names.
		/// Dictionary.Add throws on a repeated key, so catalogue pages are added only when their
		/// name is not yet present.
		/// </summary>
		private Dictionary<string, PreferencesControl> SubControls = new Dictionary<string, PreferencesControl>();

		public Preferences(RegionalSettings regionalSettings)
		{
			InitializeComponent();

			RegionalSettings = regionalSettings;

			SetupToolbox();
			SubControls.Add("Regional", new PreferencesGeneral(regionalSettings));

			//Automatyczna aktualizacja
			PreferencesDMU prefsControl = new PreferencesDMU(regionalSettings);
			// The update page is registered only when LoadSettings returns at least one entry. A
			// null or empty result leaves it out, and SetDialogs later drops its toolbox item.
			Dictionary<string, string> dmuFiles = prefsControl.LoadSettings();
			if (dmuFiles != null && dmuFiles.Count > 0)
				SubControls.Add("DMU", prefsControl);

			foreach (PreferencesControl ctrl in SubControls.Values)
				DockControl(ctrl);

		}

		public void SetDialogs()
		{
			string imagesPath = Path.Combine(RegionalSettings.Env.GetPath(REXEnvironment.PathType.REX), "Images");
			this.Icon = RegionalSettings.System.Resources.EngineIcon() as Icon;

			foreach (Toolbox.Tab tab in TB.Categories)
			{
				if (tab.Name == "General")
				{
					tab.Text = Texts.RS_TabGeneral;

					//Automatyczna aktualizacja
					if (!SubControls.ContainsKey("DMU"))
						for (int i = tab.Items.Count - 1; i > -1; i--)
							if (tab.Items[i].Name == "DMU")
							{
								// The loop walks backwards and breaks right after removing, so the
								// indices stay valid and only the last item named DMU is removed.
								tab.Items.RemoveAt(i);
								break;
							}

					foreach (Toolbox.Item item in tab.Items)
					{
						if (item.Name == "Regional")
						{
							item.Text = Texts.RS_TabItemRegionalsParams;
							item.Tooltip = Texts.RS_TabItemRegionalsParams;
						}
						if (item.Name == "DMU")
						{
							item.Text = Texts.RS_DMU;
							item.Tooltip = Texts.RS_DMU;
							item.Image = GetImage(item.Name, new Size(32, 32));
						}
					}
				}
				if (tab.Name == "Catalogues")
				{
					tab.Text = Texts.RS_TabCatalogues;
					REXContext context = RegionalSettings.System.Context;
					string productName = REXController.GetProductSubName(ref context);
					// This runs again on each SetDialogs call, after Open or a reset to build-in.
					// The ContainsKey check keeps a catalogue that already has a page from getting
					// a second item and page.
					foreach (REXCatalogue cat in RegionalSettings.Catalogues)
					{
						if (cat.Visible && !SubControls.ContainsKey(cat.Name))
						{
							if (cat.Name == Autodesk.REX.Framework.REXCatalogues.KnownNames.Docs.ToString() ||
								cat.Name == Autodesk.REX.Framework.REXCatalogues.KnownNames.Temp.ToString())
							{
								// Docs and Temp catalogues are skipped when the product sub-name
								// is Architecture or MEP.
								if (productName == "Architecture" || productName == "MEP")
									continue;
							}
							Toolbox.Item item = new Toolbox.Item();
							item.Name = cat.Name;
							item.Text = cat.Description;
							item.Tooltip = cat.Description;

							item.Image = GetImage(cat.Name, new Size(32, 32));

							tab.Items.Add(item);

							// Each catalogue gets its own page, which is told through
							// CatalogueName which catalogue it edits and is docked into panelTab
							// like the fixed pages.
							PreferencesCatalogues prefsCat = new PreferencesCatalogues(RegionalSettings);
							prefsCat.CatalogueName = item.Name;
							SubControls.Add(item.Name, prefsCat);
							DockControl(prefsCat);
						}
					}
				}
			}

			foreach (PreferencesControl prefsCtrl in SubControls.Values)
				prefsCtrl.SetDialogs();
		}
		public void SetData(bool defaults = false)
		{
			foreach (PreferencesControl prefsCtrl in SubControls.Values)
			{
				prefsCtrl.SetData(defaults);
			}
		}
		/// <summary>
		/// Pages are updated only when the Regional page exists, because each Update call receives
		/// that page cast to PreferencesGeneral.
		/// </summary>
		public void Update(bool defaults = false)
		{
			panelMain.SuspendLayout();
			PreferencesControl prefsCtrlGeneral;
			SubControls.TryGetValue("Regional", out prefsCtrlGeneral);
			if (prefsCtrlGeneral != null)
			{
				foreach (PreferencesControl prefsCtrl in SubControls.Values)
				{
					prefsCtrl.Update(this, (PreferencesGeneral)prefsCtrlGeneral, defaults);
				}
			}
			panelMain.ResumeLayout();
		}

		/// <summary>
		/// Looks for Name.bmp and then Name.png in the REX Images folder, and returns null when
		/// neither exists. In a bmp, pixels of colour (192,192,192) become transparent. When both
		/// sizes are positive, the image is redrawn onto a new bitmap of that size, so a 16x16 file
		/// becomes 32x32; a zero size returns the file as loaded.
		/// </summary>
		internal Image GetImage(string Name, Size Size)
		{
			Image image = null;

			string imagesPath = Path.Combine(RegionalSettings.Env.GetPath(REXEnvironment.PathType.REX), "Images");
			string imageFile = Path.Combine(imagesPath, Name + ".bmp");
			if (File.Exists(imageFile))
			{
				Bitmap bmp = new Bitmap(imageFile);
				bmp.MakeTransparent(Color.FromArgb(192, 192, 192));
				image = bmp;
			}
			else
			{
				imageFile = Path.Combine(imagesPath, Name + ".png");
				if (File.Exists(imageFile))
					image = Image.FromFile(imageFile);
			}

			if (image != null && Size.Width > 0 && Size.Height > 0)
			{
				Bitmap image2 = new Bitmap(Size.Width, Size.Height);
				using (Graphics gr = Graphics.FromImage(image2))
				{
					gr.DrawImage(image, 0, 0, Size.Width, Size.Height);
				}
				image = image2;
			}

			return image;
		}

		private void DockControl(Control Control)
		{
			panelTab.Controls.Add(Control);
			Control.Dock = DockStyle.Fill;
		}

		#region ToolBox
		private void SetupToolbox()
		{
			TB.SelectItem += new EventHandler<ItemSelectionEventArgs>(TB_SelectItem);
			TB.ShowAll = true;
			TB.ShowPointer = false;
			TB.AllowTabsActions = false;
			TB.AllowToolboxItems = true;
			TB.DrawCollapsedIcon = false;
			TB.DrawTabLevel = false;
			TB.DrawTabUnderline = Toolbox.ColorStyle.Dotted;
			TB.ItemHeight = 34;
			TB.TabHeight = 34;
			TB.TabFont = new Font("Tahoma", 9f, FontStyle.Bold);
			TB.Font = new Font("Tahoma", 8f, FontStyle.Regular);
			TB.BackColorGradientEnd = SystemColors.Window;
			TB.BackColorGradientStart = SystemColors.Window;
			TB.ItemHoverColor = Color.FromArgb(226, 233, 245);
			TB.ItemHoverColorBottom = Color.FromArgb(181, 197, 255);
			TB.ItemSelectColor = Color.FromArgb(240, 240, 240);
			TB.ItemSelectColorBottom = Color.FromArgb(220, 220, 220);
			TB.ItemSelectHoverColor = TB.ItemSelectColor;
			TB.ItemSelectHoverColorBottom = TB.ItemSelectColorBottom;
			TB.ItemSelectHoverColorBottom = TB.ItemSelectColorBottom;
			TB.TabColorStyle = Toolbox.ColorStyle.Gradient;
			TB.TabSelectColorBottom = Color.FromArgb(220, 220, 220);
			TB.TabSelectColor = SystemColors.Window;
			// Each channel of the system control colour is scaled to 80%, so (240,240,240) gives
			// (192,192,192). The toolbox and the main panel share this border colour.
			TB.ItemSelectBorderColor = Color.FromArgb((int)(SystemColors.Control.R * 0.8),
				(int)(SystemColors.Control.G * 0.8), (int)(SystemColors.Control.B * 0.8));
			TB.BorderColor = TB.ItemSelectBorderColor;
			panelMain.BorderColor = TB.ItemSelectBorderColor;

			TB.Categories[0].Items[0].Select();
		}

		/// <summary>
		/// Shows the page keyed by the selected item's name and hides all the others; an item with
		/// no page hides every page. For DMU, the region strip is hidden and panelTab is stretched
		/// upward over it.
		/// </summary>
		void TB_SelectItem(object sender, ItemSelectionEventArgs e)
		{
			if (e.Item == null) return;
			panelMain.SuspendLayout();
			PreferencesControl prefsCtrl;
			SubControls.TryGetValue(e.Item.Name, out prefsCtrl);
			PreferencesControl prefsCtrlGeneral;
			SubControls.TryGetValue("Regional", out prefsCtrlGeneral);
			if (prefsCtrl != null)
				prefsCtrl.Visible = true;
			foreach (PreferencesControl ctrl in SubControls.Values)
				if (ctrl != prefsCtrl)
					ctrl.Visible = false;

			if (e.Item.Name == "DMU")
			{
				// Stores the unshifted top so that selecting another item can undo the stretch.
				// With the strip's top at 10, panelTab at top 50 and height 200, the result is top
				// 10 and height 240.
				panelTabTop = panelTab.Top;
				panelRegionalInfo.Visible = false;
				int d = panelTab.Top - panelRegionalInfo.Top;
				panelTab.Top = panelRegionalInfo.Top;
				panelTab.Height += d;
				panelTab.BorderStyle = BorderStyle.None;
			}
			else
			{
				panelRegionalInfo.Visible = true;
				// A value of -1 means panelTab was never moved. To undo, with the top at 10 and
				// panelTabTop at 50, d is -40, which restores top 50 and height 200.
				if (panelTabTop != -1)
				{
					int d = panelTab.Top - panelTabTop;
					panelTab.Top = panelTabTop;
					panelTab.Height += d;
					panelTab.BorderStyle = BorderStyle.FixedSingle;
				}
			}

			if (prefsCtrl != null)
			{
				prefsCtrl.Update(this, (PreferencesGeneral)prefsCtrlGeneral);
			}
			panelMain.ResumeLayout();

		}
		private int panelTabTop = -1;

		internal void UpdateFlag(Image image)
		{

			foreach (Toolbox.Tab tab in TB.Categories)
			{
				if (tab.Name == "General")
				{
					foreach (Toolbox.Item item in tab.Items)
					{
						if (item.Name == "Regional")
						{
							item.Image = image;
							TB.Refresh();
						}
					}
				}
			}

		}
		internal void SetRegion(string regionName, Image image)
		{
			labelRegion.Text = regionName;
			pictureBoxFlag.Image = image;
		}
		#endregion

		/// <summary>
		/// Apply is also the form's AcceptButton, so pressing Enter ends the dialog with OK through
		/// this handler.
		/// </summary>
		private void ButtonApply_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			Close();
		}
		private void ButtonClose_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			Close();
		}
		/// <summary>
		/// SetDialogs reruns after the reset so that texts and catalogue pages follow the reset
		/// settings.
		/// </summary>
		private void toolStripButtonBuildIn_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(this, Texts.RS_ResetToBuildInQuestion, this.Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				RegionalSettings.ResetToBuildIn();
				SetDialogs();
			}
		}
		/// <summary>
		/// SetData(true) reaches every page before SaveDefaults is called.
		/// </summary>
		private void toolStripButtonSaveDefaults_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(this, Texts.RS_SaveDefaultsQuestion, this.Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				SetData(true);
				RegionalSettings.SaveDefaults();
			}
		}
		/// <summary>
		/// Loading defaults refreshes the pages through Update(true) rather than SetDialogs, so no
		/// toolbox items are rebuilt.
		/// </summary>
		private void toolStripButtonOpenDefaults_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(this, Texts.RS_OpenDefautsQuestion, this.Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				RegionalSettings.LoadDefaults();
				Update(true);
			}
		}
		/// <summary>
		/// The pages' SetData pass runs only after a file is chosen and before Save writes it.
		/// Cancelling the dialog changes nothing.
		/// </summary>
		private void toolStripButtonSave_Click(object sender, EventArgs e)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = Texts.RS_FilterXMLR;
			saveFileDialog.InitialDirectory = RegionalSettings.Env.GetDocumentsLocation();
			saveFileDialog.FileName = Texts.RS_Description + ".xmlr";
			saveFileDialog.OverwritePrompt = true;
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				SetData();
				RegionalSettings.Save(saveFileDialog.FileName);
			}
		}
		/// <summary>
		/// Load is followed by SetDialogs, which can add pages for catalogues that the loaded file
		/// makes visible.
		/// </summary>
		private void toolStripButtonOpen_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = Texts.RS_FilterXMLR;
			openFileDialog.InitialDirectory = RegionalSettings.Env.GetDocumentsLocation();
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				RegionalSettings.Load(openFileDialog.FileName);
				SetDialogs();
			}
		}
		private void panel1_Resize(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The help file name joins a fixed prefix with the environment's resources name inside the
		/// Help path, and its contents page opens owned by this window.
		/// </summary>
		private void toolStripButtonHelp_Click(object sender, EventArgs e)
		{
			String fileNameCHM = Path.Combine(RegionalSettings.Env.GetPath(REXEnvironment.PathType.Help),
				@"AREXPrefRegionalSettings_" + RegionalSettings.Env.GetResourcesName() + ".chm");
			int fileNameTOC = HelpInterop.HHInterop.HtmlHelp_DisplayTOC((int)this.Handle, fileNameCHM);
		}
	}
}
