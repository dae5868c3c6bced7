/*
 * Hosts the cleaning-progress page in an embedded browser and links it to the scanner and the main
 * form. The constructor builds the browser, hooks its load event and then loads the cleaning page.
 * When the page finishes loading, styles and scripts are injected, the countdown script is filled
 * in, and InitCleanJS receives the localized texts. Later calls drive the page through named
 * script functions on the UI thread, while the public Htmf_ methods act on the main form and on
 * the scanner's pause and stop flags. cCleanSummary picks the string-table keys for the
 * clean-complete message from the last scan's details.
 */
using FenvoTo.Properties;
using FenvoTo.UIClass;
using GalriTo;
using IefStructs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace FenvoTo.UC
{
    /// <summary>
    /// Under code access security, callers up the stack must hold full trust. ComVisible exposes
    /// the public members through COM.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [ComVisible(true)]
    public class ucFixer : UserControl
    {
        IContainer components;
        /// <summary>
        /// Created in InitializeComponent, docked to fill the control, and filled with the cleaning
        /// page by InitControl.
        /// </summary>
        public WebBrowser webCleaner;

        /// <summary>
        /// The cleaned-trace count that the clean-complete message shows: the last scan's CleanCount.
        /// </summary>
        public int nTotalBadOUCount
        {
            get { return GalriTo.GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails().CleanCount; }
        }

        public cCleanSummary oCleanSummary = new cCleanSummary();

        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ucFixer()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent, because InitControl uses webCleaner.
            this.InitControl();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void InitControl()
        {
            // The handler is attached before the content is set so that the page's first load
            // completion is not missed.
            this.webCleaner.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webScanner_DocumentCompleted);
            UIGlobalObjects.oUIHelper.SetBrowserContent(ref this.webCleaner, Resources.cleaning, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetRegStatus()
        {
            webCleaner.UIThread(delegate {
                // The phone-tab status enum is passed to the script as an int, and the phone
                // number goes in as HTML into the element with id desp.
                webCleaner.Document.InvokeScript("SetPhoneRegStatus", new object[] { (int) GalriTo.GlobalObjects.oHelper.GetPhoneTabStatus(false) });
                webCleaner.Document.GetElementById("desp").InnerHtml = GalriTo.GlobalObjects.GetPhoneNo();
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ResetCleanState()
        {
            try
            {
                webCleaner.UIThread(delegate {
                    // Restarts the page's scan display, passing the DISABLE_TIMER text with its
                    // placeholder filled by 0, as in the first localized string.
                    webCleaner.Document.InvokeScript("StartNScan", new object[] { string.Format(GalriTo.StringLoader.GetString("DISABLE_TIMER"), 0) });
                });
            }
            catch (Exception exception)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("ResetCleanState", exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void webScanner_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser wb = sender as WebBrowser;
            UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref wb);
            this.InsertTimerScript();
            // Casting string[] to object[] passes each text as a separate script argument, so
            // InitCleanJS relies on the order that GetlocalizedStrings builds.
            wb.Document.InvokeScript("InitCleanJS", (object[]) this.GetlocalizedStrings());
            wb.Document.InvokeScript("HideElement", new object[] { GalriTo.GlobalObjects.bIsHideAllSeal });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertTimerScript()
        {
            // The loaded page must contain an element with id TimerScript, whose script text is
            // replaced with the countdown resource.
            HtmlElement scr = this.webCleaner.Document.GetElementById("TimerScript");
            ((IHTMLScriptElement) scr.DomElement).text = Resources.countdown;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] GetlocalizedStrings()
        {
            List<string> list = null;
            try
            {
                list = new List<string>();
                // Builds 15 texts in a fixed order. If any lookup throws, the array is never
                // built, nothing is added, and the method returns an empty array.
                list.AddRange(new string[] { 
                    string.Format(GalriTo.StringLoader.GetString("DISABLE_TIMER"), 0), GalriTo.StringLoader.GetString("CLN_CLEANING_PERFORM_SANITIZING"), GalriTo.StringLoader.GetString("CLN_CLEANING_PERFORM_OPTIMIZING"), GalriTo.StringLoader.GetString("TXT_POP3_MAIL_EXPRESS"), GalriTo.StringLoader.GetString("CLN_CLEANING_PERFORM_COOKIES"), GalriTo.StringLoader.GetString("CLN_CLEANING_PERFORM_HISTORY"), GalriTo.StringLoader.GetString("CLN_CLEANING_PERFORM_RECYCLE"), GalriTo.StringLoader.GetString("CLN_CLEANING_PERFORM_TEMP"), GalriTo.StringLoader.GetString("TXT_OUTLOOK"), GalriTo.StringLoader.GetString("TXT_THUNDERBIRD"), GalriTo.StringLoader.GetString("CLN_CLEANING_PERFORM_REGI"), GalriTo.StringLoader.GetString("SCAN_REMAINING"), GalriTo.StringLoader.GetString("SCAN_ELAPSED"), 
                    GalriTo.StringLoader.GetString("SCAN_SINGLE_REMAIN"), GalriTo.StringLoader.GetString("CLN_CLEANING_PERFORM_RECENT")
                 });
            }
            catch (Exception exception)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("I30MultiPhase::getValues:", exception);
            }
            return list.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_SwitchScreensMain()
        {
            Program.oMainfrmRef.Htmf_ChangeScreens(1, 1, false, false);
            Program.oMainfrmRef.ShowMainWindow();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_StopCleaning()
        {
            try
            {
                this.UIThread(delegate {
                    // Pauses cleaning while the confirmation dialog is open.
                    Program.oMainfrmRef.MAINSCANNER.PauseClean = true;
                    if (DialogResult.Yes == MessageBox.Show(this, GalriTo.StringLoader.GetString("STOP_CLEAN_CONFIRM"), GalriTo.GlobalObjects.GetProductNameDesc(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                    {
                        webCleaner.UIThread(delegate {
                            webCleaner.Document.InvokeScript("updateProgress");
                        });
                        // Sets all three stop flags, on the cleaner, its Outlook part and the main
                        // scanner, only after the user answers Yes.
                        Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.oCleaner.bIsStopped = true;
                        Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.oCleaner.oSecureOutlook.bIsStopped = true;
                        Program.oMainfrmRef.MAINSCANNER.StopClean = true;
                    }
                });
            }
            catch (Exception exception)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("Htmf_StopScanning", exception);
            }
            finally
            {
                // Clears the pause whether the user answered No or Yes, or an exception was
                // logged.
                Program.oMainfrmRef.MAINSCANNER.PauseClean = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowActivateNow()
        {
            Program.oMainfrmRef.ShowHelpMenuItem(GalriTo.cEnumsAll.eHelpMenu.RegisterNow, false, true);
        }

        /// <summary>
        /// Disposes the designer container when it is present, then lets the base class release the
        /// control and its children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes the control and the browser to 771 by 439 pixels. AutoScaleMode.None turns off
        /// automatic scaling, and the browser's context menu, shortcuts and scroll bars are
        /// disabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.webCleaner = new WebBrowser();
            base.SuspendLayout();
            this.webCleaner.Dock = DockStyle.Fill;
            this.webCleaner.IsWebBrowserContextMenuEnabled = false;
            this.webCleaner.Location = new Point(0, 0);
            this.webCleaner.MinimumSize = new Size(20, 20);
            this.webCleaner.Name = "webCleaner";
            this.webCleaner.ScrollBarsEnabled = false;
            this.webCleaner.Size = new Size(0x303, 0x1b7);
            this.webCleaner.TabIndex = 1;
            this.webCleaner.WebBrowserShortcutsEnabled = false;
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.ActiveCaption;
            base.Controls.Add(this.webCleaner);
            this.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            base.Name = "ucFixer";
            base.Size = new Size(0x303, 0x1b7);
            base.ResumeLayout(false);
        }
    }

    /// <summary>
    /// String-table keys of the title and subtitle in the clean-complete message: the summary title
    /// and the status texts of the finish screen (ucFinalize) that take no count.
    /// </summary>
    public class cCleanSummary
    {
        public string GetSummaryTitle()
        {
            return "msgTraceCleanerScanSummary";
        }

        /// <summary>
        /// Returns msgEverythingIsOK for any status other than CompletePending. When the status is
        /// CompletePending, a CleanOnly clean type gives msgForCompleteResultsAcceleratePC and any
        /// other type gives msgForBetterResultsSecureComputer.
        /// </summary>
        public string GetSummarySubTitle()
        {
            if (GalriTo.GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails().CleanStatus != GalriTo.cEnumsAll.eCleanStatus.CompletePending)
            {
                return "msgEverythingIsOK";
            }
            return GalriTo.cEnumsAll.eCleanType.CleanOnly == Program.oMainfrmRef.oCleanType ? "msgForCompleteResultsAcceleratePC" : "msgForBetterResultsSecureComputer";
        }
    }
}
