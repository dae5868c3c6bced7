/*
 * Shows a borderless dialog that hosts an embedded HTML page about the Chrome browser extension,
 * and lets that page's script call back into the form. The constructor records the extension
 * status, InitializeComponent builds the browser, and InitControl hooks the load handler before
 * loading the resource page, so the handler is in place for the first load. When the page finishes
 * loading, the handler injects styles and scripts, pushes localized text, and sets the hide-seal
 * flag. For non-English languages it can also swap in a localized image. The page's buttons then
 * call the public Htmf_ methods, which close the dialog or start installing or launching Chrome
 * according to the stored status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using GalriTo;
using System.Security;
using System.Security.Permissions;
using System.IO;
using Microsoft.Win32;
using static GalriTo.cEnumsAll;
using System.Linq;
using FenvoTo.UIClass;
using System.Runtime.InteropServices;

namespace FenvoTo.NG
{
    /// <summary>
    /// ComVisible makes the public Htmf_ methods reachable from the COM-based WebBrowser's script
    /// once the form is handed to SetBrowserContent.
    /// </summary>
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class frmGCRem : Form
    {
        #region MEMBER VARIABLES

        /// <summary>
        /// Set to true only when the page calls Htmf_CloseTutorial with 1, so it stays readable
        /// after the dialog closes.
        /// </summary>
        public bool bStartScan = false;

        #endregion


        #region CTORS AND INIT

        /// <summary>
        /// Leaves oExtensionStatus at the enum's zero value, so the page is built with the
        /// non-disabled texts and image key.
        /// </summary>
        public frmGCRem()
        {
            InitializeComponent();
            InitControl();
        }

        /// <summary>
        /// Stores the status first, so every later step that reads it sees the caller's value.
        /// </summary>
        public frmGCRem(eExtensionStatus ExtensionStatus)
        {
            oExtensionStatus = ExtensionStatus;

            InitializeComponent();
            InitControl();
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Backing field for oExtensionStatus; the load handler and Htmf_EnableProtection read it
        /// to pick texts, images and the action to take.
        /// </summary>
        private GalriTo.cEnumsAll.eExtensionStatus bll;
        public GalriTo.cEnumsAll.eExtensionStatus oExtensionStatus
        {
            get { return bll; }
            set { bll = value; }
        }
        #endregion

        #region FUNCTIONS

        internal void InitControl()
        {
            try
            {
                // The handler is attached before the content is set, so a load that finishes
                // quickly is not missed.
                this.webTutorial.DocumentCompleted += webTutorial_DocumentCompleted;
                UIGlobalObjects.oUIHelper.SetBrowserContent(ref this.webTutorial, Properties.Resources.gc, this);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("InitControl", ex);
            }
        }

        /// <summary>
        /// Order matters: the stylesheet and script are inserted before any InvokeScript call,
        /// since the htmf_ functions must exist on the page first.
        /// </summary>
        private void webTutorial_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                WebBrowser webTemp = sender as WebBrowser;
                UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref webTemp);
                // The string[] from GetlocalizedStrings is passed as InvokeScript's object[], so
                // each of its 14 entries becomes a separate positional argument to the script
                // function.
                webTemp.Document.InvokeScript("htmf_update_status", GetlocalizedStrings());
                webTemp.Document.InvokeScript("_toggleImageArea");

                Program.oMainfrmRef.FireAdddonPixel(GalriTo.cEnumsAll.eBaseScanType.GoogleChrome, false, true);

                VerifyImagesAndShow();

                webTemp.Document.InvokeScript("htmf_set_is_hide_all_seal", new object[] { GalriTo.GlobalObjects.bIsHideAllSeal });

            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("GCRem-webTutorial_DocumentCompleted()", ex);
            }
        }

        /// <summary>
        /// Runs only when the language is not English and the images INI file exists; otherwise the
        /// page keeps its default image.
        /// </summary>
        private void VerifyImagesAndShow()
        {
            cIniReader ConfigReader = null;

            Dictionary<string, string> StringDict = null;
            try
            {
                if (GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.eLangId != cEnumsAll.LangId.English)
                {
                    if (File.Exists(GlobalObjects.GetImagesFileIni()) == true)
                    {
                        ConfigReader = new cIniReader(GlobalObjects.GetImagesFileIni());
                        // Reads the section named by the upper-cased language abbreviation,
                        // mapping string keys to image names.
                        StringDict = StringLoader.FetchStringsFromINIOther(ConfigReader, GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.ShortNameAbv.ToUpper());
                        String sImageFilePath = null;
                        // A disabled extension uses the disable-alert image; every other status
                        // uses the header icon.
                        if (oExtensionStatus == eExtensionStatus.InstalledDisable)
                        {
                            if (StringDict.ContainsKey("GCR_Addon_Disable_Alert"))
                            {
                                string sImageFileName = "";
                                if (GlobalObjects.IsDownloadedImageFileExist(StringDict["GCR_Addon_Disable_Alert"], out sImageFileName))
                                {
                                    sImageFilePath = Path.Combine(GlobalObjects.GetCurrentLagImagePath(), sImageFileName);
                                }
                            }
                        }
                        else
                        {
                            if (StringDict.ContainsKey("GCR_Content_Header_Icon"))
                            {
                                string sImageFileName = "";
                                if (GlobalObjects.IsDownloadedImageFileExist(StringDict["GCR_Content_Header_Icon"], out sImageFileName))
                                {
                                    sImageFilePath = Path.Combine(GlobalObjects.GetCurrentLagImagePath(), sImageFileName);
                                }
                            }
                        }
                        // Called even when no downloaded file was found, in which case the script
                        // receives a null path. The call is marshalled to the browser's thread.
                        this.webTutorial.UIThread(() => webTutorial.Document.InvokeScript("htmf_swap_image", new object[] { sImageFilePath }));
                    }

                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("frmGCRem", ex);
            }
            finally
            {
                ConfigReader = null;
                StringDict = null;
            }
        }

        /// <summary>
        /// The order is positional and must match what htmf_update_status expects. There are ten
        /// fixed texts, then two texts chosen by the disabled state, the closing text, and a final
        /// "Y" or "N" flag. For a disabled extension the array ends with the Disable texts and "Y".
        /// </summary>
        private string[] GetlocalizedStrings()
        {
            List<string> oList = null;
            try
            {

                bool isDisable = oExtensionStatus == eExtensionStatus.InstalledDisable ? true : false;

                oList = new List<string>();
                oList.Add(StringLoader.GetString("GCR_Content_Header_Text"));
                oList.Add(StringLoader.GetString("GCR_Content_Sub_Header_Txt"));
                oList.Add(StringLoader.GetString("GCR_Chrome_Logo_install_status"));
                oList.Add(StringLoader.GetString("GCR_Chrome_Logo_disable_status"));
                oList.Add(StringLoader.GetString("GCR_Chrome_Logo_enable_status"));
                oList.Add(StringLoader.GetString("GCR_Content_Text_1_SubVirus_Text"));
                oList.Add(StringLoader.GetString("GCR_Content_Text_1Virus_Text"));
                oList.Add(StringLoader.GetString("GCR_Content_Text_2_SubVirus_Text"));
                oList.Add(StringLoader.GetString("GCR_Content_Text_2Virus_Text"));
                oList.Add(StringLoader.GetString("GCR_Content_Text_3_SubVirus_Text"));
                // The third content line and the bottom button text are the only entries that
                // differ between the disabled and other states.
                if (isDisable)
                {
                    oList.Add(StringLoader.GetString("GCR_Content_Text_3_Disable_Virus_Text"));
                    oList.Add(StringLoader.GetString("GCR_Btm_Install_Remove_Disable_Text"));
                }
                else
                {
                    oList.Add(StringLoader.GetString("GCR_Content_Text_3_Enable_Virus_Text"));
                    oList.Add(StringLoader.GetString("GCR_Btm_Install_Chrome_Text"));
                }

                oList.Add(StringLoader.GetString("GCR_Content_Opt_End_Text"));

                oList.Add(isDisable == true ? "Y" : "N");
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("GCRem-webTutorial_DocumentCompleted()", ex);
            }
            return oList.ToArray();
        }

        //Called from html
        public void Htmf_CloseTutorial(int nValue)
        {
            try
            {
                // Only the value 1 requests a scan and stores 1 as a DWORD under "ishidegc"; any
                // other value just closes the dialog.
                if (nValue == 1)
                {
                    bStartScan = true;
                    GlobalObjects.SetCommonRegValue<int>(@"ishidegc", 1, RegistryValueKind.DWord);
                }
                // Close is marshalled to the form's thread, because script callbacks reach this
                // method through COM.
                this.UIThread(() => Close());
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("GCRem-webTutorial_DocumentCompleted()", ex);
            }
        }

        //Called from html
        public void Htmf_CloseDlg()
        {
            try
            {
                this.UIThread(() => Close());
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("GCRem-webTutorial_DocumentCompleted()", ex);
            }
        }

        //Called from html
        public void Htmf_EnableProtection()
        {
            try
            {
                // The dialog is hidden before the main window or Chrome is brought up, and it is
                // closed only after the chosen action returns.
                this.UIThread(() => Hide());
                switch (oExtensionStatus)
                {
                    // Brings the main window forward and switches to the MyAccount screen. It then
                    // starts the Chrome extension install and fires the add-on pixel with true as
                    // its second argument, where page load passes false.
                    case eExtensionStatus.NotInstalled:
                        Program.oMainfrmRef.ShowMainWindow();
                        Program.oMainfrmRef.Htmf_ChangeScreens((int)eFeature.MyAccount, 1, true, false);
                        Program.oMainfrmRef.oMyAccountUC.Htmf_InstallLaunch((int)eExtensionActions.ChromeExtensionInstall);
                        Program.oMainfrmRef.FireAdddonPixel(GalriTo.cEnumsAll.eBaseScanType.GoogleChrome, true, true);
                        break;
                    // An already enabled extension needs no action; the dialog simply closes.
                    case eExtensionStatus.Installed:
                        break;
                    case eExtensionStatus.InstalledDisable:
                        // Launches Chrome by executable name, so Chrome must be findable from the
                        // process's search path or registered application paths.
                        Process.Start("chrome.exe");
                        break;
                    default:
                        break;
                }
                this.UIThread(() => Close());
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("GCRem-webTutorial_DocumentCompleted()", ex);
            }
        }

        #endregion

        #region DISPOSE

        /// <summary>
        /// Disposes the container only when called from Dispose() rather than a finalizer, then
        /// lets the base class release the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private IContainer components;

        #region Visual component

        public WebBrowser webTutorial;

        /// <summary>
        /// Builds a fixed 737 by 460 borderless window with AutoScaleMode None. The browser fills
        /// it, and its context menu, shortcuts and scroll bars are turned off, so the page controls
        /// all interaction.
        /// </summary>
        private void InitializeComponent()
        {
            this.webTutorial = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webTutorial
            // 
            this.webTutorial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webTutorial.IsWebBrowserContextMenuEnabled = false;
            this.webTutorial.Location = new System.Drawing.Point(0, 0);
            this.webTutorial.MinimumSize = new System.Drawing.Size(20, 20);
            this.webTutorial.Name = "webTutorial";
            this.webTutorial.ScrollBarsEnabled = false;
            this.webTutorial.Size = new System.Drawing.Size(737, 460);
            this.webTutorial.TabIndex = 2;
            this.webTutorial.WebBrowserShortcutsEnabled = false;
            // 
            // frmGCRem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(737, 460);
            this.Controls.Add(this.webTutorial);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmGCRem";
            this.ShowInTaskbar = false;
            this.Text = "frmGCRem";
            this.ResumeLayout(false);

        }

        #endregion
    }

}
