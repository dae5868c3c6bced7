/*
 * Shows a borderless form that hosts a WebBrowser tutorial page and then lets the page script
 * drive what happens next, based on the extension status passed in. The constructors store that
 * status, build the browser and load the page from a resource. When the document finishes loading,
 * the page is given localized strings, a hide-seal flag and possibly a downloaded image. The
 * public Htmf_ methods then close the form, record that a scan should start, or hide the form and
 * start an install or an external process before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using GalriTo;
using GalriTo.Base.BrowserBase;
using FenvoTo.UIClass;
using LOES243EbYKmKmg9PG;
using PRyNfW6mjuaTGj2S0j;
namespace FenvoTo.NG
{
    /// <summary>
    /// ComVisible exposes the public members to COM callers. The form is also passed to
    /// SetBrowserContent, so the hosted page may be able to call the Htmf_ methods.
    /// </summary>
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class frmFFRem : Form
    {
        /// <summary>
        /// This is set to true only by Htmf_CloseTutorial(1). It is never reset here.
        /// </summary>
        public bool bStartScan;

        public frmFFRem()
        {
            GnrIWmdSCJyrvlrpKd.RDnbSsLz5CpKw();
            InitializeComponent();
            InitControl();
        }
        public frmFFRem(cEnumsAll.eExtensionStatus ExtensionStatus)
        {
            GnrIWmdSCJyrvlrpKd.RDnbSsLz5CpKw();
            // The status is stored before the page loads because the DocumentCompleted handler
            // reads it. The parameterless constructor leaves it at the enum's default (zero)
            // unless the property is set before loading finishes.
            oExtensionStatus = ExtensionStatus;
            InitializeComponent();
            InitControl();
        }

        private cEnumsAll.eExtensionStatus extensionStatus;
        public cEnumsAll.eExtensionStatus oExtensionStatus
        {
            get
            {
                return extensionStatus;
            }
            set
            {
                extensionStatus = value;
            }
        }

        internal void InitControl()
        {
            try
            {
                // The handler is attached before the content is set so that the first load
                // completion is not missed.
                webTutorial.DocumentCompleted += webTutorial_DocumentCompleted;
                UIGlobalObjects.oUIHelper.SetBrowserContent(ref webTutorial, Properties.Resources.ff, this);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78942), ex);
            }
        }

        /// <summary>
        /// The order matters here: inject the styles and scripts, then run the page functions, then
        /// send the image and the seal flag. Script calls made before the injection could target
        /// functions that are not yet present.
        /// </summary>
        private void webTutorial_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                var wb = sender as WebBrowser;

                UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref wb);
                // A string[] passed where params object[] is expected is used as the argument
                // array itself. So each localized string arrives as a separate script argument, in
                // the order GetlocalizedStrings builds them.
                wb.Document.InvokeScript(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(76640), GetlocalizedStrings());

                wb.Document.InvokeScript(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78994));
                // This sends the Firefox pixel with (false, true). Htmf_EnableProtection sends it
                // with (true, true) on the install path.
                Program.oMainfrmRef.FireAdddonPixel(cEnumsAll.eBaseScanType.Firefox, false, true);
                VerifyImagesAndShow();
                wb.Document.InvokeScript(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79024), new object[] { GlobalObjects.bIsHideAllSeal });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79050), ex);
            }
        }

        /// <summary>
        /// The script is called only when the language is not English and the images INI file
        /// exists. In every other case the page keeps its own default image.
        /// </summary>
        private void VerifyImagesAndShow()
        {
            cIniReader oImagesIni = null;
            Dictionary<string, string> oImagesDictInEngLang = null;
            try
            {
                if (GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.eLangId == cEnumsAll.LangId.English)
                {
                }
                else if (File.Exists(GlobalObjects.GetImagesFileIni()))
                {
                    oImagesIni = new cIniReader(GlobalObjects.GetImagesFileIni());
                    // Image entries are looked up under the current language's short name in upper
                    // case, for example a section named from "de" becomes "DE".
                    oImagesDictInEngLang = StringLoader.FetchStringsFromINIOther(oImagesIni, GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.ShortNameAbv.ToUpper());

                    string sImageFilePath = null; ;
                    // A disabled extension uses one image key; every other status uses a second
                    // key.
                    if (oExtensionStatus == cEnumsAll.eExtensionStatus.InstalledDisable)
                    {
                        if (oImagesDictInEngLang.ContainsKey(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79884)))
                        {
                            var sLocalImageFileName = "";
                            if (GlobalObjects.IsDownloadedImageFileExist(oImagesDictInEngLang[x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79884)], out sLocalImageFileName))
                            {
                                sImageFilePath = Path.Combine(GlobalObjects.GetCurrentLagImagePath(), sLocalImageFileName);
                            }
                        }
                    }
                    else
                    {
                        if (oImagesDictInEngLang.ContainsKey(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79902)))
                        {
                            var sLocalImageFileName = "";
                            if (GlobalObjects.IsDownloadedImageFileExist(oImagesDictInEngLang[x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79902)], out sLocalImageFileName))
                            {
                                sImageFilePath = Path.Combine(GlobalObjects.GetCurrentLagImagePath(), sLocalImageFileName);
                            }
                        }
                    }

                    // This runs even when no image was resolved. If the key is absent or the
                    // downloaded file is missing, the script receives null.
                    webTutorial.UIThread(() => webTutorial.Document.InvokeScript(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(180312), new object[] { sImageFilePath }));
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79936), ex);
            }
            finally
            {
                // The locals are cleared on every path, including after an exception has been
                // logged.
                oImagesIni = null;
                oImagesDictInEngLang = null;
                oImagesDictInEngLang = null;
            }
        }

        /// <summary>
        /// Normally this returns 14 entries: nine fixed strings, one chosen by status, two chosen
        /// by status, one fixed string and a final status marker. If a lookup throws, the entries
        /// added so far are returned.
        /// </summary>
        private string[] GetlocalizedStrings()
        {
            List<string> misStrings = null;

            try
            {
                bool IsDisabled = oExtensionStatus == cEnumsAll.eExtensionStatus.InstalledDisable;

                misStrings = new List<string>();
                misStrings.Add(StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79998)));
                misStrings.Add(StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(80050)));
                misStrings.Add(StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79344)));
                misStrings.Add(StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(80090)));
                misStrings.Add(StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(80122)));
                misStrings.Add(StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79444)));
                misStrings.Add(StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79468)));
                misStrings.Add(StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79492)));
                misStrings.Add(StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(80152)));
                // Here the non-disabled case takes the first key. The same status split decides
                // the pair of strings added next.
                misStrings.Add(StringLoader.GetString(!IsDisabled ? x2e4SAFyXo7xT4t2H1.x18ZyIKtY(80206) : x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79584)));
                if (IsDisabled)
                {
                    misStrings.Add(StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(80246)));
                    misStrings.Add(StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(80288)));
                }
                else
                {
                    misStrings.Add(StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(80324)));
                    misStrings.Add(StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(80360)));
                }
                misStrings.Add(StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79792)));
                // The last entry is added as it is, without a StringLoader lookup, so the page
                // gets a status value instead of localized text.
                misStrings.Add(oExtensionStatus != cEnumsAll.eExtensionStatus.InstalledDisable ? x2e4SAFyXo7xT4t2H1.x18ZyIKtY(11200) : x2e4SAFyXo7xT4t2H1.x18ZyIKtY(63652));

            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79050), ex);
            }

            return misStrings.ToArray();
        }

        /// <summary>
        /// On successful completion of the tutorial.
        /// </summary>
        /// <param name="nValue"></param>
        public void Htmf_CloseTutorial(int nValue)
        {
            try
            {
                // Only the value 1 counts as completion: it sets bStartScan and writes DWORD 1 to
                // the common registry value. Any other value just closes the form.
                if (nValue == 1)
                {
                    bStartScan = true;
                    GlobalObjects.SetCommonRegValue<int>(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(44714), 1, Microsoft.Win32.RegistryValueKind.DWord);
                }
                // Close runs through the UIThread helper, as every Close in this class does.
                this.UIThread(() =>
                {
                    this.Close();
                });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79050), ex);
            }
        }

        /// <summary>
        /// To go to previous screen
        /// </summary>
        public void Htmf_CloseDlg()
        {
            try
            {
                this.UIThread(() =>
                {
                    this.Close();
                });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79050), ex);
            }
        }

        /// <summary>
        /// On enable exe clicked
        /// </summary>
        public void Htmf_EnableProtection()
        {
            var firefox = new cInstallFirefoxExtension();
            try
            {
                // The form is hidden first so it is off screen while the main window or the
                // external process takes over. It is closed only after the switch.
                this.UIThread(() => {  
                    this.Hide();
                });

                switch (oExtensionStatus)
                {
                    // This brings up the main window, switches to the Install screen, launches the
                    // Firefox extension install and sends the pixel with its first flag true.
                    case cEnumsAll.eExtensionStatus.NotInstalled:
                        Program.oMainfrmRef.ShowMainWindow();
                        Program.oMainfrmRef.Htmf_ChangeScreens((int)cEnumsAll.eScreenType.Install, 1, true, false);
                        Program.oMainfrmRef.oMyAccountUC.Htmf_InstallLaunch((int)cEnumsAll.eExtensionActions.FirefoxExtensionInstall);
                        Program.oMainfrmRef.FireAdddonPixel(cEnumsAll.eBaseScanType.Firefox, true, true);

                        break;

                    // The Installed status, and any status not listed here, does nothing except
                    // close the form.
                    case cEnumsAll.eExtensionStatus.Installed:
                        break;

                    case cEnumsAll.eExtensionStatus.InstalledDisable:
                        // This starts an external process, where the first argument is the file to
                        // run and the second is its arguments.
                        Process.Start(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38172), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(40334));
                        break;
                }

                this.UIThread(() =>
                {
                    this.Close();
                });

            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79050), ex);
            }
        }

        #region "inherited controls"
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public WebBrowser webTutorial;


        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The browser fills a 737x460 borderless form that is not shown in the taskbar. Its
        /// context menu, shortcuts and scroll bars are off, so only the page's own controls work.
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
            this.webTutorial.Name = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79832);
            this.webTutorial.ScrollBarsEnabled = false;
            this.webTutorial.Size = new System.Drawing.Size(737, 460);
            this.webTutorial.TabIndex = 2;
            this.webTutorial.WebBrowserShortcutsEnabled = false;
            // 
            // frmFFRem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(737, 460);
            this.Controls.Add(this.webTutorial);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79858);
            this.ShowInTaskbar = false;
            this.Text = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79858);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
