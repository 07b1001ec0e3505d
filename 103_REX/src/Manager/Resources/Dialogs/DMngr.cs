using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Autodesk.REX.Framework;
using REX.Common;
using REX.Common.Manager;

namespace REX.Manager.Resources.Dialogs
{
  /// <summary>
  /// The manager's dialog: the module tree (categories and modules with their protection state)
  /// and Run / Close. Run starts the selected module (Create, then Show) and closes with OK; Close
  /// sets the extension result to eCancel.
  /// </summary>
  public class DMngr : Form
  {
    private XMLStructure structureRef;
    private REXContext contextRef;
    private Manager managerRef;

    private TreeView treeView;
    private ImageList imageList;
    private Button buttonRun;
    private Button buttonClose;

    public DMngr()
    {
      treeView = new TreeView { Dock = DockStyle.Fill, HideSelection = false, ShowNodeToolTips = true };
      imageList = new ImageList();
      // Slots 0-1: category (closed, open); 3: protection failed; 4: OK; 5: file not found.
      Bitmap folder = Properties.Resources.sub;
      foreach (Bitmap image in new Bitmap[] { folder, folder, folder, Properties.Resources.TOOLBAR_protect, Properties.Resources.t_run, Properties.Resources.TOOLBAR_close })
        imageList.Images.Add(image);
      treeView.ImageList = imageList;
      treeView.DoubleClick += delegate { RunSelected(); };

      buttonRun = new Button { Text = "Run", Dock = DockStyle.Right, Width = 90 };
      buttonRun.Click += delegate { RunSelected(); };
      buttonClose = new Button { Text = "Close", Dock = DockStyle.Right, Width = 90, DialogResult = DialogResult.Cancel };
      buttonClose.Click += delegate { if (contextRef != null) contextRef.Extension.Result = REXResultType.eCancel; };

      Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
      buttons.Controls.Add(buttonRun);
      buttons.Controls.Add(buttonClose);

      Controls.Add(treeView);
      Controls.Add(buttons);
      Text = Strings.Texts.strExtensions;
      ClientSize = new Size(280, 400);
      CancelButton = buttonClose;
      StartPosition = FormStartPosition.CenterParent;
    }

    public TreeView Tree { get { return treeView; } }

    public void Create(XMLStructure structure, REXContext context, Manager manager)
    {
      structureRef = structure;
      contextRef = context;
      managerRef = manager;
    }

    /// <summary>
    /// Fills the tree from the structure read by the manager.
    /// </summary>
    public void Init()
    {
      treeView.Nodes.Clear();
      GUITree tree = new GUITree(treeView, imageList);
      tree.readStructureTree(structureRef.RootNode);
      tree.sortStructureTree();
      treeView.ExpandAll();
      if (managerRef.Settings.GetEnv() != null)
        Text = Strings.Texts.strExtensions + " " + managerRef.Settings.GetEnv().GetVersionName();
    }

    /// <summary>
    /// Starts the selected module when it is an extension whose assembly exists.
    /// </summary>
    public bool RunSelected()
    {
      if (treeView.SelectedNode == null) return false;
      REXManagerXMLItemExtension item = treeView.SelectedNode.Tag as REXManagerXMLItemExtension;
      if (item == null) return false;

      string file = item.GetAssemblyPath(managerRef.Settings.GetEnv());
      if (!File.Exists(file))
      {
        MessageBox.Show(this, string.Format(Strings.Texts.strModuleNotFound, item.Name), Strings.Texts.strExtensions);
        return false;
      }

      managerRef.Configuration.actualizeHistory(item.Name);
      REXApplicationInstance instance = new REXApplicationInstance();
      if (!instance.LoadExtension(file, item.Class) || instance.Extension == null)
      {
        REXLogger.Log(REXErrors.ErrorCode.eMANAGER_EXECUTE_FAIL, "Could not launch extension: " + file);
        return false;
      }

      contextRef.Extension.Name = item.Name;
      contextRef.Extension.Result = REXResultType.eOK;
      DialogResult = DialogResult.OK;
      Hide();
      if (instance.Extension.Create(ref contextRef))
        instance.Extension.Show();
      Close();
      return true;
    }
  }
}
