/*
 * Hosts the account page in an embedded browser and keeps it up to date by calling named script
 * functions in the page. After InitControl loads the page, the document-completed handler passes
 * it localized strings. LoadDetails then reports login state and starts a profile-count worker. It
 * also detects installed browsers and sends each one's status array. Install requests from the
 * page run on a second worker. The chosen action and whether the framework check passed are kept
 * in fields so that the worker and its completion handler can read them.
 */
using GalriTo;
using GalriTo.Base.BrowserBase;
using GalriTo.Cleaner;
using GalriTo.Settings;
using FenvoTo.APMCore.Utility;
using FenvoTo.Properties;
using FenvoTo.UIClass;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace FenvoTo.UC
{
    /// <summary>
    /// ComVisible(true) is needed for an instance to act as a WebBrowser scripting object, which
    /// lets page script reach the public Htmf_ methods. The control passes itself to
    /// SetBrowserContent together with the page resource.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [ComVisible(true)]
    public class ucMyAccount : UserControl
    {
        /// <summary>
        /// Browser records found by GetBrowserDetails, or null when none matched. They keep their
        /// old values if detection returns no list at all. Htmf_InstallLaunch and the extension
        /// completion handler read them later.
        /// </summary>
        private InstalledBrowser oIEExtension;
        private InstalledBrowser oFirefoxExtension;
        private InstalledBrowser oChromeExtension;
        /// <summary>
        /// Set by bgExtension_DoWork and read by bgExtension_RunWorkerCompleted to choose between
        /// refreshing the IE status and showing the pending-update notice.
        /// </summary>
        private bool bIsFrameWorkExist;
        /// <summary>
        /// Written by Htmf_InstallLaunch before it starts bgExtension. Both the worker and its
        /// completion handler branch on it, so it must be set before RunWorkerAsync.
        /// </summary>
        private GalriTo.cEnumsAll.eExtensionActions oExtensionType;
        private IContainer components;
        public WebBrowser webMyAccount;
        /// <summary>
        /// Fetches the saved-item counts off the UI thread. It is started only when idle, so a
        /// second LoadDetails during a fetch does not queue another one.
        /// </summary>
        private BackgroundWorker bgProfile;
        /// <summary>
        /// Runs one extension install at a time. Htmf_InstallLaunch ignores every action while it
        /// is busy.
        /// </summary>
        private BackgroundWorker bgExtension;
        
        public ucMyAccount()
        {
            InitializeComponent();
            InitControl();
        }
        
        /// <summary>
        /// The handler is attached before the content is loaded, so the first DocumentCompleted is
        /// not missed.
        /// </summary>
        internal void InitControl()
        {
            this.webMyAccount.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webMyAccount_DocumentCompleted);
            UIGlobalObjects.oUIHelper.SetBrowserContent(ref this.webMyAccount, Resources.myaccount, this);
        }
        
        /// <summary>
        /// Runs after each completed navigation. It injects the shared style and script and then
        /// calls InitMyAcccount with the localized strings as positional arguments.
        /// </summary>
        private void webMyAccount_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                WebBrowser oWeb = sender as WebBrowser;
                UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref oWeb);
                oWeb.Document.InvokeScript("InitMyAcccount", GetlocalizedStrings());
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("MyAccount_DocumentCompleted", ex);
            }
        }
        /// <summary>
        /// The page reads these strings by position, so adding, removing or reordering entries
        /// shifts every later argument in InitMyAcccount. The array is built in full before
        /// AddRange. If any lookup throws, nothing is added and an empty array is returned.
        /// </summary>
        private string[] GetlocalizedStrings()
        {
            List<string> lstTxt = null;
            try
            {
                lstTxt = new List<string>();
                lstTxt.AddRange(new string[] {
                    StringLoader.GetString("str_My_Account_Head_PassManager"),
                    StringLoader.GetString("str_My_Account_Details1"),
                    StringLoader.GetString("str_My_Account_View_Vault"),
                    StringLoader.GetString("str_My_Account_Upgrage_To_PremiumVault"),
                    StringLoader.GetString("str_My_Account_Details2"),
                    StringLoader.GetString("str_My_Account_Open_Vault"),
                    StringLoader.GetString("str_My_Account_Head_OnlineBankingToolbar"),
                    StringLoader.GetString("str_My_Account_Desc_OnlineBankingToolbar"),
                    StringLoader.GetString("str_My_Account_Head_FormFixer"),
                    String.Format(StringLoader.GetString("str_My_Account_Desc_FormFixer"),11),
                    StringLoader.GetString("str_My_Account_Details3"),
                    StringLoader.GetString("str_My_Account_Head_IE_Unavailable"),
                    StringLoader.GetString("str_My_Account_Head_IE_Exit"),
                    StringLoader.GetString("str_Task_LaunchOnEscrow_Succ_Msg"),
                    StringLoader.GetString("str_My_Account_Exception_FrameWorkInstallPending")
                });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("GatLocalizedStrings", ex);
            }
            return lstTxt.ToArray();
        }
        
        /// <summary>
        /// Shows the busy animation, reports logged-in state (true only when nUserID is above
        /// zero), starts the profile-count worker and then detects browsers synchronously on the
        /// calling thread. Any failure is logged and stops the remaining steps.
        /// </summary>
        public void LoadDetails()
        {
            try
            {
                this.webMyAccount.UIThread(delegate
                {
                    this.webMyAccount.Document.InvokeScript("StartAnimation", new object[]
                    {
                        true
                    });
                });
                this.webMyAccount.UIThread(delegate
                {
                    this.webMyAccount.Document.InvokeScript("UpdateUserLoginStatus", new object[]
                    {
                        GlobalObjects.LicManager.regDetails.nUserID > 0
                    });
                });
                if (!this.bgProfile.IsBusy)
                {
                    this.bgProfile.RunWorkerAsync();
                }
                this.GetBrowserDetails();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("LoadDetails", ex);
            }
        }
        
        /// <summary>
        /// Entry point for page script. When passed false it does nothing.
        /// </summary>
        public void Htmf_MyAccountInitialization(bool bLoadDetails)
        {
            if (bLoadDetails)
            {
                this.LoadDetails();
            }
        }
        
        /// <summary>
        /// Matches each browser by checking whether its lowercased path contains the name from
        /// IEExeName, ChromeExeName or FirefoxExeName. That comparison is case-sensitive, and the
        /// first match wins. A status array is sent for all three browsers even when one was not
        /// found; a null record yields the "not installed" layout.
        /// </summary>
        private void GetBrowserDetails()
        {
            List<InstalledBrowser> oBrowser = null;
            try
            {
                oBrowser = new cInstalledBrowsers().GetInstalledBrowsers();
                if (oBrowser != null)
                {
                    this.oIEExtension = oBrowser.Where((InstalledBrowser X) => X.Path.ToLower().Contains(GlobalObjects.IEExeName())).FirstOrDefault<InstalledBrowser>();
                    this.oChromeExtension = oBrowser.Where((InstalledBrowser X) => X.Path.ToLower().Contains(GlobalObjects.ChromeExeName())).FirstOrDefault<InstalledBrowser>();
                    this.oFirefoxExtension = oBrowser.Where((InstalledBrowser X) => X.Path.ToLower().Contains(GlobalObjects.FirefoxExeName())).FirstOrDefault<InstalledBrowser>();
                }
                this.webMyAccount.UIThread(delegate
                {
                    this.webMyAccount.Document.InvokeScript("UpdateInstallationStatus", this.GetBrowserAndExtensioStatus(this.oIEExtension, GalriTo.cEnumsAll.eBaseScanType.InternetExplorer));
                });
                this.webMyAccount.UIThread(delegate
                {
                    this.webMyAccount.Document.InvokeScript("UpdateInstallationStatusFirefox", this.GetBrowserAndExtensioStatus(this.oFirefoxExtension, GalriTo.cEnumsAll.eBaseScanType.Firefox));
                });
                this.webMyAccount.UIThread(delegate
                {
                    this.webMyAccount.Document.InvokeScript("UpdateInstallationStatusChrome", this.GetBrowserAndExtensioStatus(this.oChromeExtension, GalriTo.cEnumsAll.eBaseScanType.GoogleChrome));
                });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("GetBrowserDetails", ex);
            }
            finally
            {
                if (oBrowser != null)
                {
                    // Clearing the local only drops this reference. The three matched records stay
                    // in the fields.
                    oBrowser = null;
                }
            }
        }
        
        /// <summary>
        /// nAction is cast directly to eExtensionActions. Values with no case, and every value
        /// while bgExtension is busy, are ignored silently. Only the two *ExtensionInstall cases
        /// use the worker. The others open a browser or URL at once.
        /// </summary>
        public void Htmf_InstallLaunch(int nAction)
        {
            try
            {
                if (!this.bgExtension.IsBusy)
                {
                    // Both install cases first tell the page the click was received, then store
                    // the action for the worker.
                    cEnumsAll.eExtensionActions eAction = (cEnumsAll.eExtensionActions)nAction;
                    switch (eAction)
                    {
                        case cEnumsAll.eExtensionActions.InternetExplorerExtensionInstall:
                            this.webMyAccount.UIThread(delegate
                            {
                                this.webMyAccount.Document.InvokeScript("InstallLaunchIEExtensionClickedNotAvail");
                            });
                            this.oExtensionType = GalriTo.cEnumsAll.eExtensionActions.InternetExplorerExtensionInstall;
                            this.bgExtension.RunWorkerAsync();
                            break;
                        case cEnumsAll.eExtensionActions.InternetExploerUpgrade:
                            // Upgrade, GetNow and ChromeExtensionInstall need a detected browser
                            // path. Without one they do nothing and the page is not notified.
                            if (this.oIEExtension != null)
                            {
                                UIGlobalObjects.LaunchBrowser(this.oIEExtension.Path, "");
                            }
                            break;
                        case cEnumsAll.eExtensionActions.FirefoxDownload:
                            UIGlobalObjects.LaunchBrowser(GlobalObjects.GetFirefoxDownloadURL(), "");
                            break;
                        case cEnumsAll.eExtensionActions.FirefoxExtensionInstall:
                            this.webMyAccount.UIThread(delegate
                            {
                                this.webMyAccount.Document.InvokeScript("InstallLaunchFExtensionClickedNotAvail");
                            });
                            this.oExtensionType = GalriTo.cEnumsAll.eExtensionActions.FirefoxExtensionInstall;
                            this.bgExtension.RunWorkerAsync();
                            break;
                        case cEnumsAll.eExtensionActions.FirefoxGetNow:
                            if (this.oFirefoxExtension != null)
                            {
                                UIGlobalObjects.LaunchBrowser(this.oFirefoxExtension.Path, GlobalObjects.GetFirefoxExtensionURL());
                            }
                            break;
                        case cEnumsAll.eExtensionActions.ChromeDownload:
                            UIGlobalObjects.LaunchBrowser(GlobalObjects.GetGoogleChromeDownloadURL(), "");
                            break;
                        case cEnumsAll.eExtensionActions.ChromeGetNow:
                            if (this.oChromeExtension != null)
                            {
                                UIGlobalObjects.LaunchBrowser(this.oChromeExtension.Path, GlobalObjects.GetGoogleChromeExtensionDownloadURL());
                                // The add-on pixel is fired only on this Chrome path and only when
                                // the browser was found. Pixels for IE and Firefox are fired in
                                // bgExtension_RunWorkerCompleted.
                                Program.oMainfrmRef.FireAdddonPixel(GalriTo.cEnumsAll.eBaseScanType.GoogleChrome, true, false);
                            }
                            break;
                        case cEnumsAll.eExtensionActions.ChromeExtensionInstall:
                            if (this.oChromeExtension != null)
                            {
                                UIGlobalObjects.LaunchBrowser(this.oChromeExtension.Path, "chrome://extensions/?id=" + GlobalObjects.GetGoogleChromeExtensionURL() + "?misc=PasswordManager");
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Htmf_InstallLaunch", ex);
            }
        }
        
        /// <summary>
        /// Builds the positional argument array for the page's UpdateInstallation* functions. IE
        /// arrays always carry one more leading string than Firefox or Chrome arrays. Both
        /// not-installed and installed arrays end with: three labels, an installed flag, the
        /// extension flag and the update flag. For example, Firefox not installed gives 8 items
        /// ending false, false, false. IE installed with MajorVersion 11 gives 9 items ending true,
        /// bExtension, true.
        /// </summary>
        private object[] GetBrowserAndExtensioStatus(InstalledBrowser oInstalledBrowser, cEnumsAll.eBaseScanType oBaseScanType)
        {
            List<object> lst = null;
            // Created outside the try. Only the installed branch queries it for extension state.
            cBrowserStatus oBrowserStatus = new cBrowserStatus();
            try
            {
                bool bExtension = false;
                bool bUpdation = false;
                lst = new List<object>();
                // No browser found. The extension and update flags stay false, and the installed
                // flag at the fixed position is false.
                if (oInstalledBrowser == null)
                {
                    switch (oBaseScanType)
                    {
                        case cEnumsAll.eBaseScanType.InternetExplorer:
                            lst.Add(StringLoader.GetString("str_My_Account_Install_IEExtension"));
                            lst.Add(StringLoader.GetString("str_My_Account_Desc_IE_Version"));
                            break;
                        case cEnumsAll.eBaseScanType.Firefox:
                            lst.Add(StringLoader.GetString("str_My_Account_Install_FirefoxExtension"));
                            break;
                        case cEnumsAll.eBaseScanType.GoogleChrome:
                            lst.Add(StringLoader.GetString("str_My_Account_Install_ChromeExtension"));
                            break;
                    }
                    lst.Add(StringLoader.GetString("str_My_Account_Head_ExtensionNA"));
                    lst.Add(StringLoader.GetString("str_My_Account_Head_LaunchVault"));
                    lst.Add(StringLoader.GetString("str_Install_GetLatestIE"));
                    lst.Add(StringLoader.GetString("str_My_Account_Head_GolobalDetails"));
                    lst.Add(false);
                }
                else
                {
                    string sDefaultBrowserName = "";
                    switch (oBaseScanType)
                    {
                        case cEnumsAll.eBaseScanType.Firefox:
                            bExtension = oBrowserStatus.IsFirefoxExtensionInstalled();
                            sDefaultBrowserName = StringLoader.GetString("str_My_Account_Install_FirefoxExtension");
                            break;
                        case cEnumsAll.eBaseScanType.InternetExplorer:
                            {
                                bExtension = oBrowserStatus.IsInternetExplrerExtensionInstalled();
                                lst.Add(StringLoader.GetString("str_My_Account_Install_IEExtension"));
                                // bUpdation is true only for IE with MajorVersion 11 or higher.
                                // For example, version 10 gives false and 11 gives true. For
                                // Firefox and Chrome it stays false.
                                bool flag;
                                if (oInstalledBrowser.MajorVersion < 11)
                                {
                                    flag = false;
                                }
                                else
                                {
                                    flag = true;
                                }
                                bUpdation = flag;
                                sDefaultBrowserName = StringLoader.GetString("str_My_Account_Desc_IE_Version");
                                break;
                            }
                        case GalriTo.cEnumsAll.eBaseScanType.GoogleChrome:
                            bExtension = oBrowserStatus.IsGoogleChromeExtensionInstalled();
                            sDefaultBrowserName = StringLoader.GetString("str_My_Account_Install_ChromeExtension");
                            break;
                    }
                    // Falls back to the localized extension or version label when the detected
                    // browser has no name, so the formatted line is never built from an empty
                    // name.
                    lst.Add(string.Format(StringLoader.GetString("str_My_Account_Head_CurrentBrowser"), (string.IsNullOrEmpty(oInstalledBrowser.Name) ? sDefaultBrowserName : oInstalledBrowser.Name), oInstalledBrowser.Version));
                    // A missing Firefox extension gets its own "not available" text. IE and Chrome
                    // reuse the generic extension-NA heading.
                    if (bExtension)
                    {
                        lst.Add(StringLoader.GetString("str_My_Account_Install_Available"));
                    }
                    else if (oBaseScanType == cEnumsAll.eBaseScanType.Firefox)
                    {
                        lst.Add(StringLoader.GetString("str_My_Account_Install_NotAvailable"));
                    }
                    else
                    {
                        lst.Add(StringLoader.GetString("str_My_Account_Head_ExtensionNA"));
                    }
                    lst.Add(StringLoader.GetString("str_My_Account_Head_LaunchVault"));
                    lst.Add(StringLoader.GetString("str_Install_GetLatestIE"));
                    lst.Add(StringLoader.GetString("str_My_Account_Head_GolobalDetails"));
                    lst.Add(true);
                }
                lst.Add(bExtension);
                lst.Add(bUpdation);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("GetBrowserAndExtensioStatus", ex);
            }
            // If a lookup throws, the partial list gathered so far is returned. The page then
            // receives fewer arguments than it expects.
            return lst.ToArray();
        }
        
        /// <summary>
        /// The My Account tab is disabled for the duration and re-enabled in finally, even on
        /// failure. Counts come from the service only for a registered user with a positive user
        /// id. Otherwise the freshly constructed ElementCount is sent as it is.
        /// </summary>
        private void bgProfile_DoWork(object sender, DoWorkEventArgs e)
        {
            FenvoTo.APMService.ElementCount oElementCount = null;
            APMServiceManager oSerManager = null;
            Program.oMainfrmRef.EnableDisableTabs("tpgMyAccount", false);
            oSerManager = new APMServiceManager();
            oElementCount = new FenvoTo.APMService.ElementCount();
            try
            {
                if (GlobalObjects.LicManager.regDetails.RegStatus == GalriTo.Base.eRegStats.Registered && GlobalObjects.LicManager.regDetails.nUserID > 0)
                {
                    oElementCount = oSerManager.GetProfileCount(GlobalObjects.LicManager.regDetails.nUserID);
                }
                this.webMyAccount.UIThread(delegate
                {
                    // Arguments go in the fixed order URL, credit card, profile, SSN, which the
                    // page's UpdateElementCount reads by position.
                    this.webMyAccount.Document.InvokeScript("UpdateElementCount", new object[]
                    {
                        oElementCount.Url,
                        oElementCount.CreditCard,
                        oElementCount.Profile,
                        oElementCount.SocialSecurityNumber
                    });
                });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("bgProfile_DoWork", ex);
            }
            finally
            {
                if (oElementCount != null)
                {
                    oElementCount = null;
                }
                if (oSerManager != null)
                {
                    oSerManager = null;
                }
                Program.oMainfrmRef.EnableDisableTabs("tpgMyAccount", true);
            }
        }
        /// <summary>
        /// APP_BUSY is set here but cleared only in bgExtension_RunWorkerCompleted, so it stays set
        /// until the page has been refreshed. The tab is disabled while the install runs and
        /// re-enabled in finally.
        /// </summary>
        private void bgExtension_DoWork(object sender, DoWorkEventArgs e)
        {
            cDownloadAndInstall oInsall = null;
            try
            {
                GlobalObjects.APP_BUSY = true;
                this.webMyAccount.UIThread(delegate
                {
                    this.webMyAccount.Document.InvokeScript("UpdateInstallProgress");
                });
                Program.oMainfrmRef.EnableDisableTabs("tpgMyAccount", false);
                oInsall = new cDownloadAndInstall();
                switch (this.oExtensionType)
                {
                    case GalriTo.cEnumsAll.eExtensionActions.InternetExplorerExtensionInstall:
                        {
                            string sDownloadedPath = "";
                            // The download goes through a separate cDownloadAndInstall instance.
                            // The installer path comes back through the ref argument and is used
                            // both for the direct install and for the logon task.
                            new cDownloadAndInstall().DownloadUpdate(GlobalObjects.GetKeyFromConfig<string>("IEAddonDNN"), ref sDownloadedPath);
                            // The result is saved to the field so that the completion handler can
                            // tell which outcome to show.
                            this.bIsFrameWorkExist = GlobalObjects.IsNetFrameworkInstalled();
                            if (this.bIsFrameWorkExist)
                            {
                                oInsall.InstallApplication(sDownloadedPath, true, true);
                            }
                            else
                            {
                                // Without the framework, the downloaded installer is registered as
                                // a logon-triggered task with its own arguments, and the page is
                                // told that the install is pending.
                                GlobalObjects.oTaskScheduler.SetSchedule(new cTaskScheduleSettngs
                                {
                                    ScheduleName = GlobalObjects.GetIEExtensionLogonScheduleName(),
                                    FileName = sDownloadedPath,
                                    Args = GlobalObjects.GetIEExtensionLogonScheduleArgumanetName(),
                                    oScheduleType = Microsoft.Win32.TaskScheduler.TaskTriggerType.Logon
                                });
                                this.webMyAccount.UIThread(delegate
                                {
                                    this.webMyAccount.Document.InvokeScript("ApplyComponentStatus", new object[]
                                    {
                                        true,
                                        StringLoader.GetString("str_My_Account_Exception_FrameWorkInstallPending")
                                    });
                                });
                            }
                            break;
                        }
                    case GalriTo.cEnumsAll.eExtensionActions.FirefoxExtensionInstall:
                        // The Firefox install runs directly. It has no framework check and no
                        // pending path.
                        oInsall.InstallFirefoxExtension("", true, false);
                        break;
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("bgExtension_DoWork", ex);
            }
            finally
            {
                Program.oMainfrmRef.EnableDisableTabs("tpgMyAccount", true);
                if (oInsall != null)
                {
                    oInsall = null;
                }
            }
        }
        
        /// <summary>
        /// BackgroundWorker raises this on the synchronization context where RunWorkerAsync was
        /// called, normally the UI thread. It restores the install button, then refreshes status or
        /// shows the update notice for the action just handled. The IE and Firefox refreshes reuse
        /// the browser records cached by the last detection, and only the extension state is
        /// queried again.
        /// </summary>
        private void bgExtension_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.webMyAccount.UIThread(delegate
                {
                    this.webMyAccount.Document.InvokeScript("RefreshInstallBtn");
                });
                switch (this.oExtensionType)
                {
                    case GalriTo.cEnumsAll.eExtensionActions.InternetExplorerExtensionInstall:
                        {
                            if (this.bIsFrameWorkExist)
                            {
                                this.webMyAccount.UIThread(delegate
                                {
                                    this.webMyAccount.Document.InvokeScript("UpdateInstallationStatus", this.GetBrowserAndExtensioStatus(this.oIEExtension, GalriTo.cEnumsAll.eBaseScanType.InternetExplorer));
                                });
                            }
                            else
                            {
                                this.webMyAccount.UIThread(delegate
                                {
                                    this.webMyAccount.Document.InvokeScript("ShowIExtensionUpdate");
                                });
                            }
                            // The pixel fires after an IE attempt whether it installed at once or
                            // was scheduled.
                            Program.oMainfrmRef.FireAdddonPixel(GalriTo.cEnumsAll.eBaseScanType.InternetExplorer, true, false);
                            break;
                        }
                    case GalriTo.cEnumsAll.eExtensionActions.FirefoxExtensionInstall:
                        this.webMyAccount.UIThread(delegate
                        {
                            this.webMyAccount.Document.InvokeScript("UpdateInstallationStatusFirefox", this.GetBrowserAndExtensioStatus(this.oFirefoxExtension, GalriTo.cEnumsAll.eBaseScanType.Firefox));
                        });
                        Program.oMainfrmRef.FireAdddonPixel(GalriTo.cEnumsAll.eBaseScanType.Firefox, true, false);
                        break;
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("bgExtension_RunWorkerCompleted", ex);
            }
            finally
            {
                // Clearing the busy flag in finally ensures that a failure while updating the page
                // does not leave the application marked busy.
                GlobalObjects.APP_BUSY = false;
            }
        }
        
        public void Htmf_OpenVault()
        {
            try
            {
                // Opens the online vault sign-in address with login=true and the registered email
                // appended as query values.
                GlobalObjects.oHelper.RunPrc(string.Format("{0}?login=true&email={1}", GlobalObjects.GetOnlineVaultSignInURL(), GlobalObjects.LicManager.regDetails.sUserEmailId), "");
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Htmf_OpenVault", ex);
            }
        }
        /// <summary>
        /// Opens the configured IE download address through the shared process launcher. Errors are
        /// only logged.
        /// </summary>
        public void Htmf_UpgradeIE()
        {
            try
            {
                GlobalObjects.oHelper.RunPrc(GlobalObjects.GetInternetExplorerDownloadURL(), "");
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Htmf_UpgradeIE", ex);
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Only bgExtension has a completion handler. bgProfile reports its results from inside
        /// DoWork.
        /// </summary>
        private void InitializeComponent()
        {
            this.webMyAccount = new WebBrowser();
            this.bgProfile = new BackgroundWorker();
            this.bgExtension = new BackgroundWorker();
            base.SuspendLayout();
            this.webMyAccount.Dock = DockStyle.Fill;
            this.webMyAccount.IsWebBrowserContextMenuEnabled = false;
            this.webMyAccount.Location = new System.Drawing.Point(0, 0);
            this.webMyAccount.MinimumSize = new System.Drawing.Size(20, 20);
            this.webMyAccount.Name = "webMyAccount";
            this.webMyAccount.ScrollBarsEnabled = false;
            this.webMyAccount.Size = new System.Drawing.Size(773, 460);
            this.webMyAccount.TabIndex = 2;
            this.webMyAccount.WebBrowserShortcutsEnabled = false;
            this.bgProfile.DoWork += new DoWorkEventHandler(this.bgProfile_DoWork);
            this.bgExtension.DoWork += new DoWorkEventHandler(this.bgExtension_DoWork);
            this.bgExtension.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgExtension_RunWorkerCompleted);
            base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
            base.AutoScaleMode = AutoScaleMode.None;
            base.Controls.Add(this.webMyAccount);
            this.Font = new System.Drawing.Font("Segoe UI", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            base.Name = "ucMyAccount";
            base.Size = new System.Drawing.Size(773, 460);
            base.ResumeLayout(false);
        }
    }
}
