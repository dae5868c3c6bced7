/*
 * Gathers the items a user has selected in earlier scan results and loads them into the shared
 * cleaner object, then relays the cleaner's start and progress events to this scanner's own
 * handlers. CreateCleanList resets the cleaner and then fills its per-browser lists, its file map
 * and its Outlook map from the result dictionaries. The two event methods are the path by which
 * cleaner progress reaches listeners. Any exception is logged and swallowed, so callers get no
 * failure signal from these methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using GalriTo.Base;
using FenvoTo.APMCore.Cleaner;

namespace GalriTo.SecBase
{
    public partial class SecurityScanner
    {
        /// <summary>
        /// Copies only the selected entries of each result category into the matching cleaner
        /// collection, casting each category to its result type. An element of another type would
        /// make Cast throw, which the catch block logs. That ends the build with only some items
        /// loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateCleanList(bool bbSecureClean = false)
        {
            try
            {
                // Reset comes first because every later step appends to or merges into the
                // cleaner's collections. Without it, items from an earlier run would be added to
                // this one.
                oCleaner.ResetCleanData();

                if (dicInternetExplorerResult.Count > 0)
                {
                    // Only items whose bIsSelected flag is set go to the cleaner; the rest of the scan
                    // result is left untouched.
                    if (dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                        oCleaner.lstIEPassword.AddRange(dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Where(ipass => ipass.bIsSelected));
                }

                // Chrome contributes three categories, each to its own list. Internet Explorer and
                // Firefox contribute passwords only.
                if (dicGoogleChromeResult.Count > 0)
                {
                    if (dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                        oCleaner.lstGCPassword.AddRange(dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Where(ipass => ipass.bIsSelected));

                    if (dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                        oCleaner.lstGCCreditCard.AddRange(dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Where(ipass => ipass.bIsSelected));

                    if (dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                        oCleaner.lstGCTelephone.AddRange(dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Where(ipass => ipass.bIsSelected));
                }

                if (dicFirefoxResult.Count > 0)
                {
                    if (dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                        oCleaner.lstMFPassword.AddRange(dicFirefoxResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Where(ipass => ipass.bIsSelected));
                }

                // Union compares whole guid-and-path pairs, so an identical pair from two
                // categories is kept once. If one guid maps to two different paths, both pairs
                // survive the Union. The outer ToDictionary then throws on the repeated key. For
                // example, guid A with "a.txt" under passwords and guid A with "b.txt" under
                // credit cards throws, and every category after this point is skipped.
                if (dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                {
                    // Each chosen file result becomes an entry from its guid to its file path, the
                    // form the cleaner secures and reports back by guid.
                    oCleaner.dicFles =
                        oCleaner.dicFles.Union(dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Where(ipass => ipass.bIsSelected).ToDictionary(ipass => ipass.sGuid, ipass => ipass.sFileOrSite))
                            .ToDictionary(ipass => ipass.Key, ipass => ipass.Value);
                }
                // The same merge for credit-card file results. The inner ToDictionary also throws
                // if two selected items in this one category share a guid.
                if (dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                {
                    oCleaner.dicFles =
                        oCleaner.dicFles.Union(dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Where(ipass => ipass.bIsSelected).ToDictionary(ipass => ipass.sGuid, ipass => ipass.sFileOrSite))
                            .ToDictionary(ipass => ipass.Key, ipass => ipass.Value);
                }
                if (dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                {
                    oCleaner.dicFles =
                        oCleaner.dicFles.Union(dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Where(ipass => ipass.bIsSelected).ToDictionary(ipass => ipass.sGuid, ipass => ipass.sFileOrSite))
                            .ToDictionary(ipass => ipass.Key, ipass => ipass.Value);
                }
                if (dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                {
                    oCleaner.dicFles =
                        oCleaner.dicFles.Union(dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Where(ipass => ipass.bIsSelected).ToDictionary(ipass => ipass.sGuid, ipass => ipass.sFileOrSite))
                            .ToDictionary(ipass => ipass.Key, ipass => ipass.Value);
                }

                // All is used only to run the assignment for each selected item. The lambda always
                // returns true, so every item is visited. Indexer assignment means a guid seen
                // again in a later category overwrites the earlier Outlook result instead of
                // throwing.
                if (dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                {
                    dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Where(ipass => ipass.bIsSelected).All(ipass => { oCleaner.dicOutlook[ipass.sGuid] = ipass.oOutlookResult; return true; });
                }
                if (dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                {
                    dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Where(ipass => ipass.bIsSelected).All(ipass => { oCleaner.dicOutlook[ipass.sGuid] = ipass.oOutlookResult; return true; });
                }
                if (dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                {
                    dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Where(ipass => ipass.bIsSelected).All(ipass => { oCleaner.dicOutlook[ipass.sGuid] = ipass.oOutlookResult; return true; });
                }
                if (dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                {
                    dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Where(ipass => ipass.bIsSelected).All(ipass => { oCleaner.dicOutlook[ipass.sGuid] = ipass.oOutlookResult; return true; });
                }
            }
            catch (Exception ex)
            {
                // Any failure anywhere in the build lands here. The cleaner keeps whatever had
                // been added before the exception.
                GlobalObjects.AppLogger.LogException("IOException in UpdateBenchMarkXml", ex);
            }
        }

        /// <summary>
        /// Handles the cleaner's start event by passing the item count to cleanInitializedHandler,
        /// if one is attached. A throwing handler is logged here so the exception does not
        /// propagate back into the cleaner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void oCleaner_CleanStarted(int nCount)
        {
            try
            {
                if (cleanInitializedHandler != null)
                    cleanInitializedHandler(nCount);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error in oCleaner_CleanStarted: ", ex);
            }
        }

        /// <summary>
        /// Forwards each progress report, with its scan type, path and count, to
        /// cleanProgressHandler when one is set. The defaults of an empty path and zero count let
        /// the event be raised with only a scan type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void oCleaner_CleanSection(cEnumsAll.eBaseScanType oBaseScanType, string sPath = "", int nCount = 0)
        {
            try
            {
                if (cleanProgressHandler != null)
                    cleanProgressHandler(oBaseScanType, sPath, nCount);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error in oCleaner_CleanSection: ", ex);
            }
        }
    }
}
