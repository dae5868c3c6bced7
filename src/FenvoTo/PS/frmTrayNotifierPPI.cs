/*
 * Shows a borderless, topmost HTML notification that slides up from below the primary screen's
 * working area, flush with its right edge, and fills its page with counts from the last scan. The
 * constructor builds the WebBrowser, loads the embedded ppitraynag page and sets up a 10 ms timer.
 * OnLoad puts the form just below the working area and starts the timer, and each tick lifts the
 * form 5 pixels until its whole height is showing. When the page finishes loading, shared style
 * and script are injected and page functions receive the localized strings and a hide flag. The
 * form is COM-visible and passes itself to SetBrowserContent, and its public Htmf_ methods close
 * it or switch the main window to the scan screen.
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
    public class frmTrayNotifierPPI : BaseNotificationForm
    {
        /// <summary>
        /// Drives the slide-in; OnLoad starts it and timer_Tick stops it once the form is fully
        /// raised.
        /// </summary>
        Timer timer;
        /// <summary>
        /// Left edge, fixed at working-area width minus form width so the right edges line up.
        /// </summary>
        int startPosX;
        /// <summary>
        /// Current top edge; it starts at the working-area bottom and decreases on each tick.
        /// </summary>
        int startPosY;
        private System.ComponentModel.IContainer components = null;
        private WebBrowser webAlert;
         
        #region constructor
        public frmTrayNotifierPPI()
        {
            try
            {

                // InitializeComponent must run first because InitControl hooks events on webAlert,
                // which InitializeComponent creates.
                InitializeComponent();
                InitControl();
                this.TopMost = true;
                this.ShowInTaskbar = false;
                timer = new Timer();
                // With a 355-pixel height and 5-pixel steps, the slide takes 72 ticks, about 0.7 s
                // at the nominal interval.
                timer.Interval = 10; // 10ms
                timer.Tick += new EventHandler(timer_Tick);
            }
            catch (Exception Ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException(GalriTo.StringLoader.GetString("1003161") + Ex.Message, Ex);

            }
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                startPosX = Screen.PrimaryScreen.WorkingArea.Width - this.Width;
                // Starting the top at the working-area bottom keeps the form hidden below the work
                // area until the timer moves it.
                startPosY = Screen.PrimaryScreen.WorkingArea.Height;
                this.SetDesktopLocation(startPosX, startPosY);
                base.OnLoad(e);
                // The timer starts only after the form is placed, so the first tick moves up from
                // the hidden start.
                timer.Start();
            }
            catch (Exception Ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException(GalriTo.StringLoader.GetString("1003577"), Ex);

            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                startPosY = startPosY - 5; // moving up by 5
                // For working-area height H and form height 355, the form is moved to H-5 through
                // H-355. At H-360 the test is true, so the timer stops and the form stays at
                // H-355, with its bottom on the work-area edge.
                if (startPosY < (Screen.PrimaryScreen.WorkingArea.Height - this.Height))
                {
                    timer.Stop();
                    // Injects the style and script again once the slide has finished.
                    UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref webAlert);
                }
                else
                    this.SetDesktopLocation(startPosX, startPosY);
            }
            catch (Exception Ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException(GalriTo.StringLoader.GetString("1003751"), Ex);

            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initialize the Tray Notifier Window
        /// </summary>
        internal void InitControl()
        {
            try
            {
                // The handler is attached before content is set, so the completion of this load is
                // caught.
                webAlert.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webAlert_DocumentCompleted);
                UIGlobalObjects.oUIHelper.SetBrowserContent(ref webAlert, FenvoTo.Properties.Resources.ppitraynag, this);
            }
            catch (Exception Ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException(GalriTo.StringLoader.GetString("1003867") + Ex.Message, Ex);

            }
        }

        /// <summary>
        /// web alert load complte event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void webAlert_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                // InvokeScript takes the string array as its argument array, so each string
                // becomes a separate argument of localizeTrayNotifier. The second call passes the
                // bIsHideAllSeal flag.
                WebBrowser wb = sender as WebBrowser;
                UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref wb);
                wb.Document.InvokeScript("localizeTrayNotifier", GetlocalizedStrings());
                wb.Document.InvokeScript("ShowHideNoSealIssuesBlock", new object[] { GalriTo.GlobalObjects.bIsHideAllSeal });
            }
            catch (Exception Ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException(GalriTo.StringLoader.GetString("1003932"), Ex);
            }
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
                string strTraceCount;
                // With a user name, template 1000486 gets string 1000853 plus the name as its
                // first argument; otherwise it gets an empty string. TotalTraceCount is always the
                // second argument.
                if (!String.IsNullOrEmpty(GalriTo.GlobalObjects.LicManager.regDetails.sUserName))
                    strTraceCount = String.Format(GalriTo.StringLoader.GetString("1000486"), GalriTo.StringLoader.GetString("1000853") + GalriTo.GlobalObjects.LicManager.regDetails.sUserName, LastScanSettings.TotalTraceCount);
                else
                    strTraceCount = String.Format(GalriTo.StringLoader.GetString("1000486"), "", LastScanSettings.TotalTraceCount);

                int nPassTotal = LastScanSettings.PasswordTraceCount;
                int ncardTotal = LastScanSettings.CreditCardCount;
                int nSSN = LastScanSettings.SocialSecuritCount;
                int nTP = LastScanSettings.TelephoneCount;

                // The nine entries are positional arguments to localizeTrayNotifier, so their
                // order must match the page script.
                strList = new List<string>();
                strList.Add(GalriTo.StringLoader.GetString("1000484"));
                strList.Add(strTraceCount);
                strList.Add(GalriTo.StringLoader.GetString("1000485"));
                // "%s" is removed from the template, and the count is wrapped as "%s{0}%s", bold
                // only when positive. A count of 3 gives "%s<b>3</b>%s"; a count of 0 gives
                // "%s0%s". That result fills {0}, so the markers now sit around the number.
                strList.Add(String.Format(GalriTo.StringLoader.GetString("1000487").Replace("%s", ""), String.Format("%s" + (nPassTotal<=0 ? "" : "<b>") + "{0}" + (nPassTotal <= 0 ? "" : "</b>") + "%s", nPassTotal)));
                strList.Add(String.Format(GalriTo.StringLoader.GetString("1000488").Replace("%s", ""), String.Format("%s" + (ncardTotal <= 0 ? "" : "<b>") + "{0}" + (ncardTotal <= 0 ? "" : "</b>") + "%s", ncardTotal)));
                strList.Add(String.Format(GalriTo.StringLoader.GetString("1000489").Replace("%s", ""), String.Format("%s" + (nSSN <= 0 ? "" : "<b>") + "{0}" + (nSSN <= 0 ? "" : "</b>") + "%s", nSSN)));
                strList.Add(String.Format(GalriTo.StringLoader.GetString("1000491").Replace("%s", ""), String.Format("%s" + (nTP <= 0 ? "" : "<b>") + "{0}" + (nTP <= 0 ? "" : "</b>") + "%s", nTP)));
                strList.Add(GalriTo.StringLoader.GetString("1000501"));
                strList.Add(GalriTo.StringLoader.GetString("1000502"));

            }
            catch (Exception Ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException(GalriTo.StringLoader.GetString("1004026"), Ex);
            }
            return strList.ToArray();
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Closes the form through the UIThread helper; Htmf_SwitchScreensResult calls it before it
        /// changes the main window.
        /// </summary>
        public void Htmf_CloseDlg()
        {
            try
            {
                this.UIThread(() => { this.Close(); });
            }
            catch (Exception Ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException(GalriTo.StringLoader.GetString("1004100"), Ex);
            }
        }

        /// <summary>
        /// Closes this notifier and the other windows, switches the main frame to the Scan screen,
        /// and shows it. The result screen opens only if no scan is running.
        /// </summary>
        public void Htmf_SwitchScreensResult()
        {
            try
            {
                Htmf_CloseDlg();
                Program.oMainfrmRef.CloseOtherWindows("", null);
                Program.oMainfrmRef.Htmf_ChangeScreens((int)frmOuterFrame.eMainScreen.Scan, (int)frmOuterFrame.eMainScreen.Scan, false, false);
                Program.oMainfrmRef.ShowMainWindow();

                if (!GalriTo.GlobalObjects.SCAN_RUNNING)
                    Program.oMainfrmRef.ShowResultScreen();
            }
            catch (Exception Ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException(GalriTo.StringLoader.GetString("1004158"), Ex);

            }
        }

        #endregion

        #region Dispose and InitializeComponent

        /// <summary>
        /// Disposes the designer container if there is one, then lets the base form dispose its
        /// controls.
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
        /// A 500x355 borderless form without a control box, filled by a browser that has no context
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
            this.webAlert.Size = new System.Drawing.Size(500, 355);
            this.webAlert.TabIndex = 1;
            // 
            // frmTrayNotifierPPI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 355);
            this.ControlBox = false;
            this.Controls.Add(this.webAlert);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmTrayNotifierPPI";
            this.Text = "frmTrayNotifierPPI";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
