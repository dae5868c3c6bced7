/*
 * Shows a borderless 737×460 window filled by a WebBrowser loaded with the ie resource, offering
 * an Internet Explorer extension change that depends on the extension status given at
 * construction. When the page finishes loading, the form injects styles and scripts, passes the
 * page a status-dependent list of localized strings, fires an add-on pixel, and sends an optional
 * language-specific image path and a hide-seal flag. The form is COM-visible and is handed to the
 * browser helper, so page script can call back into the public Htmf_ methods. Those methods record
 * a registry value, drive the main window or switch the extension's status, and close the form.
 * The status must be set before the page loads, which only the overloaded constructor does.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using GalriTo;
using System.Diagnostics.Contracts;
using System.Diagnostics;
using Microsoft.Win32;
using System.Collections.Generic;
using System.IO;
using FenvoTo.UIClass;
using FenvoTo.Properties;
using System.Runtime;
using GalriTo.Base.BrowserBase;

namespace FenvoTo.NG
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class frmIERem : Form
    {
        /// <summary>
        /// Becomes true only when Htmf_CloseTutorial receives 1; every other way of closing leaves
        /// it false, so callers can read it after the form closes.
        /// </summary>
        public bool bStartScan = false;

        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.WebBrowser webTutorial;

        /// <summary>
        /// Backing field for oExtensionStatus; with the parameterless constructor it keeps the
        /// enum's default value.
        /// </summary>
        private cEnumsAll.eExtensionStatus blz;

        #region Constructor
        public frmIERem()
        {
            InitializeComponent();
            InitControl();
        }


        /// <summary>
        /// Stores the status before InitializeComponent and InitControl start the page load, so the
        /// load handler and GetlocalizedStrings see it.
        /// </summary>
        public frmIERem(cEnumsAll.eExtensionStatus ExtensionStatus)
        {
            this.oExtensionStatus = ExtensionStatus;
            InitializeComponent();
            InitControl();
        }
        #endregion

        #region Properties
        public cEnumsAll.eExtensionStatus oExtensionStatus
        {
            get { return this.blz; }
            set { this.blz = value; }
        }
        #endregion

        #region private Methods

        internal void InitControl()
        {
            try
            {
                // Attached before SetBrowserContent so the handler is already in place when the
                // loaded content completes.
                this.webTutorial.DocumentCompleted += this.webTutorial_DocumentCompleted;
                UIGlobalObjects.oUIHelper.SetBrowserContent(ref this.webTutorial, Resources.ie, this);
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, leaving the form open with whatever the
                // browser holds.
                GlobalObjects.AppLogger.LogException(cScrewTurn.Resend(78942), ex);
            }
        }

        /// <summary>
        /// Runs for each completed document; styles and scripts are inserted first so the page
        /// functions invoked afterwards exist.
        /// </summary>
        private void webTutorial_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                WebBrowser sourceb = sender as WebBrowser;
                UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref sourceb);
                // The string[] is cast to object[] so InvokeScript receives each string as a
                // separate script argument rather than one array argument.
                sourceb.Document.InvokeScript(cScrewTurn.Resend(76640), (object[])GetlocalizedStrings());
                sourceb.Document.InvokeScript(cScrewTurn.Resend(78994));
                // Reports the Internet Explorer prompt with false as the second flag;
                // Htmf_EnableProtection fires the same pixel with true.
                Program.oMainfrmRef.FireAdddonPixel(cEnumsAll.eBaseScanType.InternetExplorer, false, true);
                // Runs synchronously, so its image script call reaches the page before the seal
                // flag below.
                VerifyImagesAndShow();
                sourceb.Document.InvokeScript(cScrewTurn.Resend(79024), new object[] { GlobalObjects.bIsHideAllSeal });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(cScrewTurn.Resend(79050), ex);
            }
        }
        /// <summary>
        /// Reads the images INI file and takes the section named by the upper-cased short language
        /// name. It picks one of two keys by status and sends the downloaded file's full path to
        /// page script.
        /// </summary>
        private void VerifyImagesAndShow()
        {
            cIniReader iniReader = null;
            Dictionary<string, string> imageResourceDic = null;
            try
            {
                // English makes no INI read and no image script call.
                if (GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.eLangId == cEnumsAll.LangId.English) return;
                if (File.Exists(GlobalObjects.GetImagesFileIni()))
                {
                    string imageFilePath = null;
                    iniReader = new cIniReader(GlobalObjects.GetImagesFileIni());
                    imageResourceDic = StringLoader.FetchStringsFromINIOther(iniReader, GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.ShortNameAbv.ToUpper());
                    // InstalledDisable uses one image key; every other status, including
                    // InstalledEnable, uses the other.
                    if (oExtensionStatus == cEnumsAll.eExtensionStatus.InstalledDisable)
                    {
                        if (imageResourceDic.ContainsKey(cScrewTurn.Resend(80402)))
                        {
                            string imageFileName = "";
                            // On success the returned file name is joined to the current-language
                            // image folder; otherwise imageFilePath stays null.
                            if (GlobalObjects.IsDownloadedImageFileExist(imageResourceDic[cScrewTurn.Resend(80402)], out imageFileName))
                                imageFilePath = Path.Combine(GlobalObjects.GetCurrentLagImagePath(), imageFileName);
                        }
                    }
                    else
                    {
                        if (imageResourceDic.ContainsKey(cScrewTurn.Resend(80420)))
                        {
                            string imageFileName = "";
                            if (GlobalObjects.IsDownloadedImageFileExist(imageResourceDic[cScrewTurn.Resend(80420)], out imageFileName))
                                imageFilePath = Path.Combine(GlobalObjects.GetCurrentLagImagePath(), imageFileName);
                        }

                    }
                    // Invoked even when the key is missing or the file was not downloaded, so the
                    // page then receives null.
                    webTutorial.UIThread(() => { webTutorial.Document.InvokeScript(cScrewTurn.Resend(180312), new object[] { imageFilePath }); });
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(cScrewTurn.Resend(80454), ex);
            }
            finally
            {
                iniReader = null;
                imageResourceDic = null;
                imageResourceDic = null;
            }
        }
        /// <summary>
        /// On success returns 14 strings in a fixed order, where entries 5, 10, 11, 12 and 14
        /// depend on status; adding or removing one shifts every later script argument.
        /// </summary>
        private string[] GetlocalizedStrings()
        {
            List<string> lstLocalizedStrings = null;
            try
            {
                lstLocalizedStrings = new List<string>();
                // True only for InstalledDisable; every other status takes the false branches
                // below.
                bool isEnabled = oExtensionStatus == cEnumsAll.eExtensionStatus.InstalledDisable;
                
                lstLocalizedStrings.Add(StringLoader.GetString(cScrewTurn.Resend(80516)));
                lstLocalizedStrings.Add(StringLoader.GetString(cScrewTurn.Resend(80568)));
                lstLocalizedStrings.Add(StringLoader.GetString(cScrewTurn.Resend(79344)));
                lstLocalizedStrings.Add(StringLoader.GetString(cScrewTurn.Resend(80608)));
                lstLocalizedStrings.Add(StringLoader.GetString(!isEnabled ? cScrewTurn.Resend(80640) : cScrewTurn.Resend(80670)));
                lstLocalizedStrings.Add(StringLoader.GetString(cScrewTurn.Resend(79444)));
                lstLocalizedStrings.Add(StringLoader.GetString(cScrewTurn.Resend(79468)));
                lstLocalizedStrings.Add(StringLoader.GetString(cScrewTurn.Resend(79492)));
                lstLocalizedStrings.Add(StringLoader.GetString(cScrewTurn.Resend(80700)));
                lstLocalizedStrings.Add(StringLoader.GetString(!isEnabled ? cScrewTurn.Resend(80206) : cScrewTurn.Resend(79584)));
                if (isEnabled)
                {
                    lstLocalizedStrings.Add(StringLoader.GetString(cScrewTurn.Resend(80754)));
                    lstLocalizedStrings.Add(StringLoader.GetString(cScrewTurn.Resend(80796)));
                }
                else
                {
                    lstLocalizedStrings.Add(StringLoader.GetString(cScrewTurn.Resend(80324)));
                    lstLocalizedStrings.Add(StringLoader.GetString(cScrewTurn.Resend(80838)));

                }
                lstLocalizedStrings.Add(StringLoader.GetString(cScrewTurn.Resend(79792)));
                // Unlike the other entries, this value is added directly without a StringLoader
                // lookup.
                lstLocalizedStrings.Add(oExtensionStatus != cEnumsAll.eExtensionStatus.InstalledDisable ? cScrewTurn.Resend(11200) : cScrewTurn.Resend(63652));
            }
            catch (Exception ex)
            {
                // After logging, the entries added so far are still returned, so the script can
                // get fewer than 14 arguments.
                GlobalObjects.AppLogger.LogException(cScrewTurn.Resend(79050), ex);
            }
            return lstLocalizedStrings.ToArray();
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Example: nValue 1 sets bStartScan and writes DWORD 1 to a common registry value, then
        /// closes; 0 or any other value only closes.
        /// </summary>
        public void Htmf_CloseTutorial(int nValue)
        {
            try
            {
                if (nValue == 1)
                {
                    this.bStartScan = true;
                    GlobalObjects.SetCommonRegValue<int>(cScrewTurn.Resend(44714), 1, RegistryValueKind.DWord);

                }


                // Close is run through the UIThread helper, as with every close in this form.
                this.UIThread(() => { Close(); });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(cScrewTurn.Resend(79050), ex);
            }
        }

        public void Htmf_CloseDlg()
        {
            try
            {


                this.UIThread(() => { Close(); });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(cScrewTurn.Resend(79050), ex);
            }

        }
        /// <summary>
        /// Acts on the status the form was opened with, then closes, even for statuses that take no
        /// action.
        /// </summary>
        public void Htmf_EnableProtection()
        {
            cBrowserStatus brow = new cBrowserStatus();
            try
            {
                switch (oExtensionStatus)
                {
                    case cEnumsAll.eExtensionStatus.InstalledEnable:
                        // For InstalledEnable, shows the main window, switches it to the web
                        // protection view with IE reminder content, and starts the IE extension
                        // install action there.
                        Program.oMainfrmRef.ShowMainWindow();
                        Program.oMainfrmRef.Htmf_ChangeScreens((int)cEnumsAll.eViewType.WebProtection, (int)cEnumsAll.eContentType.IERemind, true);
                        Program.oMainfrmRef.oMyAccountUC.Htmf_InstallLaunch((int)cEnumsAll.eExtensionActions.InternetExplorerExtensionInstall);
                        Program.oMainfrmRef.FireAdddonPixel(cEnumsAll.eBaseScanType.InternetExplorer, true, true);
                        break;
                    case cEnumsAll.eExtensionStatus.InstalledDisable:
                        // For InstalledDisable, the stored IE extension status is set to
                        // InstalledEnable, then after a 100 ms pause a process is started.
                        brow.SetIEExtensionInstallStatus(cEnumsAll.eExtensionStatus.InstalledEnable);
                        System.Threading.Thread.Sleep(100);
                        Process.Start(cScrewTurn.Resend(190));
                        break;
                    default:
                        break;
                }
                this.UIThread(() => { Close(); });
            }
            catch (Exception ex)
            {
                // An exception in either branch skips the Close call, so the form stays open.
                GlobalObjects.AppLogger.LogException(cScrewTurn.Resend(79050), ex);
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, not on finalization, then
        /// lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            this.webTutorial.Name = cScrewTurn.Resend(79832);
            this.webTutorial.ScrollBarsEnabled = false;
            this.webTutorial.Size = new System.Drawing.Size(737, 460);
            this.webTutorial.TabIndex = 2;
            this.webTutorial.WebBrowserShortcutsEnabled = false;
            // 
            // frmIERem
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(737, 460);
            this.Controls.Add(this.webTutorial);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = cScrewTurn.Resend(79858);
            this.ShowInTaskbar = false;
            this.Text = cScrewTurn.Resend(79858);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
