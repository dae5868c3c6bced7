/*
 * Shows a finish screen inside an embedded WebBrowser and drives it through page script.
 * InitControl hooks DocumentCompleted and loads the finish content. Once the page has loaded,
 * styles and scripts are injected into it and its items are hidden or kept according to a global
 * flag. SetCount then fills the page with summary strings built from the last scan settings. It
 * also shows an extension panel based on the installed Chrome and IE and on whether the Chrome
 * extension is present. The public Htmf_ members launch downloads or switch screens, and
 * Htmf_InstallChromeExtension relies on the Chrome path that SetCount stored.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GalriTo.Base.BrowserBase;
using FenvoTo.UIClass;
using FenvoTo.Properties;
using GalriTo;
using GalriTo.Settings;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace FenvoTo.UC
{
    /// <summary>
    /// COM visibility lets script in the hosted WebBrowser page reach this object's public members
    /// when it serves as the page's scripting object.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust"), ComVisible(true)]
    public class ucFinalize : UserControl
    {
        /// <summary>
        /// Stays empty until SetCount finds a browser whose path contains the Chrome executable
        /// name; Htmf_InstallChromeExtension launches this path, so RunPrc receives an empty path
        /// if SetCount never found Chrome.
        /// </summary>
        private string sChromeExePath;

        private IContainer components;

        public WebBrowser webFinish;

        public ucFinalize()
        {
            this.sChromeExePath = Convert.ToString("");
            this.InitializeComponent();
            this.InitControl();
        }

        internal void InitControl()
        {
            try
            {
                // The handler is attached before the content is set, so the first
                // DocumentCompleted is not missed.
                this.webFinish.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webScanner_DocumentCompleted);
                UIGlobalObjects.oUIHelper.SetBrowserContent(ref this.webFinish, Resources.finish, this);
            }
            catch (Exception Ex)
            {
                // Failures are logged and not rethrown, so construction still completes.
                GlobalObjects.AppLogger.LogException(StringLoader.GetString("msgErrorLocationString"), Ex);
            }
        }


        public void SetCount()
        {
            List<InstalledBrowser> installedBrowsers = null;
            InstalledBrowser browser = null;
            InstalledBrowser ieBrowser = null;
            try
            {
                bool ShowIEStatus = false;
                bool IsShowIEStatus = false;
                bool IsShowChromeStatus = false;
                string IEText = StringLoader.GetString("msgEnableIEAddOnDescription");
                string ChromeText = StringLoader.GetString("msgAlmostDoneInstallExtensionForChrome");
                // GetlocalizedStrings runs inside this delegate and makes its own UIThread calls
                // for ResetValues and ShowEverythingOk before ChangeMessage receives the array.
                this.webFinish.UIThread(delegate
                {
                    this.webFinish.Document.InvokeScript("ChangeMessage", this.GetlocalizedStrings());
                });
                installedBrowsers = new cInstalledBrowsers().GetInstalledBrowsers();
                // Browsers are matched when their lowercased path contains the executable name;
                // FirstOrDefault gives the first match, or null when nothing matches.
                browser = (from X in installedBrowsers
                           where X.Path.ToLower().Contains(GlobalObjects.ChromeExeName())
                           select X).FirstOrDefault<InstalledBrowser>();
                ieBrowser = (from X in installedBrowsers
                             where X.Path.ToLower().Contains(GlobalObjects.IEExeName())
                             select X).FirstOrDefault<InstalledBrowser>();
                // For IE below version 11, the flag stays false and the text is reassigned to the
                // default it already holds.
                bool flag = ieBrowser != null && ieBrowser.MajorVersion < 11;
                if (flag)
                {
                    IsShowIEStatus = false;
                    IEText = StringLoader.GetString("msgEnableIEAddOnDescription");
                }
                bool flag2 = browser != null;
                if (flag2)
                {
                    ChromeText = StringLoader.GetString("msgAlmostDoneInstallExtensionForChrome");
                    this.sChromeExePath = browser.Path;
                    // The Chrome status is shown only when Chrome is installed and the extension
                    // check reports the extension missing.
                    bool flag3 = new cBrowserStatus().IsGoogleChromeExtensionInstalled();
                    if (!flag3)
                    {
                        IsShowChromeStatus = true;
                    }
                }
                // Yields true whenever either flag is true: equal flags return their shared value,
                // and differing flags fall to the true branch; for example, IE false and Chrome
                // true gives true.
                ShowIEStatus = (IsShowIEStatus == IsShowChromeStatus) ? IsShowIEStatus : ((IsShowIEStatus && IsShowChromeStatus) ? false : true);
                this.webFinish.UIThread(delegate
                {
                    // The argument order (title, ShowIEStatus, IsShowIEStatus, IsShowChromeStatus,
                    // IEText, ChromeText) must match the parameters of the page's
                    // ShowExtensionPanel.
                    this.webFinish.Document.InvokeScript("ShowExtensionPanel", new object[]
                    {
                        StringLoader.GetString("msgGoogleChromeExtensionForAPM"),
                        ShowIEStatus,
                        IsShowIEStatus,
                        IsShowChromeStatus,
                        IEText,
                        ChromeText
                    });
                });
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException(StringLoader.GetString("msgErrorLocationString"), Ex);
            }
            finally
            {
                installedBrowsers = null;
                ieBrowser = null;
                browser = null;
            }
        }


        /// <summary>
        /// Styles and scripts are injected first, then HideAllItemsInFinalise receives
        /// bIsHideAllSeal to decide whether the finish items are hidden.
        /// </summary>
        private void webScanner_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser mshtml = sender as WebBrowser;
            UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref mshtml);
            mshtml.Document.InvokeScript("HideAllItemsInFinalise", new object[]
            {
                GlobalObjects.bIsHideAllSeal
            });
        }

        /// <summary>
        /// Builds the positional argument array for the page's ChangeMessage: a headline chosen
        /// from the last scan's status and counts, followed by alternating labels and formatted
        /// values.
        /// </summary>
        private object[] GetlocalizedStrings()
        {
            List<object> Final = null;
            try
            {
                this.webFinish.UIThread(delegate
                {
                    // Clears the page before any branch below calls ShowEverythingOk.
                    this.webFinish.Document.InvokeScript("ResetValues");
                });
                cLastScanSettings Scan = GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();
                // This is the default headline; any status not listed in the switch keeps it.
                string MainMessage = string.Format(StringLoader.GetString("msgCleanedTracesFound"), Scan.CleanCount);
                cEnumsAll.eCleanStatus CleanStatus = Scan.CleanStatus;
                switch (CleanStatus)
                {
                    case cEnumsAll.eCleanStatus.NotScanned:
                    case cEnumsAll.eCleanStatus.CleanComplete:
                        {
                            // Priority runs from cleaned traces, to items still to secure, to
                            // everything OK; for example, CleanCount 0 and SecureCount 3 gives the
                            // secure message with 3.
                            bool flag = Scan.CleanCount > 0;
                            if (flag)
                            {
                                MainMessage = string.Format(StringLoader.GetString("msgCleanedTracesFound"), Scan.CleanCount);
                            }
                            else
                            {
                                bool flag2 = Scan.SecureCount > 0;
                                if (flag2)
                                {
                                    MainMessage = string.Format(StringLoader.GetString("msgNoRubbishPresentButThereIsSomethingToBeSecured"), Scan.SecureCount);
                                }
                                else
                                {
                                    this.webFinish.UIThread(delegate
                                    {
                                        this.webFinish.Document.InvokeScript("ShowEverythingOk");
                                    });
                                    MainMessage = StringLoader.GetString("msgEverythingIsOK");
                                }
                            }
                            break;
                        }
                    case cEnumsAll.eCleanStatus.CompletePending:
                        {
                            this.webFinish.UIThread(delegate
                            {
                                this.webFinish.Document.InvokeScript("ShowEverythingOk");
                            });
                            MainMessage = StringLoader.GetString("msgForBetterResultsSecureComputer");
                            // When the run was clean-only, the suggestion changes from securing
                            // the computer to accelerating the PC.
                            bool flag3 = cEnumsAll.eCleanType.CleanOnly == Program.oMainfrmRef.oCleanType;
                            if (flag3)
                            {
                                MainMessage = StringLoader.GetString("msgForCompleteResultsAcceleratePC");
                            }
                            break;
                        }
                    case cEnumsAll.eCleanStatus.SecureComplete:
                        {
                            bool flag4 = Scan.SecureCount > 0;
                            if (flag4)
                            {
                                MainMessage = string.Format(StringLoader.GetString("msgNoRubbishPresentButThereIsSomethingToBeSecured"), Scan.SecureCount);
                            }
                            else
                            {
                                this.webFinish.UIThread(delegate
                                {
                                    this.webFinish.Document.InvokeScript("ShowEverythingOk");
                                });
                                MainMessage = StringLoader.GetString("msgEverythingIsOK");
                            }
                            break;
                        }
                }
                // The scanned total is TotalTraceCount + CleanCount, so 10 and 4 show 14; the last
                // entry is the raw TotalTraceCount, not formatted through msgBracesValue.
                Final = new List<object>();
                Final.AddRange(new object[]
                {
                    MainMessage,
                    StringLoader.GetString("msgTraceCleanerScanSummary"),
                    StringLoader.GetString("msgTotalItemsScanned"),
                    string.Format(StringLoader.GetString("msgBracesValue"), Scan.TotalTraceCount + Scan.CleanCount),
                    StringLoader.GetString("msgUnsecured"),
                    string.Format(StringLoader.GetString("msgBracesValue"), Scan.SecureCount),
                    StringLoader.GetString("msgTracesFound"),
                    string.Format(StringLoader.GetString("msgBracesValue"), Scan.CleanCount),
                    StringLoader.GetString("msgAutomaticallysecured"),
                    string.Format(StringLoader.GetString("msgBracesValue"), Scan.TotalTraceCount),
                    StringLoader.GetString("msgCleaned"),
                    Scan.TotalTraceCount
                });
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException(StringLoader.GetString("msgErrorLocationString"), Ex);
            }
            return Final.ToArray();
        }

        public void Htmf_Finish()
        {
            try
            {
                Program.oMainfrmRef.Htmf_ChangeScreens(1, 1, false, false);
                Program.oMainfrmRef.ShowMainWindow();
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException(StringLoader.GetString("msgErrorLocationString"), Ex);
            }
        }

        public void ShowActivateNow()
        {
            Program.oMainfrmRef.ShowHelpMenuItem(cEnumsAll.eHelpMenu.RegisterNow, false, true);
        }

        public void Htmf_UpgradeIE()
        {
            try
            {
                // Opens the IE download URL through RunPrc with an empty argument string; errors
                // are only logged.
                GlobalObjects.oHelper.RunPrc(GlobalObjects.GetInternetExplorerDownloadURL(), "");
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException(StringLoader.GetString("msgErrorLocationString"), Ex);
            }
        }

        public void Htmf_InstallIEExtension()
        {
        }

        public void Htmf_InstallChrome()
        {
            try
            {
                GlobalObjects.oHelper.RunPrc(GlobalObjects.GetGoogleChromeDownloadURL(), "");
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException(StringLoader.GetString("msgErrorLocationString"), Ex);
            }
        }

        public void Htmf_InstallChromeExtension()
        {
            try
            {
                // Chrome itself is started with the extension page URL as its argument, using the
                // path that SetCount found.
                GlobalObjects.oHelper.RunPrc(this.sChromeExePath, GlobalObjects.GetGoogleChromeExtensionDownloadURL());
            }
            catch (Exception Ex)
            {
                GlobalObjects.AppLogger.LogException(StringLoader.GetString("msgErrorLocationString"), Ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal, and the call always
            // continues to the base.
            bool flag = disposing && this.components != null;
            if (flag)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// The browser fills the control with its context menu, shortcuts and scroll bars turned
        /// off, so the loaded page alone defines the interaction.
        /// </summary>
        private void InitializeComponent()
        {
            this.webFinish = new WebBrowser();
            base.SuspendLayout();

            this.webFinish.Dock = DockStyle.Fill;
            this.webFinish.IsWebBrowserContextMenuEnabled = false;
            this.webFinish.Location = new Point(0, 0);
            this.webFinish.MinimumSize = new Size(20, 20);
            this.webFinish.Name = "webFinish";
            this.webFinish.ScrollBarsEnabled = false;
            this.webFinish.Size = new Size(771, 439);
            this.webFinish.TabIndex = 1;
            this.webFinish.WebBrowserShortcutsEnabled = false;
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.ActiveCaption;
            base.Controls.Add(this.webFinish);
            this.Font = new Font("verdana", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            base.Name = "controlFinalize";
            base.Size = new Size(771, 439);
            base.ResumeLayout(false);
        }
    }
}
