using FenvoTo.APMCore.Cleaner;
using GalriTo.Base;
using GalriTo.Helper;
using GalriTo.Settings;
using ICSharpCode.SharpZipLib.BZip2;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel.Web;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace GalriTo.SecBase
{
    public partial class SecurityScanner
    {
        #region Clean Event Methods
        /// <summary>
        /// cleaner on clean section item event.
        /// </summary>
        /// <param name="oBaseScanType"></param>
        /// <param name="oBaseSubScanType"></param>
        /// <param name="sGuid"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void oCleaner_CleanSectionItem(cEnumsAll.eBaseScanType oBaseScanType, cEnumsAll.eBaseSubScanType oBaseSubScanType, string sGuid)
        {
            // Each cleaned item is matched back to the in-memory scan results by its sGuid, so
            // that the remaining results saved later leave it out. Any exception is logged and
            // swallowed. If a clear call throws, the lists after it in the same case are not
            // visited for this event.
            try
            {
                // Only the Chrome case looks at oBaseSubScanType. Internet Explorer and Firefox
                // only ever search their Passwords list. File/folder and Outlook search all four
                // of their lists for the guid.
                switch (oBaseScanType)
                {
                    case cEnumsAll.eBaseScanType.InternetExplorer:
                        // A missing sub-type key means that category produced no results, so there
                        // is nothing to match.
                        if (dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                        {
                            ((from omPassword in dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Where(omPassword => omPassword.sGuid == sGuid)
                              select omPassword)).All(omPassword =>
                                {
                                    // All() is used only to force the query to run. The lambda
                                    // always returns true, so every item with a matching guid is
                                    // cleared, duplicates included.
                                    ClearInternetExplorerPasswordItem(omPassword);
                                    return true;
                                });
                        }
                        else { }
                        break;
                    case cEnumsAll.eBaseScanType.Firefox:
                        if (dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                        {
                            ((from omPassword in dicFirefoxResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Where(omPassword => omPassword.sGuid == sGuid)
                              select omPassword)).All(omPassword =>
                              {
                                  ClearFirefoxPasswordItem(omPassword);
                                  return true;
                              });
                        }
                        else { }
                        break;
                    case cEnumsAll.eBaseScanType.GoogleChrome:
                        // Chrome holds three result lists. The sub-type picks the one to search,
                        // and any other sub-type is ignored.
                        switch (oBaseSubScanType)
                        {
                            case cEnumsAll.eBaseSubScanType.Passwords:
                                if (dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                                {
                                    ((from omPassword in dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Where(omPassword => omPassword.sGuid == sGuid)
                                      select omPassword)).All(omPassword =>
                                      {
                                          ClearGoolgePasswordItem(omPassword);
                                          return true;
                                      });
                                }
                                else { }
                                break;
                            case cEnumsAll.eBaseSubScanType.CreditCard:
                                if (dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                                {
                                    ((from omCreditCard in dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Where(omCreditCard => omCreditCard.sGuid == sGuid)
                                      select omCreditCard)).All(omCreditCard =>
                                      {
                                          ClearGoolgeCreditCardItem(omCreditCard);
                                          return true;
                                      });
                                }
                                else { }
                                break;
                            case cEnumsAll.eBaseSubScanType.Telephone:
                                if (dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                                {
                                    ((from omTelephone in dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Where(omTelephone => omTelephone.sGuid == sGuid)
                                      select omTelephone)).All(omTelephone =>
                                      {
                                          ClearGoolgeTelephone(omTelephone);
                                          return true;
                                      });
                                }
                                else { }
                                break;
                            default:
                                break;
                        }
                        break;
                    case cEnumsAll.eBaseScanType.FileFolder:
                        // The four checks are independent ifs rather than a switch on the
                        // sub-type. A guid that appears in more than one list is cleared from each
                        // of them.
                        if (dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                        {
                            ((from omPassword in dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Where(omPassword => omPassword.sGuid == sGuid)
                              select omPassword)).All(omPassword =>
                              {
                                  ClearFileFolderPasswordItem(omPassword);
                                  return true;
                              });
                        }
                        if (dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                        {
                            ((from omCreditCard in dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Where(omCreditCard => omCreditCard.sGuid == sGuid)
                              select omCreditCard)).All(omCreditCard =>
                              {
                                  ClearFileFolderCreditCardItem(omCreditCard);
                                  return true;
                              });
                        }
                        if (dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                        {
                            ((from omSocialSecurity in dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Where(omSocialSecurity => omSocialSecurity.sGuid == sGuid)
                              select omSocialSecurity)).All(omSocialSecurity =>
                              {
                                  ClearFileFolderSocialSecurityItem(omSocialSecurity);
                                  return true;
                              });
                        }
                        if (dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                        {
                            ((from omTelephone in dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Where(omTelephone => omTelephone.sGuid == sGuid)
                              select omTelephone)).All(omTelephone =>
                              {
                                  ClearFileFolderTelephone(omTelephone);
                                  return true;
                              });
                        }
                        else { }
                        break;
                    case cEnumsAll.eBaseScanType.Outlook:
                        // Like the file/folder case, every Outlook list is searched whatever
                        // sub-type was passed in.
                        if (dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                        {
                            ((from omPassword in dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Where(omPassword => omPassword.sGuid == sGuid)
                              select omPassword)).All(omPassword =>
                              {
                                  ClearOutlookPasswordItem(omPassword);
                                  return true;
                              });
                        }
                        if (dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                        {
                            ((from omCreditCard in dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Where(omCreditCard => omCreditCard.sGuid == sGuid)
                              select omCreditCard)).All(omCreditCard =>
                              {
                                  ClearOutlookCreditCardItem(omCreditCard);
                                  return true;
                              });
                        }
                        if (dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                        {
                            ((from omSocialSecurity in dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Where(omSocialSecurity => omSocialSecurity.sGuid == sGuid)
                              select omSocialSecurity)).All(omSocialSecurity =>
                              {
                                  ClearOutlookSocialSecurityItem(omSocialSecurity);
                                  return true;
                              });
                        }
                        if (dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                        {
                            ((from omTelephone in dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Where(omTelephone => omTelephone.sGuid == sGuid)
                              select omTelephone)).All(omTelephone =>
                              {
                                  ClearOutlookTelephone(omTelephone);
                                  return true;
                              });
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exFromCleaner_CleanSectionItem)
            {
                GlobalObjects.AppLogger.LogException(MethodBase.GetCurrentMethod().Name, exFromCleaner_CleanSectionItem);
            }
        }
        /// <summary>
        /// cleaner on clean section complete event.
        /// </summary>
        /// <param name="oBaseScanType"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void oCleaner_CleanSectionCompleted(cEnumsAll.eBaseScanType oBaseScanType)
        {
        }
        #endregion Clean Event Methods


        /// <summary>
        /// Sets the last clean status.
        /// </summary>
        /// <param name="oCleanStatus">The o clean status.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetLastCleanStatus(cEnumsAll.eCleanStatus oCleanStatus)
        {
            // Saves the clean outcome into the last-scan details, then persists the remaining
            // browser and file/folder results for later sessions. Failures are logged, not
            // rethrown.
            try
            {
                cLastScanSettings omCleanerLastDetails = GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();
                int iSecureCount = 0, iCleanCount = 0;

                // If GetCleanState returns false, the details read above are written back
                // unchanged.
                if (GetCleanState(ref iSecureCount, ref iCleanCount))
                {
                    // The clean date only moves forward when a clean finished normally, was not
                    // stopped, and removed at least one item. A stopped or empty clean keeps the
                    // previous date.
                    if (oCleanStatus == cEnumsAll.eCleanStatus.CleanComplete && !this.oCleaner.bIsStopped && iCleanCount > 0)
                    {
                        omCleanerLastDetails.CleanDate = DateTime.Now;
                    }
                    // The stored total is reduced by the number cleaned. For example, 12 traces
                    // with 5 cleaned leaves 7. The total is not recounted from the result lists.
                    omCleanerLastDetails.TotalTraceCount = omCleanerLastDetails.TotalTraceCount - iCleanCount;
                    omCleanerLastDetails.CleanStatus = oCleanStatus;
                    omCleanerLastDetails.SecureCount = iSecureCount;
                    omCleanerLastDetails.CleanCount = iCleanCount;
                    // The per-category counts are recomputed from the current results, not derived
                    // from the totals above.
                    omCleanerLastDetails.PasswordTraceCount = GetPasswordCount();
                    omCleanerLastDetails.CreditCardCount = GetCreditCardCount();
                    omCleanerLastDetails.SocialSecuritCount = GetSocialSecurityCount();
                    omCleanerLastDetails.TelephoneCount = GetTelephoneCount();
                }
                // The details are saved before the result files are written, so a later
                // serialization failure does not undo the status update.
                GlobalObjects.GENERAL_SETTINGS.SetLastScanDetails(omCleanerLastDetails);
                // This drops sub-type entries whose list has become empty, so the saved files only
                // hold categories that still have items. The Count guard skips rebuilding a
                // dictionary that has no keys at all.
                if (dicInternetExplorerResult.Count > 0)
                {
                    dicInternetExplorerResult = dicInternetExplorerResult.Where(dicInternetExplorerResultItem => dicInternetExplorerResultItem.Value.Count > 0).ToDictionary(dicInternetExplorerResultItem => dicInternetExplorerResultItem.Key, dicInternetExplorerResultItem => dicInternetExplorerResultItem.Value);
                }
                if (dicGoogleChromeResult.Count > 0)
                {
                    dicGoogleChromeResult = dicGoogleChromeResult.Where(dicGoogleChromeResultItem => dicGoogleChromeResultItem.Value.Count > 0).ToDictionary(dicGoogleChromeResultItem => dicGoogleChromeResultItem.Key, dicGoogleChromeResultItem => dicGoogleChromeResultItem.Value);
                }
                if (dicFirefoxResult.Count > 0)
                {
                    dicFirefoxResult = dicFirefoxResult.Where(dicFirefoxResultItem => dicFirefoxResultItem.Value.Count > 0).ToDictionary(dicFirefoxResultItem => dicFirefoxResultItem.Key, dicFirefoxResultItem => dicFirefoxResultItem.Value);
                }
                if (dicFileFolderResult.Count > 0)
                {
                    dicFileFolderResult = dicFileFolderResult.Where(dicFileFolderResultItem => dicFileFolderResultItem.Value.Count > 0).ToDictionary(dicFileFolderResultItem => dicFileFolderResultItem.Key, dicFileFolderResultItem => dicFileFolderResultItem.Value);
                }

                // The writes are chained. Each file is only written if the one before it
                // succeeded, so after a failure the later files keep whatever was stored before.
                bool bSeerialize = GlobalObjects.SERIALIZE_DATA.SerializeDataEnc<Dictionary<cEnumsAll.eBaseSubScanType, List<object>>>(ref dicInternetExplorerResult, GlobalObjects.GetLastScanInternetExplorerResultPath());
                if (bSeerialize)
                    bSeerialize = GlobalObjects.SERIALIZE_DATA.SerializeDataEnc<Dictionary<cEnumsAll.eBaseSubScanType, List<object>>>(ref dicGoogleChromeResult, GlobalObjects.GetLastScanGoogleChromeResultPath());
                if (bSeerialize)
                    bSeerialize = GlobalObjects.SERIALIZE_DATA.SerializeDataEnc<Dictionary<cEnumsAll.eBaseSubScanType, List<object>>>(ref dicFirefoxResult, GlobalObjects.GetLastScanFirefoxResultPath());
                if (bSeerialize)
                    bSeerialize = GlobalObjects.SERIALIZE_DATA.SerializeDataEnc<Dictionary<cEnumsAll.eBaseSubScanType, List<object>>>(ref dicFileFolderResult, GlobalObjects.GetLastScanFileFolderResultPath());
            }
            catch (Exception exFromSetLastCleanStatus)
            {
                GlobalObjects.AppLogger.LogException(MethodBase.GetCurrentMethod().Name, exFromSetLastCleanStatus);
            }
        }
    }
}
