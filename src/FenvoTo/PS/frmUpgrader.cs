/*
 * Runs an upgrade download on a background worker and shows its progress in a borderless,
 * round-cornered window. When the form loads, the worker calls DownloadUpdates, and the
 * UpgradeManager reports each file through initiated, progress and completed events. The handlers
 * write into one shared cProgressArgs, then push redraws of the bar and labels through UIThread,
 * because they may run off the UI thread. A successful download starts InstallUpdates, which turns
 * the bar into a marquee and closes the form when installation ends. A failed or partial download
 * shows a message and closes the form, and an aborted one just closes it.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using GalriTo;
using GalriTo.Base;
using System.Threading;
using GalriTo.Upgrader;
using GalriTo.Helper;

namespace FenvoTo.PS
{
	/// <summary>
	/// Upgrade Form to be displayed in GUI mode
	/// </summary>
	public class frmUpgrader : Form
	{
		#region Private Variables
		/// <summary>
		/// Shared progress state: the download handlers write it, and the UI update methods read it
		/// when they run.
		/// </summary>
		private cProgressArgs oProgress = new cProgressArgs();
        private UpgradeManager oUpdater;
        /// <summary>
        /// Passed to DownloadUpdates when the worker starts, so set it before the form loads.
        /// </summary>
        public bool bVerifyHash = true;
        /// <summary>
        /// Keeps the long download off the UI thread. Only DoWork is wired, so nothing runs here
        /// when the work finishes.
        /// </summary>
        BackgroundWorker bgDownloader = new BackgroundWorker();
		#endregion //Private Variables

		#region Constructor
        public frmUpgrader()
            : this (null) //call the main constructor
		{
		}

		/// <summary>
		/// Constructor to Initialize the UI, Managers and Control Embedded controls
		/// </summary>
        /// <param name="updateManager">The Manager Class used to download and install upgrades</param>
        public frmUpgrader(UpgradeManager updateManager)
		{			
			InitializeComponent();
			// Clips the window to a rounded rectangle with 12-pixel corner ellipses, which fits
			// the borderless style set in InitializeComponent.
			this.Region = System.Drawing.Region.FromHrgn(NativeWin32Calls.CreateRoundRectRgn(0, 0, this.Width + 1, this.Height, 12, 12));
			SetStrings();
			oUpdater = updateManager;
			// Every handler is attached here, before Load starts the worker, so the first download
			// event is not missed.
			ucBaseUIControl1.OnCloseClick += new FenvoTo.UC.ucBaseUIControl.delCloseMain(ucBaseUIControl1_OnCloseClick);
            oUpdater.TotalDownloadInitiated += new UpgradeManager.delTotalUpdatedDownloadInitiated(oUpdater_TotalDownloadInitiated);
            oUpdater.TotalDownloadProgress += new UpgradeManager.delTotalUpdatedDownloadProgress(oUpdater_TotalDownloadProgress);
            oUpdater.TotalDownloadComplete += new UpgradeManager.delTotalUpdatedDownloadCompleted(oUpdater_TotalDownloadComplete);
            oUpdater.DownloadInitiated += new DownloadManager.delDownloadInitiated(oUpdater_DownloadInitiated);
            oUpdater.DownloadProgress += new DownloadManager.delDownloadProgress(oUpdater_DownloadProgress);
            oUpdater.DownloadCompleted += new DownloadManager.delDownloadCompleted(oUpdater_DownloadCompleted);
            oUpdater.InstallInitiated += new UpgradeManager.delUpdateInstallInitated(oUpdater_InstallInitiated);
            oUpdater.InstallComplete += new UpgradeManager.delUpdateInstallComplete(oUpdater_InstallComplete);
            bgDownloader.DoWork += new DoWorkEventHandler(bgDownloader_DoWork);
		}

		private void SetStrings()
		{
			// Both labels show the wait text until the first progress event replaces them.
			lblfiledownload.Text = clblDownloadStatus.Text = StringLoader.GetString("LBL_PLEASE_WAIT");
			ucBaseUIControl1.TitleText = StringLoader.GetString("MAIN_ARGS_UPGRADE_TITLE");
            cmdStopUpdate.Text = StringLoader.GetString("BTN_STOP_UPGRADE");
		}
		#endregion //Constructor

		#region UpgradeManager Events

        private void oUpdater_DownloadInitiated(cUpgrade oUpdate)
        {
            try
            {
                // Clears any earlier pause or stop request as each new file begins.
                oUpdater.PauseDownload = false;
                oUpdater.StopDownload = false;

                oProgress.CurrentProgressValue = 0;
                // The file length becomes the total, so the percentage is measured for this file
                // alone and not for all upgrades.
                oProgress.TotalProgressValue = oUpdate.FileLength;
                oProgress.CurrentScanPath = oUpdate.UpgradeName;

                progressBar1.UIThread(
                    delegate
                 {
                     // The bar works on a 0 to 100 scale, because UpdateProgressBar feeds it a
                     // percentage and not a byte count.
                     progressBar1.Maximum = 100;
                     progressBar1.Minimum = 0;
                 }
                );
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Unable to get download event details", ex);
            }
        }

        private void oUpdater_DownloadProgress(long totalFileSize, long downloadFileSize)
        {
            oProgress.TotalProgressValue = totalFileSize;
            oProgress.CurrentProgressValue = downloadFileSize;
            // Both byte counts are stored before the redraw is queued, so the bar and the label
            // read the same pair.
            DislpayUI();
        }

        private void oUpdater_DownloadCompleted(cUpgrade oUpdate, eDownloadStatus DownloadStatus)
        {
            try
            {
                switch (DownloadStatus)
                {
                    case eDownloadStatus.NotStarted:
                        break;                    
                    case eDownloadStatus.Success:
                        // Current is set equal to total so the bar reaches 100% and the label
                        // shows the full size, even if the last progress event fell short.
                        oProgress.TotalProgressValue = oUpdate.FileLength;
                        oProgress.CurrentProgressValue = oUpdate.FileLength;
                        DislpayUI();
                        // Holds the calling thread for one second so the final redraw can appear
                        // before installation takes over.
                        Thread.Sleep(1000);//Added to update the UI.                        
                        // Installation is started from inside this handler, so it runs on whatever
                        // thread raised DownloadCompleted.
                        oUpdater.InstallUpdates(oUpdate);
                        break;
                    case eDownloadStatus.Failed:
                        this.UIThread(
                             delegate
                             {
                                 // The message key depends on GetPhoneDisplayStatus: false picks
                                 // MSG_DOWNLOAD_FAILED, true picks the _PHONE variant. The form
                                 // closes once the box is dismissed.
                                 MessageBox.Show(this, StringLoader.GetString((!GlobalObjects.GetPhoneDisplayStatus()) ? "MSG_DOWNLOAD_FAILED" : "MSG_DOWNLOAD_FAILED_PHONE"), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                 Close();
                             }
                        );
                        break;
                    case eDownloadStatus.PartialDownload:
                        this.UIThread(
                         delegate
                         {
                             MessageBox.Show(this, StringLoader.GetString((!GlobalObjects.GetPhoneDisplayStatus()) ? "MSG_DOWNLOAD_PARTIAL" : "MSG_DOWNLOAD_PARTIAL_PHONE"), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                             Close();   
                         }
                        );
                        break;
                    case eDownloadStatus.DownloadAborted:
                        // Uses the close handler, which ignores its arguments and marshals Close
                        // onto the UI thread.
                        ucBaseUIControl1_OnCloseClick(this, null);
                        break;
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Unable to get download event details", ex);
            }
        }

        /// <summary>
        /// The total-level events are subscribed but change nothing on screen; only per-file
        /// progress is displayed.
        /// </summary>
        private void oUpdater_TotalDownloadInitiated(int updateCount)
        {
        }

        private void oUpdater_TotalDownloadProgress(cProgressArgs CurrProgress)
        {
        }

        private void oUpdater_TotalDownloadComplete(bool bSuccess)
        {
        }

        /// <summary>
        /// Each control is updated through its own UIThread call, and each reads oProgress only
        /// when it runs.
        /// </summary>
        private void DislpayUI()
        {
            progressBar1.UIThread(UpdateProgressBar);
            lblfiledownload.UIThread(UpdateCurrentFileLabel);           
            clblDownloadStatus.UIThread(UpdateDownloadLabel);
        }

        /// <summary>
        /// The success flag is not checked; the form closes either way.
        /// </summary>
        private void oUpdater_InstallComplete(bool bSucess)
        {
            this.UIThread(UpgradeComplete);
        }

        private void oUpdater_InstallInitiated()
        {
            // Installation reports no byte progress, so the bar switches to an endless marquee.
            progressBar1.UIThread(UpdateInstallInitiated);
        }
		#endregion //UpgradeManager Events
		#region UI Events

		/// <summary>
		/// Occurs when Close has been clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ucBaseUIControl1_OnCloseClick(object sender, EventArgs e)
        {
            // Close goes through UIThread because this is also called from the download thread
            // when a download is aborted.
            this.UIThread(delegate
            {
                Close();
            }
            );
		}
		#endregion //UI Events

		#region Form Events

		private void frmAddExclusion_Load(object sender, EventArgs e)
		{
			try
			{
				// Starting the worker on Load means the download begins once the window is shown.
				bgDownloader.RunWorkerAsync();
			}
			catch (Exception ex)
			{
                GlobalObjects.AppLogger.LogException(MethodInfo.GetCurrentMethod().Name, ex);
			}
        }
        private void bgDownloader_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; the download and install events are raised while this
            // call is in progress.
            oUpdater.DownloadUpdates(bVerifyHash);
        }

        private void cmdStopUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // Pauses the download while the confirmation box is open. Yes sets StopDownload.
                // Either way the pause is lifted afterwards, so the download resumes or acts on
                // the stop request.
                oUpdater.PauseDownload = true;
                if (DialogResult.Yes == MessageBox.Show(this, StringLoader.GetString("MSG_UPGRADE_STOP"), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                {
                    oUpdater.StopDownload = true;
                }
                oUpdater.PauseDownload = false;
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
		#endregion //Form Events

		protected override void Dispose( bool disposing )
		{
			// Frees the designer components only on an explicit dispose, and base.Dispose always
			// runs.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.cLabel lblfiledownload;
		private System.Windows.Forms.Button cmdStopUpdate;
		private FenvoTo.UC.ucBaseUIControl ucBaseUIControl1;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.cLabel clblDownloadStatus;
		private System.Windows.Forms.PictureBox pictureBox1;

		private void InitializeComponent()
        {
            this.cmdStopUpdate = new System.Windows.Forms.Button();
            this.lblfiledownload = new System.Windows.Forms.cLabel();
            this.ucBaseUIControl1 = new FenvoTo.UC.ucBaseUIControl();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.clblDownloadStatus = new System.Windows.Forms.cLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdStopUpdate
            // 
            this.cmdStopUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdStopUpdate.BackColor = System.Drawing.Color.Transparent;
            this.cmdStopUpdate.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmdStopUpdate.Location = new System.Drawing.Point(437, 197);
            this.cmdStopUpdate.Name = "cmdStopUpdate";
            this.cmdStopUpdate.Size = new System.Drawing.Size(89, 25);
            this.cmdStopUpdate.TabIndex = 0;
            this.cmdStopUpdate.Text = "Stop Upgrade";
            this.cmdStopUpdate.UseVisualStyleBackColor = false;
            this.cmdStopUpdate.Click += new System.EventHandler(this.cmdStopUpdate_Click);
            // 
            // lblfiledownload
            // 
            this.lblfiledownload.AlternateFont = null;
            this.lblfiledownload.AutoSize = true;
            this.lblfiledownload.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblfiledownload.Location = new System.Drawing.Point(108, 74);
            this.lblfiledownload.MainFont = null;
            this.lblfiledownload.Name = "lblfiledownload";
            this.lblfiledownload.Size = new System.Drawing.Size(107, 15);
            this.lblfiledownload.TabIndex = 0;
            this.lblfiledownload.Text = "Please Wait...";
            // 
            // ucBaseUIControl1
            // 
            this.ucBaseUIControl1.BackColor = System.Drawing.Color.White;
            this.ucBaseUIControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucBaseUIControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucBaseUIControl1.Location = new System.Drawing.Point(0, 0);
            this.ucBaseUIControl1.Name = "ucBaseUIControl1";
            this.ucBaseUIControl1.Size = new System.Drawing.Size(548, 230);
            this.ucBaseUIControl1.TabIndex = 9;
            this.ucBaseUIControl1.TitleText = null;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(102, 100);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(406, 23);
            this.progressBar1.TabIndex = 10;
            // 
            // clblDownloadStatus
            // 
            this.clblDownloadStatus.AlternateFont = null;
            this.clblDownloadStatus.AutoSize = true;
            this.clblDownloadStatus.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.clblDownloadStatus.Location = new System.Drawing.Point(108, 131);
            this.clblDownloadStatus.MainFont = null;
            this.clblDownloadStatus.Name = "clblDownloadStatus";
            this.clblDownloadStatus.Size = new System.Drawing.Size(107, 15);
            this.clblDownloadStatus.TabIndex = 11;
            this.clblDownloadStatus.Text = "Please Wait...";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::FenvoTo.Properties.Resources.update;
            this.pictureBox1.Location = new System.Drawing.Point(25, 83);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(60, 60);
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // frmUpgrader
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(548, 230);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.clblDownloadStatus);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.cmdStopUpdate);
            this.Controls.Add(this.lblfiledownload);
            this.Controls.Add(this.ucBaseUIControl1);
            this.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmUpgrader";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Uninstall";
            this.Load += new System.EventHandler(this.frmAddExclusion_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
        #region async invokes 
        private void UpdateProgressBar()
        {
            // Values over 100 are clamped, because ProgressBar.Value throws outside
            // Minimum..Maximum. For example, a computed 104 is shown as 100.
            int percentage = Convert.ToInt32(oProgress.CurrentProgressPercent);

            if (percentage > 100)
                percentage = 100;

            progressBar1.Value = percentage;
        }

        private void UpdateCurrentFileLabel()
        {
            lblfiledownload.Text = oProgress.CurrentScanPath;
        }

        private void UpdateDownloadLabel()
        {
            // Fills the localized pattern with the current size, then the total size, each divided
            // by 1024 twice to give megabytes. For example, 10,485,760 bytes displays as 10MB.
            clblDownloadStatus.Text = string.Format(
                StringLoader.GetString("UPGRADE_PROGRESS_LABEL"),
                string.Format("{0}{1}", (oProgress.CurrentProgressValue / 1024 / 1024), "MB"),
                string.Format("{0}{1}", (oProgress.TotalProgressValue / 1024 / 1024), "MB"));
        }

        private void UpgradeComplete()
        {
            // Called through UIThread once installation completes, so the close happens on the
            // form's own thread.
            Close();
        }

        private void UpdateInstallInitiated()
        {
            // Marquee mode ignores Value, so any progress updates after this point no longer show
            // on the bar.
            progressBar1.Style = ProgressBarStyle.Marquee;
        }
        #endregion//async invokes
    }
}
