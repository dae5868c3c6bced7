/*
 * Two borderless WinForms windows each host an embedded HTML page in a WebBrowser. Each one
 * injects styles and scripts when the page finishes loading, then feeds it localized strings
 * through InvokeScript. The tray notifier slides up from the bottom-right of the primary screen's
 * working area on a timer, then can hand control to the main window's result screen. The folder
 * window edits the folder-to-scan collection held by the main form's scanner, saves it and redraws
 * the page list from it. Both forms are COM-visible and pass themselves to the helper that loads
 * their page; their public Htmf_ methods are not called from inside these classes.
 */
using GalriTo;
using GalriTo.Helper;
using GalriTo.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Linq;
using FenvoTo.PS;
using FenvoTo.UIClass;

namespace FenvoTo.PS
{
    /// <summary>
    /// Notification popup whose position is driven by startPosX and startPosY, which OnLoad sets
    /// and timer_Tick changes.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [ComVisible(true)]
    public class frmTrayNotifier2 : BaseNotificationForm 
    {
        /// <summary>
        /// The page starts loading here, before the form is shown. The timer is only created here
        /// and does not run until OnLoad has placed the form off the bottom edge.
        /// </summary>
        public frmTrayNotifier2()
        {
            InitializeComponent();
            this.InitControl();
            TopMost = true;
            ShowInTaskbar = false;
            timer = new Timer();
            timer.Interval = 10;
            timer.Tick += timer_Tick;      
        }

        protected override void OnLoad(EventArgs e)        
        {
            // The window is right-aligned and its top edge sits at the bottom of the working area,
            // so it starts out of view. For a 1920x1040 working area and the 450-pixel width, the
            // start is X=1470, Y=1040.
            startPosX = Screen.PrimaryScreen.WorkingArea.Width - this.Width;
            startPosY = Screen.PrimaryScreen.WorkingArea.Height;
            SetDesktopLocation(startPosX, startPosY);
            base.OnLoad(e);
            // The timer starts after base.OnLoad, so the first tick moves a form that is already
            // placed.
            timer.Start();                    
        }

        private void timer_Tick(object sender, EventArgs e)
        {            
            // Each tick raises the window 2 pixels. With a working height of 1040 and a form
            // height of 343 the limit is 697. The last position set is 698, and the tick that
            // computes 696 stops the timer without moving the form.
            startPosY = startPosY - 2;
            if(startPosY < Screen.PrimaryScreen.WorkingArea.Height - this.Height)
            {
                timer.Stop();
                return;
            }                                     
            SetDesktopLocation(startPosX, startPosY);                      
        }


        internal void InitControl()
        {
            // The handler is attached before content is set, so the completion of that load
            // reaches webAlert_DocumentCompleted.
            webAlert.DocumentCompleted += webAlert_DocumentCompleted;
            UIGlobalObjects.oUIHelper.SetBrowserContent(ref webAlert, global::FenvoTo.Properties.Resources.Traynotifier, this);
                        
        }

