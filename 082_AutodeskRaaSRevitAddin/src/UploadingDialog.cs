/*
 * WinForms dialog shown while an upload runs, with a prompt label and a loading picture. Other
 * threads update or close it through UpdateInfo and CloseMe, which marshal onto the UI thread with
 * Invoke when needed. Loading the form sets initEvent and closing it sets abortEvent. Both are
 * manual-reset events, so they stay signalled once set.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Autodesk.RaaS.RevitAddin.Properties;

namespace Autodesk.RaaS.RevitAddin
{
    internal class UploadingDialog : Form
    {
        #region Delegates and Events
        /// <summary>
        /// Matches UpdateInfo's signature so that the method can re-invoke itself on the UI thread.
        /// </summary>
        private delegate void SetTextCallback(string text);

        #endregion

        #region Private Members

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelPromt;
        private System.Windows.Forms.PictureBox pictureBoxLoading;
        // the thread event for loading
        private ManualResetEvent initEvent = new ManualResetEvent(false);
        // the thread event for aborting
        private ManualResetEvent abortEvent = new ManualResetEvent(false);

        #endregion

        #region Constructors

        public UploadingDialog()
        {
            InitializeComponent();
        }
        #endregion

        #region Operations
        /// <summary>
        /// Update the info in the dialog.
        /// </summary>
        /// <param name="info"></param>
        internal void UpdateInfo(string info)
        {
            if (this.labelPromt.InvokeRequired)
            {
                SetTextCallback inf = new SetTextCallback(UpdateInfo);
                // Invoke blocks the caller until the re-entered call, now on the UI thread, takes
                // the else branch.
                this.Invoke(inf, new object[] { info });
            }
            else
            {
                this.labelPromt.Text = info;
                // Update repaints at once, so the new text shows even before the UI thread returns
                // to its message loop.
                this.labelPromt.Update();
            }
        }

        internal void CloseMe()
        {
            if (this.InvokeRequired)
            {
                MethodInvoker openMeDele = delegate ()
                {
                    this.DoClose();
                };
                this.Invoke(openMeDele);
            }
            else
            {
                this.DoClose();
            }
        }


        #endregion

        #region Overrides

        /// <summary>
        /// OnClosing.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            //  Abort the work thread
            this.AbortWork();

            base.OnClosing(e);
        }

        /// <summary>
        /// AbortWork.
        /// </summary>
        private void AbortWork()
        {
            // The event remains set after the first close, so later closes change nothing.
            abortEvent.Set();
        }

        /// <summary>
        /// OnClose.
        /// </summary>
        private void DoClose()
        {
            this.Close();
        }

        /// <summary>
        /// OnLoad.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Hides the title-bar close button and system menu again once the form is loaded.
            this.ControlBox = false;

            // Trigger the init event, allow the job thread to run.
            initEvent.Set();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls; sizes and positions come from the form's resource file through
        /// ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadingDialog));
            this.labelPromt = new System.Windows.Forms.Label();
            this.pictureBoxLoading = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPromt
            // 
            resources.ApplyResources(this.labelPromt, "labelPromt");
            this.labelPromt.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelPromt.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPromt.Name = "labelPromt";
            // 
            // pictureBoxLoading
            // 
            this.pictureBoxLoading.Image = global::Autodesk.RaaS.RevitAddin.Properties.Resources.loading;
            this.pictureBoxLoading.InitialImage = global::Autodesk.RaaS.RevitAddin.Properties.Resources.loading;
            resources.ApplyResources(this.pictureBoxLoading, "pictureBoxLoading");
            this.pictureBoxLoading.Name = "pictureBoxLoading";
            this.pictureBoxLoading.TabStop = false;
            this.pictureBoxLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // UploadingDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.pictureBoxLoading);
            this.Controls.Add(this.labelPromt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadingDialog";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
