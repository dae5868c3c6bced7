/*
 * Shows an overview page inside a docked WebBrowser and keeps it in step with the last saved scan.
 * The constructor builds the browser, hooks DocumentCompleted and loads the embedded overview
 * HTML. When loading finishes, styles and script are inserted and the localized strings are pushed
 * with setStrings. Later, SetStatusScreen, ResetPhoneNo and the update methods call page functions
 * through InvokeScript, and the public Htmf_ methods forward page requests to the main form to
 * switch screens or start scans; most methods log exceptions through AppLogger instead of
 * rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalriTo;
using GalriTo.Settings;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using FenvoTo.UIClass;
using FenvoTo.Properties;

namespace FenvoTo.UC
{
    /// <summary>
    /// The control passes itself to SetBrowserContent; ComVisible(true) lets COM callers, such as
    /// script in a WebBrowser page that uses this object for scripting, reach its public methods.
    /// The FullTrust demand requires callers to run with full trust.
    /// </summary>
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class ucOverview : UserControl
    {
        /// <summary>
        /// Timer management for ui
        /// </summary>
        System.Timers.Timer oTimerUIText = new System.Timers.Timer();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser webHome;

        public ucOverview() {
            // InitializeComponent must run first because it creates webHome, which InitControl
            // uses straight away.
            InitializeComponent();
            InitControl();
        }

        internal void InitControl() {
            try {
                // The handler is attached before the content is set, so the page's load completion
                // is not missed.
                webHome.DocumentCompleted += webHome_DocumentCompleted;
                UIGlobalObjects.oUIHelper.SetBrowserContent(ref webHome, Resources.overview, this);
            }
            catch (Exception ex) {
                GlobalObjects.AppLogger.LogException("UiO_InControl", ex);
            }
        }

        //simply call this function to reload the phone no (and not the entire html)
        public void ResetPhoneNo()
        {
            try
            {
                // The page call is wrapped in UIThread so it can be requested from a non-UI
                // thread.
                webHome.UIThread(() =>
                {
                    if (webHome != null)
                    {
                        // If the page is still loading, the phone number is skipped without retry
                        // or error.
                        if (webHome.ReadyState == WebBrowserReadyState.Complete)
                        {
                            webHome.Document.InvokeScript("SetPhoneNO", new[] { GlobalObjects.GetPhoneNo() });
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("UiOverview_ResetPhoneNo", ex);
            }
        }

        public void SetStrings()
        {
            // A string[] is passed where InvokeScript takes object[], so each localized string
            // reaches setStrings as a separate positional argument rather than as one array. There
            // is no ReadyState check or try block here, so callers handle a page that is not
            // ready.
            webHome.Document.InvokeScript("setStrings", GetlocalizedStrings());
        }

        private void webHome_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                var oHtmlBrowser = sender as WebBrowser;
                // Styles and script are inserted before setStrings is invoked, so the page has its
                // script in place when the strings arrive.
                UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref oHtmlBrowser);
                SetStrings();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("WebHome_DocumentCompleted", ex);
            }
        }

        internal void SetStatusScreen()
        {
            try
            {
				// The last scan details are read once and captured by every lambda below.
				cLastScanSettings oScanSettings = GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();

                // There is no default case. Any status not listed sends no setResults, but the
                // cloud icon call after the switch still runs.
                switch (oScanSettings.CleanStatus)
                {
                    case cEnumsAll.eCleanStatus.NotScanned:
                        webHome.UIThread(() =>
                        {
                            // setResults takes six positional strings: heading, detail, scan time,
                            // trace summary, custom scan label and a button class. The time is
                            // written as hours, minutes and seconds, then day number, abbreviated
                            // month and year. The sixth value is empty here, so the button is
                            // never disabled for a not-scanned status.
                            webHome.Document.InvokeScript("setResults", new[]
                            {
                                StringLoader.GetString("ViewPrivacyStatus"),
                                StringLoader.GetString("PrivacyStatusValidDet"),
                                string.Format("{0}, {1} {2} {3}", oScanSettings.ScanDate.Value.ToString("HH:mm:ss"), oScanSettings.ScanDate.Value.Day, oScanSettings.ScanDate.Value.ToString("MMM"), oScanSettings.ScanDate.Value.Year),
                                oScanSettings.TotalTraceCount <= 0 ? StringLoader.GetString("ScanResultsClean") : string.Format(StringLoader.GetString("ClickCleanTraces"), oScanSettings.TotalTraceCount),
                                StringLoader.GetString("CustomScan"),
                                "",
                            });

                        });
                        break;
                    // These three statuses share one branch. With TotalTraceCount 0 the page gets
                    // ScanResultsClean and the class "disablebutton"; with 5 it gets
                    // ClickCleanTraces formatted with 5 and an empty class.
                    case cEnumsAll.eCleanStatus.CleanComplete:
                    case cEnumsAll.eCleanStatus.SecureComplete:
					case cEnumsAll.eCleanStatus.NoTracesFound:
                        webHome.UIThread(() =>
                        {
                            webHome.Document.InvokeScript("setResults", new[]
                            {
                                StringLoader.GetString("ViewPrivacyStatus"),
                                StringLoader.GetString("PrivacyStatusValidDet"),
                                string.Format("{0}, {1} {2} {3}", oScanSettings.ScanDate.Value.ToString("HH:mm:ss"), oScanSettings.ScanDate.Value.Day, oScanSettings.ScanDate.Value.ToString("MMM"), oScanSettings.ScanDate.Value.Year),
                                oScanSettings.TotalTraceCount <= 0 ? StringLoader.GetString("ScanResultsClean") : string.Format(StringLoader.GetString("ClickCleanTraces"), oScanSettings.TotalTraceCount),
                                StringLoader.GetString("CustomScan"),
                                (oScanSettings.TotalTraceCount <= 0) ? "disablebutton" : "" //this is just to add a disable btn class
							});
                        });
                        break;
                    case cEnumsAll.eCleanStatus.CompletePending:
                        // Both branches send the same arguments, so registration status does not
                        // change what the page shows.
                        if (GlobalObjects.LicManager.regDetails.RegStatus == GalriTo.Base.eRegStats.Registered)
                        {
                            webHome.UIThread(() => {
                                webHome.Document.InvokeScript("setResults", new[]
                                {
                                    StringLoader.GetString("ViewPrivacyStatus"),
                                    StringLoader.GetString("PrivacyStatusValidDet"),
                                    string.Format("{0}, {1} {2} {3}", oScanSettings.ScanDate.Value.ToString("HH:mm:ss"), oScanSettings.ScanDate.Value.Day, oScanSettings.ScanDate.Value.ToString("MMM"), oScanSettings.ScanDate.Value.Year),
                                    oScanSettings.TotalTraceCount <= 0 ? StringLoader.GetString("ScanResultsClean") : string.Format(StringLoader.GetString("ClickCleanTraces"), oScanSettings.TotalTraceCount),
                                    StringLoader.GetString("CustomScan"),
                                    (oScanSettings.TotalTraceCount <= 0) ? "disablebutton" : "" //this is just to add a disable btn class
                                });
                            });
                        }
                        else
                        {
                            webHome.UIThread(() =>
                            {
                                webHome.Document.InvokeScript("setResults", new[]
                                {
                                    StringLoader.GetString("ViewPrivacyStatus"),
                                    StringLoader.GetString("PrivacyStatusValidDet"),
                                    string.Format("{0}, {1} {2} {3}", oScanSettings.ScanDate.Value.ToString("HH:mm:ss"), oScanSettings.ScanDate.Value.Day, oScanSettings.ScanDate.Value.ToString("MMM"), oScanSettings.ScanDate.Value.Year),
                                    oScanSettings.TotalTraceCount <= 0 ? StringLoader.GetString("ScanResultsClean") : string.Format(StringLoader.GetString("ClickCleanTraces"), oScanSettings.TotalTraceCount),
                                    StringLoader.GetString("CustomScan"),
                                    (oScanSettings.TotalTraceCount <= 0) ? "disablebutton" : "" //this is just to add a disable btn class
                                });
                            });
                        }
                        break;
                }
				// Runs after the switch for every status. ScanResultsTraceCount is sent here
				// without the count filled in, unlike the trackerTitle text built in
				// GetlocalizedStrings.
				webHome.UIThread(() =>
				{
					webHome.Document.InvokeScript("startCloudStatusIcon", new[]
					{
						oScanSettings.TotalTraceCount <= 0 ? StringLoader.GetString("ScanPCClean") : StringLoader.GetString("ScanResultsTraceCount")
					});
				});
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("SetStatusScreen", ex);
			}
		}

        public void ShowActivateNow()
        {
            Program.oMainfrmRef.ShowHelpMenuItem(cEnumsAll.eHelpMenu.RegisterNow, false, true);
        }

		public void Htmf_StartScan()
		{
			// Passes false to StartCompleteScan on the main form.
			Program.oMainfrmRef.StartCompleteScan(false);
		}

        /// <summary>
        /// Pushes the texts and the last scan's status to the page again.
        /// </summary>
        public void InitUC()
        {
            try
            {
                // Strings are pushed before the status so setResults and the cloud icon text are
                // applied last.
                SetStrings();
                SetStatusScreen();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("InitUC", ex);
            }
        }

        public void SetAvailableUpdate(bool bIsMandatory)
        {
            try
            {
                // The flag is wrapped in an object array so the page function receives it as a
                // single boolean argument.
                webHome.Document.InvokeScript("SetAvailableUpdate", new object[] { bIsMandatory });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("SetAvailableUpdate", ex);
            }
        }

        public void ShowUpdateAvailException()
        {
            try
            {
                webHome.Document.InvokeScript("ShowUpdateAvailException");
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("ShowUpdateAvailException", ex);
            }
        }

        /// <summary>
        /// sBrowser names the extensions that have an update: "IE", "Firefox" or "IEAndFirefox".
        /// </summary>
        public void UpdateExtension(string sBrowser)
        {
            try
            {
                // The browser name goes to the page unchanged as one argument; the page script
                // decides what to show for each value.
                webHome.Document.InvokeScript("UpdateExtension", new object[] { sBrowser });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("UpdateExtension", ex);
            }
        }

        /// <summary>
        /// Loads all localized text that will be shown on the UI
        /// </summary>
        string[] GetlocalizedStrings()
        {
            List<string> lstLocalisedString = null;
            try
            {
                // Last scan details are fetched again here, separately from SetStatusScreen, to
                // choose the trace texts.
                int iTotalTraceCount = GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails().TotalTraceCount;

                //Set Page Title
                lstLocalisedString = new List<string>();
                // The page reads these eleven strings by position, so adding, removing or
                // reordering one shifts every later value. With a count of 3, trackerTitle is
                // ScanResultsTraceCount formatted with 3 and the summary is ClickCleanTraces
                // formatted with 3.
                lstLocalisedString.AddRange(new[] {
                    StringLoader.GetString("PCCleanser"), //<title>
                    StringLoader.GetString("PrivacyStatus"),//productTitle

                    StringLoader.GetString("PrivacyStatus"), //additionalTitle
                    StringLoader.GetString("NotScanned"),
                    StringLoader.GetString("RunFirstScan"),
                    StringLoader.GetString("ScanNow"),
                (iTotalTraceCount <= 0) ?
                        StringLoader.GetString("ScanPCClean") : string.Format(StringLoader.GetString("ScanResultsTraceCount"), iTotalTraceCount), //trackerTitle
                    StringLoader.GetString("ViewPrivacyStatus"),
                    StringLoader.GetString("PrivacyStatusValidDet"),
                    (iTotalTraceCount <= 0) ?
                        StringLoader.GetString("ScanResultsClean") : string.Format(StringLoader.GetString("ClickCleanTraces"), iTotalTraceCount),
                    StringLoader.GetString("CustomScan")

                    });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("GetlocalizedStrings", ex);
            }

            return lstLocalisedString.ToArray();
        }


        public void Htmf_SwitchScreensResult() {
            try {
                // Other windows are closed before the switch to the scan screen, sub-screen 2, so
                // the main window ends up in front.
                Program.oMainfrmRef.CloseOtherWindows("", null);
                Program.oMainfrmRef.Htmf_ChangeScreens((int)frmOuterFrame.eMainScreen.Scan, 2, false, false);
				
                Program.oMainfrmRef.ShowMainWindow();
            }
            catch (Exception ex) {
                GlobalObjects.AppLogger.LogException(String.Format("{0}_Htmf_SwitchScreens", this), ex);
            }
        }

		public void Htmf_CustomScan() {
            try {
                Program.oMainfrmRef.CloseOtherWindows("", null);
                // The custom scan flag is set on the settings control before switching to its
                // CustomSettings sub-screen.
                Program.oMainfrmRef.oSettingUC.FromCustomScan(true);
                Program.oMainfrmRef.Htmf_ChangeScreens((int)frmOuterFrame.eMainScreen.Settings, (int)cEnumsAll.eSettingSubScr.CustomSettings, false, true);

                Program.oMainfrmRef.ShowMainWindow();
            }
            catch (Exception ex) {
                GlobalObjects.AppLogger.LogException("Htmf_CustomScan", ex);
            }
        }

        public void Htmf_FixNow() {
            try {
                //if Scan Status is complete pending i.e no traces fixed during the last scan, go to the traces list
                Program.oMainfrmRef.Htmf_ChangeScreens((int)frmOuterFrame.eMainScreen.Scan, 2, false, false);

                Program.oMainfrmRef.ShowMainWindow();

                // The result screen is opened only when no scan is running; otherwise just the
                // scan screen is shown.
                if (!GlobalObjects.SCAN_RUNNING)
                {
                    Program.oMainfrmRef.ShowResultScreen();
                }

            }
            catch (Exception ex) {
                GlobalObjects.AppLogger.LogException(String.Format("{0}_Htmf_FixNow", this), ex);
            }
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
        /// Context menu, shortcuts and scroll bars are turned off, so the docked page fills the
        /// control as a fixed panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.webHome = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webHome
            // 
            this.webHome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webHome.IsWebBrowserContextMenuEnabled = false;
            this.webHome.Location = new System.Drawing.Point(0, 0);
            this.webHome.MinimumSize = new System.Drawing.Size(20, 20);
            this.webHome.Name = "webHome";
            this.webHome.ScrollBarsEnabled = false;
            this.webHome.Size = new System.Drawing.Size(773, 459);
            this.webHome.TabIndex = 1;
            this.webHome.WebBrowserShortcutsEnabled = false;
            // 
            // ucOverview
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.Controls.Add(this.webHome);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "ucOverview";
            this.Size = new System.Drawing.Size(773, 459);
            this.ResumeLayout(false);
        }
    }

}
