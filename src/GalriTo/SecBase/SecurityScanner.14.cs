using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using GalriTo.Base;
using GalriTo.Base.FileBase;
using GalriTo.Base.MSOutlook;
using GalriTo.Settings;
using FenvoTo.APMCore.Cleaner;

namespace GalriTo.SecBase
{
    /// <summary>
    /// Construction, the scan driver over the chosen folders and Outlook, the file-hit handlers
    /// and the per-item clear methods the cleaner's reports call.
    /// </summary>
    public partial class SecurityScanner
    {
        // Backing fields of the option and area properties (SecurityScanner.2.cs).
        private cEnumsAll.eBaseScanType ags;
        private bool agt, agu, agv, agw, agx, agy, agz, aha, ahb, ahc, ahd, ahe, ahf, ahg, ahh, ahi, ahj, ahk, ahl, ahm, ahn;

        private bool bPauseScan;

        /// <summary>
        /// While set, the scan waits before its next file or mail.
        /// </summary>
        public bool PauseScan
        {
            get { return bPauseScan; }
            set { bPauseScan = value; }
        }

        private static readonly string[] arrScanExtensions = { ".txt", ".csv", ".doc", ".docx", ".rtf", ".pdf", ".xls", ".xlsx" };

        public SecurityScanner()
        {
            dicInternetExplorerResult = new Dictionary<cEnumsAll.eBaseSubScanType, List<object>>();
            dicGoogleChromeResult = new Dictionary<cEnumsAll.eBaseSubScanType, List<object>>();
            dicFirefoxResult = new Dictionary<cEnumsAll.eBaseSubScanType, List<object>>();
            dicFileFolderResult = new Dictionary<cEnumsAll.eBaseSubScanType, List<object>>();
            dicOutlookResult = new Dictionary<cEnumsAll.eBaseSubScanType, List<object>>();
            dicFolderPathToScan = new Dictionary<string, string>();
            lstExclutionList = new List<cExclusionItem>();
            lstOSDireictoryForExclusion = new List<string>();

            _oProcessAsyncBackgroundWorker = new BackgroundWorker();
            _oProcessAsyncBackgroundWorker.WorkerSupportsCancellation = true;
            _oProcessAsyncBackgroundWorker.DoWork += ScanSystem_DoWork;
            _oProcessAsyncBackgroundWorker.RunWorkerCompleted += oProcessAsyncBackgroundWorker_RunWorkerCompleted;

            oCleaner = new cCleaner();
            oCleaner.CleanStarted += oCleaner_CleanStarted;
            oCleaner.CleanSection += oCleaner_CleanSection;
            oCleaner.CleanSectionItem += oCleaner_CleanSectionItem;
            oCleaner.CleanSectionCompleted += oCleaner_CleanSectionCompleted;

            oScanFileFolder = new cScanFileFolder();
            oScanFileFolder.PasswordFound += oScanFileFolder_PasswordFound;
            oScanFileFolder.CreditCardFound += oScanFileFolder_CreditCardFound;
            oScanFileFolder.SocialSecurityFound += oScanFileFolder_SocialSecurityFound;
            oScanFileFolder.TelephoneFound += oScanFileFolder_TelephoneFound;

            oScanOutlook = new cScanOutlook();
            oScanOutlook.PasswordFound += oScanOutlook_PasswordFound;
            oScanOutlook.CreditCardFound += oScanOutlook_CreditCardFound;
            oScanOutlook.SocialSecurityFound += oScanOutlook_SocialSecurityFound;
            oScanOutlook.TelephoneFound += oScanOutlook_TelephoneFound;

            // The saved folders and exclusions; with no saved folder the user profile is scanned,
            // as the settings pages do.
            lstExclutionList = GlobalObjects.oExclusion.GetExclusionList();
            GlobalObjects.SERIALIZE_DATA.DeserializeData(ref dicFolderPathToScan, GlobalObjects.GetFolderPathToScan());
            if (dicFolderPathToScan.Count == 0)
                dicFolderPathToScan.Add(Guid.NewGuid().ToString(), GlobalObjects.GetUserProfilePath());
        }

        #region Scan driver

        /// <summary>
        /// Runs on the scan worker: gathers the files under the chosen folders and the Outlook
        /// mails, then scans the files and the mails. Cancelling the worker ends it at the next
        /// file or mail.
        /// </summary>
        private void ScanSystem_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                nPwCount = nCreditCardCount = nSocialSecurityCount = nTelephoneCount = 0;
                lstExclutionList = GlobalObjects.oExclusion.GetExclusionList();
                GetAllOSDirectoryForExclusion();

