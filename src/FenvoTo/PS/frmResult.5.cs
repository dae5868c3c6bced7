/*
 * Applies a "check all" or "uncheck all" action to the credit card, social security or telephone
 * items of the scan currently shown on the result form. Each method uses oLeftMainScan to pick one
 * result dictionary on Program.oMainfrmRef.MAINSCANNER.oSecurityScanner. It then sets bIsSelected
 * on every item stored under the matching sub-scan key. For file and Outlook scans that include
 * traces, it also passes a new empty GUID list to the matching trace selection helper. All three
 * methods end by calling SetToCheckBoxStatus and then SetSelectedTraces, so the form is refreshed
 * from the flags that were just written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;

using GalriTo;
using GalriTo.Base;
using Microsoft.VisualBasic;

namespace FenvoTo.PS
{
    public partial class frmResult : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sets bIsSelected to bIsChecked on every credit card item found by the scan type held in
        /// oLeftMainScan, then refreshes the check box state and the selected traces. Exceptions
        /// are logged and not rethrown, so the caller never learns that a call failed.
        /// </summary>
        public void Htmf_CheckAllCCN(bool bIsChecked)
        {
            // The list is declared outside the try so that the finally block can reach it.
            List<string> lstGuids = null; // 28Reb2016

            try
            {
                // A new, empty list is built on each call, so the trace helpers never receive
                // entries left over from an earlier call.
                lstGuids = new List<string>(); // 28Reb2016
                // A scan type that has no case here changes no item, but control still reaches the
                // two refresh calls after the switch.
                switch (oLeftMainScan)
                {
                    case cEnumsAll.eBaseScanType.InternetExplorer:
                        {
                            // If the browser scan stored nothing under CreditCard, the key is
                            // absent and this branch does nothing instead of throwing
                            // KeyNotFoundException.
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                            {
                                // All is used only to visit each item: the lambda always returns
                                // true, so All never stops early. For example, three items with
                                // bIsChecked false are all set to false, and an empty list returns
                                // at once with nothing changed. Cast throws InvalidCastException
                                // on any item that is not a cCreditCard, and by then the earlier
                                // items are already changed.
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().All(c => { c.bIsSelected = bIsChecked; return true; });
                            }
                            else
                            {
                            }

                            break;
                        }
                    case cEnumsAll.eBaseScanType.MozillaFirefox:
                        {
                            // Same guard as the Internet Explorer case, applied to the Firefox
                            // result dictionary.
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                            {
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().All(c => { c.bIsSelected = bIsChecked; return true; });
                            }
                            else
                            {
                            }

                            break;
                        }
                    case cEnumsAll.eBaseScanType.GoogleChrome:
                        {
                            // Same guard again, applied to the Chrome result dictionary.
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                            {
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().All(c => { c.bIsSelected = bIsChecked; return true; });
                            }
                            else
                            {
                            }

                            break;
                        }
                    case cEnumsAll.eBaseScanType.FilesAndFolders:
                        {
                            // When file traces are included, the indexer below runs without a
                            // ContainsKey check, so the CreditCard key must be present. If it is
                            // absent, the KeyNotFoundException goes to the catch and both refresh
                            // calls are skipped.
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeFileTraces)
                            {
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().All(c => { c.bIsSelected = bIsChecked; return true; });
                                // The helper runs only in the trace-included branch and only after
                                // the items have been flagged. The else-if path below flags items
                                // without calling it.
                                FileTracesSelecttionState(lstGuids, bIsChecked, true); // 28Reb2016
                            }
                            else // 28Reb2016 ++
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                            {
                                // Without file traces, the key is checked first, so a scan with no
                                // credit card entry passes through quietly.
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().All(c => { c.bIsSelected = bIsChecked; return true; });
                            }
                            else
                            {
                            } // 28Reb2016 --

                            break;
                        }
                    case cEnumsAll.eBaseScanType.MicrosoftOutlook:
                        {
                            // Outlook mirrors the file case: with traces included, the dictionary
                            // is indexed directly, and otherwise the key is checked first.
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeOutlookTraces)
                            {
                                // The items are flagged before OutlookTracesSelecttionState is
                                // called, the same order as the file branch.
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().All(c => { c.bIsSelected = bIsChecked; return true; });
                                // 28Reb2016 ++
                                OutlookTracesSelecttionState(lstGuids, bIsChecked, true);
                            }
                            else
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                            {
                                // This path has no trailing empty else, but it behaves the same as
                                // the other cases when the key is missing.
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().All(c => { c.bIsSelected = bIsChecked; return true; });
                                // 28Reb2016 --
                            }
                            break;
                        }
                }

                // The order is check box state first, then selected traces. Both run after every
                // case, including unmatched scan types and missing keys, but not after an
                // exception.
                SetToCheckBoxStatus(); // 28Reb2016
                SetSelectedTraces(); // 24Mar2016
            }
            catch (Exception ex)
            {
                // The method name passed to the logger identifies which check-all handler failed.
                // Items changed before the exception stay changed.
                GlobalObjects.AppLogger.LogException("Htmf_CheckAllCCN", ex);
            }
            finally
            {
                lstGuids = null;
            }
        }

        /// <summary>
        /// Follows the same flow as Htmf_CheckAllCCN for items stored under SocialSecurity and cast
        /// to cSocialSecurity. Exceptions are logged here and not rethrown.
        /// </summary>
        public void Htmf_CheckAllSSN(bool bIsChecked)
        {
            List<string> lstGuids = null; // 28Reb2016

            try
            {
                lstGuids = new List<string>(); // 28Reb2016
                // The cases and guards match the credit card handler, and only the sub-scan key
                // and the cast type differ.
                switch (oLeftMainScan)
                {
                    case cEnumsAll.eBaseScanType.InternetExplorer:
                        {
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                            {
                                // The always-true lambda makes All visit every item. A stored item
                                // of another type makes Cast throw inside the loop.
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().All(c => { c.bIsSelected = bIsChecked; return true; });
                            }
                            else
                            {
                            }

                            break;
                        }
                    case cEnumsAll.eBaseScanType.MozillaFirefox:
                        {
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                            {
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().All(c => { c.bIsSelected = bIsChecked; return true; });
                            }
                            else
                            {
                            }

                            break;
                        }
                    case cEnumsAll.eBaseScanType.GoogleChrome:
                        {
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                            {
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().All(c => { c.bIsSelected = bIsChecked; return true; });
                            }
                            else
                            {
                            }

                            break;
                        }
                    case cEnumsAll.eBaseScanType.FilesAndFolders:
                        {
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeFileTraces)
                            {
                                // Indexed without a ContainsKey check, so with file traces
                                // included, a missing SocialSecurity key ends in the catch and
                                // skips the refresh.
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().All(c => { c.bIsSelected = bIsChecked; return true; });
                                // The empty list from above is passed together with bIsChecked,
                                // and the helper runs after the flags are set.
                                FileTracesSelecttionState(lstGuids, bIsChecked, true); // 28Reb2016
                            }
                            else // 28Reb2016 ++
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                            {
                                // The else-if guard makes a file scan without social security
                                // findings a no-op.
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().All(c => { c.bIsSelected = bIsChecked; return true; });
                            }
                            else
                            {
                            } // 28Reb2016 --

                            break;
                        }
                    case cEnumsAll.eBaseScanType.MicrosoftOutlook:
                        {
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeOutlookTraces)
                            {
                                // With Outlook traces included, the key must exist. The items are
                                // flagged before the trace helper is called.
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().All(c => { c.bIsSelected = bIsChecked; return true; });
                                // 28Reb2016 ++
                                OutlookTracesSelecttionState(lstGuids, bIsChecked, true);
                            }
                            else
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                            {
                                // Without Outlook traces, only an existing key is touched.
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().All(c => { c.bIsSelected = bIsChecked; return true; });
                                // 28Reb2016 --
                            }

                            break;
                        }
                }
                // As in the other handlers, the refresh calls run only when the switch finishes
                // without an exception.
                SetToCheckBoxStatus(); // 28Reb2016
                SetSelectedTraces(); // 24Mar2016
            }
            catch (Exception ex)
            {
                // The logged name distinguishes this handler from the credit card and telephone
                // ones.
                GlobalObjects.AppLogger.LogException("Htmf_CheckAllSSN", ex);
            }
            finally
            {
                lstGuids = null;
            }
        }

        /// <summary>
        /// Follows the same flow as Htmf_CheckAllCCN for items stored under Telephone and cast to
        /// cTelephone. Exceptions are logged and not rethrown.
        /// </summary>
        public void Htmf_CheckAllPHN(bool bIsChecked)
        {
            List<string> lstGuids = null; // 28Reb2016

            try
            {
                lstGuids = new List<string>(); // 28Reb2016
                // The case selection depends only on oLeftMainScan, so the flags change in the
                // dictionary of the scan currently shown.
                switch (oLeftMainScan)
                {
                    case cEnumsAll.eBaseScanType.InternetExplorer:
                        {
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                            {
                                // Every telephone item in the Internet Explorer result gets
                                // bIsSelected equal to bIsChecked. An empty list leaves nothing to
                                // change.
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().All(c => { c.bIsSelected = bIsChecked; return true; });
                            }
                            else
                            {
                            }

                            break;
                        }
                    case cEnumsAll.eBaseScanType.MozillaFirefox:
                        {
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                            {
                                // Same pass over the Firefox telephone items, guarded by
                                // ContainsKey above.
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().All(c => { c.bIsSelected = bIsChecked; return true; });
                            }
                            else
                            {
                            }

                            break;
                        }
                    case cEnumsAll.eBaseScanType.GoogleChrome:
                        {
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                            {
                                // Same pass over the Chrome telephone items, guarded by
                                // ContainsKey above.
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().All(c => { c.bIsSelected = bIsChecked; return true; });
                            }
                            else
                            {
                            }

                            break;
                        }
                    case cEnumsAll.eBaseScanType.FilesAndFolders:
                        {
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeFileTraces)
                            {
                                // This branch depends on the Telephone key being present when file
                                // traces are included, because no ContainsKey check precedes it.
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().All(c => { c.bIsSelected = bIsChecked; return true; });
                                // The trace helper follows the flag update, matching the order in
                                // the other two handlers.
                                FileTracesSelecttionState(lstGuids, bIsChecked, true); // 28Reb2016
                            }
                            else // 28Reb2016 ++
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                            {
                                // Reached only when file traces are excluded, and only if a
                                // Telephone entry exists.
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().All(c => { c.bIsSelected = bIsChecked; return true; });
                            }
                            else
                            {
                            } // 28Reb2016 --

                            break;
                        }
                    case cEnumsAll.eBaseScanType.MicrosoftOutlook:
                        {
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeOutlookTraces)
                            {
                                // The Outlook telephone items are flagged directly, so the key
                                // must exist when Outlook traces are included.
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().All(c => { c.bIsSelected = bIsChecked; return true; });
                                // 28Reb2016 ++
                                OutlookTracesSelecttionState(lstGuids, bIsChecked, true);
                            }
                            else
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                            {
                                // The fallback path flags the items only when the key is present
                                // and does not call the trace helper.
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().All(c => { c.bIsSelected = bIsChecked; return true; });
                                // 28Reb2016 --
                            }

                            break;
                        }
                }
                // The check box state is refreshed before the selected traces, and both calls are
                // skipped if any step above threw.
                SetToCheckBoxStatus(); // 28Reb2016
                SetSelectedTraces(); // 24Mar2016
            }
            catch (Exception ex)
            {
                // Logging here ends the call quietly. The caller gets no sign of failure, and any
                // items flagged before the error keep their new state.
                GlobalObjects.AppLogger.LogException("Htmf_CheckAllPHN", ex);
            }
            finally
            {
                lstGuids = null;
            }
        }
    }
}
