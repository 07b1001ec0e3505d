/*
 * Collects a name for a view sheet set in new, rename or duplicate mode. The constructor picks the
 * title, seeds ViewIds and hides the controls not needed in that mode, shrinking the form to
 * match. The OK button first checks the name with Revit's naming rules and then sets DialogResult
 * to OK. That closes the form, so FormClosing runs a second check that rejects blank or
 * already-used names. The caller reads NewName and ViewIds once the dialog has closed.
 */
using ADB = Autodesk.Revit.DB;
using AUI = Autodesk.Revit.UI;
using System.Windows.Forms;
using us = Autodesk.Revit.Addin.ViewSheetSetUI.Properties.Resources;
using Autodesk.Revit.Addin.ViewSheetSetUI.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Autodesk.Revit.Addin.ViewSheetSetUI.Dialog
{
  /// <summary>
  ///  Input Dialog box for naming a view sheet set.
  /// </summary>
  public partial class NewNameDlg : Form
  {
    /// <summary>
    ///  Our forms constructor.
    /// </summary>
    public NewNameDlg(
      string name,
      List<string> existingStrings,
      bool isRename = false,
      IViewSheetSetEntity copyFrom = null)
    {
      InitializeComponent();

      // Sets default texts. The title it gives is replaced by the mode-specific titles set below.
      LocalizeDlg();

      _currentName = name;
      _existingStrings = existingStrings;

      if (isRename)
      {
        Text = us.STR_RenameSet;
        // Only rename mode gives a non-blank previous name, which keeps the previous-name row
        // visible.
        _previousName = _currentName;
      }
      else
      {
        _previousName = "";
      }

      if (copyFrom != null)
      {
        Text = us.STR_DuplicateSet;
        // The ids are copied into a new list, so later changes to one list do not change the
        // other.
        ViewIds = new List<ADB.ElementId>(copyFrom.ViewIds);
      }
      else
      {
        ViewIds = new List<ADB.ElementId>();
        Text = us.STR_NewSet;
      }

      InitializePreviousNameControls();
    }

    private void LocalizeDlg()
    {
      Text = us.STR_NewName;
      mLabelPrevious.Text = us.STR_Label_Previous;
      mLabelName.Text = us.STR_Label_Name;
      mButtonOK.Text = us.STR_OK;
      mButtonCancel.Text = us.STR_Cancel;
    }

    /// <summary>
    ///  The name entered by the user.
    /// </summary>
    public string NewName { get; private set; }
    public IList<ADB.ElementId> ViewIds { get; private set; }

    /// <summary>
    ///  Fill in the current name when loaded.
    /// </summary>
    private void NewNameDlg_Load(object sender, EventArgs e)
    {
      mTextBoxName.Text = _currentName;
    }

    /// <summary>
    ///  Reject empty or duplicate names when closed with OK.
    /// </summary>
    private void NewNameDlg_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (DialogResult == DialogResult.OK)
      {
        // Both sides are trimmed and compared ignoring case. For example, " Set A " counts as a
        // duplicate of "set a".
        if (string.IsNullOrWhiteSpace(mTextBoxName.Text)
         || _existingStrings.Select(s => s.Trim())
            .Any(s => string.Compare(s, mTextBoxName.Text.Trim(), true) == 0))
        {
          var td = new AUI.TaskDialog(us.STR_Warning);
          td.MainInstruction = us.STR_Warning_DuplicateName;
          td.TitleAutoPrefix = false;
          td.Show();
          // Cancelling the close keeps the dialog open so the user can change the name.
          e.Cancel = true;
        }

        NewName = mTextBoxName.Text;
      }
    }

    private void mTextBoxName_TextChanged(object sender, EventArgs e)
    {
      // OK stays disabled while the text is empty or only whitespace.
      mButtonOK.Enabled = !string.IsNullOrWhiteSpace(mTextBoxName.Text);
    }

    private void OffsetControlY(Control control, int offsetY)
    {
      control.Location = new Point(control.Location.X, control.Location.Y + offsetY);
    }

    private void InitializePreviousNameControls()
    {
      if (string.IsNullOrWhiteSpace(_previousName))
      {
        HidePreviousControls();
        return;
      }

      mTextBoxPrevious.Text = _previousName;
      HideSeparator();
    }

    private void HideSeparator()
    {
      mToolStrip.Visible = false;
      // The negative offset moves both buttons up by the separator's height and shortens the form
      // by the same amount.
      var offset = -mToolStripSeparator.Size.Height;
      OffsetControlY(mButtonOK, offset);
      OffsetControlY(mButtonCancel, offset);
      Size = new Size(Size.Width, Height + offset);
    }

    private void HidePreviousControls()
    {
      mTextBoxPrevious.Visible = false;
      mLabelPrevious.Visible = false;
      // The offset covers the previous box's top margin plus its height. For example, Y 12 and
      // height 20 give -32, so every control below moves up 32 and the form shrinks by 32.
      var offset = -(mTextBoxPrevious.Size.Height + mTextBoxPrevious.Location.Y);
      OffsetControlY(mLabelName, offset);
      OffsetControlY(mTextBoxName, offset);
      OffsetControlY(mButtonOK, offset);
      OffsetControlY(mButtonCancel, offset);
      OffsetControlY(mToolStrip, offset);
      Size = new Size(Size.Width, Height + offset);
    }

    private void mButtonOK_Click_1(object sender, EventArgs e)
    {
      var name = mTextBoxName.Text;

      if (ADB.NamingUtils.IsValidName(name))
      {
        // Setting OK closes the form, which runs the duplicate check in NewNameDlg_FormClosing.
        DialogResult = DialogResult.OK;
      }
      else
      {
        // DialogResult is left unset here, so the form stays open after the warning.
        var td = new AUI.TaskDialog(us.STR_Warning);
        td.MainInstruction = us.STR_Invalid_Name;
        td.TitleAutoPrefix = false;
        td.Show();
      }
    }

    private void mButtonCancel_Click(object sender, EventArgs e)
    {
      // A Cancel result makes NewNameDlg_FormClosing skip its checks.
      DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// These hold the names to reject as duplicates, the starting text for the name box, and the
    /// name shown read-only in rename mode.
    /// </summary>
    private List<string> _existingStrings;
    private string _currentName;
    private string _previousName;
  }
}
