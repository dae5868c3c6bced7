/*
 * Drives part of the result window's HTML view from the scanner's stored results. Telephone
 * findings for the source chosen in the left menu are turned into rows and pushed to the page
 * through script calls. Left-menu entries are shown or hidden by counting the user's scan settings
 * for the current inner tab, and password checkbox clicks are written back into the scanner's
 * result lists. oLeftMainScan and oInnerMainSubScan are shared state: Htmf_LeftScanTab sets the
 * first and then reruns the inner-tab selection so the page is rebuilt for the new source. Each
 * method catches and logs its own exceptions instead of passing them on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using GalriTo;
using GalriTo.Base;

namespace FenvoTo.PS
{
    public partial class frmResult : Form
    {
        /// <summary>
        /// Renders the telephone findings of the current left-menu source into the page. The page
        /// is cleared first, the header is set next, and then all rows are sent as one HTML string.
        /// Afterwards the row count is reported, even when it is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowTelephoneResult()
        {
            // Built with new Dictionary over the scanner's own dictionary, so the key set is a
            // snapshot, while the List values are the same list objects the scanner holds.
            Dictionary<cEnumsAll.eBaseSubScanType, List<object>> dictData = null;
            System.Text.StringBuilder oStringBuilder = new System.Text.StringBuilder();
            try
            {
                string sColName = StringLoader.GetString("name");
                int nCount = 0;
                int nRowNumber = 0;
                ShowHideLoading("Telephones", true);
                webResults.UIThread(() => webResults.Document.InvokeScript("ClearAll", new object[0]));
                cEnumsAll.eResultTableType oResultTableType = cEnumsAll.eResultTableType.Browser;
                // If oLeftMainScan matches none of these cases, dictData stays null. In that case
                // neither rows nor NoResult are sent to the page, and the count reported is 0.
                switch (oLeftMainScan)
                {
                    case cEnumsAll.eBaseScanType.IE:
                        dictData = new Dictionary<cEnumsAll.eBaseSubScanType, List<object>>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult);
                        break;
                    case cEnumsAll.eBaseScanType.Firefox:
                        dictData = new Dictionary<cEnumsAll.eBaseSubScanType, List<object>>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult);
                        break;
                    case cEnumsAll.eBaseScanType.Chrome:
                        StringLoader.GetString("name");
                        dictData = new Dictionary<cEnumsAll.eBaseSubScanType, List<object>>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult);
                        break;
                    case cEnumsAll.eBaseScanType.Files:
                        // Files is the one source that labels the column with the path text; Files
                        // and Outlook get their own table layouts, while the three browsers share
                        // the Browser layout with the name header.
                        sColName = StringLoader.GetString("path");
                        oResultTableType = cEnumsAll.eResultTableType.Files;
                        dictData = new Dictionary<cEnumsAll.eBaseSubScanType, List<object>>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult);
                        break;
                    case cEnumsAll.eBaseScanType.Outlook:
                        oResultTableType = cEnumsAll.eResultTableType.Outlook;
                        dictData = new Dictionary<cEnumsAll.eBaseSubScanType, List<object>>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult);
                        break;
                }
                webResults.UIThread(() => webResults.Document.InvokeScript("SetHeaderCount", new object[] { StringLoader.GetString("Type"), sColName }));

                if (dictData != null)
                {
                    // A missing Telephone key and an empty Telephone list both lead to NoResult.
                    if (dictData.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone) && dictData[cEnumsAll.eBaseSubScanType.Telephone].Count > 0)
                    {
                        // All is used only to visit each element: the lambda always returns true,
                        // so the loop never stops early. Cast throws if an element is not a
                        // cTelephone; the exception is logged and SetResultRowCount is skipped.
                        // Row numbers start at 0, so three phones get indices 0, 1 and 2, and
                        // nCount ends at 3.
                        dictData[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().All((row) =>
                         {
                             oStringBuilder.Append(HTML_WebScript.GetWebPageResult_Telephone(nRowNumber, row, oResultTableType));
                             nRowNumber = nRowNumber + 1;
                             nCount = nCount + 1;
                             return true;
                         });

                        // All rows go to the page in a single SetResult.
                        if (oStringBuilder.ToString().Length > 0)
                            webResults.UIThread(() => webResults.Document.InvokeScript("SetResult", new object[] { oStringBuilder.ToString() }));
                    }
                    else
                        NoResult("Telephones");
                }
                // Reached for every source, including the no-result and no-source cases, where it
                // reports 0.
                SetResultRowCount(nCount, "Telephones");
                MemoryManagement.FlushMemory();
            }
            catch (Exception ex)
            {
                // Any failure after ClearAll lands here, which can leave the page cleared with no
                // rows and no updated count.
                GlobalObjects.AppLogger.LogException("DispalyCertificateResult [Error]", ex);
            }
            finally
            {
                dictData = null;
                oStringBuilder = null;
            }
        }
        /// <summary>
        /// Switches the result view to another source. Calls made while bgLoadResult is busy are
        /// ignored, so clicks during a load are dropped. Menu visibility is refreshed on every
        /// accepted call. The source and the page change only when the call comes from a scan or
        /// names a tab other than the current one, so clicking the already open tab just refreshes
        /// the menu.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_LeftScanTab(int nLeftSelectedTab, bool bIsFromScan = false)
        {
            try
            {
                if (!bgLoadResult.IsBusy)
                {
                    LeftMenuEnableDisableAsPerSetting(nLeftSelectedTab);
                    if (bIsFromScan)
                    {
                        // The int is cast straight to eBaseScanType, so the page's tab numbers
                        // must equal the enum values.
                        oLeftMainScan = (cEnumsAll.eBaseScanType)nLeftSelectedTab;
                        // Re-selecting the current inner tab with true rebuilds its content for
                        // the newly set source.
                        Htmf_InnerTabSelected((int)oInnerMainSubScan, true);
                    }
                    else if (nLeftSelectedTab != (int)oLeftMainScan)
                    {
                        oLeftMainScan = (cEnumsAll.eBaseScanType)nLeftSelectedTab;
                        Htmf_InnerTabSelected((int)oInnerMainSubScan, true);
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("frmResult.Htmf_LeftScanTab()", ex);
            }
        }
        /// <summary>
        /// Decides which left-menu sources to show for the current inner tab. Each of the five
        /// counts is the number of settings entries that match the tab's main category and that
        /// source's sub category and are selected. A count above 0 makes the entry visible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LeftMenuEnableDisableAsPerSetting(int nLeftSelectedTab)
        {
            List<Scan_Type_Results> lsSelectedSetting = null;
            try
            {
                int nScanExplorer = 0;
                int nScanFirefox = 0;
                int nScanChrome = 0;
                int nScanFiles = 0;
                int nScanOutlook = 0;
                // use default setting when empty -> because at the time of control creation, we set the left-menu visible property on the basis of this setting..
                if (GlobalObjects.GENERAL_SETTINGS.LsScanSettings == null || GlobalObjects.GENERAL_SETTINGS.LsScanSettings.Count == 0)
                    lsSelectedSetting = new List<Scan_Type_Results>(Program.oMainfrmRef.MAINSCANNER.LsCatagory_Relations);
                else
                    lsSelectedSetting = GlobalObjects.GENERAL_SETTINGS.LsScanSettings;

                // For any inner tab not listed here all five counts stay 0 and every entry is
                // hidden.
                switch (oInnerMainSubScan)
                {
                    case cEnumsAll.eBaseSubScanType.Passwords:
                        // The menu ids map to the sources: FC1 Internet Explorer, FC2 Firefox, FC3
                        // Chrome, FC4 files and folders, FC5 Outlook.
                        nScanExplorer = lsSelectedSetting.Count(IsPasswordOfInternetExplorerSelected);
                        nScanFirefox = lsSelectedSetting.Count(IsPasswordOfFirefoxSelected);
                        nScanChrome = lsSelectedSetting.Count(IsPasswordOfGoogleChromeSelected);
                        nScanFiles = lsSelectedSetting.Count(IsPasswordOfFileFolderSelected);
                        nScanOutlook = lsSelectedSetting.Count(IsPasswordOfOutlookSelected);
                        break;
                    case cEnumsAll.eBaseSubScanType.CreditCard:
                        nScanExplorer = lsSelectedSetting.Count(IsCreditCardOfInternetExplorerSelected);
                        nScanFirefox = lsSelectedSetting.Count(IsCreditCardOfFirefoxSelected);
                        nScanChrome = lsSelectedSetting.Count(IsCreditCardOfGoogleChromeSelected);
                        nScanFiles = lsSelectedSetting.Count(IsCreditCardOfFileFolderSelected);
                        nScanOutlook = lsSelectedSetting.Count(IsCreditCardOfOutlookSelected);
                        break;
                    case cEnumsAll.eBaseSubScanType.SocialSecurity:
                        // Example: with the Social Security tab open and one selected entry for
                        // Firefox, nScanFirefox is 1 and only FC2 is shown. An entry whose
                        // SelectedState is false is not counted, and duplicate entries only raise
                        // a count that is already above 0.
                        nScanExplorer = lsSelectedSetting.Count(p => p.MainCatagory == eBaseSections.SocialSecurity && p.SubCatagory == eSubTypes.InternetExplorer && p.SelectedState);
                        nScanFirefox = lsSelectedSetting.Count(p => p.MainCatagory == eBaseSections.SocialSecurity && p.SubCatagory == eSubTypes.Firefox && p.SelectedState);
                        nScanChrome = lsSelectedSetting.Count(p => p.MainCatagory == eBaseSections.SocialSecurity && p.SubCatagory == eSubTypes.GoogleChrome && p.SelectedState);
                        nScanFiles = lsSelectedSetting.Count(p => p.MainCatagory == eBaseSections.SocialSecurity && p.SubCatagory == eSubTypes.FileFolder && p.SelectedState);
                        nScanOutlook = lsSelectedSetting.Count(p => p.MainCatagory == eBaseSections.SocialSecurity && p.SubCatagory == eSubTypes.Outlook && p.SelectedState);
                        break;
                    case cEnumsAll.eBaseSubScanType.Telephone:
                        nScanExplorer = lsSelectedSetting.Count(p => p.MainCatagory == eBaseSections.Telephone && p.SubCatagory == eSubTypes.InternetExplorer && p.SelectedState);
                        nScanFirefox = lsSelectedSetting.Count(p => p.MainCatagory == eBaseSections.Telephone && p.SubCatagory == eSubTypes.Firefox && p.SelectedState);
                        nScanChrome = lsSelectedSetting.Count(p => p.MainCatagory == eBaseSections.Telephone && p.SubCatagory == eSubTypes.GoogleChrome && p.SelectedState);
                        nScanFiles = lsSelectedSetting.Count(p => p.MainCatagory == eBaseSections.Telephone && p.SubCatagory == eSubTypes.FileFolder && p.SelectedState);
                        nScanOutlook = lsSelectedSetting.Count(p => p.MainCatagory == eBaseSections.Telephone && p.SubCatagory == eSubTypes.Outlook && p.SelectedState);
                        break;
                }

                // The styles are set only once the document exists. Using visibility:hidden rather
                // than display:none hides an entry while keeping its space in the layout.
                webResults.UIThread(() =>
                {
                    if (webResults.Document != null)
                        webResults.UIThread(() =>
                        {
                            webResults.Document.GetElementById("FC1").Style = (nScanExplorer > 0) ? "visibility:visible" : "visibility:hidden";
                            webResults.Document.GetElementById("FC2").Style = (nScanFirefox > 0) ? "visibility:visible" : "visibility:hidden";
                            webResults.Document.GetElementById("FC3").Style = (nScanChrome > 0) ? "visibility:visible" : "visibility:hidden";
                            webResults.Document.GetElementById("FC4").Style = (nScanFiles > 0) ? "visibility:visible" : "visibility:hidden";
                            webResults.Document.GetElementById("FC5").Style = (nScanOutlook > 0) ? "visibility:visible" : "visibility:hidden";
                        });
                });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("frmResult.LeftMenuEnableDisableAsPerSetting()", ex);
            }
            finally
            {
                lsSelectedSetting = null;
            }
        }
        /// <summary>
        /// Leaves the results view and returns to the main window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_Finish()
        {
            try
            {
                // Switches back to the scan screen before the main window is shown.
                Program.oMainfrmRef.Htmf_ChangeScreens(1, 1, false, false);
                // If the screen change throws, ShowMainWindow is not reached and the exception is
                // only logged.
                Program.oMainfrmRef.ShowMainWindow();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("frmResult.Htmf_Finish()", ex);
            }
        }
        /// <summary>
        /// Handles a checkbox click from the page. obj is the element id, which also serves as the
        /// sGuid of the result. The new checked state is read from the element's myCustomStatus
        /// attribute instead of being passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_ClickPWDCheckbox(object obj)
        {
            try
            {
                string sGuid = Convert.ToString(obj);
                // Convert.ToBoolean accepts only the texts True and False, in any case; other text
                // throws, and the click is then only logged.
                bool bStatus = Convert.ToBoolean(webResults.Document.GetElementById(sGuid).GetAttribute("myCustomStatus"));
                switch (oLeftMainScan)
                {
                    case cEnumsAll.eBaseScanType.IE:
                        // Every password with this sGuid in the source's Passwords list gets the
                        // new state; if none match, nothing changes. The indexer throws when the
                        // source has no Passwords key, which also skips the totals update below.
                        Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>()
                            .Where(p => p.sGuid == sGuid).All(p => { p.bIsSelected = bStatus; return true; });
                        break;
                    case cEnumsAll.eBaseScanType.Firefox:
                        Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>()
                            .Where(p => p.sGuid == sGuid).All(p => { p.bIsSelected = bStatus; return true; });
                        break;
                    case cEnumsAll.eBaseScanType.Chrome:
                        Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>()
                            .Where(p => p.sGuid == sGuid).All(p => { p.bIsSelected = bStatus; return true; }); 
                        break;
                    case cEnumsAll.eBaseScanType.Files:
                        // With file traces included, the click goes through
                        // FileTracesSelecttionState as a one-item list with bIsAll false, and the
                        // Passwords list is left untouched.
                        if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeFileTraces)
                        {
                            List<string> sList = new List<string>();
                            sList.Add(sGuid);
                            FileTracesSelecttionState(sList, bStatus, bIsAll: false);
                        }
                        else
                        {
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>()
                               .Where(p => p.sGuid == sGuid).All(p => { p.bIsSelected = bStatus; return true; });
                        }
                        break;
                    case cEnumsAll.eBaseScanType.Outlook:
                        // Outlook follows the same split as Files, keyed on
                        // bIsIncludeOutlookTraces and OutlookTracesSelecttionState.
                        if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeOutlookTraces)
                        {
                            List<string> sList = new List<string>();
                            sList.Add(sGuid);
                            OutlookTracesSelecttionState(sList, bStatus, bIsAll: false);
                        }
                        else
                        {
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>()
                           .Where(p => p.sGuid == sGuid).All(p => { p.bIsSelected = bStatus; return true; });
                        }
                        break;
                }
                // Runs only after the model was updated without an exception, so the page totals
                // follow the stored bIsSelected values.
                SetToCheckBoxStatus();
                SetSelectedTraces();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("SetSelectCheckboxStatus [Error]", ex);
            }
        }
    }
}