                bool bScanFiles = bIsScanFileFolderPw || bIsScanFileFolderCreditCard || bIsScanFileFolderSocialSecurity || bIsScanFileFolderTelephone;
                bool bScanOutlook = bIsScanOutlookPw || bIsScanOutlookCreditCard || bIsScanOutlookSocialSecurity || bIsScanOutlookTelephone;

                oScanFileFolder.lstFiles.Clear();
                if (bScanFiles)
                {
                    foreach (string sFolder in dicFolderPathToScan.Values.ToList())
                        AddFilesToScan(sFolder);
                }
                oScanOutlook.lstOtlookMails.Clear();
                oScanOutlook.bIsScanStop = false;
                if (bScanOutlook && !_oProcessAsyncBackgroundWorker.CancellationPending)
                    oScanOutlook.GetAllOutlookMailToScan();

                if (scanInitiatedHandler != null)
                    scanInitiatedHandler(oScanFileFolder.lstFiles.Count + oScanOutlook.lstOtlookMails.Count);

                if (bScanFiles && !_oProcessAsyncBackgroundWorker.CancellationPending)
                    ScanFileFolder();

                if (!_oProcessAsyncBackgroundWorker.CancellationPending)
                    ScanOutlook();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("SecurityScanner-ScanSystem_DoWork", ex);
            }
            finally
            {
                if (scanCompletedHandler != null)
                    scanCompletedHandler();
            }
        }

        /// <summary>
        /// Adds the files of one folder tree that the file scanner reads, leaving out the system
        /// folders, excluded folders and files, and hidden files unless bScanHiddenFle is set.
        /// </summary>
        private void AddFilesToScan(string sRootFolder)
        {
            Stack<string> stkFolders = new Stack<string>();
            stkFolders.Push(sRootFolder);
            while (stkFolders.Count > 0 && !_oProcessAsyncBackgroundWorker.CancellationPending)
            {
                string sFolder = stkFolders.Pop();
                if (!Directory.Exists(sFolder) || IsExcludedPath(sFolder, cEnumsAll.eBaseSubScanType.eFolder)
                    || lstOSDireictoryForExclusion.Exists(X => sFolder.StartsWith(X, StringComparison.OrdinalIgnoreCase)))
                    continue;
                try
                {
                    foreach (string sFile in Directory.GetFiles(sFolder))
                    {
                        if (arrScanExtensions.Contains(Path.GetExtension(sFile).ToLower()) && !IsExcludedPath(sFile, cEnumsAll.eBaseSubScanType.eFiles)
                            && (bScanHiddenFle || (File.GetAttributes(sFile) & FileAttributes.Hidden) == 0))
                            oScanFileFolder.lstFiles.Add(sFile);
                    }
                    foreach (string sSubFolder in Directory.GetDirectories(sFolder))
                    {
                        if (bScanHiddenFle || (File.GetAttributes(sSubFolder) & FileAttributes.Hidden) == 0)
                            stkFolders.Push(sSubFolder);
                    }
                }
                catch (Exception ex)
                {
                    // A folder that cannot be read is skipped; the walk goes on.
                    GlobalObjects.AppLogger.LogException("SecurityScanner-AddFilesToScan", ex);
                }
            }
        }

        private bool IsExcludedPath(string sPath, cEnumsAll.eBaseSubScanType oType)
        {
            return lstExclutionList.Exists(X => X.oExclusionType == oType && string.Equals(X.sTypeValue.TrimEnd('\\', '/'), sPath.TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase));
        }

        private void ScanFileFolder()
        {
            try
            {
                if (scanSectionChangedHandler != null)
                    scanSectionChangedHandler(cEnumsAll.eBaseScanType.FileFolder);

                // Passwords are searched for by the passwords the browsers hold; with none the
                // password search is off for this scan.
                List<string> lstPassword = new List<string>();
                foreach (Dictionary<cEnumsAll.eBaseSubScanType, List<object>> dicResult in new[] { dicInternetExplorerResult, dicGoogleChromeResult, dicFirefoxResult })
                {
                    if (dicResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                        lstPassword.AddRange(dicResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Select(X => X.sPw));
                }
                oScanFileFolder.CreatePasswordRegex(lstPassword);
                oScanFileFolder.SetScanArea(bIsScanFileFolderPw && lstPassword.Count > 0, bIsScanFileFolderCreditCard, bIsScanFileFolderSocialSecurity, bIsScanFileFolderTelephone);

                foreach (string sFile in oScanFileFolder.lstFiles)
                {
                    WaitWhileScanPaused();
                    if (_oProcessAsyncBackgroundWorker.CancellationPending)
                        break;
                    if (scanProgressHandler != null)
                        scanProgressHandler(sFile, cEnumsAll.eBaseScanType.FileFolder, cEnumsAll.eBaseSubScanType.None);
                    oScanFileFolder.ScanFiles(sFile);
                }
                oScanFileFolder.bIsScannRunning = false;
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("SecurityScanner-ScanFileFolder", ex);
            }
            finally
            {
                if (scanSectionCompleteHandler != null)
                    scanSectionCompleteHandler(cEnumsAll.eBaseScanType.FileFolder);
            }
        }

        private void WaitWhileScanPaused()
        {
            while (bPauseScan && !_oProcessAsyncBackgroundWorker.CancellationPending)
                Thread.Sleep(200);
        }

        /// <summary>
        /// The system folders (Windows, its system folders and the program folders) the file walk
        /// leaves out.
        /// </summary>
        private void GetAllOSDirectoryForExclusion()
        {
            lstOSDireictoryForExclusion = new[]
            {
                Environment.SpecialFolder.Windows, Environment.SpecialFolder.System, Environment.SpecialFolder.SystemX86,
                Environment.SpecialFolder.ProgramFiles, Environment.SpecialFolder.ProgramFilesX86, Environment.SpecialFolder.CommonProgramFiles
            }.Select(X => Environment.GetFolderPath(X)).Where(X => !string.IsNullOrEmpty(X)).Distinct().ToList();
        }

        /// <summary>
        /// Nothing here limits what a scan may add, so the current setting is kept.
        /// </summary>
        private bool AllowItemsToBeAddedInScan()
        {
            return GlobalObjects.IsAllowItemsToBeAddedInScan;
        }

        #endregion Scan driver

        #region File hits

        private void oScanFileFolder_PasswordFound(cPassword oPassword)
        {
            if (!lstExclutionList.Exists(X => X.oExclusionType == cEnumsAll.eBaseSubScanType.Passwords && X.sTypeValue == oPassword.sPw))
            {
                cPassword oFound = FileFolderItems<cPassword>(cEnumsAll.eBaseSubScanType.Passwords).FirstOrDefault(X => X.sFileOrSite == oPassword.sFileOrSite && X.sPw == oPassword.sPw);
                if (oFound != null)
                    oFound.nOccurrence += 1;
                else
                    AddFileFolderItem(cEnumsAll.eBaseSubScanType.Passwords, oPassword, ref nPwCount);
            }
        }

        private void oScanFileFolder_CreditCardFound(cCreditCard oCreditCard)
        {
            if (!lstExclutionList.Exists(X => X.oExclusionType == cEnumsAll.eBaseSubScanType.CreditCard && X.sTypeValue.Replace("-", "").Replace(" ", "").Trim() == oCreditCard.sCreditCardNumber.Replace("-", "").Replace(" ", "").Trim()))
            {
                cCreditCard oFound = FileFolderItems<cCreditCard>(cEnumsAll.eBaseSubScanType.CreditCard).FirstOrDefault(X => X.sFileOrSite == oCreditCard.sFileOrSite && X.sCreditCardNumber == oCreditCard.sCreditCardNumber);
                if (oFound != null)
                    oFound.nOccurrence += 1;
                else
                    AddFileFolderItem(cEnumsAll.eBaseSubScanType.CreditCard, oCreditCard, ref nCreditCardCount);
            }
        }

        private void oScanFileFolder_SocialSecurityFound(cSocialSecurity oSocialSecurity)
        {
            if (!lstExclutionList.Exists(new SocialSecurityMatch { oSocialSecurity = oSocialSecurity }.IsExcluded))
            {
                cSocialSecurity oFound = FileFolderItems<cSocialSecurity>(cEnumsAll.eBaseSubScanType.SocialSecurity).FirstOrDefault(X => X.sFileOrSite == oSocialSecurity.sFileOrSite && X.sSocialSecurityNumber == oSocialSecurity.sSocialSecurityNumber);
                if (oFound != null)
                    oFound.nOccurrence += 1;
                else
                    AddFileFolderItem(cEnumsAll.eBaseSubScanType.SocialSecurity, oSocialSecurity, ref nSocialSecurityCount);
            }
        }

        private void oScanFileFolder_TelephoneFound(cTelephone oTelephone)
        {
            if (!lstExclutionList.Exists(new TelephoneMatch { oTelephone = oTelephone }.IsExcluded))
            {
                cTelephone oFound = FileFolderItems<cTelephone>(cEnumsAll.eBaseSubScanType.Telephone).FirstOrDefault(X => X.sFileOrSite == oTelephone.sFileOrSite && X.sTelephoneNumber == oTelephone.sTelephoneNumber);
                if (oFound != null)
                    oFound.nOccurrence += 1;
                else
                    AddFileFolderItem(cEnumsAll.eBaseSubScanType.Telephone, oTelephone, ref nTelephoneCount);
            }
        }

        private IEnumerable<T> FileFolderItems<T>(cEnumsAll.eBaseSubScanType oBaseSubScanType)
        {
            return dicFileFolderResult.ContainsKey(oBaseSubScanType) ? dicFileFolderResult[oBaseSubScanType].Cast<T>() : Enumerable.Empty<T>();
        }

        /// <summary>
        /// Stores a new file hit, counts it and reports it, unless adding is disallowed or the
        /// scan is being cancelled.
        /// </summary>
        private void AddFileFolderItem(cEnumsAll.eBaseSubScanType oBaseSubScanType, object oItem, ref int nCount)
        {
            try
            {
                if (!GlobalObjects.IsAllowItemsToBeAddedInScan || _oProcessAsyncBackgroundWorker.CancellationPending)
                    return;
                if (!dicFileFolderResult.ContainsKey(oBaseSubScanType))
                    dicFileFolderResult.Add(oBaseSubScanType, new List<object>());
                dicFileFolderResult[oBaseSubScanType].Add(oItem);
                ++nCount;
                if (itemsFoundHandler != null)
                    itemsFoundHandler(cEnumsAll.eBaseScanType.FileFolder, oBaseSubScanType, oItem);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("SecurityScanner-AddFileFolderItem", ex);
            }
        }

        #endregion File hits

        #region Clear items

        // The cleaner reports each item it removed (browsers) or secured in a zip (files, mails);
        // the item is marked so, and GetCleanState counts it and leaves it out of the saved results.
        private void ClearInternetExplorerPasswordItem(cPassword oItem) { oItem.bIsCleaned = true; }
        private void ClearFirefoxPasswordItem(cPassword oItem) { oItem.bIsCleaned = true; }
        private void ClearGoolgePasswordItem(cPassword oItem) { oItem.bIsCleaned = true; }
        private void ClearGoolgeCreditCardItem(cCreditCard oItem) { oItem.bIsCleaned = true; }
        private void ClearGoolgeTelephone(cTelephone oItem) { oItem.bIsCleaned = true; }
        private void ClearFileFolderPasswordItem(cPassword oItem) { oItem.bIsCleaned = oItem.bIsSecured = true; }
        private void ClearFileFolderCreditCardItem(cCreditCard oItem) { oItem.bIsCleaned = oItem.bIsSecured = true; }
        private void ClearFileFolderSocialSecurityItem(cSocialSecurity oItem) { oItem.bIsCleaned = oItem.bIsSecured = true; }
        private void ClearFileFolderTelephone(cTelephone oItem) { oItem.bIsCleaned = oItem.bIsSecured = true; }
        private void ClearOutlookPasswordItem(cPassword oItem) { oItem.bIsCleaned = oItem.bIsSecured = true; }
        private void ClearOutlookCreditCardItem(cCreditCard oItem) { oItem.bIsCleaned = oItem.bIsSecured = true; }
        private void ClearOutlookSocialSecurityItem(cSocialSecurity oItem) { oItem.bIsCleaned = oItem.bIsSecured = true; }
        private void ClearOutlookTelephone(cTelephone oItem) { oItem.bIsCleaned = oItem.bIsSecured = true; }

        #endregion Clear items

        private sealed partial class SocialSecurityMatch
        {
            public cSocialSecurity oSocialSecurity;
        }
    }
}
