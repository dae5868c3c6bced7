/*
 * Shows a borderless notification dialog that displays the ct resource page in a WebBrowser and
 * fills it with localized titles, the total trace count from the last scan and a phone number.
 * Loading starts in the constructor; when the document completes, styles and script are injected
 * and localizeDocument receives the strings by position. The public Htmf_ methods close the dialog
 * with a Close result or forward an already-purchased action to the base form.
 */
using System;
using System.Windows.Forms;
using GalriTo;
using System.Linq;
using System.Collections.Generic;
using GalriTo.Settings;
using GalriTo.Helper;
using FenvoTo.UIClass;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace FenvoTo.NG
{
    [ComVisible(true), PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class frmCT : BaseNotificationForm
    {
        private System.ComponentModel.IContainer components;
        private WebBrowser webSettings;

        public frmCT()
        {
            InitializeComponent();
            InitControl();
            // Runs after InitializeComponent, so the 677 by 384 size applies; the region starts at
            // x 1 rather than 0 and uses 7 by 7 pixel corner ellipses.
            this.Region = System.Drawing.Region.FromHrgn(NativeWin32Calls.CreateRoundRectRgn(1, 0, this.Width, this.Height, 7, 7));
        }

        internal void InitControl()
        {
            webSettings.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webSettings_DocumentCompleted);
            UIGlobalObjects.oUIHelper.SetBrowserContent(ref webSettings, Properties.Resources.ct, this);
        }

        private void webSettings_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser oWebBrowser = sender as WebBrowser;
            UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref oWebBrowser);
            oWebBrowser.Document.InvokeScript("localizeDocument", GetlocalizedStrings() as object[]);
        }
                
        private string[] GetlocalizedStrings()
        {
            // Read outside the try, so a failure here propagates to the caller instead of being
            // logged.
            cLastScanSettings LastScanDetails = GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();

            List<string> sLocalizedStrings = null;
            try
            {
                sLocalizedStrings = new List<string>();
                // The whole array is built before AddRange runs, so if any element throws, for
                // example because LastScanDetails is null, nothing is added and an empty array is
                // returned after logging.
                sLocalizedStrings.AddRange(new string[] {
                                                        StringLoader.GetString("Title_CT"),
                                                        StringLoader.GetString("Head_CT"),
                                                        string.Format("{0}", Convert.ToString(LastScanDetails.TotalTraceCount)),
                                                        GlobalObjects.GetPhoneNo(),
                                                        StringLoader.GetString("Footer_CT")
                                                     });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(string.Format("Exception in GetlocalizedStrings in {0}", this), ex);
            }

            return sLocalizedStrings.ToArray();
        }


        public void Htmf_CloseDlg()
        {
            // Set before closing so that whoever reads NotifierResult after the dialog closes sees
            // Close.
            NotifierResult = eNotifierDlgResult.Close;
            this.UIThread(cdt);
        }

        private void cdt()
        {
            this.Close();
        }

        /// <summary>
        /// Forwards the page's already-purchased action to OnAlreadyPurchased.
        /// </summary>
        public void Htmf_OuterAlreadyPurchased()
        {
            this.OnAlreadyPurchased();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up a borderless 677 by 384 form that is hidden from the taskbar, with the browser
        /// filling it and its scroll bars, context menu and shortcuts turned off.
        /// </summary>
        private void InitializeComponent()
        {
            this.webSettings = new WebBrowser();
            this.SuspendLayout();
            this.webSettings.Dock = DockStyle.Fill;
            this.webSettings.IsWebBrowserContextMenuEnabled = false;
            this.webSettings.Location = new System.Drawing.Point(0, 0);
            this.webSettings.MinimumSize = new System.Drawing.Size(20, 20);
            this.webSettings.Name = "webSettings";
            this.webSettings.ScrollBarsEnabled = false;
            this.webSettings.Size = new System.Drawing.Size(677, 384);
            this.webSettings.TabIndex = 1;
            this.webSettings.WebBrowserShortcutsEnabled = false;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ClientSize = new System.Drawing.Size(677, 384);
            this.Controls.Add(this.webSettings);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmCT";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

    }
}
