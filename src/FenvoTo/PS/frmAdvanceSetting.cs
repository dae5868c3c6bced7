/*
 * Hosts an HTML settings page in a WebBrowser and lets that page and this form drive each other:
 * the form calls page script through InvokeScript, and its public Htmf_ methods, which nothing in
 * this class calls, are COM-visible entry points for the page. Once the document has loaded, the
 * form injects styles and script, sends the localized captions, rebuilds the folder rows from the
 * serialized folder dictionary and sets the four scan checkboxes. Two pieces of shared state are
 * read and changed here: the main scanner's dicFolderPathToScan, keyed by GUID, and
 * GENERAL_SETTINGS.LsScanSettings. Any InvokeScript call needs the page to be loaded first. Folder
 * additions and removals stay in memory until Save or Restore writes the dictionary to disk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;
using GalriTo.Helper;
using FenvoTo.UIClass;
using System.IO;
using System.Runtime.InteropServices;
using GalriTo;
using System.Security.Permissions;

namespace FenvoTo.PS
{
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public partial class frmAdvanceSetting : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the borderless form, clips its corners, then starts loading the HTML page.
        /// </summary>
        public frmAdvanceSetting()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that Width and Height already hold the designer
            // size of 730 by 482; the region gives the borderless window rounded corners with a 7
            // by 7 ellipse.
            this.Region = System.Drawing.Region.FromHrgn(NativeWin32Calls.CreateRoundRectRgn(0, 0, Width, Height, 7, 7));
            InitControl();
        }

        /// <summary>
        /// Subscribes to DocumentCompleted before loading the content, so the handler is attached
        /// before the page can finish loading. The form itself is passed to SetBrowserContent
        /// together with the HTML resource.
        /// </summary>
        internal void InitControl()
        {
            try
            {
                webAdvancedSetting.DocumentCompleted += webAdvancedSetting_DocumentCompleted;
                UIGlobalObjects.oUIHelper.SetBrowserContent(ref webAdvancedSetting, FenvoTo.Properties.Resources.AdvancedSetting, this);
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException("E1055: ", oEx);
            }
        }

        /// <summary>
        /// Runs once the page has loaded, the first point at which the page's script functions can
        /// be invoked.
        /// </summary>
        private void webAdvancedSetting_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                WebBrowser oWeb = sender as WebBrowser;
                UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref oWeb);
                // The string array is passed as the InvokeScript argument array, so each of the 13
                // captions becomes a separate script argument in the order GetlocalizedStrings
                // builds them; a reordering on either side mislabels the page.
                oWeb.Document.InvokeScript("LocalizAdvSetting", GetlocalizedStrings());

                #region Hack to get scroll bar work correctly.
                // LoadSettings is followed by IsFullScreen(false) so the page lays itself out
                // again after the rows and checkboxes are filled in.
                LoadSettings();
                webAdvancedSetting.Document.InvokeScript("IsFullScreen", new object[] { false });
                #endregion
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException("E1056: ", oEx);
            }
        }

        /// <summary>
        /// The caption array is built completely before AddRange runs, so if any GetString call
        /// throws, nothing is added and an empty array is returned after the exception is logged.
        /// </summary>
        string[] GetlocalizedStrings()
        {
            List<string> sTexts = null;
            try
            {
                sTexts = new List<string>();
                sTexts.AddRange(new string[] {
                    StringLoader.GetString("AdvSetting"),
                    StringLoader.GetString("ScanSettings"),
                    StringLoader.GetString("ScanEmailAttachment"),
                    StringLoader.GetString("IncludeFileTraces"),
                    StringLoader.GetString("HiddenFiles"),
                    StringLoader.GetString("IncludeOutlookTraces"),
                    StringLoader.GetString("FoldersToScan"),
                    StringLoader.GetString("AddFileFolder"),
                    StringLoader.GetString("Restore"),
                    StringLoader.GetString("ClearHistoryFolder"),
                    StringLoader.GetString("Yes"),
                    StringLoader.GetString("No"),
                    StringLoader.GetString("Cancel")
                });
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException("E1094: ", oEx);
            }
            return sTexts.ToArray();
        }

        /// <summary>
        /// Shows the current state on the page: folder rows reloaded from disk, then one checkbox
        /// per scan option under the Others section.
        /// </summary>
        void LoadSettings()
        {
            List<Scan_Type_Results> lsScanSettings = null;
            try
            {
                // Passing true discards the in-memory dictionary and reads the file again, so
                // folders added or removed since the last save no longer appear.
                LoadFolderPath(true);
                lsScanSettings = new List<Scan_Type_Results>();

                // With no saved settings, a new list holding the scanner's category relations is
                // used as the source; otherwise the saved list itself is used.
                if (GlobalObjects.GENERAL_SETTINGS.LsScanSettings == null || GlobalObjects.GENERAL_SETTINGS.LsScanSettings.Count == 0)
                {
                    lsScanSettings = new List<Scan_Type_Results>(Program.oMainfrmRef.MAINSCANNER.LsCatagory_Relations);
                }
                else
                {
                    lsScanSettings = GlobalObjects.GENERAL_SETTINGS.LsScanSettings;
                }

                // The flag is true only when at least one Others entry with this sub-type is
                // selected; when no entry matches, the checkbox is shown cleared.
                bool bFlag = lsScanSettings.Where(x => x.MainCatagory == eBaseSections.Others && x.SubCatagory == eSubTypes.ScanEmailAttachment && x.SelectedState).Count() > 0 ? true : false;
                // The script receives the checkbox element id and its state; the same id is read
                // back by Htmf_Save.
                webAdvancedSetting.Document.InvokeScript("OnLoadAdvSetting", new object[] { "chkScanEmailAttachment", bFlag });
                
                bFlag=lsScanSettings.Where(x => x.MainCatagory == eBaseSections.Others && x.SubCatagory == eSubTypes.IncludeFileTraces && x.SelectedState).Count() > 0 ? true : false;
                webAdvancedSetting.Document.InvokeScript("OnLoadAdvSetting", new object[] { "chkIncludeFileTraces", bFlag });

                bFlag = lsScanSettings.Where(x => x.MainCatagory == eBaseSections.Others && x.SubCatagory == eSubTypes.HiddenFiles && x.SelectedState).Count() > 0 ? true : false;
                webAdvancedSetting.Document.InvokeScript("OnLoadAdvSetting", new object[] { "chkHiddenFiles", bFlag });

                bFlag = lsScanSettings.Where(x => x.MainCatagory == eBaseSections.Others && x.SubCatagory == eSubTypes.IncludeOutlookTraces && x.SelectedState).Count() > 0 ? true : false;
                webAdvancedSetting.Document.InvokeScript("OnLoadAdvSetting", new object[] { "chkIncludeOutlookTraces", bFlag });
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException("E1055: ", oEx);
            }
            finally
            {
                lsScanSettings = null;
            }
        }

        /// <summary>
        /// Closing goes through the UIThread helper so the form is closed from its own UI thread.
        /// </summary>
        public void Htmf_Close()
        {
            try
            {
                this.UIThread(() => { Close(); });
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException("E1066:  Exception caught Htmf_Close at frmAdvanceSetting", oEx);
            }
        }

        /// <summary>
        /// Lets the user pick a folder, rejects it if it equals, contains or lies inside a folder
        /// already listed, and otherwise adds it to the dictionary and to the page.
        /// </summary>
        public void Htmf_AddFileFolder()
        {
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.Reset();
                fbd.RootFolder = Environment.SpecialFolder.MyComputer;
                fbd.ShowNewFolderButton = false;
                if (fbd.ShowDialog(this) == DialogResult.OK)
                {
                    string sPath = "";
                    string sNewPath = "";
                    // Both paths are normalized with a trailing separator before they are
                    // compared. For example, C:\Data becomes C:\Data\, which is not contained in
                    // C:\Database\, so the two are not treated as nested.
                    sNewPath = CreatePath(fbd.SelectedPath);
                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.Count > 0)
                    {
                        bool bFlag = false;
                        string sMsg = StringLoader.GetString("HistoryFolderAlreadyExist");
                        foreach (KeyValuePair<string, string> sKeyValue in Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan)
                        {
                            try
                            {
                                sPath = CreatePath(sKeyValue.Value);
                                // Equality ignores case; the nesting checks that follow use
                                // Contains on the strings exactly as they are.
                                if (sPath.ToLower().Equals(sNewPath.ToLower()))
                                {
                                    bFlag = true;
                                    sMsg = StringLoader.GetString("HistoryFolderAlreadyExist");
                                    break;
                                }
                                else
                                {
                                    // The longer path is the only one that can sit inside the
                                    // other. For example, with C:\Users\A\ already listed, picking
                                    // C:\Users\A\Docs makes the new path the longer one, so the
                                    // else branch finds the listed path inside it and reports the
                                    // subfolder message.
                                    if (sPath.Length > sNewPath.Length)
                                    {
                                        if (sPath.Contains(sNewPath))
                                        {
                                            bFlag = true;
                                            sMsg = StringLoader.GetString("HistoryFolderSubFolderAlreadyExist");
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (sNewPath.Contains(sPath))
                                        {
                                            bFlag = true;
                                            sMsg = StringLoader.GetString("HistoryFolderSubFolderAlreadyExist");
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (Exception oEx)
                            {
                                GlobalObjects.AppLogger.LogException("E1094: ", oEx);
                            }
                        }
                        if (bFlag)
                        {
                            MessageBox.Show(this, sMsg, GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            // The GUID key also serves as the page row id that Htmf_Delete
                            // receives back. The dictionary stores the raw selected path, not the
                            // normalized one.
                            string sGuid = System.Guid.NewGuid().ToString();
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.Add(sGuid, fbd.SelectedPath);
                            LoadFolderPath(sGuid, fbd.SelectedPath);
                        }
                    }
                    else
                    {
                        string sGuid = System.Guid.NewGuid().ToString();
                        Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.Add(sGuid, fbd.SelectedPath);
                        LoadFolderPath(sGuid, fbd.SelectedPath);
                    }
                }
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException("E1065:  Exception caught Htmf_Close at frmAdvanceSetting", oEx);
            }
        }
        
        /// <summary>
        /// Resets the hidden-files and file-traces options to selected, sets both scanner trace
        /// flags, and resets the folder list to the user profile folder. The options are persisted
        /// before the folder list, and the page is reloaded only after both writes succeed.
        /// </summary>
        public void Htmf_RestoreDefault()
        {
            List<Scan_Type_Results> lsScanSettings = null;
            try
            {
                lsScanSettings = new List<Scan_Type_Results>();
                if (GlobalObjects.GENERAL_SETTINGS.LsScanSettings == null || GlobalObjects.GENERAL_SETTINGS.LsScanSettings.Count == 0)
                {
                    lsScanSettings = new List<Scan_Type_Results>(Program.oMainfrmRef.MAINSCANNER.LsCatagory_Relations);
                }
                else
                {
                    lsScanSettings = GlobalObjects.GENERAL_SETTINGS.LsScanSettings;
                }

                // This needs the list to contain Others entries for HiddenFiles and
                // IncludeFileTraces. If one is missing, FirstOrDefault yields null, the assignment
                // throws, and the catch logs it before anything is saved.
                lsScanSettings.Where(x => x.MainCatagory == eBaseSections.Others && x.SubCatagory == eSubTypes.HiddenFiles).FirstOrDefault().SelectedState =true;
                lsScanSettings.Where(x => x.MainCatagory == eBaseSections.Others && x.SubCatagory == eSubTypes.IncludeFileTraces).FirstOrDefault().SelectedState = true;
                
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeFileTraces = true;
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeOutlookTraces = true;

                if (GlobalObjects.GENERAL_SETTINGS.SetScanSettings(lsScanSettings))
                {
                    // The folder list is replaced only after the scan settings are stored, so a
                    // failed settings write leaves the folders untouched.
                    Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.Clear();
                    Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.Add(System.Guid.NewGuid().ToString(), GlobalObjects.GetUserProfilePath());
                    if (GlobalObjects.SERIALIZE_DATA.SerializeData(ref Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan, GlobalObjects.GetFolderPathToScan()))
                    {
                        // LoadSettings reads the file just written, so the page shows what is
                        // actually on disk.
                        LoadSettings();
                    }
                }
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException("E1057: ", oEx);
            }
            finally
            {
                lsScanSettings = null;
            }
        }

        /// <summary>
        /// Copies the four checkbox states from the page into the scan settings and the scanner
        /// flags, then persists the settings, followed by the folder dictionary, and shows the
        /// result.
        /// </summary>
        public void Htmf_Save()
        {
            List<Scan_Type_Results> lsScanSettings = null;
            try
            {
                // Convert.ToBoolean accepts "True" or "False" in any case and returns false for a
                // null attribute; any other text throws a FormatException here, before any setting
                // has been changed.
                bool ScanEmailAttachment = Convert.ToBoolean(webAdvancedSetting.Document.GetElementById("chkScanEmailAttachment").GetAttribute("value")); 
                bool chkIncludeFileTraces = Convert.ToBoolean(webAdvancedSetting.Document.GetElementById("chkIncludeFileTraces").GetAttribute("value")); 
                bool chkHiddenFiles = Convert.ToBoolean(webAdvancedSetting.Document.GetElementById("chkHiddenFiles").GetAttribute("value")); 
                bool chkIncludeOutlookTraces=Convert.ToBoolean(webAdvancedSetting.Document.GetElementById("chkIncludeOutlookTraces").GetAttribute("value")); 

                lsScanSettings = new List<Scan_Type_Results>();
                if (GlobalObjects.GENERAL_SETTINGS.LsScanSettings == null || GlobalObjects.GENERAL_SETTINGS.LsScanSettings.Count == 0)
                {
                    lsScanSettings = new List<Scan_Type_Results>(Program.oMainfrmRef.MAINSCANNER.LsCatagory_Relations);
                }
                else
                {
                    lsScanSettings = GlobalObjects.GENERAL_SETTINGS.LsScanSettings;
                }

                // Each Others entry must already exist in the list, for the same reason as in
                // Htmf_RestoreDefault.
                lsScanSettings.Where(x => x.MainCatagory == eBaseSections.Others && x.SubCatagory == eSubTypes.HiddenFiles).FirstOrDefault().SelectedState = chkHiddenFiles;
                lsScanSettings.Where(x => x.MainCatagory == eBaseSections.Others && x.SubCatagory == eSubTypes.IncludeFileTraces).FirstOrDefault().SelectedState = chkIncludeFileTraces;
                lsScanSettings.Where(x => x.MainCatagory == eBaseSections.Others && x.SubCatagory == eSubTypes.ScanEmailAttachment).FirstOrDefault().SelectedState = ScanEmailAttachment;
                lsScanSettings.Where(x => x.MainCatagory == eBaseSections.Others && x.SubCatagory == eSubTypes.IncludeOutlookTraces).FirstOrDefault().SelectedState = chkIncludeOutlookTraces;

                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeFileTraces = chkIncludeFileTraces;
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeOutlookTraces = chkIncludeOutlookTraces;

                // The folder dictionary is written only when the settings are stored, and either
                // failure shows the same message. The message boxes are owned by the main form
                // rather than this one.
                if (GlobalObjects.GENERAL_SETTINGS.SetScanSettings(lsScanSettings))
                {
                    if (GlobalObjects.SERIALIZE_DATA.SerializeData(ref Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan, GlobalObjects.GetFolderPathToScan()))
                    {
                        MessageBox.Show(Program.oMainfrmRef, StringLoader.GetString("SettingsSavedSuccessfully"), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(Program.oMainfrmRef, StringLoader.GetString("SettingsSavedFailed"), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show(Program.oMainfrmRef, StringLoader.GetString("SettingsSavedFailed"), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException("E1067:  Exception caught Htmf_Save at frmAdvanceSetting", oEx);
            }
            finally
            {
                lsScanSettings = null;
            }
        }

        /// <summary>
        /// After a Yes, removes the folder with this GUID key and redraws every remaining row. An
        /// unknown key changes nothing. The removal reaches disk only when Save or Restore runs.
        /// </summary>
        public void Htmf_Delete(string sGuid)
        {
            try
            {
                if (DialogResult.Yes == MessageBox.Show(this, StringLoader.GetString("DoYouWantToRemove"), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.ContainsKey(sGuid))
                    {
                        Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.Remove(sGuid);
                        this.webAdvancedSetting.UIThread(() => { this.webAdvancedSetting.Document.InvokeScript("ClearAllRows"); });
                        // All serves as a loop here: the lambda always returns true, so every
                        // remaining entry gets a row.
                        Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.All(X => { LoadFolderPath(X.Key, X.Value); return true; });
                    }
                }
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException("E1058: ", oEx);
            }
        }

        /// <summary>
        /// Clears the page's rows and adds one row for each dictionary entry. With bIsSerialize
        /// set, the dictionary is first replaced by the file contents, and if the file yields no
        /// entries, the user profile folder is added under a new GUID.
        /// </summary>
        void LoadFolderPath(bool bIsSerialize = false)
        {
            try
            {
                this.webAdvancedSetting.UIThread(() => { this.webAdvancedSetting.Document.InvokeScript("ClearAllRows"); });
                if (bIsSerialize)
                {
                    Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.Clear();
                    GlobalObjects.SERIALIZE_DATA.DeserializeData(ref Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan, GlobalObjects.GetFolderPathToScan());
                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.Count == 0)
                    {
                        Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.Add(System.Guid.NewGuid().ToString(), GlobalObjects.GetUserProfilePath());
                    }
                }
                // Each row gets the GUID key, the full path and a version shortened for display by
                // EllipseString with a limit of 75.
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan.All(X => { this.webAdvancedSetting.UIThread(() => { this.webAdvancedSetting.Document.InvokeScript("InsertRow", new object[] { X.Key, X.Value, UIGlobalObjects.EllipseString(X.Value, 75) }); }); return true; });
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException("E1059: ", oEx);
            }
        }

        /// <summary>
        /// Adds a single row without clearing the rows already on the page; used after an add and
        /// when redrawing after a delete.
        /// </summary>
        void LoadFolderPath(string sKey, string sValue)
        {
            try
            {
                this.webAdvancedSetting.UIThread(() => { this.webAdvancedSetting.Document.InvokeScript("InsertRow", new object[] { sKey, sValue, UIGlobalObjects.EllipseString(sValue, 75) }); });
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException("E1059: ", oEx);
            }
        }

        /// <summary>
        /// Appends a backslash to a directory path unless the path is a drive root. For example,
        /// C:\ equals its root name and comes back unchanged, while C:\Temp becomes C:\Temp\. If
        /// DirectoryInfo rejects the path, the input is returned as it is after logging.
        /// </summary>
        string CreatePath(string sPath)
        {
            string sTemp = sPath;
            try
            {
                DirectoryInfo di = new DirectoryInfo(sPath);
                if (di.Root.Name == sPath)
                {
                    sTemp = sPath;
                }
                else
                {
                    sTemp = sPath + "\\";
                }
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException("E1068:  Exception caught Htmf_AddFileFolder at frmAdvanceSetting", oEx);
            }
            return sTemp;
        }

        /// <summary>
        /// Writes the folder dictionary to disk and, only if that succeeds, reloads the rows from
        /// the file just written.
        /// </summary>
        void SerializeFoldersPath()
        {
            try
            {
                if (GlobalObjects.SERIALIZE_DATA.SerializeData(ref Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFolderPathToScan, GlobalObjects.GetFolderPathToScan()))
                {
                    LoadFolderPath(true);
                }
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException("E1060:  Exception caught at SerializeFoldersPath at frmAdvanceSetting", oEx);
            }
        }

        /// <summary>
        /// Disposes the designer's component container when it exists, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
