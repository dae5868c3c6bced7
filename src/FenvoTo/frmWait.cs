/*
 * Shows a modeless status window with a message label over a marquee progress bar. ShowDlg sets
 * the title from a string resource and the first message, then shows the window over its owner.
 * UpdateStatus and UpdateStats change the label text by passing a setter to UIThread.
 * cBtnClose_Click raises AbortProgressEvent with true.
 */
using GalriTo;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenvoTo
{
    public class frmWait : Form
    {
        private IContainer components = (IContainer)null;
        private Panel mainPanel;
        private Label lblStatus;
        private PictureBox pictureBox8;
        private PictureBox pictureBox7;
        private ProgressBar progressBar1;
        public delegate void delAbortProgress(bool bAborted);

        public event frmWait.delAbortProgress AbortProgressEvent = (frmWait.delAbortProgress)null;

        public frmWait()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Show(owner) is modeless, so this returns at once and the caller keeps running while the
        /// window stays up.
        /// </summary>
        public void ShowDlg(IWin32Window owner, bool ShowCloseButton, string sMessage = "")
        {
            this.CenterToParent();
            this.Text = StringLoader.GetString("APM_BACKUP_STATUS");
            this.StartPosition = FormStartPosition.CenterParent;
            this.lblStatus.Text = sMessage;
            // Pumps pending messages before showing, so the new title and message are applied
            // first.
            Application.DoEvents();
            this.Show(owner);
        }

        public void UpdateStatus(string sMessage)
        {
            this.lblStatus.UIThread((Action)(() => this.lblStatus.Text = sMessage));
            this.lblStatus.Refresh();
        }

        public void UpdateStats(string sMessage, Bitmap oImagetoDisplay)
        {
            this.lblStatus.UIThread((Action)(() => this.lblStatus.Text = sMessage));
            // Pumps messages so the label repaints even while the caller's work holds the thread.
            Application.DoEvents();
        }

        private void frmShowProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        public void CloseAll()
        {
        }

        private void frmShowProgress_Load(object sender, EventArgs e)
        {
        }

        private void cBtnClose_Click(object sender, EventArgs e)
        {
            // Returns early when nothing is subscribed, so invoking the event cannot throw.
            if (this.AbortProgressEvent == null)
                return;
            this.AbortProgressEvent(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The marquee style animates without a value, so the bar never shows a percentage;
        /// ControlBox false removes the title-bar close box.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainPanel = new Panel();
            this.progressBar1 = new ProgressBar();
            this.pictureBox8 = new PictureBox();
            this.pictureBox7 = new PictureBox();
            this.lblStatus = new Label();
            this.mainPanel.SuspendLayout();
            ((ISupportInitialize)this.pictureBox8).BeginInit();
            ((ISupportInitialize)this.pictureBox7).BeginInit();
            this.SuspendLayout();
            this.mainPanel.BackColor = Color.Transparent;
            this.mainPanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.mainPanel.Controls.Add((Control)this.progressBar1);
            this.mainPanel.Controls.Add((Control)this.pictureBox8);
            this.mainPanel.Controls.Add((Control)this.pictureBox7);
            this.mainPanel.Controls.Add((Control)this.lblStatus);
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Location = new Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new Size(397, 112);
            this.mainPanel.TabIndex = 0;
            this.progressBar1.Location = new Point(21, 78);
            this.progressBar1.MarqueeAnimationSpeed = 25;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(345, 18);
            this.progressBar1.Style = ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 104;
            this.pictureBox8.Location = new Point(644, 394);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new Size(6, 6);
            this.pictureBox8.TabIndex = 103;
            this.pictureBox8.TabStop = false;
            this.pictureBox7.Location = new Point(0, 394);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new Size(6, 6);
            this.pictureBox7.TabIndex = 102;
            this.pictureBox7.TabStop = false;
            this.lblStatus.CausesValidation = false;
            this.lblStatus.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblStatus.Location = new Point(0, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(398, 69);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "Getting Info";
            this.lblStatus.TextAlign = ContentAlignment.MiddleCenter;
            this.lblStatus.UseCompatibleTextRendering = true;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(397, 112);
            this.ControlBox = false;
            this.Controls.Add((Control)this.mainPanel);
            this.Font = new Font("Arial", 11f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmShowProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Backup Status";
            this.FormClosing += new FormClosingEventHandler(this.frmShowProgress_FormClosing);
            this.Load += new EventHandler(this.frmShowProgress_Load);
            this.mainPanel.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox8).EndInit();
            ((ISupportInitialize)this.pictureBox7).EndInit();
            this.ResumeLayout(false);
        }
    }
}