        private void webAlert_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // This runs on every DocumentCompleted event, so injection and both script calls
            // repeat each time the event fires.
            WebBrowser oBrowser = sender as WebBrowser;
            UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref oBrowser);            
            // The array is passed as positional script arguments, so the order built in
            // GetlocalizedStrings is the order the page receives.
            oBrowser.Document.InvokeScript("initAlertStrings", GetlocalizedStrings());            
            oBrowser.Document.InvokeScript("ShowSealBroughtByTordevikBackground", new object[] { GlobalObjects.bIsHideAllSeal });
        }

        private string[] GetlocalizedStrings()
        {
            // This call sits outside the try, so an exception from it leaves the method instead of
            // being logged.
            cLastScanSettings oScanDetails = GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();
            List<string> lstLocalizedText = null;
            try
            {
                // The list is created before the array is built. If building the array throws, for
                // example when oScanDetails is null, the catch logs the error and an empty array
                // is returned.
                lstLocalizedText = new List<string>();

                lstLocalizedText.AddRange(new string[]
                {                                          
                    StringLoader.GetString("Program_RiskDetected"),
                    string.Format(StringLoader.GetString("TrayNotifier_RiskDetectList"), oScanDetails.TotalTraceCount),
                    StringLoader.GetString("TrayNotifier_RiskDetectRemediated"),
                    StringLoader.GetString("TrayNotifier_RiskDetectNotRemoveSucList"),
                    StringLoader.GetString("TrayNotifier_RiskDetectNotRemoveSysPointChange"),
                    StringLoader.GetString("TrayNotifier_SwitchToResultScreen")              
                });
            }
            catch (Exception ex)
            {
                // Formatting this uses the form's ToString, which puts its type name and caption
                // into the log text.
                GlobalObjects.AppLogger.LogException(string.Format("Error while localizing strings: Class Name: {0} Function Name: GetlocalizedStrings", this), ex);

            }
            return lstLocalizedText.ToArray();
        }
        private void CloseDialog()
        {
            this.Close();
        }

        public void Htmf_CloseDlg()
        {
            this.UIThread(() => { this.CloseDialog(); });
        }
        public void Htmf_SwitchScreensResult()
        {
            // Order: close the popup, close other windows, switch the main form's screen, show the
            // main window. The result screen is opened only while no scan is running.
            try
            {
                this.Htmf_CloseDlg();
                Program.oMainfrmRef.CloseOtherWindows("", null);
                Program.oMainfrmRef.Htmf_ChangeScreens(2, 2, false, false);
                Program.oMainfrmRef.ShowMainWindow();
                if (!GlobalObjects.SCAN_RUNNING)
                {
                    Program.oMainfrmRef.ShowResultScreen();
                }

            }
            catch (Exception ex)
            {
                // Any failure in the sequence is logged and the remaining steps are skipped.
                GlobalObjects.AppLogger.LogException(string.Format("Error while redirecting result: Class Name: {0} Function Name: Htmf_SwitchScreensResult", this), ex);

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
        /// AutoScaleMode.None keeps the 450x343 size in pixels, and the slide arithmetic uses that
        /// size through this.Height and this.Width. The browser fills the form, with no context
        /// menu, scroll bars or border.
        /// </summary>
        private void InitializeComponent()
        {
            this.webAlert = new WebBrowser();
            this.SuspendLayout();
            // 
            // webAlert
            // 
            this.webAlert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webAlert.IsWebBrowserContextMenuEnabled = false;
            this.webAlert.Location = new System.Drawing.Point(0, 0);
            this.webAlert.MinimumSize = new System.Drawing.Size(20, 20);
            this.webAlert.Name = "webAlert";
            this.webAlert.ScrollBarsEnabled = false;
            this.webAlert.Size = new System.Drawing.Size(450, 343);
            this.webAlert.TabIndex = 0;
            // 
            // frmTrayNotifier2
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(450, 343);
            this.ControlBox = false;
            this.Controls.Add(this.webAlert);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;            
            this.Name = "frmTrayNotifier2";
            this.Text = "frmTrayNotifier2";
            this.ResumeLayout(false);
        }


        /// <summary>
        /// The tick timer is shared by the constructor, OnLoad and timer_Tick.
        /// </summary>
        private Timer timer;
        private int startPosX;
        private int startPosY;

        private System.ComponentModel.IContainer components = null;

        #region Designer generated code

        private WebBrowser webAlert;
        #endregion
    }

    /// <summary>
    /// Dialog that lists, adds, deletes and resets the folders kept in the scanner's
    /// dicFolderPathToScan. Each change is written through SERIALIZE_DATA and then redrawn in the
    /// page.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [ComVisible(true)]
    public class frmAddFolderPath : Form
    {
        public frmAddFolderPath()
        {
            InitializeComponent();
            // The rounded region is built from Width and Height, so it has to follow
            // InitializeComponent, which sets the 613x363 size. The corner ellipse is 7 by 7.
            Region = Region.FromHrgn(GalriTo.Helper.NativeWin32Calls.CreateRoundRectRgn(0, 0, this.Width, this.Height, 7, 7));
            InitControl();            
        }        

        internal void InitControl()
        {            
            webAddFolder.DocumentCompleted += webAddFolder_DocumentCompleted;
            UIGlobalObjects.oUIHelper.SetBrowserContent(ref webAddFolder, global::FenvoTo.Properties.Resources.AddFolderPath, this);                                        
        }

        private void webAddFolder_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser oBrowser = sender as WebBrowser;
            UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref oBrowser);            
            oBrowser.Document.InvokeScript("initAlertStrings", GetlocalizedStrings());            
            // Each completed load re-reads the folder list from storage before drawing it.
            this.LoadFolderPath(true);
        }

        /// <summary>
        /// As in the notifier, a failure while building the array yields an empty array rather than
        /// a partial one.
        /// </summary>
        private string[] GetlocalizedStrings()
        {            
            List<string> lstLocalizedText = null;
            try
            {
                lstLocalizedText = new List<string>();                

                lstLocalizedText.AddRange(new string[]
                {                    
                    StringLoader.GetString("ScreenScheduler_PathFolders"),
                    StringLoader.GetString("programhelp_CancelBtn"),
                    StringLoader.GetString("Upload_logSubmissionBtn"),
                    StringLoader.GetString("FolderPathExclution_AddtoExcluteList"),
                    StringLoader.GetString("programhelp_CloseBtn"),
                    StringLoader.GetString("Deselect_All")
                });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error while localizing strings: Class Name: frmAddFolderPath Function Name: GetlocalizedStrings", ex);

            }
            return lstLocalizedText.ToArray();
        }
        /// <summary>
        /// A picked folder is compared against every stored folder and is added only if none is
        /// equal to it, inside it or containing it. Otherwise a single warning is shown.
        /// </summary>
        public void Htmf_Add()
        {
            try
            {
                FolderBrowserDialog oFBD = new FolderBrowserDialog();
                oFBD.Reset();
                oFBD.RootFolder = System.Environment.SpecialFolder.MyComputer;
                oFBD.ShowNewFolderButton = false;
                if (oFBD.ShowDialog(this) == DialogResult.OK)
                {
                    string sTemp = "";
                    string sSelectedPath = "";
                    // CreatePath appends a backslash to non-root paths, so "C:\Data" becomes
                    // "C:\Data\" and is not taken as part of "C:\DataX\". Roots such as "C:\" stay
                    // as they are.
                    sSelectedPath = this.CreatePath(oFBD.SelectedPath);

                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.Count > 0)
                    {
                        bool bIsAdded = false;
                        string sWarningMsg = StringLoader.GetString("FolderPathExclution_MsgDuplicateFolder");
                        foreach (var XDic in Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan)
                        {
                            try
                            {
                                sTemp = this.CreatePath(XDic.Value);
                                //For Duplication Check
                                if (sTemp.ToLower().Equals(sSelectedPath.ToLower()))
                                {
                                    bIsAdded = true;
                                    sWarningMsg = StringLoader.GetString("FolderPathExclution_MsgDuplicateFolder");
                                    break;
                                }//For Sub-Folder Check
                                else if (sTemp.Length > sSelectedPath.Length)
                                {
                                    if (sTemp.Contains(sSelectedPath))
                                    {
                                        bIsAdded = true;
                                        sWarningMsg = StringLoader.GetString("FolderPathExclution_MsgDuplicateSubFolder");
                                        break;
                                    }
                                }//For Super-Folder Check
                                else if (sSelectedPath.Contains(sTemp))
                                {
                                    bIsAdded = true;
                                    sWarningMsg = StringLoader.GetString("FolderPathExclution_MsgDuplicateParentFolder");
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                // A comparison that throws is logged and the loop moves on to the
                                // next stored folder.
                                GlobalObjects.AppLogger.LogException("Error while comparing folder", ex);
                            }
                        }
                        if (bIsAdded)
                        {
                            MessageBox.Show(this, sWarningMsg, GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            // The raw SelectedPath is stored without the added backslash, under a
                            // new GUID key. That key is what the page later passes to Htmf_Delete.
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.Add(Guid.NewGuid().ToString(), oFBD.SelectedPath);
                            this.SerializeFoldersPath();
                        }
                    }
                    else
                    {
                        Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.Add(Guid.NewGuid().ToString(), oFBD.SelectedPath);
                        this.SerializeFoldersPath();
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error while add folder path: Class Name: frmAddFolderPath Function Name: Htmf_Add", ex);
            }
        }
        public void Htmf_RestoreProfile()
        {
            try
            {                
                // Every entry is replaced by the user profile path. The list is redrawn from
                // memory only if saving succeeds.
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.Clear();
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.Add(Guid.NewGuid().ToString(), GlobalObjects.GetUserProfilePath());
                if (GlobalObjects.SERIALIZE_DATA.SerializeData<string, string>(ref Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan, GlobalObjects.GetFolderPathToScan()))
                {
                    this.LoadFolderPath();
                }                                
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error while restore folder path: Class Name: frmAddFolderPath Function Name: Htmf_RestoreProfile", ex);
            }
        }

        /// <summary>
        /// sGuid is a key sent to the page by LoadFolderPath. Removal and saving happen only after
        /// a Yes answer.
        /// </summary>
        public void Htmf_Delete(string sGuid)
        {
            try
            {
                if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show(this, StringLoader.GetString("FolderPathExclution_MsgAlertDelete"), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.Remove(sGuid);
                    if (GlobalObjects.SERIALIZE_DATA.SerializeData<string, string>(ref Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan, GlobalObjects.GetFolderPathToScan()))
                    {
                        this.LoadFolderPath();
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error while deleting folder path: Class Name: frmAddFolderPath Function Name: Htmf_Delete", ex);
            }
        }

        public void Htmf_Close()
        {
            try
            {
                // A failure during close is logged rather than raised.
                this.UIThread(() => { this.Close(); });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error while close folder path: Class Name: frmAddFolderPath Function Name: Htmf_Close", ex);
            }
        }


        //Sub Function

        private void LoadFolderPath(bool bIsSerialize = false)
        {
            try
            {                
                // The page list is emptied first, so the re-add below does not duplicate entries.
                this.webAddFolder.UIThread(() => { webAddFolder.Document.InvokeScript("DeleteElements"); });
                if (bIsSerialize)
                {
                    // With bIsSerialize set, memory is rebuilt from storage. If nothing loads, the
                    // user profile path is added in memory but is not saved here.
                    Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.Clear();                    
                    GlobalObjects.SERIALIZE_DATA.DeserializeData<string, string>(ref Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan, GlobalObjects.GetFolderPathToScan());
                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.Count == 0)
                    { 
                        Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.Add(Guid.NewGuid().ToString(), GlobalObjects.GetUserProfilePath());
                    }
                }
                // All serves as a loop: the lambda always returns true, so every entry is sent.
                // Each call passes the key, the full path and a copy shortened by EllipseString
                // with 75 for display.
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.All(X =>
                {
                    this.webAddFolder.UIThread(() =>
                    {
                        webAddFolder.Document.InvokeScript("AddElements", new object[] { X.Key, X.Value, UIGlobalObjects.EllipseString(X.Value, 75) });
                    });
                    return true;
                });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error while loading : Class Name: frmAddFolderPath Function Name: LoadFolderPath", ex);
            }
        }
        /// <summary>
        /// If DirectoryInfo throws, the error is logged and the input comes back unchanged.
        /// </summary>
        private string CreatePath(string sPath)
        {            
            string sReturnPath = sPath;
            try
            {
                System.IO.DirectoryInfo oDirInfo = new System.IO.DirectoryInfo(sPath);
                // Root.Name is compared with the whole input, so only a bare root such as "C:\" is
                // left without an added backslash.
                if (oDirInfo.Root.Name == sPath)
                {
                    sReturnPath = sPath;
                }
                else
                {
                    sReturnPath = sPath + @"\";
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error while creating path: Class Name: frmAddFolderPath Function Name: CreatePath", ex);
            }
            return sReturnPath;
        }
        /// <summary>
        /// After a successful save the list is reloaded from storage, so the page shows what was
        /// written. If saving fails, the new entry stays in memory but the page is not redrawn.
        /// </summary>
        private void SerializeFoldersPath()
        {
            try
            {
                if (GlobalObjects.SERIALIZE_DATA.SerializeData<string, string>(ref Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan, GlobalObjects.GetFolderPathToScan()))
                {
                    this.LoadFolderPath(true);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error while serailizing folder path: Class Name: frmAddFolderPath Function Name: SerializeFoldersPath", ex);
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
        /// The browser fills a 613x363 form without a border, context menu, scroll bars or keyboard
        /// shortcuts.
        /// </summary>
        private void InitializeComponent()
        {
            this.webAddFolder = new WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webAddFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webAddFolder.IsWebBrowserContextMenuEnabled = false;
            this.webAddFolder.Location = new System.Drawing.Point(0, 0);
            this.webAddFolder.MinimumSize = new System.Drawing.Size(20, 20);
            this.webAddFolder.Name = "webBrowser1";
            this.webAddFolder.ScrollBarsEnabled = false;            
            this.webAddFolder.Size = new System.Drawing.Size(613, 363);
            this.webAddFolder.TabIndex = 17;
            this.webAddFolder.WebBrowserShortcutsEnabled = false;
            // 
            // frmAddFolderPath
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(613, 363);
            this.Controls.Add(this.webAddFolder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmAddFolderPath";
            this.ShowInTaskbar = false;
            this.Text = "frmAddFolderPath";
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;

#region Designer generated code

        /// <summary>
        /// The browser field is public, unlike the notifier's, and LoadFolderPath runs its script
        /// calls through it.
        /// </summary>
        public WebBrowser webAddFolder;

        #endregion
    }
}
