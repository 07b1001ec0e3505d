/*
 * Shows a list of errors, warnings and messages as tiles in a WinForms ListView, scaled for the
 * screen DPI, with toolbar buttons that filter by level and save the list to a file. Most public
 * methods pass their calls on to a REXErrorsEngine, which gets this form at construction and works
 * back through the IREXErrorsDialog members to create wrapper items and groups, add or remove them
 * and read the filter states. Each row's image index picks its picture from ImageList, whose first
 * four entries are the info, warning, error and critical bitmaps loaded by SetResources. Selecting
 * a row raises ErrorsEventHandler with arguments built by the engine.
 */
using REX.UI.Forms.AFErrorsForm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace REX.UI.Forms
{
    /// <summary>
    /// This class display Specific contents of ListViewItems
    /// </summary>
    public class ErrorsForm : SystemForm, IREXErrorsDialog, IREXSystemControls
    {
        /// <summary>
        /// Holds the row data; it receives this form as its IREXErrorsDialog, so the engine's work
        /// reaches the ListView through AddListViewItem, RemoveItem, Find and the other interface
        /// members below.
        /// </summary>
        private REXErrorsEngine _engine = null;
        #region Objects
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel ButtonPanel;
        private System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.ImageList ImageList;
        private System.Windows.Forms.ToolStrip ToolStrips;
        private System.Windows.Forms.ToolStripButton TBErrors;
        private System.Windows.Forms.ToolStripButton TBWarnings;
        private System.Windows.Forms.ToolStripButton TBMessages;
        private System.Windows.Forms.ListView ListView;
        private System.Windows.Forms.ToolStripButton TBSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.SaveFileDialog SaveFileDialog;
        /// <summary>
        /// Static, so the guard in UpdateSize is shared by every ErrorsForm instance: while one
        /// call is setting TileSize, any reentrant call returns at once instead of resizing again.
        /// </summary>
        private static bool CanResize = true;
        private Panel DescPanel;
        private Label labelDesc;
        /// <summary>
        /// Ratios of the screen DPI to 96, left at 1 until the constructor measures them; the
        /// constructor and SetResources multiply pixel sizes by them.
        /// </summary>
        private double screenFactorX = 1d;
        private double screenFactorY = 1d;
        #endregion

        #region Constructor
        /// <summary>
        /// This constructor reinitialize current list
        /// </summary>
        public ErrorsForm()
        {
            // The order matters: controls must exist before anything touches them, UIResources
            // must be set before the engine is built with it, the engine must exist before Clear
            // calls _engine.Clear, and the DPI factors must be known before the tile, toolbar and
            // image sizes are scaled.
            InitializeComponent();
            UIResources = new REXUIResources();

            _engine = new REXErrorsEngine(this, UIResources);

            screenFactorX = GetDpiFactor(DIR.DIR_X);
            screenFactorY = GetDpiFactor(DIR.DIR_Y);

            // This also removes the three placeholder items that InitializeComponent loads from
            // resources, and it hides all filter buttons until rows arrive.
            Clear();

            // Scales the designer tile height by the vertical factor, e.g. 20 at 144 DPI becomes
            // 30, and widens the tile to the list's client width; UpdateSize then trims 10 pixels
            // from that width.
            var newButtonsSize = this.ListView.TileSize;
            newButtonsSize.Height = (int)(newButtonsSize.Height * screenFactorY);
            this.ListView.TileSize = new System.Drawing.Size(ListView.ClientSize.Width, newButtonsSize.Height);

            UpdateSize();
            // The cast truncates, so a 16×16 size at factor 1.3 becomes 20×20 (20.8 rounded down).
            var newButtonsSizeTools = this.ToolStrips.ImageScalingSize;
            newButtonsSizeTools.Width = (int)(newButtonsSizeTools.Width * screenFactorX);
            newButtonsSizeTools.Height = (int)(newButtonsSizeTools.Height * screenFactorY);
            ToolStrips.ImageScalingSize = newButtonsSizeTools;

            SetResources();
        }

        /// <summary>
        /// Returns the screen DPI on one axis divided by the 96 DPI baseline, e.g. 120 DPI gives
        /// 1.25; Graphics.FromHwnd with IntPtr.Zero measures the screen rather than a window.
        /// </summary>
        private double GetDpiFactor(DIR dir)
        {
            double factor = 1;

            var hwnd = Graphics.FromHwnd(System.IntPtr.Zero);

            switch (dir)
            {
                case DIR.DIR_X:
                    factor = hwnd.DpiX / 96d;
                    break;
                case DIR.DIR_Y:
                    factor = hwnd.DpiY / 96d;
                    break;
            }

            return factor;
        }

        /// <summary>
        /// Returns a new bitmap of the given size with the original stretched over it using
        /// high-quality smoothing and bicubic interpolation, leaving the original unchanged; this
        /// makes each image put into ImageList match its ImageSize.
        /// </summary>
        private Bitmap ResizeBitmap(Bitmap orginalBitmap, int newWidth, int newHeight)
        {
            Bitmap result = new Bitmap(newWidth, newHeight);

            Graphics graphics = Graphics.FromImage(result);
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            graphics.CompositingQuality = CompositingQuality.HighQuality;
            graphics.DrawImage(orginalBitmap,
                               new Rectangle(0, 0, newWidth, newHeight));

            return result;
        }
        #endregion
        #region Setting
        private void SetResources()
        {
            // The list is rebuilt from scratch in a fixed order, because the image indexes used by
            // rows and by AddError(Level) rely on info at 0, warning at 1, error at 2 and critical
            // at 3.
            ImageList.Images.Clear();
            // ImageSize is scaled by the DPI factors before the bitmaps are sized to it, so the
            // four level images and those later added by AddError and AddImage share one size.
            var imageListSize = ImageList.ImageSize;
            imageListSize.Width = (int)(imageListSize.Width * screenFactorX);
            imageListSize.Height = (int)(imageListSize.Height * screenFactorY);
            this.ImageList.ImageSize = imageListSize;
            this.ImageList.Images.Add(ResizeBitmap(UIResources.GetBitmap("ERR_Info"), imageListSize.Width, imageListSize.Height));
            this.ImageList.Images.Add(ResizeBitmap(UIResources.GetBitmap("ERR_Warning"), imageListSize.Width, imageListSize.Height));
            this.ImageList.Images.Add(ResizeBitmap(UIResources.GetBitmap("ERR_Error"), imageListSize.Width, imageListSize.Height));
            this.ImageList.Images.Add(ResizeBitmap(UIResources.GetBitmap("ERR_Critical"), imageListSize.Width, imageListSize.Height));

            // The filter buttons reuse the level pictures; the critical image has no button
            // because critical rows are counted with errors in AddListViewItem.
            this.TBMessages.Image = this.ImageList.Images[0];
            this.TBWarnings.Image = this.ImageList.Images[1];
            this.TBErrors.Image = this.ImageList.Images[2];

            this.TBSaveAs.Image = UIResources.GetBitmap("TOOLBAR_save_as");

            this.TBErrors.Text = UIResources.GetText("REXErrors");
            this.TBMessages.Text = UIResources.GetText("REXMessages");
            this.TBWarnings.Text = UIResources.GetText("REXWarnings");

            this.Text = UIResources.GetText("REXMessagesList");
            this.ButtonOK.Text = UIResources.GetText("REXClose");
            // TBSaveAs uses image-only display, and blanking its text and tooltip leaves the image
            // as its only label.
            TBSaveAs.ToolTipText = "";
            TBSaveAs.Text = "";
        }
        #endregion

        #region Add Item
        /// <summary>
        /// This function creates a new line with image, source, name, description and context
        /// </summary>
        /// <param name="Source">The source of error</param>
        /// <param name="Name">The name of the error</param>
        /// <param name="Description">A details about error</param>
        /// <param name="Tag">The context of error</param>
        /// <param name="ErrorImage">The error image</param>
        public void AddError(string Source, string Name, string Description, Object Tag, System.Drawing.Image ErrorImage)
        {
            // -1 is only a start value; both branches below replace it.
            var index = -1;
            if (ErrorImage != null)
            {
                // A Bitmap is rescaled to the list's image size; any other Image type is added
                // unscaled.
                var b = ErrorImage as System.Drawing.Bitmap; // convert base image to Bitmap
                if (b != null)
                {
                    ImageList.Images.Add(ResizeBitmap(b, ImageList.ImageSize.Width, ImageList.ImageSize.Height));
                }
                else
                {
                    ImageList.Images.Add(ErrorImage);
                }

                // Each call with an image appends a new entry, and the new row points to it; e.g.
                // after the four level images, the first added image gets index 4.
                index = ImageList.Images.Count - 1; // last image is the indexing 
            }
            else
            {
                // A null image falls back to index 1, the warning bitmap.
                index = 1;
            }
            AddError(Source, Name, Description, Tag, index);
        }

        /// <summary>
        /// This function creates a new line with image, source, name, description and context
        /// </summary>
        /// <param name="Source">The source of error</param>
        /// <param name="Name">The name of the error</param>
        /// <param name="Description">A details about error</param>
        /// <param name="Tag">The context of error</param>
        /// <param name="ImageIndex">The error level image index</param>
        public void AddError(string Source, string Name, String Description, Object Tag, int ImageIndex)
        {
            _engine.AddError(Source, Name, Description, Tag, ImageIndex);
        }
        /// <summary>
        /// This function creates a new line with image, source, name, description and context
        /// </summary>
        /// <param name="Source">The source of error</param>
        /// <param name="Name">The name of the error</param>
        /// <param name="Description">A details about error</param>
        /// <param name="Tag">The context of error</param>
        /// <param name="Level">The error level</param>
        public void AddError(string Source, string Name, String Description, Object Tag, Autodesk.REX.Framework.REXErrorLevel Level)
        {
            // Shifts the level's integer value down by one to reach the image index, so a level
            // whose value is 1 selects index 0, the info bitmap; this relies on the order set in
            // SetResources.
            _engine.AddError(Source, Name, Description, Tag, (Int32)Level - 1);
        }
        #endregion

        #region Manage list
        /// <summary>
        /// This function reinitialize the current list
        /// </summary>
        public void Clear()
        {
            // Resets the view, checks every filter so nothing is hidden, and hides the filter
            // buttons until AddListViewItem shows again the ones whose level appears.
            ListView.Items.Clear();
            ListView.Groups.Clear();
            ListView.ShowGroups = false;

            this.TBErrors.Checked = true;
            this.TBWarnings.Checked = true;
            this.TBMessages.Checked = true;

            this.TBErrors.Visible = false;
            this.TBWarnings.Visible = false;
            this.TBMessages.Visible = false;

            _engine.Clear();
        }

        /// <summary>
        /// This function removes all the ListView lines whose sources match with the Source parameter
        /// </summary>
        /// <param name="Source">The Source of the Error</param>
        public void Clear(String Source)
        {
            _engine.Clear(Source);
        }


        /// <summary>
        /// This function removes a specified line of the ListView
        /// </summary>
        /// <param name="Name">The name of error</param>
        public void RemoveError(String Name)
        {
            _engine.RemoveError(Name);
        }
        #endregion

        #region List informations
        /// <summary>
        /// This function indicates the existence of an error
        /// </summary>
        /// <param name="Source">the source of error</param>
        /// <returns>A Boolean true if an error have been found in the child documents or any other document</returns>
        public Boolean IsError(String Source)
        {
            return _engine.IsError(Source);
        }

        /// <summary>
        /// This function returns the number of lines in the ListView
        /// </summary>
        /// <returns>An integer corresponding to the number of lines</returns>
        public int Count()
        {
            return _engine.Count();
        }

        /// <summary>
        /// This function returns all level error in the ListView
        /// </summary>
        public int CountErrors()
        {
            return _engine.CountErrors();
        }
        #endregion

        #region Manage Description
        /// <summary>
        /// This function returns a string details about error
        /// </summary>
        /// <param name="Name">A name of error</param>
        /// <returns>A string corresponding to description of error</returns>
        public String GetDescription(String Name)
        {
            return _engine.GetDescription(Name);
        }


        /// <summary>
        /// This function returns the type of error
        /// </summary>
        /// <param name="Name">the name of error</param>
        /// <returns>an object which contains the type</returns>
        public object GetTag(String Name)
        {
            return _engine.GetTag(Name);
        }


        /// <summary>
        /// get and set the information which shows at the bottom of the errors window.
        /// </summary>
        public string Information
        {
            get { return labelDesc.Text; }
            set
            {
                // Null or empty hides the bottom panel and stores an empty string, so the getter
                // then returns an empty string.
                if (!string.IsNullOrEmpty(value))
                {
                    DescPanel.Visible = true;
                    labelDesc.Text = value;
                }
                else
                {
                    DescPanel.Visible = false;
                    labelDesc.Text = "";
                }
            }
        }
        #endregion

        #region Getting Specification
        /// <summary>
        /// Fits the tile width to the list's client width less 10 pixels, e.g. 400 gives 390;
        /// nothing changes when that would be zero or less, or when the tile height is zero.
        /// </summary>
        private void UpdateSize()
        {
            if (!CanResize)
            {
                return;
            }
            // The flag is cleared around the TileSize change so a reentrant call returns early,
            // then set again so later size changes can resize.
            CanResize = false;
            if (ListView.ClientSize.Width - 10 > 0)
                if (ListView.TileSize.Height > 0)
                {
                    ListView.TileSize = new System.Drawing.Size(ListView.ClientSize.Width - 10,
                        ListView.TileSize.Height);
                }
            CanResize = true;
        }

        /// <summary>
        /// The engine returns a plain object; the cast yields null if it is not a ListViewItem.
        /// </summary>
        internal ListViewItem GetFirstItem()
        {
            return _engine.GetFirstItem() as ListViewItem;
        }
        /// <summary>
        /// All three filter buttons call this after CheckOnClick has toggled their Checked state,
        /// so the engine can read the new states through AreErrorsShown, AreWarningShown and
        /// AreInfoShown.
        /// </summary>
        private void Filter()
        {
            _engine.Filter();
        }

        /// <summary>
        /// This function returns the error level
        /// </summary>
        /// <param name="index">the index of the selected line</param>
        /// <returns>an integer corresponding to the error level</returns>
        public Autodesk.REX.Framework.REXErrorLevel GetItemLevel(int index)
        {
            return _engine.GetItemLevel(index);
        }


        /// <summary>
        /// This function returns the error name
        /// </summary>
        /// <param name="index">the index of the selected line</param>
        /// <returns>a string corresponding to the name</returns>
        public string GetItemText(int index)
        {
            return _engine.GetItemText(index);
        }

        /// <summary>
        /// Object overload: anything that is not an Image becomes null and so takes the
        /// warning-image fallback.
        /// </summary>
        public void AddError(string Source, string Name, string Description, object Tag, object ErrorImage)
        {
            AddError(Source, Name, Description, Tag, ErrorImage as Image);
        }

        #endregion
        #region Events
        private void ButtonOK_Click(object sender, System.EventArgs e)
        {
            // A modal form is closed to end ShowDialog; a modeless one is only hidden, so its list
            // survives for a later Show.
            if (Modal)
                Close();
            else
                Hide();
        }

        private void ErrorsForm_Shown(object sender, System.EventArgs e)
        {
            UpdateSize();
        }

        private void ListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Only selections raise the event, not deselections; the ListView item is mapped back
            // to the engine's wrapper before the event arguments are built.
            if (e.IsSelected && this.ErrorsEventHandler != null)
            {
                this.ErrorsEventHandler(this, _engine.GetNewEventArgs(_engine.GetBaseElemOfVisibleElem(e.Item) as IREXErrorsListViewItem));
            }
        }

        private void ErrorsForm_SizeChanged(object sender, System.EventArgs e)
        {
            UpdateSize();
        }

        private void TBErrors_Click(object sender, EventArgs e)
        {
            Filter();
        }

        private void TBWarnings_Click(object sender, EventArgs e)
        {
            Filter();
        }

        private void TBMessages_Click(object sender, EventArgs e)
        {
            Filter();
        }

        private void TBSaveAs_Click(object sender, EventArgs e)
        {
            // OverwritePrompt makes the dialog ask before replacing an existing file; the filter
            // text comes from UI resources.
            SaveFileDialog.Filter = UIResources.GetText("REXErrorFileFilter");
            SaveFileDialog.OverwritePrompt = true;
            SaveFileDialog.DefaultExt = "txt";
            if (SaveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The dialog appends ".txt" to a chosen name without an extension, e.g. "log" is
                // written as "log.txt".
                string path = SaveFileDialog.FileName;
                _engine.SaveToFile(path);
            }
        }
        #endregion
        #region manage class resources

        #region IREXErrorsDialog Members

        public void AddListViewGroup(IREXErrorsListViewGroup group)
        {
            // The ListView receives the wrapper's own ListViewGroup, taken from VisibleElement.
            ListView.Groups.Add(group.VisibleElement as ListViewGroup);
        }

        public void AddListViewItem(IREXErrorsListViewItem item)
        {

            // The row's image index decides which filter button becomes visible; critical and
            // error rows share TBErrors, and any other level leaves the buttons as they are.
            switch (_engine.GetErrorLevel(item.ImageIndex))
            {
                case Autodesk.REX.Framework.REXErrorLevel.Critical:
                case Autodesk.REX.Framework.REXErrorLevel.Error:
                    TBErrors.Visible = true;
                    break;
                case Autodesk.REX.Framework.REXErrorLevel.Information:
                    TBMessages.Visible = true;
                    break;
                case Autodesk.REX.Framework.REXErrorLevel.Warning:
                    TBWarnings.Visible = true;
                    break;
            }

            ListView.Items.Add(item.VisibleElement as ListViewItem);
        }

        public void ClearGroups()
        {
            ListView.Groups.Clear();
        }

        public void ClearItems()
        {
            ListView.Items.Clear();
        }

        public IREXErrorsListViewItem CreateNewListViewItem()
        {
            return new REXListViewItem() { Item = new ListViewItem() };
        }

        public IREXErrorsListViewGroup CreateNewListViewGroup()
        {
            return new REXListViewGroup() { Group = new ListViewGroup() };
        }

        /// <summary>
        /// Searches the ListView by item key and returns the engine's wrappers for the hits; items
        /// the engine cannot map back are left out.
        /// </summary>
        public List<IREXErrorsListViewItem> Find(string key, bool searchAllSubItems)
        {
            var items = ListView.Items.Find(key, searchAllSubItems);
            if (items != null)
            {
                var list = new List<IREXErrorsListViewItem>();
                foreach (System.Windows.Forms.ListViewItem item in items)
                {
                    var vis = _engine.GetBaseElemOfVisibleElem(item) as IREXErrorsListViewItem;

                    if (vis != null)
                    {
                        list.Add(vis);
                    }

                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// Counts the four level images plus every image added by AddError or AddImage.
        /// </summary>
        public int GetImageCount()
        {
            return ImageList.Images.Count;
        }

        public void RemoveItem(IREXErrorsListViewItem item)
        {
            ListView.Items.Remove(item.VisibleElement as ListViewItem);
        }

        /// <summary>
        /// ShowGroups is written only when the value differs.
        /// </summary>
        public void SetVisibilityOfGroups(bool visible)
        {
            if (visible != ListView.ShowGroups)
            {
                ListView.ShowGroups = visible;
            }
        }

        /// <summary>
        /// These return the filter buttons' Checked states, which are already toggled by the time a
        /// button's Click handler runs.
        /// </summary>
        public bool AreErrorsShown()
        {
            return TBErrors.Checked;
        }

        public bool AreInfoShown()
        {
            return TBMessages.Checked;
        }

        public bool AreWarningShown()
        {
            return TBWarnings.Checked;
        }

        /// <summary>
        /// Builds a Bitmap from a GDI bitmap handle and appends it, scaled to ImageList.ImageSize,
        /// after the existing images.
        /// </summary>
        public void AddImage(IntPtr img)
        {
            Bitmap bmp = Bitmap.FromHbitmap(img);  // create Bitmap from IntPtr
            ImageList.Images.Add(ResizeBitmap(bmp, ImageList.ImageSize.Width, ImageList.ImageSize.Height));
        }

        #endregion

        /// <summary>
        /// Explicit interface members route the engine's calls to the Form's own IsDisposed, Show
        /// and Close.
        /// </summary>
        bool IREXErrorsDialog.IsDisposed
        {
            get { return IsDisposed; }
        }

        void IREXSystemControls.Show()
        {
            Show();
        }

        void IREXSystemControls.Close()
        {
            Close();
        }

        #endregion
        #region Outils
        /// <summary>
        /// Selects the axis that GetDpiFactor measures.
        /// </summary>
        enum DIR
        {
            DIR_X = 0,
            DIR_Y = 1
        }

        /// <summary>
        /// The components container owns the ImageList, so disposing it here releases the list
        /// along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Components Initialization
        /// <summary>
        /// ListView uses Tile view with LargeImageList set to ImageList, which is why row images
        /// come from that list; it starts with three resource items that the constructor's Clear
        /// removes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorsForm));
            this.ButtonPanel = new System.Windows.Forms.Panel();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.ImageList = new System.Windows.Forms.ImageList(this.components);
            this.ToolStrips = new System.Windows.Forms.ToolStrip();
            this.TBSaveAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TBErrors = new System.Windows.Forms.ToolStripButton();
            this.TBWarnings = new System.Windows.Forms.ToolStripButton();
            this.TBMessages = new System.Windows.Forms.ToolStripButton();
            this.ListView = new System.Windows.Forms.ListView();
            this.SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.DescPanel = new System.Windows.Forms.Panel();
            this.labelDesc = new System.Windows.Forms.Label();
            this.ButtonPanel.SuspendLayout();
            this.ToolStrips.SuspendLayout();
            this.DescPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.ButtonOK);
            resources.ApplyResources(this.ButtonPanel, "ButtonPanel");
            this.ButtonPanel.Name = "ButtonPanel";
            // 
            // ButtonOK
            // 
            resources.ApplyResources(this.ButtonOK, "ButtonOK");
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // ImageList
            // 
            this.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.ImageList, "ImageList");
            this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ToolStrips
            // 
            this.ToolStrips.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStrips.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TBSaveAs,
            this.toolStripSeparator1,
            this.TBErrors,
            this.TBWarnings,
            this.TBMessages});
            resources.ApplyResources(this.ToolStrips, "ToolStrips");
            this.ToolStrips.Name = "ToolStrips";
            // 
            // TBSaveAs
            // 
            this.TBSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.TBSaveAs, "TBSaveAs");
            this.TBSaveAs.Name = "TBSaveAs";
            this.TBSaveAs.Click += new System.EventHandler(this.TBSaveAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // TBErrors
            // 
            this.TBErrors.Checked = true;
            this.TBErrors.CheckOnClick = true;
            this.TBErrors.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.TBErrors, "TBErrors");
            this.TBErrors.Name = "TBErrors";
            this.TBErrors.Click += new System.EventHandler(this.TBErrors_Click);
            // 
            // TBWarnings
            // 
            this.TBWarnings.Checked = true;
            this.TBWarnings.CheckOnClick = true;
            this.TBWarnings.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.TBWarnings, "TBWarnings");
            this.TBWarnings.Name = "TBWarnings";
            this.TBWarnings.Click += new System.EventHandler(this.TBWarnings_Click);
            // 
            // TBMessages
            // 
            this.TBMessages.Checked = true;
            this.TBMessages.CheckOnClick = true;
            this.TBMessages.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.TBMessages, "TBMessages");
            this.TBMessages.Name = "TBMessages";
            this.TBMessages.Click += new System.EventHandler(this.TBMessages_Click);
            // 
            // ListView
            // 
            this.ListView.AutoArrange = false;
            resources.ApplyResources(this.ListView, "ListView");
            this.ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ListView.HideSelection = false;
            this.ListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ListView.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ListView.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ListView.Items2")))});
            this.ListView.LargeImageList = this.ImageList;
            this.ListView.MultiSelect = false;
            this.ListView.Name = "ListView";
            this.ListView.ShowGroups = false;
            this.ListView.ShowItemToolTips = true;
            this.ListView.TileSize = new System.Drawing.Size(200, 20);
            this.ListView.UseCompatibleStateImageBehavior = false;
            this.ListView.View = System.Windows.Forms.View.Tile;
            this.ListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ListView_ItemSelectionChanged);
            // 
            // DescPanel
            // 
            this.DescPanel.Controls.Add(this.labelDesc);
            resources.ApplyResources(this.DescPanel, "DescPanel");
            this.DescPanel.Name = "DescPanel";
            // 
            // labelDesc
            // 
            resources.ApplyResources(this.labelDesc, "labelDesc");
            this.labelDesc.Name = "labelDesc";
            // 
            // ErrorsForm
            // 
            this.AcceptButton = this.ButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ListView);
            this.Controls.Add(this.ToolStrips);
            this.Controls.Add(this.DescPanel);
            this.Controls.Add(this.ButtonPanel);
            this.Name = "ErrorsForm";
            this.SizeChanged += new System.EventHandler(this.ErrorsForm_SizeChanged);
            this.Shown += new System.EventHandler(this.ErrorsForm_Shown);
            this.ButtonPanel.ResumeLayout(false);
            this.ToolStrips.ResumeLayout(false);
            this.ToolStrips.PerformLayout();
            this.DescPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Components Initialization
        /// <summary>
        /// Raised when a row is selected, with arguments the engine builds from that row's wrapper.
        /// </summary>
        public event ErrorsEventHandler ErrorsEventHandler;
    }
}
