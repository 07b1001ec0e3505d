/*
 * Shows the outcome of a conversion as a dialog. On failure, More details opens the file at
 * logPath with its associated program and then closes the dialog.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace RFAToAXMAddon
{
	public partial class ConversionResultForm : Form
	{
		private string logPath = string.Empty;

		public ConversionResultForm(string logPath, Boolean success)
    {
      InitializeComponent();

      if (success)
      {
        // On success the details button is hidden, so the log can only be opened after a failure.
        detailButton.Hide();
        this.Text = Properties.StringResources.ExportSettingsSuccessTitle;
        messageLabel.Text = Properties.StringResources.ExportSettingsSuccessText;
      }
      else
      {
        this.Text = Properties.StringResources.ExportSettingsFailureTitle;
        messageLabel.Text = Properties.StringResources.ExportSettingsFailureText;
      }

      this.logPath = logPath;
    }

		private void detailButton_Click(object sender, EventArgs e)
    {
      Process.Start(logPath);
      this.Close();
    }
  }
}
