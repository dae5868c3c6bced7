/*
 * Borderless dialog that shows an embedded HTML page and handles calls coming from its script.
 * When the page loads, it receives style sheets, scripts and four localized strings, the first of
 * which includes the last scan's trace count. The chat-now action does one of two things. If an
 * installer is already on disk, it starts that installer and closes. Otherwise it disables the
 * page button and runs a background worker that fetches an update XML from a configured URL,
 * downloads the first listed file and starts it as a silent installer. When the worker completes,
 * the dialog closes. While the worker is busy, Htmf_CloseDlg and Htmf_ChatNow do nothing, so the
 * page cannot close the dialog or restart the flow mid-install.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using GalriTo;
using FenvoTo.UIClass;

namespace FenvoTo.NG
{
    /// <summary>
    /// WebBrowser only accepts a COM-visible object for scripting, which is how public methods such
    /// as the Htmf_ handlers become callable from page script.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class frmCloseNag : BaseNotificationForm
    {
        /// <summary>
        /// Runs the download-and-install flow off the UI thread; its IsBusy flag is what blocks
        /// closing and a second start while that flow runs.
        /// </summary>
        private System.ComponentModel.BackgroundWorker oBackgroundWorker;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser webCloseNag;

        /// <summary>
        /// The base constructor runs first and starts the auto-close timer; InitializeComponent
        /// must come before InitControl, which subscribes to and loads webCloseNag.
        /// </summary>
        public frmCloseNag()
        {
            InitializeComponent();
            oBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            oBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(oBackgroundWorker_DoWork);
            oBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(oBackgroundWorker_RunWorkerCompleted);
            InitControl();
        }


        #region "Worker Events"
        /// <summary>
        /// Raised after DoWork returns, even when the install failed, because DoWork swallows its
        /// exceptions; IsBusy is already false here, so Htmf_CloseDlg passes its guard and closes
        /// with result Close.
        /// </summary>
        private void oBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                System.Threading.Thread.Sleep(10);
                Htmf_CloseDlg(eNotifierDlgResult.Close);
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("Exception in oBackgroundWorker_RunWorkerCompleted(): ", ex);
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread; the status returned by InstallAndLaunchedChat is discarded
        /// and exceptions are logged, so RunWorkerCompleted never sees an error.
        /// </summary>
        private void oBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                InstallAndLaunchedChat();
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("Exception occurred in oBackgroundWorker_DoWork(): ", ex);
            }
        }
        #endregion

        /// <summary>
        /// The handler is attached before SetBrowserContent so the completion of this load is not
        /// missed.
        /// </summary>
        internal void InitControl()
        {
            try
            {
                webCloseNag.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webCloseNag_DocumentCompleted);
                FenvoTo.UIClass.UIGlobalObjects.oUIHelper.SetBrowserContent(ref webCloseNag, global::FenvoTo.Properties.Resources.closenag, this);
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("frmCloseNag::InitControl(): ", ex);
            }
        }

        /// <summary>
        /// The string[] from GetlocalizedStrings is accepted as InvokeScript's object[] through
        /// array covariance, so each of the four strings arrives as a separate script argument
        /// rather than as one array.
        /// </summary>
        private void webCloseNag_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                WebBrowser oWebBrowser = sender as WebBrowser;
                FenvoTo.UIClass.UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref oWebBrowser);
                oWebBrowser.Document.InvokeScript("LoadLocalizedStrings", GetlocalizedStrings());
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("frmCloseNag: webCloseNag_DocumentCompleted: ", ex);
            }
        }

        /// <summary>
        /// Order is positional for the page script: entry 0 is the StringID442 text with {0}
        /// replaced by the trace count (a count of 12 puts "12" there), followed by StringID61,
        /// StringID673 and StringID374 unchanged.
        /// </summary>
        private string[] GetlocalizedStrings()
        {
            List<string> oLocalizedStrings = null;
            try
            {
                int iFound = GalriTo.GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails().TotalTraceCount;
                oLocalizedStrings = new List<string>();
                oLocalizedStrings.AddRange(new string[] {
                     string.Format(GalriTo.StringLoader.GetString("StringID442"), iFound.ToString())
                     , GalriTo.StringLoader.GetString("StringID61")
                     , GalriTo.StringLoader.GetString("StringID673")
                     , GalriTo.StringLoader.GetString("StringID374")
                });//AddRange: End
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException(string.Format("Error occurred in GetlocalizedStrings(): {0}.", this), ex);
            }
            return oLocalizedStrings.ToArray();
        }


        #region "HTML5 Events from JS" 

        /// <summary>
        /// Sets NotifierResult before closing so the owner can read the choice once the form has
        /// closed; the whole call is ignored while the worker is busy.
        /// </summary>
        public void Htmf_CloseDlg(eNotifierDlgResult oRes = eNotifierDlgResult.Close)
        {
            try
            {
                if (!oBackgroundWorker.IsBusy)
                {
                    NotifierResult = oRes;
                    this.UIThread(delegate
                    {
                        Close();
                    });
                }
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("Htmf_CloseDlg:", ex);
            }
        }
        /// <summary>
        /// A file already at the expected path is started directly and the dialog closes without
        /// using the worker; otherwise the page button is disabled with the StringID192 text and
        /// the download runs in the background.
        /// </summary>
        public void Htmf_ChatNow()
        {
            try
            {
                string oLocalPath;
                if (!oBackgroundWorker.IsBusy)
                {
                    // As per the new requirement we need to check whether the extension is alraedy available on downloaded location,
                    // in this case we should go ahead and we need just install that extension not to download it again
                    oLocalPath = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables(GalriTo.GlobalObjects.CONST_Base_Folder_Data_Path), GalriTo.GlobalObjects.CONST_Folder_NortonQSDownload + ".exe");
                    // The path is the data folder, with environment-variable references expanded,
                    // combined with the download-folder constant plus ".exe".
                    if (System.IO.File.Exists(oLocalPath))
                    {
                        System.Diagnostics.Process.Start(oLocalPath);
                        Htmf_CloseDlg(eNotifierDlgResult.Close);
                    }
                    else
                    {
                        this.webCloseNag.UIThread(delegate
                        {
                            this.webCloseNag.Document.InvokeScript("Htmf_DisableBtnChatNow", new Object[] { GalriTo.StringLoader.GetString("StringID192") });
                        });
                        // The IsBusy check above keeps a repeated click from calling
                        // RunWorkerAsync while it is running, which would throw
                        // InvalidOperationException.
                        oBackgroundWorker.RunWorkerAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("frmCloseNag: Exception occurred in Htmf_ChatNow:", ex);
            }
        }

        /// <summary>
        /// Each path sets its own status: Success after download and launch, DownloadFailed when
        /// the resumable download fails, MalfromattedDownloadUrl for an empty response and
        /// DownloadUnknownError for unparsable XML. If the page download returns false, the result
        /// is None, or DownloadUnknownError when URL_UPDATER_CHECK is empty.
        /// </summary>
        private GalriTo.cEnumsAll.eExtDownloadStatus InstallAndLaunchedChat(string sDwnldFlePat = "", bool bIsWaitForInstallation = true, bool bIsVerysilent = true)
        {
            List<GalriTo.Upgrader.cUpgrade> lstUpdateDetails = null;
            GalriTo.Upgrader.UpgradeManager oUpgradeManager = null;
            GalriTo.Upgrader.DownloadManager oDownloadManager = null;
            GalriTo.cEnumsAll.eExtDownloadStatus oRes = GalriTo.cEnumsAll.eExtDownloadStatus.None;

            try
            {
                oUpgradeManager = new GalriTo.Upgrader.UpgradeManager();
                string url2 = GalriTo.GlobalObjects.GetKeyFromConfig<String>("URL_UPDATER_CHECK");
                if (string.IsNullOrEmpty(url2))
                {
                    GalriTo.GlobalObjects.AppLogger.WriteLogVerbose("URL_UPDATER_CHECK - Not found in the APM.config file");
                    oRes = GalriTo.cEnumsAll.eExtDownloadStatus.DownloadUnknownError;
                }
                string sStrXML = "";
                if (oUpgradeManager.fileDownloader.DownloadWebPage(url2, out sStrXML))
                {
                    if (string.IsNullOrEmpty(sStrXML))
                    {
                        GalriTo.GlobalObjects.AppLogger.WriteLogVerbose("NortonQS: InstallAndLaunchedChat: sStrXML is empty.");
                        return (oRes = GalriTo.cEnumsAll.eExtDownloadStatus.MalfromattedDownloadUrl);
                    }
                    GalriTo.GlobalObjects.AppLogger.WriteToFile(sStrXML, GalriTo.GlobalObjects.GetXml_U_D_U_File(), false);
                    // The response is written to the U_D_U file first and then deserialized from
                    // that file, not from the string in memory.
                    if (!GalriTo.GlobalObjects.SERIALIZE_DATA.DeserializeObjectFromXML(ref lstUpdateDetails, GalriTo.GlobalObjects.GetXml_U_D_U_File()))
                    {
                        GalriTo.GlobalObjects.AppLogger.WriteLogVerbose("NortonQS: InstallAndLaunchedChat: Failed to parse U:D:U XML.");
                        return GalriTo.cEnumsAll.eExtDownloadStatus.DownloadUnknownError;
                    }
                    oDownloadManager = new GalriTo.Upgrader.DownloadManager();
                    // Only the first entry is downloaded; its save path is the offer folder joined
                    // with its Key, so a Key of "a.exe" gives the offer folder's "a.exe".
                    var oUpgrade0 = lstUpdateDetails.FirstOrDefault();
                    oUpgrade0.LocalSavePath = System.IO.Path.Combine(GalriTo.GlobalObjects.GetOfferSavePath(),
                        lstUpdateDetails.FirstOrDefault().Key);
                    var dwnldStatus = oDownloadManager.DownloadResumableFile(oUpgrade0, false, true);
                    if (dwnldStatus == GalriTo.Upgrader.eDownloadStatus.Success)
                    {
                        // Every entry's LocalSavePath becomes the first entry's path, and only the
                        // first entry is installed, without waiting for it to exit.
                        lstUpdateDetails.ForEach(x => x.LocalSavePath = System.IO.Path.Combine(GalriTo.GlobalObjects.GetOfferSavePath(), lstUpdateDetails.FirstOrDefault().Key));

                        InstallApplication(lstUpdateDetails.FirstOrDefault(), false, true);
                        return (oRes = GalriTo.cEnumsAll.eExtDownloadStatus.Success);
                    }
                    else
                    {
                        GalriTo.GlobalObjects.AppLogger.WriteLogVerbose("NortonQS: InstallAndLaunchedChat: Failed to Download file.");
                        return (oRes = GalriTo.cEnumsAll.eExtDownloadStatus.DownloadFailed);
                    }
                }
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("frmCloseNag: .InstallAndLaunchedChat", ex);
            }
            finally
            {
                // Runs on every exit, including the early returns; each return value is already
                // fixed, so clearing these locals does not change the result.
                oUpgradeManager = null;
                lstUpdateDetails = null;
                oDownloadManager = null;
            }
            return oRes;
        }

        /// <summary>
        /// Starts the file at oUpdate.LocalSavePath with /VERYSILENT or /SILENT; with
        /// bIsWaitForExit true it blocks the calling thread until the installer exits.
        /// </summary>
        public void InstallApplication(GalriTo.Upgrader.cUpgrade oUpdate, bool bIsWaitForExit = true, bool bIsVerysilent = true)
        {
            try
            {
                System.Diagnostics.Process oInstallProcess = new System.Diagnostics.Process();
                oInstallProcess.StartInfo.FileName = oUpdate.LocalSavePath;
                oInstallProcess.StartInfo.Arguments = bIsVerysilent ? "/VERYSILENT" : "/SILENT";
                // Major version 6 and above is Windows Vista or later, where the runas verb asks
                // for elevation; if the prompt is declined, Start throws and the exception is
                // logged below.
                if (Environment.OSVersion.Version.Major > 5)
                {
                    oInstallProcess.StartInfo.Verb = "runas";
                }

                oInstallProcess.Start();
                if (bIsWaitForExit)
                {
                    oInstallProcess.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("Error occurred in frmCloseNag.InstallApplication():", ex);
            }//catch: Exception
        }//InstallApplication

        /// <summary>
        /// Page-callable wrapper; exceptions from the link helper are logged rather than passed
        /// back to script.
        /// </summary>
        public void Htmf_OpenMcAfeeSecureLink()
        {
            try
            {
                FenvoTo.UIClass.UIGlobalObjects.OpenMcAfeeSecureLink();
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("Error occurred in frmCloseNag.Htmf_OpenMcAfeeSecureLink():", ex);
            }
        }

        /// <summary>
        /// Same pattern as the other link handler: delegate to the helper and log any exception.
        /// </summary>
        public void Htmf_OpenNortonSecureLink()
        {
            try
            {
                FenvoTo.UIClass.UIGlobalObjects.OpenNortonSecureLink();
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("Error occurred in frmCloseNag.Htmf_OpenNortonSecureLink():", ex);
            }
        }
        #endregion

        /// <summary>
        /// base.Dispose also disposes the child controls, which includes webCloseNag.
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
        /// The browser fills a fixed 740×485 borderless client area, and its context menu and
        /// shortcuts are off, so the page acts as the whole dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.webCloseNag = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webCloseNag
            // 
            this.webCloseNag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webCloseNag.IsWebBrowserContextMenuEnabled = false;
            this.webCloseNag.Location = new System.Drawing.Point(0, 0);
            this.webCloseNag.MinimumSize = new System.Drawing.Size(20, 20);
            this.webCloseNag.Name = "webCloseNag";
            this.webCloseNag.ScrollBarsEnabled = false;
            this.webCloseNag.Size = new System.Drawing.Size(740, 485);
            this.webCloseNag.TabIndex = 2;
            this.webCloseNag.WebBrowserShortcutsEnabled = false;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

            this.ClientSize = new System.Drawing.Size(740, 485);
            this.Controls.Add(this.webCloseNag);
            this.Font = new System.Drawing.Font("Open Sans", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmCloseNag";
            this.ShowInTaskbar = false;
            this.Text = "frmCloseNag";
            this.ResumeLayout(false);

        }
    }//End - Class
}//End - Namespace
