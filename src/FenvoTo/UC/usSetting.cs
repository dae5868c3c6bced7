/*
 * Builds a settings user control that shows an HTML header page in a WebBrowser above a tab
 * control with five pages: scan area, general, exclusion, schedule and logs. Each page is filled
 * from the shared GlobalObjects settings, and changes are written back there. The constructor
 * creates the designer controls, starts loading the HTML page and adds the exclusion and logs
 * child controls. The Load event then sets every caption and fills the pages once, and
 * ChildTabSetting, Htmf_switchTabs or Init_Settings_Loader reload a single page later. Scan-area
 * tree nodes carry Scan_Type_Results objects in their tags, which the save handler reads back into
 * the list passed to SetScanSettings. Schedule and startup options become Task Scheduler triggers
 * through GlobalObjects.oTaskScheduler.
 */
#region Using Directives

using GalriTo;
using GalriTo.Base;
using GalriTo.Helper;
using GalriTo.Settings;
using FenvoTo;
using FenvoTo.PS;
using FenvoTo.UIClass;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

#endregion Using Directives

namespace FenvoTo.UC
{
    /// <summary>
    /// Usercontrol for html settings
    /// </summary>
    [ComVisible(true), PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class usSetting : UserControl
    {
        /// <summary>
        /// Names the five settings pages with values 1 through 5, in the same order the tabs are
        /// added to cTabSettings. Each value is therefore one more than that page's tab index:
        /// ScanArea 1 is index 0 and Logs 5 is index 4.
        /// </summary>
        public enum eSettingTabs
        {
            ScanArea = 1, General, Exclusion, Schedule, Logs
        }

        /// <summary>
        /// Set by FromCustomScan. When true, a successful scan-area save starts a complete scan
        /// instead of showing the saved message.
        /// </summary>
        private bool bIsCustomScan = false;
        /// <summary>
        /// Exclusion page child, created by the constructor and placed on tabExclusion.
        /// Htmf_switchTabs case 2 and the Load handler call its LoadExclusionList, so
        /// AddExclusionTab must have run before either of them.
        /// </summary>
        private ucSettingExclusion oSettingExclusion = null;
        /// <summary>
        /// Logs page child on tabLogs. ChildTabSetting and Htmf_switchTabs call its
        /// LoadScanLogDetails whenever the logs tab is reloaded.
        /// </summary>
        private ucSettingLogs oSettingLogs = null;
        #region Constructor

        /// <summary>
        /// Init control
        /// </summary>
        public usSetting()
        {
            // Designer controls must exist before the steps below, which use webSettings,
            // tabExclusion and tabLogs.
            InitializeComponent();
            InitControl();
            // The two child pages are built here in code rather than in InitializeComponent, each
            // given a fixed size of 773 by 406 and placed at the top-left of its tab.
            AddExclusionTab();
            AddLogsTab();
        }

        /// <summary>
        /// Creates the exclusion child control, positions it at the origin of tabExclusion and adds
        /// it to that tab's controls.
        /// </summary>
        private void AddExclusionTab()
        {
            oSettingExclusion = new ucSettingExclusion();
            oSettingExclusion.Location = new Point(0, 0);
            oSettingExclusion.Size = new System.Drawing.Size(773, 406);
            tabExclusion.Controls.Add(oSettingExclusion);
        }

        /// <summary>
        /// Creates the logs child control the same way on tabLogs.
        /// </summary>
        private void AddLogsTab()
        {
            oSettingLogs = new ucSettingLogs();
            oSettingLogs.Location = new Point(0, 0);
            oSettingLogs.Size = new System.Drawing.Size(773, 406);
            tabLogs.Controls.Add(oSettingLogs);
        }

        /// <summary>
        /// Reloads whichever page is currently selected, matching the selected tab by name. The
        /// exclusion tab has no branch here, so selecting it reloads nothing. Exceptions are logged
        /// and not rethrown.
        /// </summary>
        internal void ChildTabSetting()
        {
            try
            {
                // With no selected tab, SelectedTab is null and the resulting exception ends up in
                // the catch below.
                if (cTabSettings.SelectedTab.Name == tabLogs.Name)
                {
                    oSettingLogs.LoadScanLogDetails();
                }
                else if (cTabSettings.SelectedTab.Name == tabGenSettings.Name)
                {
                    LoadGeneralSettings();
                }
                else if (cTabSettings.SelectedTab.Name == tabScanSettings.Name)
                {
                    LoadScanSettings();
                }
                else if (cTabSettings.SelectedTab.Name == tabSchedule.Name)
                {
                    LoadScheduleSettings();
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(usGlobalStrings.Main.strLogSettingChildTab, ex);
            }
        }

        /// <summary>
        /// Reloads the page currently selected when the settings screen is shown.
        /// </summary>
        public void Init_Settings_Loader(bool bIsReload)
        {
            // Passing false does nothing, so the pages keep whatever they last loaded.
            if (bIsReload)
            {
                ChildTabSetting();
            }
        }

        /// <summary>
        /// Called when an scan is started from custom sacn
        /// </summary>
        /// <param name="bIsFromCustomScan"></param>
        public void FromCustomScan(bool bIsFromCustomScan = false)
        {
            // For a custom scan, the save button gets the custom-scan caption, the page script
            // switchToTab receives the string "1", and Htmf_switchTabs(0) selects and reloads the
            // scan-area tab. Otherwise the caption returns to save-and-resume.
            if (bIsFromCustomScan)
            {
                cbtnSettingsSave.Text = StringLoader.GetString(usGlobalStrings.Settings.strcbtnSettingsSave_OnCustomScan);
                // There is no try block here, so an exception from the script call, such as before
                // the document has loaded, reaches the caller.
                webSettings.Document.InvokeScript(usGlobalStrings.Javascriptcall.switchToTab, new object[] { "1" });
                Htmf_switchTabs(0);
            }
            else
            {
                cbtnSettingsSave.Text = StringLoader.GetString(usGlobalStrings.Scanning.strSaveAndResumeScan);
            }
            // Stored after the caption and tab changes; a later call with false clears the
            // custom-scan mode again.
            this.bIsCustomScan = bIsFromCustomScan;
        }
        #endregion Constructor

        #region Methods

        #region HTML

        /// <summary>
        /// The handler is attached before content is set, so it is in place when the first document
        /// load completes.
        /// </summary>
        internal void InitControl()
        {
            webSettings.DocumentCompleted += webSettings_DocumentCompleted;
            // Loads the settings HTML resource into webSettings, passing the browser by reference
            // together with this control.
            UIGlobalObjects.oUIHelper.SetBrowserContent(ref webSettings, Properties.Resources.settings, this);
        }

        /// <summary>
        /// Runs after each document load. It injects the shared stylesheet and script, then calls
        /// the page's localization function. InvokeScript passes each array element as a separate
        /// argument, so the array order in GetlocalizedStrings is the argument order the script
        /// receives.
        /// </summary>
        void webSettings_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            var oWebBrowser = sender as WebBrowser;
            UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref oWebBrowser);
            oWebBrowser.Document.InvokeScript(usGlobalStrings.Javascriptcall.InitGLocaliazedStrings, GetlocalizedStrings());
        }

        /// <summary>
        /// Gets all localized strings
        /// </summary>
        /// <returns></returns>
        private string[] GetlocalizedStrings()
        {
            // Returns five localized captions in a fixed order: scan-area tab, scan, general tab,
            // exclusion tab, schedule tab. There is no entry for the logs tab.
            List<string> arrGlobalStrings = null;
            try
            {
                arrGlobalStrings = new List<string>();
                arrGlobalStrings.AddRange(new string[] 
                {
                    StringLoader.GetString(usGlobalStrings.Settings.strTabScanArea),
                    StringLoader.GetString(usGlobalStrings.Scanning.strScan),
                    StringLoader.GetString(usGlobalStrings.Settings.strTabGeneral),
                    StringLoader.GetString(usGlobalStrings.Settings.strTabExclusion),
                    StringLoader.GetString(usGlobalStrings.Settings.strTabSchedule)
                });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(usGlobalStrings.HTMLError.strWebsettingsLocalize, ex);
            }

            return arrGlobalStrings.ToArray();
        }

        /// <summary>
        /// Selects tab nTab and reloads that page. Index 0 is scan area, 1 general, 2 exclusion, 3
        /// schedule and 4 logs, matching the order the tabs are added in InitializeComponent. Any
        /// other value reloads nothing, and exceptions are logged.
        /// </summary>
        public void Htmf_switchTabs(int nTab)
        {
            try
            {
                // Selection happens before loading, so if a load throws, the tab is already
                // switched and only its data is left as it was.
                cTabSettings.SelectedIndex = nTab;
                switch (nTab)
                {
                    case 0:
                        LoadScanSettings();
                        break;

                    case 1:
                        LoadGeneralSettings();
                        break;

                    case 2:
                        oSettingExclusion.LoadExclusionList();
                        break;

                    case 3:
                        LoadScheduleSettings();
                        break;

                    case 4:
                        oSettingLogs.LoadScanLogDetails();
                        break;
                }
 
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(usGlobalStrings.Main.strLogSettingChildTab, ex);
            }
        }

        #endregion HTML


        #region Events

        /// <summary>
        /// Load handler: sets all captions, then fills the scan-area, general, schedule and
        /// exclusion pages once; the logs page waits until it is selected. Most of these methods
        /// catch their own errors, but LoadScheduleSettings has no try block, so an exception there
        /// skips LoadExclusionList and is logged here.
        /// </summary>
        private void usSetting_Load(object sender, EventArgs e)
        {
            try
            {
                GetLocalizedStrings();
                LoadScanSettings();
                LoadGeneralSettings();
                LoadScheduleSettings();
                oSettingExclusion.LoadExclusionList();              
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(usGlobalStrings.Settings.strsettingLoad, ex);
            }
        }
        #endregion

        /// <summary>
        /// Pairs a display string with an arbitrary tag object.
        /// </summary>
        public class exclusionDataCombined
        {
            public string DisplayValue { get; set; }
            public object exTag { get; set; }            
        }
        List<exclusionDataCombined> lsExclusiondata = new List<exclusionDataCombined>();
        #region GENERAL - SETTINGS - Scan Area

        /// <summary>
        /// Load scan settings
        /// </summary>
        private void LoadScanSettings()
        {
            // Rebuilds the four scan-area trees from the saved scan settings, or from the
            // scanner's category relations when nothing is saved. It also resets the scanner's two
            // trace flags from the same list. Each child node's Tag holds its Scan_Type_Results
            // entry, which cbtnSettingsSave_Click later reads back.
            try
            {
                // One image list is shared by all four trees. Images are keyed by string so that
                // nodes can refer to them through ImageKey.
                ImageList imglst = new ImageList();
                cResourceExt oRes = new cResourceExt();
                // The resource DLL is loaded with an empty argument and freed after the last image
                // has been read.
                oRes.LoadRCDll("");
                // Adds one icon per subtype, keyed by the subtype's description. This is the same
                // key that child nodes use for ImageKey further down.
                foreach (eSubTypes oSubtype in Enum.GetValues(typeof(eSubTypes)).Cast<eSubTypes>())
                {
                    // A failure for one subtype is swallowed so the remaining subtypes still get
                    // their icons.
                    try
                    {
                        // Subtypes with an empty description have no icon key and are skipped.
                        if (string.IsNullOrEmpty(EnumHelper.DescriptionOf(oSubtype)))
                            continue;

                        if (oSubtype == eSubTypes.HiddenFiles)//not used
                            continue;
                        // On Windows 8 and above, white pixels in the icons are drawn as
                        // transparent.
                        if (GlobalObjects.oHelper.IsWindows8Above())
                        {
                            imglst.TransparentColor = Color.White;
                        }

                        // Images are stored at 16 by 16 pixels.
                        imglst.ImageSize = new Size(16, 16);
                        imglst.Images.Add(EnumHelper.DescriptionOf(oSubtype), oRes.GetImageFromRCFile(EnumHelper.DescriptionOf(oSubtype), usGlobalStrings.ExtensionRCIconFiles.PNG));
                    }
                    catch (Exception) { }
                }
                // Fixed images: the Passwords root uses ScanAreaCategoryImage, and the Files,
                // Folders and InputFields icons serve as roots for the credit card, social
                // security and telephone trees. The Websites icon is added but no root here uses
                // it.
                imglst.Images.Add(usGlobalStrings.Javascriptcall.ScanAreaCategoryImage, oRes.GetImageFromRCFile(usGlobalStrings.ExclusionIconIDs.Category, usGlobalStrings.ExtensionRCIconFiles.PNG));
                imglst.Images.Add(usGlobalStrings.ExclusionIconIDs.Files, oRes.GetImageFromRCFile(usGlobalStrings.ExclusionIconIDs.Files, usGlobalStrings.ExtensionRCIconFiles.PNG));
                imglst.Images.Add(usGlobalStrings.ExclusionIconIDs.Folders, oRes.GetImageFromRCFile(usGlobalStrings.ExclusionIconIDs.Folders, usGlobalStrings.ExtensionRCIconFiles.PNG));
                imglst.Images.Add(usGlobalStrings.ExclusionIconIDs.Websites, oRes.GetImageFromRCFile(usGlobalStrings.ExclusionIconIDs.Websites, usGlobalStrings.ExtensionRCIconFiles.PNG));
                imglst.Images.Add(usGlobalStrings.ExclusionIconIDs.InputFields, oRes.GetImageFromRCFile(usGlobalStrings.ExclusionIconIDs.InputFields, usGlobalStrings.ExtensionRCIconFiles.PNG));
                oRes.FreeResourceDll();

                if (imglst != null)
                {
                    // The same ImageList instance is assigned to all four trees.
                    ctvSocialSecurities.ImageList = ctvTelephones.ImageList = ctvPasswords.ImageList = ctvCreditCards.ImageList = imglst;
                }
                List<Scan_Type_Results> lsScanResults = null;
                // When there are no saved settings (null or empty), this falls back to a new list
                // built from the scanner's default relations. The new list holds the same
                // Scan_Type_Results objects, so node tags point at those objects.
                if (GlobalObjects.GENERAL_SETTINGS.LsScanSettings == null || GlobalObjects.GENERAL_SETTINGS.LsScanSettings.Count == 0)
                {
                    lsScanResults = new List<Scan_Type_Results>(Program.oMainfrmRef.MAINSCANNER.LsCatagory_Relations);
                }
                else
                {
                    // Otherwise the saved list itself is used, so when the save handler changes a
                    // tagged entry's SelectedState, the saved entry changes too.
                    lsScanResults = GlobalObjects.GENERAL_SETTINGS.LsScanSettings;
                }

                // Keeps one entry per subcategory in the Passwords section, ordered by the
                // subcategory's integer value. DistinctBy keeps the first entry for each
                // subcategory. The other three trees keep the source list's order.
                List<Scan_Type_Results> lsDistPasswordscategories = new List<Scan_Type_Results>(
                     lsScanResults.Where(x => x.MainCatagory == eBaseSections.Passwords)
                                                .DistinctBy(y => y.SubCatagory).OrderBy(x => (int)x.SubCatagory));

                // Root node: bold 12-pixel Arial with the category icon, checked when at least one
                // child entry is selected. For example, three password subtypes with states true,
                // false, false give a checked root.
                TreeNode oTreeNodePassword = new TreeNode(StringLoader.GetString(EnumHelper.TitleOf(eBaseSections.Passwords)));
                oTreeNodePassword.NodeFont = new System.Drawing.Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
                oTreeNodePassword.ImageKey = oTreeNodePassword.SelectedImageKey = usGlobalStrings.Javascriptcall.ScanAreaCategoryImage;
                // Clearing first stops repeated loads from stacking a second root.
                // cbtnSettingsSave_Click reads Nodes[0], so it expects exactly one root per tree.
                ctvPasswords.Nodes.Clear();
                oTreeNodePassword.Checked = lsDistPasswordscategories.Count(x => x.SelectedState) > 0;
                ctvPasswords.Nodes.Add(oTreeNodePassword);
                // Each child is titled with its localized subtype, tagged with its entry, given
                // the matching icon key, and checked from the entry's SelectedState once added to
                // the root.
                lsDistPasswordscategories.ForEach(x =>
                    {
                        var oTempNode = new TreeNode(StringLoader.GetString(EnumHelper.TitleOf(x.SubCatagory)));
                        oTempNode.Tag = x;
                        oTempNode.ImageKey = oTempNode.SelectedImageKey = EnumHelper.DescriptionOf(x.SubCatagory);
                        oTreeNodePassword.Nodes.Add(oTempNode);
                        oTempNode.Checked = x.SelectedState;

                    });
                // The border is removed and the tree fully expanded; TriStateTree_BeforeCollapse
                // keeps it from collapsing afterwards.
                ctvPasswords.BorderStyle = BorderStyle.None;
                ctvPasswords.ExpandAll();

                // The credit card, social security and telephone trees follow the same pattern as
                // passwords, but without sorting.
                List<Scan_Type_Results> lsDistCreditcardcagories = new List<Scan_Type_Results>(lsScanResults.Where(x => x.MainCatagory == eBaseSections.CreditCard).DistinctBy(y => y.SubCatagory));

                TreeNode oBaseNodeCreditCard = new TreeNode(StringLoader.GetString(EnumHelper.TitleOf(eBaseSections.CreditCard)));
                oBaseNodeCreditCard.NodeFont = new System.Drawing.Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
                oBaseNodeCreditCard.ImageKey = oBaseNodeCreditCard.SelectedImageKey = usGlobalStrings.ExclusionIconIDs.Files;
                ctvCreditCards.Nodes.Clear();
                oBaseNodeCreditCard.Checked = lsDistCreditcardcagories.Count(x => x.SelectedState) > 0;
                ctvCreditCards.Nodes.Add(oBaseNodeCreditCard);
                lsDistCreditcardcagories.ForEach(x =>
                    {
                        var oTempNode = new TreeNode(StringLoader.GetString(EnumHelper.TitleOf(x.SubCatagory)));
                        oTempNode.Tag = x;
                        oTempNode.ImageKey = oTempNode.SelectedImageKey = EnumHelper.DescriptionOf(x.SubCatagory);
                        oBaseNodeCreditCard.Nodes.Add(oTempNode);
                        oTempNode.Checked = x.SelectedState;
                    });
                ctvCreditCards.BorderStyle = BorderStyle.None;
                ctvCreditCards.ExpandAll();

                List<Scan_Type_Results> lsDistSocialSecuritycagories = new List<Scan_Type_Results>(lsScanResults.Where(x => x.MainCatagory == eBaseSections.SocialSecurity).DistinctBy(y => y.SubCatagory));

                TreeNode oTreeNodeSecurities = new TreeNode(StringLoader.GetString(EnumHelper.TitleOf(eBaseSections.SocialSecurity)));
                oTreeNodeSecurities.NodeFont = new System.Drawing.Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
                oTreeNodeSecurities.ImageKey = oTreeNodeSecurities.SelectedImageKey = usGlobalStrings.ExclusionIconIDs.Folders;
                ctvSocialSecurities.Nodes.Clear();
                oTreeNodeSecurities.Checked = lsDistSocialSecuritycagories.Count(x => x.SelectedState) > 0;
                ctvSocialSecurities.Nodes.Add(oTreeNodeSecurities);
                lsDistSocialSecuritycagories.ForEach(x =>
                    {
                        var oTempNode = new TreeNode(StringLoader.GetString(EnumHelper.TitleOf(x.SubCatagory)));
                        oTempNode.Tag = x;
                        oTempNode.ImageKey = oTempNode.SelectedImageKey = EnumHelper.DescriptionOf(x.SubCatagory);
                        oTreeNodeSecurities.Nodes.Add(oTempNode);
                        oTempNode.Checked = x.SelectedState;
                    });
                ctvSocialSecurities.BorderStyle = BorderStyle.None;
                ctvSocialSecurities.ExpandAll();

                List<Scan_Type_Results> lsDistTelephonecagories = new List<Scan_Type_Results>(lsScanResults.Where(x => x.MainCatagory == eBaseSections.Telephone).DistinctBy(y => y.SubCatagory));

                TreeNode oTreeNodeTelephones = new TreeNode(StringLoader.GetString(EnumHelper.TitleOf(eBaseSections.Telephone)));
                oTreeNodeTelephones.NodeFont = new System.Drawing.Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
                oTreeNodeTelephones.ImageKey = oTreeNodeTelephones.SelectedImageKey = usGlobalStrings.ExclusionIconIDs.InputFields;
                ctvTelephones.Nodes.Clear();
                oTreeNodeTelephones.Checked = lsDistTelephonecagories.Count(x => x.SelectedState) > 0;
                ctvTelephones.Nodes.Add(oTreeNodeTelephones);
                lsDistTelephonecagories.ForEach(x =>
                    {
                        var oTempNode = new TreeNode(StringLoader.GetString(EnumHelper.TitleOf(x.SubCatagory)));
                        oTempNode.ImageKey = oTempNode.SelectedImageKey = EnumHelper.DescriptionOf(x.SubCatagory);
                        oTempNode.Tag = x;
                        oTreeNodeTelephones.Nodes.Add(oTempNode);
                        oTempNode.Checked = x.SelectedState;
                    });
                ctvTelephones.BorderStyle = BorderStyle.None;
                ctvTelephones.ExpandAll();

                // The Others section has no tree. Its IncludeFileTraces and IncludeOutlookTraces
                // entries only set these scanner flags, and each flag is true when any matching
                // entry is selected.
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeFileTraces = lsScanResults.Where(x => x.MainCatagory == eBaseSections.Others && x.SubCatagory == eSubTypes.IncludeFileTraces && x.SelectedState).Count() > 0;
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeOutlookTraces = lsScanResults.Where(x => x.MainCatagory == eBaseSections.Others && x.SubCatagory == eSubTypes.IncludeOutlookTraces && x.SelectedState).Count() > 0;
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(usGlobalStrings.HTMLError.strHTML_switchTabs, ex);
            }
        }
        #endregion

        #region GENERAL - SETTINGS - General

        /// <summary>
        /// Loads all general settings
        /// </summary>
        private void LoadGeneralSettings()
        {
            // Copies the saved general flags into the checkboxes and rebuilds the language list.
            // Errors are logged under the same message key used by the scan-area load.
            try
            {

                // The play-sound option is hidden unless the current language is English; its
                // checked state is still loaded below.
                ckbPlaySound.Visible = false;
                if (GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.eLangId == GalriTo.cEnumsAll.LangId.English)
                    ckbPlaySound.Visible = true;

                ckbLaunchOnSystemStartup.Checked = GlobalObjects.GENERAL_SETTINGS.AutoLaunch;
                ckbAutoScanonLaunch.Checked = GlobalObjects.GENERAL_SETTINGS.AutoScan;
                ckbPlaySound.Checked = GlobalObjects.GENERAL_SETTINGS.PlaySound;
                ckbExitOnClose.Checked = GlobalObjects.GENERAL_SETTINGS.CloseOnExist;
                // Existing items are removed first so repeated loads do not list any language
                // twice.
                iCboLangs.RemoveItems();
                GlobalObjects.GENERAL_SETTINGS.LanguageSettings.ForEach(x =>
               {
                   // Key holds the numeric language id, which cmdSaveGenSettings_Click compares
                   // with LangID.
                   iCboLangs.Items.Add(new ComboBoxItem() { Image = x.Flag, Value = x.FullName, Key = (int)x.eLangId });
               });
                // The current language is selected by matching its full name against the item
                // text.
                iCboLangs.Text = GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.FullName;
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(usGlobalStrings.HTMLError.strHTML_switchTabs, ex);
            }
        }
        /// <summary>
        /// Sets the captions of the scan-area, general and schedule controls from the string table.
        /// It resets cbtnSettingsSave to the save-and-resume caption, so the custom-scan caption
        /// set by FromCustomScan holds only if FromCustomScan runs after this.
        /// </summary>
        internal void GetLocalizedStrings()
        {
            try
            {
                lblSetGeneralSettingTextScan.Text = StringLoader.GetString(usGlobalStrings.Settings.strLblSetGeneralSettingTextScan);
                lnkBtnAdvancedSetting.Text = StringLoader.GetString(usGlobalStrings.Settings.strlnkBtnAdvancedSetting);
                lblStartupSettings.Text = StringLoader.GetString(usGlobalStrings.Settings.strlblStartupSettings);
                lblGeneralSettings.Text = StringLoader.GetString(usGlobalStrings.Settings.strlblGeneralSettings);
                lblLangSettings.Text = StringLoader.GetString(usGlobalStrings.Settings.strlblLanguage);
                ckbLaunchOnSystemStartup.Text = StringLoader.GetString(usGlobalStrings.Settings.strckbLaunchOnSystemStartup);
                ckbExitOnClose.Text = StringLoader.GetString(usGlobalStrings.Settings.strckbExitOnClose);
                ckbAutoScanonLaunch.Text = StringLoader.GetString(usGlobalStrings.Settings.strckbAutoScanonLaunch);
                ckbPlaySound.Text = StringLoader.GetString(usGlobalStrings.Settings.strckbPlaySound);

                lblLangText.Text = StringLoader.GetString(usGlobalStrings.Settings.strlblLangText);

                lblScheduleType.Text = StringLoader.GetString(usGlobalStrings.Settings.strlblScheduleType);
                rbRunOnce.Text = StringLoader.GetString(usGlobalStrings.Settings.strrbRunOnce);
                rbDaily.Text = StringLoader.GetString(usGlobalStrings.Settings.strrbDaily);
                rbWeekly.Text = StringLoader.GetString(usGlobalStrings.Settings.strrbWeekly);
                rbNone.Text = StringLoader.GetString(usGlobalStrings.Settings.strrbNone);
                lblSelectDays.Text = StringLoader.GetString(usGlobalStrings.Settings.strlblSelectDays);
                chkMonday.Text = StringLoader.GetString(usGlobalStrings.Settings.strchkMonday);
                chkTuesday.Text = StringLoader.GetString(usGlobalStrings.Settings.strchkTuesday);
                chkWednesday.Text = StringLoader.GetString(usGlobalStrings.Settings.strchkWednesday);
                chkThrusday.Text = StringLoader.GetString(usGlobalStrings.Settings.strchkThrusday);
                chkFriday.Text = StringLoader.GetString(usGlobalStrings.Settings.strchkFriday);
                chkSaturday.Text = StringLoader.GetString(usGlobalStrings.Settings.strchkSaturday);
                chkSunday.Text = StringLoader.GetString(usGlobalStrings.Settings.strchkSunday);
                lblSelectDateAndTimeText.Text = StringLoader.GetString(usGlobalStrings.Settings.strlblSelectDateAndTimeText);
                lbldate.Text = StringLoader.GetString(usGlobalStrings.Settings.strlblDate);
                lblTime.Text = StringLoader.GetString(usGlobalStrings.Settings.strlblTime);

                cbtnSettingsSave.Text = StringLoader.GetString(usGlobalStrings.Scanning.strSaveAndResumeScan);
                cmdSaveGenSettings.Text = StringLoader.GetString(usGlobalStrings.Settings.strcbtnSettingsSave);
                btnSaveSchedule.Text = StringLoader.GetString(usGlobalStrings.Settings.strSave);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(usGlobalStrings.HTMLError.strHTML_switchTabs, ex);
            }
        }

        #endregion GENERAL - SETTINGS - General

        /// <summary>
        /// Builds the full scan-settings list from the four trees plus four Others entries and
        /// saves it with SetScanSettings. On success it either starts a complete scan (custom-scan
        /// mode) or shows the saved message; on failure it shows the failure message. Exceptions
        /// are logged.
        /// </summary>
        private void cbtnSettingsSave_Click(object sender, EventArgs e)
        {
            List<Scan_Type_Results> lsCatagoryToScan = null;
            try
            {
                // Uses the same source-list fallback as LoadScanSettings.
                if (GlobalObjects.GENERAL_SETTINGS.LsScanSettings == null || GlobalObjects.GENERAL_SETTINGS.LsScanSettings.Count == 0)
                {
                    lsCatagoryToScan = new List<Scan_Type_Results>(Program.oMainfrmRef.MAINSCANNER.LsCatagory_Relations);
                }
                else
                {
                    lsCatagoryToScan = GlobalObjects.GENERAL_SETTINGS.LsScanSettings;
                }

                // The scanner trace flags are set from the stored list before saving and then
                // copied into the new Others entries below.
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeFileTraces = lsCatagoryToScan.Where(x => x.MainCatagory == eBaseSections.Others && x.SubCatagory == eSubTypes.IncludeFileTraces && x.SelectedState).Count() > 0;
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeOutlookTraces = lsCatagoryToScan.Where(x => x.MainCatagory == eBaseSections.Others && x.SubCatagory == eSubTypes.IncludeOutlookTraces && x.SelectedState).Count() > 0;

                // Nodes[0] is each tree's single root from LoadScanSettings, and its children
                // carry the tagged entries. A tree with no root throws, and the catch below logs
                // it.
                var CheckedCatagories = CheckedSubCateories(this.ctvSocialSecurities.Nodes[0].Nodes);
                CheckedCatagories.AddRange(CheckedSubCateories(this.ctvTelephones.Nodes[0].Nodes));
                CheckedCatagories.AddRange(CheckedSubCateories(this.ctvPasswords.Nodes[0].Nodes));
                CheckedCatagories.AddRange(CheckedSubCateories(this.ctvCreditCards.Nodes[0].Nodes));

                // Others entries appear in no tree, so their states are carried over from the
                // stored list. HiddenFiles and ScanEmailAttachment are copied directly, and the
                // two trace options come through the scanner flags set above.
                CheckedCatagories.Add(new Scan_Type_Results()
                {
                    SelectedState = (lsCatagoryToScan.Where(x => x.MainCatagory == eBaseSections.Others
                        && x.SubCatagory == eSubTypes.HiddenFiles && x.SelectedState).Count() > 0),
                    MainCatagory = eBaseSections.Others,
                    SubCatagory = eSubTypes.HiddenFiles
                });

                CheckedCatagories.Add(new Scan_Type_Results()
                {
                    SelectedState = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeFileTraces,
                    MainCatagory = eBaseSections.Others,
                    SubCatagory = eSubTypes.IncludeFileTraces
                });

                CheckedCatagories.Add(new Scan_Type_Results()
                {
                    SelectedState = (lsCatagoryToScan.Where(x => x.MainCatagory == eBaseSections.Others
                        && x.SubCatagory == eSubTypes.ScanEmailAttachment && x.SelectedState).Count() > 0),
                    MainCatagory = eBaseSections.Others,
                    SubCatagory = eSubTypes.ScanEmailAttachment
                });

                CheckedCatagories.Add(new Scan_Type_Results()
                {
                    SelectedState = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeOutlookTraces,
                    MainCatagory = eBaseSections.Others,
                    SubCatagory = eSubTypes.IncludeOutlookTraces
                });

                // SetScanSettings reports whether the save succeeded. The flags are then
                // recomputed from lsCatagoryToScan, the list chosen at the start of this method.
                if (GlobalObjects.GENERAL_SETTINGS.SetScanSettings(CheckedCatagories))
                {
                    Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeFileTraces = lsCatagoryToScan.Where(x => x.MainCatagory == eBaseSections.Others && x.SubCatagory == eSubTypes.IncludeFileTraces && x.SelectedState).Count() > 0;
                    Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeOutlookTraces = lsCatagoryToScan.Where(x => x.MainCatagory == eBaseSections.Others && x.SubCatagory == eSubTypes.IncludeOutlookTraces && x.SelectedState).Count() > 0;
                    if (bIsCustomScan)
                    {
                        // In custom-scan mode, saving also starts a complete scan.
                        Program.oMainfrmRef.StartCompleteScan(false);
                    }
                    else
                    {
                        MessageBox.Show(Program.oMainfrmRef, StringLoader.GetString(usGlobalStrings.Settings.strSaveSuccess), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(Program.oMainfrmRef, StringLoader.GetString(usGlobalStrings.Settings.strSaveFailed), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(usGlobalStrings.ExceptionMessage.strSaveScanAreaSettings, ex);
            }
        }
        #region For Custom scan settings

        /// <summary>
        /// Gets Checked subcateogories
        /// </summary>
        /// <param name="theNodes"></param>
        /// <returns></returns>
        private List<Scan_Type_Results> CheckedSubCateories(TreeNodeCollection theNodes)
        {
            // Returns one entry per node in the collection. Each entry is the node's Tag, with its
            // SelectedState overwritten by the node's check state. These are the tagged objects
            // themselves, so the source list sees the new states. A null collection gives an empty
            // list, and a node without a Scan_Type_Results tag makes the assignment throw.
            List<Scan_Type_Results> lscheckedcatagories = new List<Scan_Type_Results>();
            if (theNodes != null)
            {
                foreach (TreeNode row in theNodes)
                {
                    var catgory = row.Tag as Scan_Type_Results;
                    catgory.SelectedState = row.Checked;
                    lscheckedcatagories.Add(catgory);
                    lscheckedcatagories.Union(CheckedSubCateories(row.Nodes));
                }
            }
            return lscheckedcatagories;
        }

        #endregion
        #endregion

        #region SCHEDULE - SETTINGS

        /// <summary>
        /// Reads the stored schedule and shows it in the radio buttons, day boxes, pickers and
        /// status label. With no schedule, the date defaults to today, the label shows the disabled
        /// status, and the radio buttons keep their current state (Weekly by designer default).
        /// There is no try block, so exceptions reach the caller.
        /// </summary>
        public void LoadScheduleSettings()
        {
            cTaskScheduleSettngs oSettings = GlobalObjects.oTaskScheduler.GetScheduleDetails();
            DateTime dateSchedule = DateTime.Now;
            if (oSettings != null)
            {
                switch (oSettings.oScheduleType)
                {
                    // Each case calls its radio button's CheckedChanged handler directly. Setting
                    // Checked to true on a button that is already checked raises no event, so
                    // without this call the enabled state would not be refreshed.
                    case TaskTriggerType.Time:
                        dateSchedule = oSettings.timeTrigger.StartBoundary;
                        rbRunOnce.Checked = true;
                        rbRunOnce_CheckedChanged(this, null);
                        chkMonday.Checked = chkTuesday.Checked = chkWednesday.Checked = chkThrusday.Checked = chkFriday.Checked = chkSaturday.Checked = chkSunday.Checked = false;
                        break;
                    case TaskTriggerType.Daily:
                        dateSchedule = oSettings.dailyTrigger.StartBoundary;
                        rbDaily.Checked = true;
                        rbDaily_CheckedChanged(this, null);
                        chkMonday.Checked = chkTuesday.Checked = chkWednesday.Checked = chkThrusday.Checked = chkFriday.Checked = chkSaturday.Checked = chkSunday.Checked = false;
                        break;
                    // The weekly case reads each day from the trigger's flag mask; for example, a
                    // mask of Monday|Friday checks only chkMonday and chkFriday.
                    case TaskTriggerType.Weekly:
                        dateSchedule = oSettings.weeklyTrigger.StartBoundary;
                        rbWeekly.Checked = true;
                        rbWeekly_CheckedChanged(this, null);
                        DaysOfTheWeek oDaysOfWeek = oSettings.weeklyTrigger.DaysOfWeek;
                        chkMonday.Checked = oDaysOfWeek.HasFlag(DaysOfTheWeek.Monday);
                        chkTuesday.Checked = oDaysOfWeek.HasFlag(DaysOfTheWeek.Tuesday);
                        chkWednesday.Checked = oDaysOfWeek.HasFlag(DaysOfTheWeek.Wednesday);
                        chkThrusday.Checked = oDaysOfWeek.HasFlag(DaysOfTheWeek.Thursday);
                        chkFriday.Checked = oDaysOfWeek.HasFlag(DaysOfTheWeek.Friday);
                        chkSaturday.Checked = oDaysOfWeek.HasFlag(DaysOfTheWeek.Saturday);
                        chkSunday.Checked = oDaysOfWeek.HasFlag(DaysOfTheWeek.Sunday);
                        break;

                }
                dtTime.Value = DateTime.Now;
                lblSchStatus.Text = GetScheduleCaption(oSettings);
            }
            else
            {
                lblSchStatus.Text = string.Format(StringLoader.GetString(GalriTo.usGlobalStrings.ScheduleStatus.strScheduleStatus), StringLoader.GetString(GalriTo.usGlobalStrings.ScheduleStatus.strDisabled));
            }
            // The date comes from the trigger's start boundary, or today when there is none. The
            // time picker is set to the current time, not the stored start time.
            dtDate.Value = dateSchedule.Date;
            dtTime.Value = DateTime.Now;
        }

        /// <summary>
        /// Builds a trigger from the schedule page and stores it with SetSchedule, or deletes the
        /// schedule when None is chosen. Message boxes report the result, and exceptions are
        /// logged.
        /// </summary>
        private void btnSaveSchedule_Click(object sender, EventArgs e)
        {
            try
            {
                // The task runs this program's executable with no arguments.
                var schSettingObj = new cTaskScheduleSettngs()
                {
                    FileName = GlobalObjects.GetExecutablePath(),
                    Args = string.Empty
                };
                DateTime dateSchedule = dtDate.Value.Date;
                DateTime timeschedule = dtTime.Value;
                bool bIsValid = false;
                // Combines the date picker's date with the time picker's hour, minute and second;
                // for example, date D and time 14:30:05 give D at 14:30:05.
                DateTime TempdtDateTime = new DateTime(dateSchedule.Year, dateSchedule.Month,
                dateSchedule.Day, timeschedule.Hour, timeschedule.Minute, timeschedule.Second);
                TimeSpan diff = TempdtDateTime.Subtract(DateTime.Now);
                // TimeSpan.Days truncates toward zero, so a start up to 24 hours in the past gives
                // 0 and passes, while a start 30 hours in the past gives -1 and is rejected. The
                // check is skipped when None is selected.
                if (diff.Days < 0 && !rbNone.Checked)
                {
                    MessageBox.Show(this, StringLoader.GetString(GalriTo.usGlobalStrings.Messages.strpastdate), GalriTo.GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (rbDaily.Checked)
                {
                    schSettingObj.oScheduleType = TaskTriggerType.Daily;
                    // Daily trigger that repeats every day from the chosen start.
                    schSettingObj.dailyTrigger = new Microsoft.Win32.TaskScheduler.DailyTrigger(1);
                    schSettingObj.dailyTrigger.DaysInterval = 1;
                    schSettingObj.dailyTrigger.StartBoundary = TempdtDateTime;
                    // The trigger's text description is stored in NextTaskRunDetails.
                    schSettingObj.NextTaskRunDetails = schSettingObj.dailyTrigger.ToString();
                    bIsValid = true;
                }
                else if (rbRunOnce.Checked)
                {
                    schSettingObj.oScheduleType = TaskTriggerType.Time;
                    schSettingObj.timeTrigger = new Microsoft.Win32.TaskScheduler.TimeTrigger();
                    schSettingObj.timeTrigger.Enabled = true;
                    schSettingObj.timeTrigger.StartBoundary = TempdtDateTime;
                    schSettingObj.NextTaskRunDetails = schSettingObj.timeTrigger.ToString();
                    bIsValid = true;
                }
                else if (rbWeekly.Checked)
                {
                    // The day flags are summed. Each one is a distinct bit in the Task Scheduler
                    // DaysOfTheWeek mask (Sunday 1, Monday 2, Tuesday 4, Wednesday 8, Thursday 16,
                    // Friday 32, Saturday 64) and is added at most once, so the sum equals the
                    // bitwise OR. Monday plus Wednesday gives 2 + 8 = 10.
                    Int32 nDaysoftheweek = 0;
                    if (chkMonday.Checked) nDaysoftheweek = (Int32)DaysOfTheWeek.Monday + nDaysoftheweek;
                    if (chkTuesday.Checked) nDaysoftheweek = (Int32)DaysOfTheWeek.Tuesday + nDaysoftheweek;
                    if (chkWednesday.Checked) nDaysoftheweek = (Int32)DaysOfTheWeek.Wednesday + nDaysoftheweek;
                    if (chkThrusday.Checked) nDaysoftheweek = (Int32)DaysOfTheWeek.Thursday + nDaysoftheweek;
                    if (chkFriday.Checked) nDaysoftheweek = (Int32)DaysOfTheWeek.Friday + nDaysoftheweek;
                    if (chkSaturday.Checked) nDaysoftheweek = (Int32)DaysOfTheWeek.Saturday + nDaysoftheweek;
                    if (chkSunday.Checked) nDaysoftheweek = (Int32)DaysOfTheWeek.Sunday + nDaysoftheweek;
                    // If no day is ticked, the user is warned and nothing is saved or deleted.
                    if (nDaysoftheweek == 0)
                    {
                        MessageBox.Show(this, StringLoader.GetString(GalriTo.usGlobalStrings.Settings.strlblSelectDays), GalriTo.GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    schSettingObj.oScheduleType = TaskTriggerType.Weekly;
                    // The Sunday given to the constructor is replaced on the next line by the
                    // chosen mask, which is at most 127 when all seven days are ticked.
                    schSettingObj.weeklyTrigger = new Microsoft.Win32.TaskScheduler.WeeklyTrigger(DaysOfTheWeek.Sunday, 1);
                    schSettingObj.weeklyTrigger.DaysOfWeek = (DaysOfTheWeek)(Int16)nDaysoftheweek;
                    schSettingObj.weeklyTrigger.StartBoundary = TempdtDateTime;
                    schSettingObj.NextTaskRunDetails = schSettingObj.weeklyTrigger.ToString();
                    bIsValid = true;
                }
                else if (rbNone.Checked)
                {
                    // None leaves bIsValid false, so the branch below deletes the schedule.
                    bIsValid = false;
                    lblSchStatus.Text = StringLoader.GetString(GalriTo.usGlobalStrings.ScheduleStatus.strDisabled);
                }
                else bIsValid = false;
                // When SetSchedule returns false, no message is shown and the status label keeps
                // its previous text.
                if (bIsValid)
                {
                    if (GlobalObjects.oTaskScheduler.SetSchedule(schSettingObj))
                    {
                        MessageBox.Show(this, StringLoader.GetString(GalriTo.usGlobalStrings.Messages.strscheduleSetSuccess), GalriTo.GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        lblSchStatus.Text = GetScheduleCaption(schSettingObj);
                    }
                }
                else
                {
                    // Reached for None, or when no radio button is checked: the named schedule is
                    // deleted, the label shows disabled, and the set-failed message is shown.
                    GlobalObjects.oTaskScheduler.DeleteSchedule(GlobalObjects.GetScheduleName(), false);
                    lblSchStatus.Text = StringLoader.GetString(GalriTo.usGlobalStrings.ScheduleStatus.strDisabled);
                    MessageBox.Show(this, StringLoader.GetString(GalriTo.usGlobalStrings.Messages.strscheduleSetFailed), GalriTo.GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(usGlobalStrings.Messages.strscheduleSetFailed, ex);
            }
        }

        /// <summary>
        /// Builds the status label text for a schedule. Run-once shows the start in the current
        /// culture's full date-time pattern; daily and weekly show only the short time, and weekly
        /// adds the localized day list. Any other trigger type, or an exception, leaves the
        /// disabled caption.
        /// </summary>
        private string GetScheduleCaption(cTaskScheduleSettngs oSettings)
        {
            string szCaption = StringLoader.GetString(GalriTo.usGlobalStrings.ScheduleStatus.strDisabled);
            try
            {
                switch (oSettings.oScheduleType)
                {
                    case TaskTriggerType.Time:
                        string cultureInfo = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern;
                        szCaption = string.Format(StringLoader.GetString(GalriTo.usGlobalStrings.ScheduleStatus.strScheduleStatus),
                        StringLoader.GetString(GalriTo.usGlobalStrings.Settings.strrbRunOnce),
                        oSettings.timeTrigger.StartBoundary.ToString(cultureInfo),
                        StringLoader.GetString(GalriTo.usGlobalStrings.ScheduleStatus.strEnabled));
                        break;
                    case TaskTriggerType.Daily:
                        szCaption = string.Format(StringLoader.GetString(GalriTo.usGlobalStrings.ScheduleStatus.strScheduleStatus),
                        StringLoader.GetString(GalriTo.usGlobalStrings.Settings.strrbDaily),
                        oSettings.dailyTrigger.StartBoundary.ToShortTimeString(),
                        StringLoader.GetString(GalriTo.usGlobalStrings.ScheduleStatus.strEnabled));
                        break;
                    case TaskTriggerType.Weekly:
                        string daysOfWeek = string.Empty;
                        daysOfWeek = GetWeekDaysLocalString(oSettings.weeklyTrigger.DaysOfWeek);
                        szCaption = string.Format(StringLoader.GetString(GalriTo.usGlobalStrings.ScheduleStatus.strWeeklySchedule),
                        StringLoader.GetString(GalriTo.usGlobalStrings.Settings.strrbWeekly),
                        oSettings.weeklyTrigger.StartBoundary.ToShortTimeString(),
                        daysOfWeek, StringLoader.GetString(GalriTo.usGlobalStrings.ScheduleStatus.strEnabled));
                        break;
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(string.Format(usGlobalStrings.ExceptionMessage.strLocateConstant, MethodBase.GetCurrentMethod().Name), ex);
            }
            return szCaption;
        }

        /// <summary>
        /// Turns a day mask into localized day names. AllDays uses a dedicated template filled with
        /// all seven names. Otherwise the enum's flag text, such as "Monday, Friday", is split on
        /// commas, and each part is parsed back to one flag (Enum.Parse ignores the space after the
        /// comma) and mapped to its localized name. The names are joined with spaces.
        /// </summary>
        public string GetWeekDaysLocalString(DaysOfTheWeek oDaysofWeek)
        {
            string szDays = oDaysofWeek.ToString();
            try
            {
                if (oDaysofWeek == DaysOfTheWeek.AllDays)
                {
                    szDays = string.Format(StringLoader.GetString(GalriTo.usGlobalStrings.ScheduleStatus.strScheduleAllDays),
                        StringLoader.GetString(GalriTo.usGlobalStrings.Settings.strchkMonday),
                        StringLoader.GetString(GalriTo.usGlobalStrings.Settings.strchkTuesday),
                        StringLoader.GetString(GalriTo.usGlobalStrings.Settings.strchkWednesday),
                        StringLoader.GetString(GalriTo.usGlobalStrings.Settings.strchkThrusday),
                        StringLoader.GetString(GalriTo.usGlobalStrings.Settings.strchkFriday),
                        StringLoader.GetString(GalriTo.usGlobalStrings.Settings.strchkSaturday),
                        StringLoader.GetString(GalriTo.usGlobalStrings.Settings.strchkSunday));
                }
                else
                {
                    List<string> arrLocalizedDays = new List<string>();
                    string[] arrDays = szDays.Split(',');
                    // All is used only to visit every part; the lambda always returns true, so no
                    // part is skipped.
                    arrDays.All(x =>
                   {
                       var dayofweek = (DaysOfTheWeek)Enum.Parse(typeof(DaysOfTheWeek), x);
                       switch (dayofweek)
                       {
                           case DaysOfTheWeek.Monday: arrLocalizedDays.Add(StringLoader.GetString(GalriTo.usGlobalStrings.Settings.strchkMonday)); break;
                           case DaysOfTheWeek.Tuesday: arrLocalizedDays.Add(StringLoader.GetString(GalriTo.usGlobalStrings.Settings.strchkTuesday)); break;
                           case DaysOfTheWeek.Wednesday: arrLocalizedDays.Add(StringLoader.GetString(GalriTo.usGlobalStrings.Settings.strchkWednesday)); break;
                           case DaysOfTheWeek.Thursday: arrLocalizedDays.Add(StringLoader.GetString(GalriTo.usGlobalStrings.Settings.strchkThrusday)); break;
                           case DaysOfTheWeek.Friday: arrLocalizedDays.Add(StringLoader.GetString(GalriTo.usGlobalStrings.Settings.strchkFriday)); break;
                           case DaysOfTheWeek.Saturday: arrLocalizedDays.Add(StringLoader.GetString(GalriTo.usGlobalStrings.Settings.strchkSaturday)); break;
                           case DaysOfTheWeek.Sunday: arrLocalizedDays.Add(StringLoader.GetString(GalriTo.usGlobalStrings.Settings.strchkSunday)); break;
                       }
                       return true;
                   });

                    // If no part maps to a day, as with a mask of 0, which prints as "0", the raw
                    // enum text is returned.
                    if (arrLocalizedDays.Count > 0)
                    {
                        szDays = string.Join(" ", arrLocalizedDays.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(string.Format(usGlobalStrings.ExceptionMessage.strLocateConstant, MethodBase.GetCurrentMethod().Name), ex);
            }
            return szDays;
        }

        /// <summary>
        /// None disables the day boxes and both pickers; leaving None enables them again.
        /// </summary>
        private void rbNone_CheckedChanged(object sender, EventArgs e)
        {
            EnableDays(!rbNone.Checked);
            EnableDateTime(!rbNone.Checked);
        }

        /// <summary>
        /// This handler fires both when Run once becomes checked and when it becomes unchecked.
        /// Checking it disables the day boxes, and unchecking it enables them.
        /// </summary>
        private void rbRunOnce_CheckedChanged(object sender, EventArgs e)
        {

            EnableDays(!rbRunOnce.Checked);
            if (!dtDate.Enabled)
                EnableDateTime(false);
        }

        /// <summary>
        /// Weekly enables the day boxes and re-enables the pickers if None had disabled them.
        /// </summary>
        private void rbWeekly_CheckedChanged(object sender, EventArgs e)
        {
            EnableDays(rbWeekly.Checked);
            if (!dtDate.Enabled)
                EnableDateTime(true);
        }

        /// <summary>
        /// Daily disables the day boxes and re-enables the pickers if they were disabled.
        /// </summary>
        private void rbDaily_CheckedChanged(object sender, EventArgs e)
        {
            EnableDays(!rbDaily.Checked);
            if (!dtDate.Enabled)
                EnableDateTime(true);
        }

        /// <summary>
        /// Sets Enabled on all seven day checkboxes at once.
        /// </summary>
        private void EnableDays(bool bIsEnable)
        {
            chkMonday.Enabled = chkTuesday.Enabled = chkWednesday.Enabled = chkThrusday.Enabled = chkFriday.Enabled = chkSaturday.Enabled = chkSunday.Enabled = bIsEnable;
        }

        /// <summary>
        /// Sets the seven day boxes and both pickers to the same Enabled state, overriding any
        /// earlier EnableDays call.
        /// </summary>
        private void EnableDateTime(bool bIsEnable)
        {
            chkMonday.Enabled = chkTuesday.Enabled = chkWednesday.Enabled = chkThrusday.Enabled = chkFriday.Enabled = chkSaturday.Enabled = chkSunday.Enabled = bIsEnable;
            dtDate.Enabled = dtTime.Enabled = bIsEnable;
        }
        #endregion

        /// <summary>
        /// Saves the general checkboxes and language choice, writes them with SetGeneralSettings,
        /// and creates or deletes the startup logon task. A language change offers a restart.
        /// Exceptions, including one from an empty language selection, are logged.
        /// </summary>
        private void cmdSaveGenSettings_Click(object sender, EventArgs e)
        {
            try
            {
                bool bIsRestartRequired = false;
                GlobalObjects.GENERAL_SETTINGS.AutoScan = ckbAutoScanonLaunch.Checked;
                GlobalObjects.GENERAL_SETTINGS.AutoLaunch = ckbLaunchOnSystemStartup.Checked;
                GlobalObjects.GENERAL_SETTINGS.PlaySound = ckbPlaySound.Checked;
                GlobalObjects.GENERAL_SETTINGS.CloseOnExist = ckbExitOnClose.Checked;

                // Key is the language id stored by LoadGeneralSettings; if nothing is selected,
                // the cast throws and the catch logs it.
                int nItemKey = ((ComboBoxItem)iCboLangs.SelectedItem).Key;
                if (nItemKey != GlobalObjects.GENERAL_SETTINGS.LangID)
                {
                    bIsRestartRequired = true;
                    GlobalObjects.GENERAL_SETTINGS.LangID = ((ComboBoxItem)iCboLangs.SelectedItem).Key;
                    // First throws when no configured language has that id.
                    GlobalObjects.GENERAL_SETTINGS.CurrentLanguage = GlobalObjects.GENERAL_SETTINGS.LanguageSettings.First(x => (int)x.eLangId == GlobalObjects.GENERAL_SETTINGS.LangID);
                }

                // General settings are written before the startup task and restart steps below.
                GlobalObjects.GENERAL_SETTINGS.SetGeneralSettings();

                // Launch at startup is a logon-triggered task that runs this executable with the
                // system-start argument. Turning the option off deletes that logon task.
                if (GlobalObjects.GENERAL_SETTINGS.AutoLaunch)
                {
                    GlobalObjects.oTaskScheduler.SetSchedule(new cTaskScheduleSettngs()
                    {
                        FileName = GlobalObjects.GetExecutablePath(),
                        Args = usGlobalStrings.Arguments.SysStart,
                        oScheduleType = TaskTriggerType.Logon
                    });
                }
                else
                    GlobalObjects.oTaskScheduler.DeleteSchedule(GlobalObjects.GetLogonScheduleName(), true);

                if (bIsRestartRequired)
                {
                    // On Yes, the ResetLanguage registry value is set to 1, a new instance is
                    // started and this process is killed, so the success message below is never
                    // reached on that path.
                    if (DialogResult.Yes == MessageBox.Show(this, StringLoader.GetString(GalriTo.usGlobalStrings.Messages.strprodctrestart), GalriTo.GlobalObjects.GetProductNameDesc(), MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                    {
                        GlobalObjects.SetCommonRegValue<int>(usGlobalStrings.RegistryConstants.ResetLanguage, 1, RegistryValueKind.DWord);
                        Process.Start(Application.ExecutablePath);
                        Process.GetCurrentProcess().Kill();
                    }
                }

                MessageBox.Show(this, StringLoader.GetString(GalriTo.usGlobalStrings.Settings.strSaveSuccess), GalriTo.GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(GalriTo.usGlobalStrings.ExceptionMessage.strsaveGeneralSettings, ex);
            }
        }

        /// <summary>
        /// Wired to all four scan-area trees. Cancelling every collapse keeps each root's children
        /// visible.
        /// </summary>
        private void TriStateTree_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Opens frmAdvanceSetting through Program.oMainfrmRef.SHOW_DIALOG_FADED_BG, passing true;
        /// errors are logged.
        /// </summary>
        private void lnkBtnAdvancedSetting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            try
            {
                var frmadvset = new frmAdvanceSetting();
                Program.oMainfrmRef.SHOW_DIALOG_FADED_BG(frmadvset, true);
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException(usGlobalStrings.ExceptionMessage.strAdvSettingOpen, ex);

            }
        }

        /// <summary>
        /// Container created by InitializeComponent and disposed together with this control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then lets the base class
        /// release the control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.webSettings = new System.Windows.Forms.WebBrowser();
            this.cTabSettings = new System.Windows.Forms.cTabControl();
            this.tabScanSettings = new System.Windows.Forms.TabPage();
            this.customPanel2 = new FenvoTo.CustomPanel();
            this.lblSetGeneralSettingTextScan = new System.Windows.Forms.cLabel();
            this.ctvTelephones = new System.Windows.Forms.TriStateTreeView();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pbSTU = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.ctvSocialSecurities = new System.Windows.Forms.TriStateTreeView();
            this.ctvPasswords = new System.Windows.Forms.TriStateTreeView();
            this.ctvCreditCards = new System.Windows.Forms.TriStateTreeView();
            this.customPanel1 = new FenvoTo.CustomPanel();
            this.cbtnSettingsSave = new System.Windows.Forms.Button();
            this.lnkBtnAdvancedSetting = new System.Windows.Forms.LinkLabel();
            this.tabGenSettings = new System.Windows.Forms.TabPage();
            this.ckbPlaySound = new System.Windows.Forms.CheckBox();
            this.ckbAutoScanonLaunch = new System.Windows.Forms.CheckBox();
            this.ckbExitOnClose = new System.Windows.Forms.CheckBox();
            this.ckbLaunchOnSystemStartup = new System.Windows.Forms.CheckBox();
            this.panelGeneralSetting = new FenvoTo.CustomPanel();
            this.lblGeneralSettings = new System.Windows.Forms.cLabel();
            this.customPanel4 = new FenvoTo.CustomPanel();
            this.cmdSaveGenSettings = new System.Windows.Forms.Button();
            this.iCboLangs = new System.Windows.Forms.ImagedComboBox();
            this.lblLangText = new System.Windows.Forms.cLabel();
            this.panelLanguageSetting = new FenvoTo.CustomPanel();
            this.lblLangSettings = new System.Windows.Forms.cLabel();
            this.panelStatup = new FenvoTo.CustomPanel();
            this.lblStartupSettings = new System.Windows.Forms.cLabel();
            this.tabExclusion = new System.Windows.Forms.TabPage();
            this.tabSchedule = new System.Windows.Forms.TabPage();
            this.lblSchStatus = new System.Windows.Forms.cLabel();
            this.chkSunday = new System.Windows.Forms.CheckBox();
            this.panelSelectDateAndTime = new FenvoTo.CustomPanel();
            this.lblSelectDateAndTimeText = new System.Windows.Forms.cLabel();
            this.chkSaturday = new System.Windows.Forms.CheckBox();
            this.lblTime = new System.Windows.Forms.cLabel();
            this.chkFriday = new System.Windows.Forms.CheckBox();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.chkThrusday = new System.Windows.Forms.CheckBox();
            this.dtDate = new System.Windows.Forms.DateTimePicker();
            this.chkWednesday = new System.Windows.Forms.CheckBox();
            this.lbldate = new System.Windows.Forms.cLabel();
            this.chkTuesday = new System.Windows.Forms.CheckBox();
            this.panelScheduleType = new FenvoTo.CustomPanel();
            this.lblScheduleType = new System.Windows.Forms.cLabel();
            this.chkMonday = new System.Windows.Forms.CheckBox();
            this.dtTime = new System.Windows.Forms.DateTimePicker();
            this.rbWeekly = new System.Windows.Forms.RadioButton();
            this.rbDaily = new System.Windows.Forms.RadioButton();
            this.rbRunOnce = new System.Windows.Forms.RadioButton();
            this.panelSelectDays = new FenvoTo.CustomPanel();
            this.lblSelectDays = new System.Windows.Forms.cLabel();
            this.customPanel5 = new FenvoTo.CustomPanel();
            this.btnSaveSchedule = new System.Windows.Forms.Button();
            this.tabLogs = new System.Windows.Forms.TabPage();
            this.cTabSettings.SuspendLayout();
            this.tabScanSettings.SuspendLayout();
            this.customPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSTU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.customPanel1.SuspendLayout();
            this.tabGenSettings.SuspendLayout();
            this.panelGeneralSetting.SuspendLayout();
            this.customPanel4.SuspendLayout();
            this.panelLanguageSetting.SuspendLayout();
            this.panelStatup.SuspendLayout();
            this.tabSchedule.SuspendLayout();
            this.panelSelectDateAndTime.SuspendLayout();
            this.panelScheduleType.SuspendLayout();
            this.panelSelectDays.SuspendLayout();
            this.customPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // webSettings
            // 
            this.webSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webSettings.IsWebBrowserContextMenuEnabled = false;
            this.webSettings.Location = new System.Drawing.Point(0, 0);
            this.webSettings.MinimumSize = new System.Drawing.Size(20, 20);
            this.webSettings.Name = "webSettings";
            this.webSettings.ScrollBarsEnabled = false;
            this.webSettings.Size = new System.Drawing.Size(773, 478);
            this.webSettings.TabIndex = 2;
            this.webSettings.WebBrowserShortcutsEnabled = false;
            // 
            // cTabSettings
            // 
            this.cTabSettings.Controls.Add(this.tabScanSettings);
            this.cTabSettings.Controls.Add(this.tabGenSettings);
            this.cTabSettings.Controls.Add(this.tabExclusion);
            this.cTabSettings.Controls.Add(this.tabSchedule);
            this.cTabSettings.Controls.Add(this.tabLogs);
            this.cTabSettings.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cTabSettings.HideTabs = true;
            this.cTabSettings.Location = new System.Drawing.Point(0, 57);
            this.cTabSettings.Name = "cTabSettings";
            this.cTabSettings.SelectedIndex = 0;
            this.cTabSettings.Size = new System.Drawing.Size(776, 422);
            this.cTabSettings.TabIndex = 0;
            // 
            // tabScanSettings
            // 
            this.tabScanSettings.BackColor = System.Drawing.Color.White;
            this.tabScanSettings.Controls.Add(this.customPanel2);
            this.tabScanSettings.Controls.Add(this.ctvTelephones);
            this.tabScanSettings.Controls.Add(this.pictureBox1);
            this.tabScanSettings.Controls.Add(this.pbSTU);
            this.tabScanSettings.Controls.Add(this.pictureBox6);
            this.tabScanSettings.Controls.Add(this.pictureBox4);
            this.tabScanSettings.Controls.Add(this.ctvSocialSecurities);
            this.tabScanSettings.Controls.Add(this.ctvPasswords);
            this.tabScanSettings.Controls.Add(this.ctvCreditCards);
            this.tabScanSettings.Controls.Add(this.customPanel1);
            this.tabScanSettings.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tabScanSettings.Location = new System.Drawing.Point(4, 23);
            this.tabScanSettings.Name = "tabScanSettings";
            this.tabScanSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabScanSettings.Size = new System.Drawing.Size(768, 395);
            this.tabScanSettings.TabIndex = 0;
            this.tabScanSettings.Text = "tabScanSettings";
            // 
            // customPanel2
            // 
            this.customPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.customPanel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.customPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.customPanel2.Controls.Add(this.lblSetGeneralSettingTextScan);
            this.customPanel2.Curvature = 1;
            this.customPanel2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.customPanel2.Location = new System.Drawing.Point(22, 23);
            this.customPanel2.Name = "customPanel2";
            this.customPanel2.Size = new System.Drawing.Size(724, 30);
            this.customPanel2.TabIndex = 29;
            // 
            // lblSetGeneralSettingTextScan
            // 
            this.lblSetGeneralSettingTextScan.AlternateFont = null;
            this.lblSetGeneralSettingTextScan.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblSetGeneralSettingTextScan.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSetGeneralSettingTextScan.Location = new System.Drawing.Point(3, 7);
            this.lblSetGeneralSettingTextScan.MainFont = null;
            this.lblSetGeneralSettingTextScan.Name = "lblSetGeneralSettingTextScan";
            this.lblSetGeneralSettingTextScan.Size = new System.Drawing.Size(708, 16);
            this.lblSetGeneralSettingTextScan.TabIndex = 17;
            this.lblSetGeneralSettingTextScan.Text = "lblSetGeneralSettingText";
            // 
            // ctvTelephones
            // 
            this.ctvTelephones.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctvTelephones.CheckBoxes = true;
            this.ctvTelephones.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ctvTelephones.Indent = 16;
            this.ctvTelephones.ItemHeight = 21;
            this.ctvTelephones.Location = new System.Drawing.Point(77, 225);
            this.ctvTelephones.Name = "ctvTelephones";
            this.ctvTelephones.ShowLines = false;
            this.ctvTelephones.ShowPlusMinus = false;
            this.ctvTelephones.ShowRootLines = false;
            this.ctvTelephones.Size = new System.Drawing.Size(300, 104);
            this.ctvTelephones.TabIndex = 27;
            this.ctvTelephones.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.TriStateTree_BeforeCollapse);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::FenvoTo.Properties.Resources.Setting_2;
            this.pictureBox1.Location = new System.Drawing.Point(390, 70);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(46, 67);
            this.pictureBox1.TabIndex = 26;
            this.pictureBox1.TabStop = false;
            // 
            // pbSTU
            // 
            this.pbSTU.BackColor = System.Drawing.Color.Transparent;
            this.pbSTU.Image = global::FenvoTo.Properties.Resources.Setting_1;
            this.pbSTU.Location = new System.Drawing.Point(25, 70);
            this.pbSTU.Name = "pbSTU";
            this.pbSTU.Size = new System.Drawing.Size(46, 67);
            this.pbSTU.TabIndex = 24;
            this.pbSTU.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = global::FenvoTo.Properties.Resources.Setting_3;
            this.pictureBox6.Location = new System.Drawing.Point(25, 225);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(46, 67);
            this.pictureBox6.TabIndex = 25;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::FenvoTo.Properties.Resources.Setting_4;
            this.pictureBox4.Location = new System.Drawing.Point(390, 225);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(46, 67);
            this.pictureBox4.TabIndex = 23;
            this.pictureBox4.TabStop = false;
            // 
            // ctvSocialSecurities
            // 
            this.ctvSocialSecurities.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctvSocialSecurities.CheckBoxes = true;
            this.ctvSocialSecurities.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ctvSocialSecurities.Indent = 16;
            this.ctvSocialSecurities.ItemHeight = 21;
            this.ctvSocialSecurities.Location = new System.Drawing.Point(442, 225);
            this.ctvSocialSecurities.Name = "ctvSocialSecurities";
            this.ctvSocialSecurities.ShowLines = false;
            this.ctvSocialSecurities.ShowPlusMinus = false;
            this.ctvSocialSecurities.ShowRootLines = false;
            this.ctvSocialSecurities.Size = new System.Drawing.Size(300, 104);
            this.ctvSocialSecurities.TabIndex = 22;
            this.ctvSocialSecurities.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.TriStateTree_BeforeCollapse);
            // 
            // ctvPasswords
            // 
            this.ctvPasswords.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctvPasswords.CheckBoxes = true;
            this.ctvPasswords.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ctvPasswords.Indent = 16;
            this.ctvPasswords.ItemHeight = 21;
            this.ctvPasswords.Location = new System.Drawing.Point(77, 70);
            this.ctvPasswords.Name = "ctvPasswords";
            this.ctvPasswords.ShowLines = false;
            this.ctvPasswords.ShowPlusMinus = false;
            this.ctvPasswords.ShowRootLines = false;
            this.ctvPasswords.Size = new System.Drawing.Size(300, 133);
            this.ctvPasswords.TabIndex = 21;
            this.ctvPasswords.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.TriStateTree_BeforeCollapse);
            // 
            // ctvCreditCards
            // 
            this.ctvCreditCards.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctvCreditCards.CheckBoxes = true;
            this.ctvCreditCards.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ctvCreditCards.Indent = 16;
            this.ctvCreditCards.ItemHeight = 21;
            this.ctvCreditCards.Location = new System.Drawing.Point(442, 70);
            this.ctvCreditCards.Name = "ctvCreditCards";
            this.ctvCreditCards.ShowLines = false;
            this.ctvCreditCards.ShowPlusMinus = false;
            this.ctvCreditCards.ShowRootLines = false;
            this.ctvCreditCards.Size = new System.Drawing.Size(300, 133);
            this.ctvCreditCards.TabIndex = 20;
            this.ctvCreditCards.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.TriStateTree_BeforeCollapse);
            // 
            // customPanel1
            // 
            this.customPanel1.BackColor = System.Drawing.Color.Transparent;
            this.customPanel1.BackgroundImage = global::FenvoTo.Properties.Resources.setting_btn_bg;
            this.customPanel1.Controls.Add(this.cbtnSettingsSave);
            this.customPanel1.Controls.Add(this.lnkBtnAdvancedSetting);
            this.customPanel1.Curvature = 1;
            this.customPanel1.CurveMode = FenvoTo.CornerCurveMode.None;
            this.customPanel1.Location = new System.Drawing.Point(-1, 344);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(777, 59);
            this.customPanel1.TabIndex = 3;
            // 
            // cbtnSettingsSave
            // 
            this.cbtnSettingsSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbtnSettingsSave.AutoSize = true;
            this.cbtnSettingsSave.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbtnSettingsSave.Location = new System.Drawing.Point(628, 16);
            this.cbtnSettingsSave.Name = "cbtnSettingsSave";
            this.cbtnSettingsSave.Size = new System.Drawing.Size(135, 30);
            this.cbtnSettingsSave.TabIndex = 0;
            this.cbtnSettingsSave.Text = "cbtnSettingsSave";
            this.cbtnSettingsSave.UseVisualStyleBackColor = true;
            this.cbtnSettingsSave.Click += new System.EventHandler(this.cbtnSettingsSave_Click);
            // 
            // lnkBtnAdvancedSetting
            // 
            this.lnkBtnAdvancedSetting.AutoSize = true;
            this.lnkBtnAdvancedSetting.Location = new System.Drawing.Point(28, 24);
            this.lnkBtnAdvancedSetting.Name = "lnkBtnAdvancedSetting";
            this.lnkBtnAdvancedSetting.Size = new System.Drawing.Size(96, 14);
            this.lnkBtnAdvancedSetting.TabIndex = 28;
            this.lnkBtnAdvancedSetting.TabStop = true;
            this.lnkBtnAdvancedSetting.Text = "Advanced Setting";
            this.lnkBtnAdvancedSetting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkBtnAdvancedSetting.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBtnAdvancedSetting_LinkClicked);
            // 
            // tabGenSettings
            // 
            this.tabGenSettings.BackColor = System.Drawing.Color.White;
            this.tabGenSettings.Controls.Add(this.ckbPlaySound);
            this.tabGenSettings.Controls.Add(this.ckbAutoScanonLaunch);
            this.tabGenSettings.Controls.Add(this.ckbExitOnClose);
            this.tabGenSettings.Controls.Add(this.ckbLaunchOnSystemStartup);
            this.tabGenSettings.Controls.Add(this.panelGeneralSetting);
            this.tabGenSettings.Controls.Add(this.customPanel4);
            this.tabGenSettings.Controls.Add(this.iCboLangs);
            this.tabGenSettings.Controls.Add(this.lblLangText);
            this.tabGenSettings.Controls.Add(this.panelLanguageSetting);
            this.tabGenSettings.Controls.Add(this.panelStatup);
            this.tabGenSettings.Location = new System.Drawing.Point(4, 23);
            this.tabGenSettings.Name = "tabGenSettings";
            this.tabGenSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabGenSettings.Size = new System.Drawing.Size(768, 395);
            this.tabGenSettings.TabIndex = 1;
            this.tabGenSettings.Text = "tabGenSettings";
            // 
            // ckbPlaySound
            // 
            this.ckbPlaySound.AutoSize = true;
            this.ckbPlaySound.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ckbPlaySound.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ckbPlaySound.Location = new System.Drawing.Point(376, 148);
            this.ckbPlaySound.Name = "ckbPlaySound";
            this.ckbPlaySound.Size = new System.Drawing.Size(193, 19);
            this.ckbPlaySound.TabIndex = 22;
            this.ckbPlaySound.Text = "Play Sound After Scan Finish";
            this.ckbPlaySound.UseVisualStyleBackColor = true;
            // 
            // ckbAutoScanonLaunch
            // 
            this.ckbAutoScanonLaunch.AutoSize = true;
            this.ckbAutoScanonLaunch.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ckbAutoScanonLaunch.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ckbAutoScanonLaunch.Location = new System.Drawing.Point(52, 148);
            this.ckbAutoScanonLaunch.Name = "ckbAutoScanonLaunch";
            this.ckbAutoScanonLaunch.Size = new System.Drawing.Size(144, 19);
            this.ckbAutoScanonLaunch.TabIndex = 21;
            this.ckbAutoScanonLaunch.Text = "Scan on every start";
            this.ckbAutoScanonLaunch.UseVisualStyleBackColor = true;
            // 
            // ckbExitOnClose
            // 
            this.ckbExitOnClose.AutoSize = true;
            this.ckbExitOnClose.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ckbExitOnClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ckbExitOnClose.Location = new System.Drawing.Point(376, 68);
            this.ckbExitOnClose.Name = "ckbExitOnClose";
            this.ckbExitOnClose.Size = new System.Drawing.Size(98, 19);
            this.ckbExitOnClose.TabIndex = 20;
            this.ckbExitOnClose.Text = "Exit on close";
            this.ckbExitOnClose.UseVisualStyleBackColor = true;
            // 
            // ckbLaunchOnSystemStartup
            // 
            this.ckbLaunchOnSystemStartup.AutoSize = true;
            this.ckbLaunchOnSystemStartup.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ckbLaunchOnSystemStartup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ckbLaunchOnSystemStartup.Location = new System.Drawing.Point(52, 68);
            this.ckbLaunchOnSystemStartup.Name = "ckbLaunchOnSystemStartup";
            this.ckbLaunchOnSystemStartup.Size = new System.Drawing.Size(170, 19);
            this.ckbLaunchOnSystemStartup.TabIndex = 19;
            this.ckbLaunchOnSystemStartup.Text = "Launch at System Start";
            this.ckbLaunchOnSystemStartup.UseVisualStyleBackColor = true;
            // 
            // panelGeneralSetting
            // 
            this.panelGeneralSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.panelGeneralSetting.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.panelGeneralSetting.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGeneralSetting.Controls.Add(this.lblGeneralSettings);
            this.panelGeneralSetting.Curvature = 1;
            this.panelGeneralSetting.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.panelGeneralSetting.Location = new System.Drawing.Point(22, 103);
            this.panelGeneralSetting.Name = "panelGeneralSetting";
            this.panelGeneralSetting.Size = new System.Drawing.Size(724, 30);
            this.panelGeneralSetting.TabIndex = 1;
            // 
            // lblGeneralSettings
            // 
            this.lblGeneralSettings.AlternateFont = null;
            this.lblGeneralSettings.AutoSize = true;
            this.lblGeneralSettings.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblGeneralSettings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblGeneralSettings.Location = new System.Drawing.Point(13, 8);
            this.lblGeneralSettings.MainFont = null;
            this.lblGeneralSettings.Name = "lblGeneralSettings";
            this.lblGeneralSettings.Size = new System.Drawing.Size(101, 15);
            this.lblGeneralSettings.TabIndex = 0;
            this.lblGeneralSettings.Text = "GeneralSettings";
            // 
            // customPanel4
            // 
            this.customPanel4.BackColor = System.Drawing.Color.Empty;
            this.customPanel4.BackgroundImage = global::FenvoTo.Properties.Resources.setting_btn_bg;
            this.customPanel4.Controls.Add(this.cmdSaveGenSettings);
            this.customPanel4.Curvature = 1;
            this.customPanel4.CurveMode = FenvoTo.CornerCurveMode.None;
            this.customPanel4.Location = new System.Drawing.Point(-1, 344);
            this.customPanel4.Name = "customPanel4";
            this.customPanel4.Size = new System.Drawing.Size(777, 59);
            this.customPanel4.TabIndex = 6;
            // 
            // cmdSaveGenSettings
            // 
            this.cmdSaveGenSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSaveGenSettings.AutoSize = true;
            this.cmdSaveGenSettings.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmdSaveGenSettings.Location = new System.Drawing.Point(628, 16);
            this.cmdSaveGenSettings.Name = "cmdSaveGenSettings";
            this.cmdSaveGenSettings.Size = new System.Drawing.Size(135, 30);
            this.cmdSaveGenSettings.TabIndex = 0;
            this.cmdSaveGenSettings.Text = "cbtnSettingsSave";
            this.cmdSaveGenSettings.UseVisualStyleBackColor = true;
            this.cmdSaveGenSettings.Click += new System.EventHandler(this.cmdSaveGenSettings_Click);
            // 
            // iCboLangs
            // 
            this.iCboLangs.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.iCboLangs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.iCboLangs.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.iCboLangs.ForeColor = System.Drawing.SystemColors.ControlText;
            this.iCboLangs.FormattingEnabled = true;
            this.iCboLangs.Location = new System.Drawing.Point(195, 231);
            this.iCboLangs.Name = "iCboLangs";
            this.iCboLangs.Size = new System.Drawing.Size(232, 22);
            this.iCboLangs.TabIndex = 5;
            // 
            // lblLangText
            // 
            this.lblLangText.AlternateFont = null;
            this.lblLangText.AutoSize = true;
            this.lblLangText.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblLangText.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLangText.Location = new System.Drawing.Point(51, 234);
            this.lblLangText.MainFont = null;
            this.lblLangText.Name = "lblLangText";
            this.lblLangText.Size = new System.Drawing.Size(100, 15);
            this.lblLangText.TabIndex = 1;
            this.lblLangText.Text = "Select Language";
            // 
            // panelLanguageSetting
            // 
            this.panelLanguageSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.panelLanguageSetting.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.panelLanguageSetting.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLanguageSetting.Controls.Add(this.lblLangSettings);
            this.panelLanguageSetting.Curvature = 1;
            this.panelLanguageSetting.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.panelLanguageSetting.Location = new System.Drawing.Point(22, 183);
            this.panelLanguageSetting.Name = "panelLanguageSetting";
            this.panelLanguageSetting.Size = new System.Drawing.Size(727, 30);
            this.panelLanguageSetting.TabIndex = 1;
            // 
            // lblLangSettings
            // 
            this.lblLangSettings.AlternateFont = null;
            this.lblLangSettings.AutoSize = true;
            this.lblLangSettings.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblLangSettings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLangSettings.Location = new System.Drawing.Point(13, 7);
            this.lblLangSettings.MainFont = null;
            this.lblLangSettings.Name = "lblLangSettings";
            this.lblLangSettings.Size = new System.Drawing.Size(113, 15);
            this.lblLangSettings.TabIndex = 0;
            this.lblLangSettings.Text = "LanguageSettings";
            // 
            // panelStatup
            // 
            this.panelStatup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.panelStatup.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.panelStatup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelStatup.Controls.Add(this.lblStartupSettings);
            this.panelStatup.Curvature = 1;
            this.panelStatup.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.panelStatup.Location = new System.Drawing.Point(22, 23);
            this.panelStatup.Name = "panelStatup";
            this.panelStatup.Size = new System.Drawing.Size(724, 30);
            this.panelStatup.TabIndex = 0;
            // 
            // lblStartupSettings
            // 
            this.lblStartupSettings.AlternateFont = null;
            this.lblStartupSettings.AutoSize = true;
            this.lblStartupSettings.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblStartupSettings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStartupSettings.Location = new System.Drawing.Point(13, 7);
            this.lblStartupSettings.MainFont = null;
            this.lblStartupSettings.Name = "lblStartupSettings";
            this.lblStartupSettings.Size = new System.Drawing.Size(49, 15);
            this.lblStartupSettings.TabIndex = 0;
            this.lblStartupSettings.Text = "Startup";
            // 
            // tabExclusion
            // 
            this.tabExclusion.BackColor = System.Drawing.Color.White;
            this.tabExclusion.Location = new System.Drawing.Point(4, 23);
            this.tabExclusion.Name = "tabExclusion";
            this.tabExclusion.Size = new System.Drawing.Size(768, 395);
            this.tabExclusion.TabIndex = 4;
            this.tabExclusion.Text = "tabExclusion";
            // 
            // tabSchedule
            // 
            this.tabSchedule.BackColor = System.Drawing.Color.White;
            this.tabSchedule.Controls.Add(this.lblSchStatus);
            this.tabSchedule.Controls.Add(this.chkSunday);
            this.tabSchedule.Controls.Add(this.panelSelectDateAndTime);
            this.tabSchedule.Controls.Add(this.chkSaturday);
            this.tabSchedule.Controls.Add(this.lblTime);
            this.tabSchedule.Controls.Add(this.chkFriday);
            this.tabSchedule.Controls.Add(this.rbNone);
            this.tabSchedule.Controls.Add(this.chkThrusday);
            this.tabSchedule.Controls.Add(this.dtDate);
            this.tabSchedule.Controls.Add(this.chkWednesday);
            this.tabSchedule.Controls.Add(this.lbldate);
            this.tabSchedule.Controls.Add(this.chkTuesday);
            this.tabSchedule.Controls.Add(this.panelScheduleType);
            this.tabSchedule.Controls.Add(this.chkMonday);
            this.tabSchedule.Controls.Add(this.dtTime);
            this.tabSchedule.Controls.Add(this.rbWeekly);
            this.tabSchedule.Controls.Add(this.rbDaily);
            this.tabSchedule.Controls.Add(this.rbRunOnce);
            this.tabSchedule.Controls.Add(this.panelSelectDays);
            this.tabSchedule.Controls.Add(this.customPanel5);
            this.tabSchedule.Location = new System.Drawing.Point(4, 23);
            this.tabSchedule.Name = "tabSchedule";
            this.tabSchedule.Size = new System.Drawing.Size(768, 395);
            this.tabSchedule.TabIndex = 2;
            this.tabSchedule.Text = "tabSchedule";
            // 
            // lblSchStatus
            // 
            this.lblSchStatus.AlternateFont = null;
            this.lblSchStatus.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblSchStatus.Location = new System.Drawing.Point(30, 301);
            this.lblSchStatus.MainFont = null;
            this.lblSchStatus.Name = "lblSchStatus";
            this.lblSchStatus.Size = new System.Drawing.Size(719, 37);
            this.lblSchStatus.TabIndex = 15;
            this.lblSchStatus.Text = "label1";
            // 
            // chkSunday
            // 
            this.chkSunday.AutoSize = true;
            this.chkSunday.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkSunday.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkSunday.Location = new System.Drawing.Point(436, 183);
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.Size = new System.Drawing.Size(67, 19);
            this.chkSunday.TabIndex = 6;
            this.chkSunday.Text = "Sunday";
            this.chkSunday.UseVisualStyleBackColor = true;
            // 
            // panelSelectDateAndTime
            // 
            this.panelSelectDateAndTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.panelSelectDateAndTime.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.panelSelectDateAndTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSelectDateAndTime.Controls.Add(this.lblSelectDateAndTimeText);
            this.panelSelectDateAndTime.Curvature = 1;
            this.panelSelectDateAndTime.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.panelSelectDateAndTime.Location = new System.Drawing.Point(22, 217);
            this.panelSelectDateAndTime.Name = "panelSelectDateAndTime";
            this.panelSelectDateAndTime.Size = new System.Drawing.Size(727, 30);
            this.panelSelectDateAndTime.TabIndex = 14;
            // 
            // lblSelectDateAndTimeText
            // 
            this.lblSelectDateAndTimeText.AlternateFont = null;
            this.lblSelectDateAndTimeText.AutoSize = true;
            this.lblSelectDateAndTimeText.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblSelectDateAndTimeText.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSelectDateAndTimeText.Location = new System.Drawing.Point(13, 7);
            this.lblSelectDateAndTimeText.MainFont = null;
            this.lblSelectDateAndTimeText.Name = "lblSelectDateAndTimeText";
            this.lblSelectDateAndTimeText.Size = new System.Drawing.Size(166, 15);
            this.lblSelectDateAndTimeText.TabIndex = 0;
            this.lblSelectDateAndTimeText.Text = "lblSelectDateAndTimeText";
            // 
            // chkSaturday
            // 
            this.chkSaturday.AutoSize = true;
            this.chkSaturday.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkSaturday.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkSaturday.Location = new System.Drawing.Point(255, 182);
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.Size = new System.Drawing.Size(74, 19);
            this.chkSaturday.TabIndex = 5;
            this.chkSaturday.Text = "Saturday";
            this.chkSaturday.UseVisualStyleBackColor = true;
            // 
            // lblTime
            // 
            this.lblTime.AlternateFont = null;
            this.lblTime.AutoSize = true;
            this.lblTime.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTime.Location = new System.Drawing.Point(433, 266);
            this.lblTime.MainFont = null;
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(72, 15);
            this.lblTime.TabIndex = 10;
            this.lblTime.Text = "Start Time:";
            // 
            // chkFriday
            // 
            this.chkFriday.AutoSize = true;
            this.chkFriday.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkFriday.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkFriday.Location = new System.Drawing.Point(52, 183);
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.Size = new System.Drawing.Size(59, 19);
            this.chkFriday.TabIndex = 4;
            this.chkFriday.Text = "Friday";
            this.chkFriday.UseVisualStyleBackColor = true;
            // 
            // rbNone
            // 
            this.rbNone.AutoSize = true;
            this.rbNone.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbNone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbNone.Location = new System.Drawing.Point(624, 68);
            this.rbNone.Name = "rbNone";
            this.rbNone.Size = new System.Drawing.Size(55, 19);
            this.rbNone.TabIndex = 4;
            this.rbNone.Text = "None";
            this.rbNone.UseVisualStyleBackColor = true;
            this.rbNone.CheckedChanged += new System.EventHandler(this.rbNone_CheckedChanged);
            // 
            // chkThrusday
            // 
            this.chkThrusday.AutoSize = true;
            this.chkThrusday.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkThrusday.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkThrusday.Location = new System.Drawing.Point(624, 151);
            this.chkThrusday.Name = "chkThrusday";
            this.chkThrusday.Size = new System.Drawing.Size(77, 19);
            this.chkThrusday.TabIndex = 3;
            this.chkThrusday.Text = "Thrusday";
            this.chkThrusday.UseVisualStyleBackColor = true;
            // 
            // dtDate
            // 
            this.dtDate.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtDate.Location = new System.Drawing.Point(175, 266);
            this.dtDate.Name = "dtDate";
            this.dtDate.Size = new System.Drawing.Size(153, 21);
            this.dtDate.TabIndex = 8;
            // 
            // chkWednesday
            // 
            this.chkWednesday.AutoSize = true;
            this.chkWednesday.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkWednesday.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkWednesday.Location = new System.Drawing.Point(436, 151);
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.Size = new System.Drawing.Size(91, 19);
            this.chkWednesday.TabIndex = 2;
            this.chkWednesday.Text = "Wednesday";
            this.chkWednesday.UseVisualStyleBackColor = true;
            // 
            // lbldate
            // 
            this.lbldate.AlternateFont = null;
            this.lbldate.AutoSize = true;
            this.lbldate.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbldate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbldate.Location = new System.Drawing.Point(52, 266);
            this.lbldate.MainFont = null;
            this.lbldate.Name = "lbldate";
            this.lbldate.Size = new System.Drawing.Size(70, 15);
            this.lbldate.TabIndex = 7;
            this.lbldate.Text = "Start Date:";
            // 
            // chkTuesday
            // 
            this.chkTuesday.AutoSize = true;
            this.chkTuesday.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkTuesday.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkTuesday.Location = new System.Drawing.Point(255, 151);
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Size = new System.Drawing.Size(73, 19);
            this.chkTuesday.TabIndex = 1;
            this.chkTuesday.Text = "Tuesday";
            this.chkTuesday.UseVisualStyleBackColor = true;
            // 
            // panelScheduleType
            // 
            this.panelScheduleType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.panelScheduleType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.panelScheduleType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelScheduleType.Controls.Add(this.lblScheduleType);
            this.panelScheduleType.Curvature = 1;
            this.panelScheduleType.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.panelScheduleType.Location = new System.Drawing.Point(22, 23);
            this.panelScheduleType.Name = "panelScheduleType";
            this.panelScheduleType.Size = new System.Drawing.Size(727, 30);
            this.panelScheduleType.TabIndex = 13;
            // 
            // lblScheduleType
            // 
            this.lblScheduleType.AlternateFont = null;
            this.lblScheduleType.AutoSize = true;
            this.lblScheduleType.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblScheduleType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblScheduleType.Location = new System.Drawing.Point(13, 7);
            this.lblScheduleType.MainFont = null;
            this.lblScheduleType.Name = "lblScheduleType";
            this.lblScheduleType.Size = new System.Drawing.Size(89, 15);
            this.lblScheduleType.TabIndex = 0;
            this.lblScheduleType.Text = "lblScheduleType";
            // 
            // chkMonday
            // 
            this.chkMonday.AutoSize = true;
            this.chkMonday.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkMonday.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkMonday.Location = new System.Drawing.Point(52, 151);
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Size = new System.Drawing.Size(68, 19);
            this.chkMonday.TabIndex = 0;
            this.chkMonday.Text = "Monday";
            this.chkMonday.UseVisualStyleBackColor = true;
            // 
            // dtTime
            // 
            this.dtTime.CustomFormat = "hh:mm";
            this.dtTime.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtTime.Location = new System.Drawing.Point(564, 266);
            this.dtTime.Name = "dtTime";
            this.dtTime.ShowUpDown = true;
            this.dtTime.Size = new System.Drawing.Size(153, 21);
            this.dtTime.TabIndex = 9;
            // 
            // rbWeekly
            // 
            this.rbWeekly.AutoSize = true;
            this.rbWeekly.Checked = true;
            this.rbWeekly.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbWeekly.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbWeekly.Location = new System.Drawing.Point(436, 68);
            this.rbWeekly.Name = "rbWeekly";
            this.rbWeekly.Size = new System.Drawing.Size(64, 19);
            this.rbWeekly.TabIndex = 3;
            this.rbWeekly.TabStop = true;
            this.rbWeekly.Text = "Weekly";
            this.rbWeekly.UseVisualStyleBackColor = true;
            this.rbWeekly.CheckedChanged += new System.EventHandler(this.rbWeekly_CheckedChanged);
            // 
            // rbDaily
            // 
            this.rbDaily.AutoSize = true;
            this.rbDaily.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbDaily.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbDaily.Location = new System.Drawing.Point(255, 68);
            this.rbDaily.Name = "rbDaily";
            this.rbDaily.Size = new System.Drawing.Size(52, 19);
            this.rbDaily.TabIndex = 2;
            this.rbDaily.Text = "Daily";
            this.rbDaily.UseVisualStyleBackColor = true;
            this.rbDaily.CheckedChanged += new System.EventHandler(this.rbDaily_CheckedChanged);
            // 
            // rbRunOnce
            // 
            this.rbRunOnce.AutoSize = true;
            this.rbRunOnce.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbRunOnce.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbRunOnce.Location = new System.Drawing.Point(52, 68);
            this.rbRunOnce.Name = "rbRunOnce";
            this.rbRunOnce.Size = new System.Drawing.Size(80, 19);
            this.rbRunOnce.TabIndex = 1;
            this.rbRunOnce.Text = "Run once";
            this.rbRunOnce.UseVisualStyleBackColor = true;
            this.rbRunOnce.CheckedChanged += new System.EventHandler(this.rbRunOnce_CheckedChanged);
            // 
            // panelSelectDays
            // 
            this.panelSelectDays.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.panelSelectDays.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.panelSelectDays.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSelectDays.Controls.Add(this.lblSelectDays);
            this.panelSelectDays.Curvature = 1;
            this.panelSelectDays.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.panelSelectDays.Location = new System.Drawing.Point(22, 103);
            this.panelSelectDays.Name = "panelSelectDays";
            this.panelSelectDays.Size = new System.Drawing.Size(727, 30);
            this.panelSelectDays.TabIndex = 12;
            // 
            // lblSelectDays
            // 
            this.lblSelectDays.AlternateFont = null;
            this.lblSelectDays.AutoSize = true;
            this.lblSelectDays.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblSelectDays.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSelectDays.Location = new System.Drawing.Point(13, 7);
            this.lblSelectDays.MainFont = null;
            this.lblSelectDays.Name = "lblSelectDays";
            this.lblSelectDays.Size = new System.Drawing.Size(74, 15);
            this.lblSelectDays.TabIndex = 0;
            this.lblSelectDays.Text = "Select Days";
            // 
            // customPanel5
            // 
            this.customPanel5.BackColor = System.Drawing.Color.Empty;
            this.customPanel5.BackgroundImage = global::FenvoTo.Properties.Resources.setting_btn_bg;
            this.customPanel5.Controls.Add(this.btnSaveSchedule);
            this.customPanel5.Curvature = 1;
            this.customPanel5.CurveMode = FenvoTo.CornerCurveMode.None;
            this.customPanel5.Location = new System.Drawing.Point(-1, 344);
            this.customPanel5.Name = "customPanel5";
            this.customPanel5.Size = new System.Drawing.Size(777, 59);
            this.customPanel5.TabIndex = 6;
            // 
            // btnSaveSchedule
            // 
            this.btnSaveSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveSchedule.AutoSize = true;
            this.btnSaveSchedule.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnSaveSchedule.Location = new System.Drawing.Point(629, 16);
            this.btnSaveSchedule.Name = "btnSaveSchedule";
            this.btnSaveSchedule.Size = new System.Drawing.Size(135, 30);
            this.btnSaveSchedule.TabIndex = 0;
            this.btnSaveSchedule.Text = "btnSaveSchedule";
            this.btnSaveSchedule.UseVisualStyleBackColor = true;
            this.btnSaveSchedule.Click += new System.EventHandler(this.btnSaveSchedule_Click);
            // 
            // tabLogs
            // 
            this.tabLogs.BackColor = System.Drawing.Color.White;
            this.tabLogs.Location = new System.Drawing.Point(4, 23);
            this.tabLogs.Name = "tabLogs";
            this.tabLogs.Size = new System.Drawing.Size(768, 395);
            this.tabLogs.TabIndex = 3;
            this.tabLogs.Text = "tabLogs";
            // 
            // usSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cTabSettings);
            this.Controls.Add(this.webSettings);
            this.Name = "usSetting";
            this.Size = new System.Drawing.Size(773, 478);
            this.Load += new System.EventHandler(this.usSetting_Load);
            this.cTabSettings.ResumeLayout(false);
            this.tabScanSettings.ResumeLayout(false);
            this.customPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSTU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.customPanel1.ResumeLayout(false);
            this.customPanel1.PerformLayout();
            this.tabGenSettings.ResumeLayout(false);
            this.tabGenSettings.PerformLayout();
            this.panelGeneralSetting.ResumeLayout(false);
            this.panelGeneralSetting.PerformLayout();
            this.customPanel4.ResumeLayout(false);
            this.customPanel4.PerformLayout();
            this.panelLanguageSetting.ResumeLayout(false);
            this.panelLanguageSetting.PerformLayout();
            this.panelStatup.ResumeLayout(false);
            this.panelStatup.PerformLayout();
            this.tabSchedule.ResumeLayout(false);
            this.tabSchedule.PerformLayout();
            this.panelSelectDateAndTime.ResumeLayout(false);
            this.panelSelectDateAndTime.PerformLayout();
            this.panelScheduleType.ResumeLayout(false);
            this.panelScheduleType.PerformLayout();
            this.panelSelectDays.ResumeLayout(false);
            this.panelSelectDays.PerformLayout();
            this.customPanel5.ResumeLayout(false);
            this.customPanel5.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.CheckBox chkSunday;
        private System.Windows.Forms.CheckBox chkSaturday;
        private System.Windows.Forms.CheckBox chkFriday;
        private System.Windows.Forms.CheckBox chkThrusday;
        private System.Windows.Forms.CheckBox chkWednesday;
        private System.Windows.Forms.CheckBox chkTuesday;
        private System.Windows.Forms.CheckBox chkMonday;
        private System.Windows.Forms.RadioButton rbNone;
        private System.Windows.Forms.RadioButton rbWeekly;
        private System.Windows.Forms.RadioButton rbDaily;
        private System.Windows.Forms.RadioButton rbRunOnce;
        private System.Windows.Forms.Button btnSaveSchedule;
        /// <summary>
        /// Only its date part is used when saving a schedule.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtDate;
        /// <summary>
        /// Only its hour, minute and second are used when saving a schedule.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtTime;
        private FenvoTo.CustomPanel panelSelectDays;
        private System.Windows.Forms.cLabel lblSelectDays;
        private FenvoTo.CustomPanel customPanel5;
        private System.Windows.Forms.cLabel lblTime;
        private System.Windows.Forms.cLabel lbldate;
        /// <summary>
        /// Public so the host can read or change the selected tab. ChildTabSetting matches its
        /// SelectedTab by name.
        /// </summary>
        public System.Windows.Forms.cTabControl cTabSettings;
        private System.Windows.Forms.TabPage tabScanSettings;
        private FenvoTo.CustomPanel customPanel1;
        private System.Windows.Forms.Button cbtnSettingsSave;
        /// <summary>
        /// Public WebBrowser for the HTML header, docked to fill the control. cTabSettings is added
        /// first and sits above it from y 57 downward, so the browser's top strip stays visible.
        /// </summary>
        public System.Windows.Forms.WebBrowser webSettings;
        private System.Windows.Forms.TabPage tabGenSettings;
        private FenvoTo.CustomPanel panelStatup;
        private FenvoTo.CustomPanel panelLanguageSetting;
        private System.Windows.Forms.TabPage tabSchedule;
        private System.Windows.Forms.cLabel lblGeneralSettings;
        private FenvoTo.CustomPanel panelGeneralSetting;
        private System.Windows.Forms.cLabel lblLangText;
        /// <summary>
        /// Owner-drawn language list whose item keys are language ids.
        /// </summary>
        private System.Windows.Forms.ImagedComboBox iCboLangs;
        private FenvoTo.CustomPanel customPanel4;
        private System.Windows.Forms.Button cmdSaveGenSettings;
        private FenvoTo.CustomPanel customPanel2;
        private System.Windows.Forms.cLabel lblSelectDateAndTimeText;
        private FenvoTo.CustomPanel panelSelectDateAndTime;
        private System.Windows.Forms.cLabel lblScheduleType;
        private FenvoTo.CustomPanel panelScheduleType;
        private System.Windows.Forms.TabPage tabLogs;
        private System.Windows.Forms.cLabel lblSetGeneralSettingTextScan;
        private System.Windows.Forms.cLabel lblLangSettings;
        private System.Windows.Forms.CheckBox ckbExitOnClose;
        private System.Windows.Forms.CheckBox ckbLaunchOnSystemStartup;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.TabPage tabExclusion;
        private System.Windows.Forms.TriStateTreeView ctvSocialSecurities;
        private System.Windows.Forms.TriStateTreeView ctvPasswords;
        private System.Windows.Forms.TriStateTreeView ctvCreditCards;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pbSTU;
        private System.Windows.Forms.cLabel lblStartupSettings;
        private System.Windows.Forms.LinkLabel lnkBtnAdvancedSetting;
        private System.Windows.Forms.CheckBox ckbAutoScanonLaunch;
        /// <summary>
        /// Shows the caption from GetScheduleCaption, or the disabled status.
        /// </summary>
        private System.Windows.Forms.cLabel lblSchStatus;
        private System.Windows.Forms.CheckBox ckbPlaySound;
        private System.Windows.Forms.TriStateTreeView ctvTelephones;
    }
}
