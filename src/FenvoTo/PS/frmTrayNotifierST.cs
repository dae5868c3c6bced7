/*
 * Shows a borderless, topmost HTML notification that slides up from below the primary screen's
 * working area at its right edge and reports the last scan's total trace count. The constructor
 * builds the WebBrowser, loads the embedded TraynotifierST page and sets up a 10 ms timer. OnLoad
 * positions the form and starts the timer, and each tick lifts the form 2 pixels until it is fully
 * shown. Once the page loads, shared style and script are injected and localizeTrayNotifier
 * receives four strings. The public Htmf_ methods close the form or move the main window to its
 * scan screen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using FenvoTo.UIClass;
using System.Resources;
using System.Drawing;
using FenvoTo.PS;
using FenvoTo.Properties;
using GalriTo;
namespace FenvoTo.PS
{
    /// <summary>
    /// Slide Notifier Window to display as tray notification
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [ComVisible(true)]
    public class frmTrayNotifierST : BaseNotificationForm
    {
        Timer timer;
        int startPosX;
        int startPosY;
        private System.ComponentModel.IContainer components = null;
        private WebBrowser webAlert;

        #region constructor
        public frmTrayNotifierST()
        {

            try
            {
                // InitializeComponent creates webAlert, which InitControl then uses, so the order
                // must stay.
                InitializeComponent();
                InitControl();
                this.TopMost = true;
                this.ShowInTaskbar = false;
                timer = new Timer();
                // With a 278-pixel height and 2-pixel steps, the slide takes 140 ticks, about 1.4
                // s at the nominal interval.
                timer.Interval = 10; // 10ms
                timer.Tick += new EventHandler(timer_Tick);
            }
            catch (Exception Ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException(GalriTo.StringLoader.GetString("1004238") + Ex.Message, Ex);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            startPosX = Screen.PrimaryScreen.WorkingArea.Width - this.Width;
            // The form starts with its top on the working-area bottom, outside the work area,
            // right-aligned by startPosX.
            startPosY = Screen.PrimaryScreen.WorkingArea.Height;
            this.SetDesktopLocation(startPosX, startPosY);
            base.OnLoad(e);
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            startPosY = startPosY - 2; // moving up by 2
            // For working-area height H, the form is moved to H-2 through H-278. At H-280 the test
            // is true and the timer stops, leaving the bottom on the work-area edge.
            if (startPosY < (Screen.PrimaryScreen.WorkingArea.Height - this.Height))
                timer.Stop();
            else
                this.SetDesktopLocation(startPosX, startPosY);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initialize the Tray Notifier Window
        /// </summary>
        internal void InitControl()
        {
            // The handler is attached before loading so that this page's completion fires it.
            webAlert.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webAlert_DocumentCompleted);
            UIGlobalObjects.oUIHelper.SetBrowserContent(ref webAlert, FenvoTo.Properties.Resources.TraynotifierST, this);
        }

        /// <summary>
        /// web alert load complete event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void webAlert_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser wb = sender as WebBrowser;
            // Injects the style and script before calling localizeTrayNotifier, whose arguments
            // are the four strings.
            UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref wb);
            wb.Document.InvokeScript("localizeTrayNotifier", GetlocalizedStrings());
        }

        /// <summary>
        /// Get localized strings
        /// </summary>
        /// <returns></returns>
        private string[] GetlocalizedStrings()
        {
            GalriTo.Settings.cLastScanSettings LastScanSettings = GalriTo.GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();
            List<string> strList = null;
            try
            {
                strList = new List<string>();
                // Order matters to the page script. The first entry joins text 1004046, an anchor
                // whose href uses palorg:showtraces, and link text 1000370. The second formats
                // TotalTraceCount into its template.
                strList.AddRange(
                    new string[]{
                        GalriTo.StringLoader.GetString("1004046") +
                        "<a href='palorg:showtraces'>" + GalriTo.StringLoader.GetString("1000370"),
                        string.Format(GalriTo.StringLoader.GetString("1004062"), LastScanSettings.TotalTraceCount),
                        GalriTo.StringLoader.GetString("1004070"),
                        GalriTo.StringLoader.GetString("1004080")});
            }
            catch (Exception Ex)
            {
                // The form itself is formatted into the log message.
                GalriTo.GlobalObjects.AppLogger.LogException(string.Format(GalriTo.StringLoader.GetString("1004082"), this), Ex);
            }
            return strList.ToArray();
        }


        #endregion

        #region Public Methods
        public void Htmf_CloseDlg()
        {
            // Closes the form through the UIThread helper; Htmf_SwitchScreensResult uses it first.
            this.UIThread(() => { this.Close(); });
        }


        /// <summary>
        /// Closes this notifier and the other windows, switches the main frame to the Scan screen,
        /// then shows the main window.
        /// </summary>
        public void Htmf_SwitchScreensResult()
        {
            try
            {
                Htmf_CloseDlg();
                Program.oMainfrmRef.CloseOtherWindows("", null);
                Program.oMainfrmRef.Htmf_ChangeScreens((int)frmOuterFrame.eMainScreen.Scan, (int)frmOuterFrame.eMainScreen.Scan, false, false);
                Program.oMainfrmRef.ShowMainWindow();
            }
            catch (Exception Ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException(string.Format(GalriTo.StringLoader.GetString("1004158"), this), Ex);

            }
        }


        #endregion

        #region Dispose and InitializeComponent

        /// <summary>
        /// Disposes the designer container if there is one, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A 487x278 borderless form with no auto-scaling, filled by a browser that has no context
        /// menu or scroll bars.
        /// </summary>
        private void InitializeComponent()
        {
            this.webAlert = new WebBrowser();
            this.SuspendLayout();
            // 
            // webAlert
            // 
            this.webAlert.Dock = DockStyle.Fill;
            this.webAlert.IsWebBrowserContextMenuEnabled = false;
            this.webAlert.Location = new System.Drawing.Point(0, 0);
            this.webAlert.MinimumSize = new System.Drawing.Size(20, 20);
            this.webAlert.Name = "webAlert";
            this.webAlert.ScrollBarsEnabled = false;
            this.webAlert.Size = new System.Drawing.Size(487, 278);
            this.webAlert.TabIndex = 0;
            // 
            // frmTrayNotifierST
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(487, 278);
            this.ControlBox = false;
            this.Controls.Add(this.webAlert);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmTrayNotifier";
            this.Text = "ELDALIARAYNOTIFIER";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
