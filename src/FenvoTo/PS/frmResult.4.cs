/*
 * Handles clicks from the results web page: per-trace check boxes for credit card, social security
 * and phone traces, plus a check-all toggle for saved passwords. Each handler reads the active
 * source from oLeftMainScan and finds that source's result collection on the security scanner
 * reached through Program.oMainfrmRef. It then writes bIsSelected on the matching trace items. For
 * file or Outlook traces whose include flag is set, the change is also handed to
 * FileTracesSelecttionState or OutlookTracesSelecttionState; for single clicks, that call replaces
 * the direct marking. When no step throws, each handler ends by calling SetToCheckBoxStatus and
 * then SetSelectedTraces, and any exception is logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

using GalriTo;
using GalriTo.Base;
using Newtonsoft.Json.Linq;

namespace FenvoTo.PS
{
    public partial class frmResult : Form
    {
        #region Htmf_ClickCCNCheckbox
        /// <summary>
        /// Called for a click on a credit card check box in the results page, with the trace GUID
        /// in obj. Sets bIsSelected on the matching credit card traces of the active source,
        /// then refreshes counts and selected traces. NoInlining stops the JIT from folding this
        /// method into a caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_ClickCCNCheckbox(object obj)
        {
            // The whole handler runs inside this try. A failure at any step, such as reading the
            // page element, looking up a collection or casting an item, is logged by the catch
            // below, and the two calls after the switch are skipped.
            try
            {
                // The argument is the trace GUID sent by the page. The same string is the id of
                // the check box element on the page and the value compared against sGuid on each
                // trace item, so both must agree.
                string sGuid = Convert.ToString(obj);

                // The new state comes from the element's value attribute, not from obj.
                // Convert.ToBoolean accepts "true" or "false" in any letter case, so a value of
                // "False" gives bStatus false and the matching items are deselected. A value that
                // is neither makes Convert.ToBoolean throw FormatException, which the catch logs.
                bool bStatus = Convert.ToBoolean(webResults.Document.
                        GetElementById(sGuid).GetAttribute("value"));

                // oLeftMainScan chooses which source's collection is changed. A value that matches
                // none of the five cases changes nothing, but the two calls after the switch still
                // run.
                switch (oLeftMainScan)
                {
                    case cEnumsAll.eBaseScanType.InternetExplorer:
                        //1 IE
                        if (bStatus != true)
                        {
                            // Where keeps only items whose sGuid equals the clicked GUID, and All
                            // is used only for its side effect. All stops at the first false, so
                            // the lambda returns true to make it visit every match. Two items
                            // sharing the GUID are both updated, and no match leaves the
                            // collection unchanged. Taken together, this if and its else set
                            // bIsSelected to bStatus.
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.CreditCard].
                                Cast<cCreditCard>().Where(dicIHistCreditCardResult => dicIHistCreditCardResult.sGuid == sGuid).
                                All(dicIHistCreditCardResult => { dicIHistCreditCardResult.bIsSelected = false; return true; });
                        }
                        else
                        {
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.CreditCard].
                                Cast<cCreditCard>().Where(dicIHistCreditCardResult => dicIHistCreditCardResult.sGuid == sGuid).
                                All(dicIHistCreditCardResult => { dicIHistCreditCardResult.bIsSelected = true; return true; });
                        }
                        break;
                    // Firefox repeats the IE pattern on dicFirefoxResult under the CreditCard key.
                    // Cast throws InvalidCastException during the walk if an item under that key
                    // is not a cCreditCard.
                    case cEnumsAll.eBaseScanType.Firefox:
                        //2 Firefox
                        if (bStatus != true)
                        {
                            // The indexer is used without a ContainsKey check, unlike
                            // Htmf_CheckAllPWD. If this source has no CreditCard entry and the
                            // lookup throws, the catch logs it and the closing calls are skipped.
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                               dicFirefoxResult[cEnumsAll.eBaseSubScanType.CreditCard].
                               Cast<cCreditCard>().Where(dicIHistCreditCardResult => dicIHistCreditCardResult.sGuid == sGuid).
                               All(dicIHistCreditCardResult => { dicIHistCreditCardResult.bIsSelected = false; return true; });
                        }
                        else
                        {
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicFirefoxResult[cEnumsAll.eBaseSubScanType.CreditCard].
                                Cast<cCreditCard>().Where(dicIHistCreditCardResult => dicIHistCreditCardResult.sGuid == sGuid).
                                All(dicIHistCreditCardResult => { dicIHistCreditCardResult.bIsSelected = true; return true; });
                        }
                        break;
                    // Chrome uses the same read-and-mark pattern on dicGoogleChromeResult.
                    case cEnumsAll.eBaseScanType.GoogleChrome:
                        //3 Chrome
                        if (bStatus != true)
                        {
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard].
                                Cast<cCreditCard>().Where(dicIHistCreditCardResult => dicIHistCreditCardResult.sGuid == sGuid).
                                All(dicIHistCreditCardResult => { dicIHistCreditCardResult.bIsSelected = false; return true; });
                        }
                        else
                        {
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard].
                                Cast<cCreditCard>().Where(dicIHistCreditCardResult => dicIHistCreditCardResult.sGuid == sGuid).
                                All(dicIHistCreditCardResult => { dicIHistCreditCardResult.bIsSelected = true; return true; });
                        }
                        break;
                    // File traces take one of two paths, chosen by the scanner's
                    // bIncludeFileTraces flag.
                    case cEnumsAll.eBaseScanType.FileTraces:
                        // With the flag set, no item is marked here. The one GUID is wrapped in a
                        // one-element list and passed with bStatus to FileTracesSelecttionState,
                        // the same method that receives the many-GUID lists built by
                        // Htmf_CheckAllPWD.
                        if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeFileTraces)
                        {
                            List<string> lstGuids = new List<string>();
                            lstGuids.Add(sGuid);
                            this.FileTracesSelecttionState(lstGuids, bStatus);
                        }
                        else
                        {
                            //4 File Traces
                            if (bStatus != true)
                            {
                                // Flag not set: the CreditCard items of dicFileFolderResult with
                                // the matching sGuid are marked directly. The lambda parameter is
                                // one trace item despite its name.
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                    dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard].
                                    Cast<cCreditCard>().Where(dicOutlookResult => dicOutlookResult.sGuid == sGuid).
                                    All(dicOutlookResult => { dicOutlookResult.bIsSelected = false; return true; });
                                    
                            }
                            else
                            {
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                   dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard].
                                   Cast<cCreditCard>().Where(dicOutlookResult => dicOutlookResult.sGuid == sGuid).
                                   All(dicOutlookResult => { dicOutlookResult.bIsSelected = true; return true; });

                            }
                        }
                        break;
                    // The Outlook case mirrors the file case. bIncludeOutlookTraces chooses
                    // between OutlookTracesSelecttionState and direct marking in dicOutlookResult.
                    case cEnumsAll.eBaseScanType.OutLookTraces:
                        if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeOutlookTraces)
                        {
                            List<string> lstGuids = new List<string>();
                            lstGuids.Add(sGuid);
                            // This call passes two arguments, as in the file branch.
                            // Htmf_CheckAllPWD calls the same method with a third argument of
                            // true.
                            this.OutlookTracesSelecttionState(lstGuids, bStatus);
                        }
                        else
                        {
                            //5 Out Look
                            if (bStatus != true)
                            {
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                    dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard].
                                    Cast<cCreditCard>().Where(dicOutlookResult => dicOutlookResult.sGuid == sGuid).
                                    All(dicOutlookResult => { dicOutlookResult.bIsSelected = false; return true; });
                            }
                            else
                            {
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                   dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard].
                                   Cast<cCreditCard>().Where(dicOutlookResult => dicOutlookResult.sGuid == sGuid).
                                   All(dicOutlookResult => { dicOutlookResult.bIsSelected = true; return true; });
                            }
                        }
                        break;

                }

                // Reached after every case, including an unmatched oLeftMainScan, but only if
                // nothing above threw. All four handlers call SetToCheckBoxStatus before
                // SetSelectedTraces.
                SetToCheckBoxStatus();
                SetSelectedTraces();

            }
            catch (Exception ex)
            {
                // The log message is fetched from the string table by ID. Each handler uses its
                // own ID, so the log entry shows which handler failed. Because the exception is
                // swallowed here, the page's call returns normally.
                GlobalObjects.AppLogger.LogException(StringLoader.GetString("ID_7BZ"), ex);
            }
        }
        #endregion

        #region Htmf_ClickSSNCheckbox
        /// <summary>
        /// Same flow as the credit card handler, but for social security traces: it sets
        /// bIsSelected on items cast to cSocialSecurity.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_ClickSSNCheckbox(object obj)
        {
            // Same try scope as the credit card handler: any failure is logged and the closing
            // calls are skipped.
            try
            {
                string sGuid = Convert.ToString(obj);

                // As above, the state is parsed from the value attribute of the element whose id
                // is the GUID, so the page must give the check box that id.
                bool bStatus = Convert.ToBoolean(webResults.Document.
                        GetElementById(sGuid).GetAttribute("value"));

                // The switch covers the same five sources. Only the SocialSecurity key and the
                // cSocialSecurity cast differ from the credit card handler.
                switch (oLeftMainScan)
                {
                    case cEnumsAll.eBaseScanType.InternetExplorer:
                        //1 IE
                        if (bStatus != true)
                        {
                            // Items under SocialSecurity are cast to cSocialSecurity, and an item
                            // of another type throws during enumeration. The lambda returns true
                            // so that All walks every item carrying this GUID.
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.SocialSecurity].
                                Cast<cSocialSecurity>().Where(dicIHistSSNResult => dicIHistSSNResult.sGuid == sGuid).
                                All(dicIHistSSNResult => { dicIHistSSNResult.bIsSelected = false; return true; });
                        }
                        else
                        {
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.SocialSecurity].
                                Cast<cSocialSecurity>().Where(dicIHistSSNResult => dicIHistSSNResult.sGuid == sGuid).
                                All(dicIHistSSNResult => { dicIHistSSNResult.bIsSelected = true; return true; });
                        }
                        break;
                    case cEnumsAll.eBaseScanType.Firefox:
                        //2 Firefox
                        if (bStatus != true)
                        {
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                               dicFirefoxResult[cEnumsAll.eBaseSubScanType.SocialSecurity].
                               Cast<cSocialSecurity>().Where(dicIHistSSNResult => dicIHistSSNResult.sGuid == sGuid).
                               All(dicIHistSSNResult => { dicIHistSSNResult.bIsSelected = false; return true; });
                        }
                        else
                        {
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicFirefoxResult[cEnumsAll.eBaseSubScanType.SocialSecurity].
                                Cast<cSocialSecurity>().Where(dicIHistSSNResult => dicIHistSSNResult.sGuid == sGuid).
                                All(dicIHistSSNResult => { dicIHistSSNResult.bIsSelected = true; return true; });
                        }
                        break;
                    case cEnumsAll.eBaseScanType.GoogleChrome:
                        //3 Chrome
                        if (bStatus != true)
                        {
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.SocialSecurity].
                                Cast<cSocialSecurity>().Where(dicIHistSSNResult => dicIHistSSNResult.sGuid == sGuid).
                                All(dicIHistSSNResult => { dicIHistSSNResult.bIsSelected = false; return true; });
                        }
                        else
                        {
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.SocialSecurity].
                                Cast<cSocialSecurity>().Where(dicIHistSSNResult => dicIHistSSNResult.sGuid == sGuid).
                                All(dicIHistSSNResult => { dicIHistSSNResult.bIsSelected = true; return true; });
                        }
                        break;
                    case cEnumsAll.eBaseScanType.FileTraces:
                        // With bIncludeFileTraces set, the single GUID goes to
                        // FileTracesSelecttionState, and no SocialSecurity item is marked by this
                        // method.
                        if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeFileTraces)
                        {
                            List<string> lstGuids = new List<string>();
                            lstGuids.Add(sGuid);
                            this.FileTracesSelecttionState(lstGuids, bStatus);
                        }
                        else
                        {
                            //4 File Traces
                            if (bStatus != true)
                            {
                                // Direct path: marks the SocialSecurity items in
                                // dicFileFolderResult whose sGuid matches, leaving all others as
                                // they were.
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                    dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity].
                                    Cast<cSocialSecurity>().Where(dicFileTracesResult => dicFileTracesResult.sGuid == sGuid).
                                    All(dicFileTracesResult => { dicFileTracesResult.bIsSelected = false; return true; });

                            }
                            else
                            {
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                   dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity].
                                   Cast<cSocialSecurity>().Where(dicFileTracesResult => dicFileTracesResult.sGuid == sGuid).
                                   All(dicFileTracesResult => { dicFileTracesResult.bIsSelected = true; return true; });

                            }
                        }
                        break;
                    case cEnumsAll.eBaseScanType.OutLookTraces:
                        // With the Outlook include flag on, the change is delegated to
                        // OutlookTracesSelecttionState; with it off, the dicOutlookResult items
                        // are marked directly below.
                        if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeOutlookTraces)
                        {
                            List<string> lstGuids = new List<string>();
                            lstGuids.Add(sGuid);
                            this.OutlookTracesSelecttionState(lstGuids, bStatus);
                        }
                        else
                        {
                            //5 Out Look
                            if (bStatus != true)
                            {
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                    dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity].
                                    Cast<cSocialSecurity>().Where(dicOutlookResult => dicOutlookResult.sGuid == sGuid).
                                    All(dicOutlookResult => { dicOutlookResult.bIsSelected = false; return true; });
                            }
                            else
                            {
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                   dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity].
                                   Cast<cSocialSecurity>().Where(dicOutlookResult => dicOutlookResult.sGuid == sGuid).
                                   All(dicOutlookResult => { dicOutlookResult.bIsSelected = true; return true; });
                            }
                        }
                        break;
                }

                // Same closing order as the other handlers, run only when the switch completes
                // without an exception.
                SetToCheckBoxStatus();
                SetSelectedTraces();

            }
            catch (Exception ex)
            {
                // Logged under this handler's own string ID; nothing runs after the catch.
                GlobalObjects.AppLogger.LogException(StringLoader.GetString("ID_7CA"), ex);
            }
        }
        #endregion

        #region Htmf_ClickPHNCheckbox
        /// <summary>
        /// Same flow again for phone number traces: it sets bIsSelected on items cast to
        /// cTelephone under the Telephone key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_ClickPHNCheckbox(object obj)
        {
            try
            {
                string sGuid = Convert.ToString(obj);

                // Example: if the element whose id is the GUID has value "true", every cTelephone
                // item with that sGuid in the active source ends with bIsSelected true, whatever
                // it was before. A repeated click carrying the same value therefore changes
                // nothing further.
                bool bStatus = Convert.ToBoolean(webResults.Document.
                        GetElementById(sGuid).GetAttribute("value"));

                // Only the Telephone key and the cTelephone cast differ from the other two click
                // handlers.
                switch (oLeftMainScan)
                {
                    case cEnumsAll.eBaseScanType.InternetExplorer:
                        //1 IE
                        if (bStatus != true)
                        {
                            // Each if and its else write false and true respectively, which
                            // together match assigning bStatus. The lambda returns true so that
                            // All does not stop early.
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Telephone].
                                Cast<cTelephone>().Where(dicIHistTelephoneResult => dicIHistTelephoneResult.sGuid == sGuid).
                                All(dicIHistTelephoneResult => { dicIHistTelephoneResult.bIsSelected = false; return true; });
                        }
                        else
                        {
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Telephone].
                                Cast<cTelephone>().Where(dicIHistTelephoneResult => dicIHistTelephoneResult.sGuid == sGuid).
                                All(dicIHistTelephoneResult => { dicIHistTelephoneResult.bIsSelected = true; return true; });
                        }
                        break;
                    case cEnumsAll.eBaseScanType.Firefox:
                        //2 Firefox
                        if (bStatus != true)
                        {
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                               dicFirefoxResult[cEnumsAll.eBaseSubScanType.Telephone].
                               Cast<cTelephone>().Where(dicIHistTelephoneResult => dicIHistTelephoneResult.sGuid == sGuid).
                               All(dicIHistTelephoneResult => { dicIHistTelephoneResult.bIsSelected = false; return true; });
                        }
                        else
                        {
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicFirefoxResult[cEnumsAll.eBaseSubScanType.Telephone].
                                Cast<cTelephone>().Where(dicIHistTelephoneResult => dicIHistTelephoneResult.sGuid == sGuid).
                                All(dicIHistTelephoneResult => { dicIHistTelephoneResult.bIsSelected = true; return true; });
                        }
                        break;
                    case cEnumsAll.eBaseScanType.GoogleChrome:
                        //3 Chrome
                        if (bStatus != true)
                        {
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Telephone].
                                Cast<cTelephone>().Where(dicIHistTelephoneResult => dicIHistTelephoneResult.sGuid == sGuid).
                                All(dicIHistTelephoneResult => { dicIHistTelephoneResult.bIsSelected = false; return true; });
                        }
                        else
                        {
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Telephone].
                                Cast<cTelephone>().Where(dicIHistTelephoneResult => dicIHistTelephoneResult.sGuid == sGuid).
                                All(dicIHistTelephoneResult => { dicIHistTelephoneResult.bIsSelected = true; return true; });
                        }
                        break;
                    case cEnumsAll.eBaseScanType.FileTraces:
                        // With the include flag set, the one GUID is delegated to
                        // FileTracesSelecttionState. Otherwise the Telephone items of
                        // dicFileFolderResult are marked directly, with no ContainsKey check on
                        // the Telephone key.
                        if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeFileTraces)
                        {
                            List<string> lstGuids = new List<string>();
                            lstGuids.Add(sGuid);
                            this.FileTracesSelecttionState(lstGuids, bStatus);
                        }
                        else
                        {
                            //4 File Traces
                            if (bStatus != true)
                            {
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                    dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone].
                                    Cast<cTelephone>().Where(dicFileTraceResult => dicFileTraceResult.sGuid == sGuid).
                                    All(dicFileTraceResult => { dicFileTraceResult.bIsSelected = false; return true; });
                            }
                            else
                            {
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                   dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone].
                                   Cast<cTelephone>().Where(dicFileTraceResult => dicFileTraceResult.sGuid == sGuid).
                                   All(dicFileTraceResult => { dicFileTraceResult.bIsSelected = true; return true; });
                            }
                        }
                        break;
                    case cEnumsAll.eBaseScanType.OutLookTraces:
                        // The Outlook branch follows the same split, using bIncludeOutlookTraces,
                        // OutlookTracesSelecttionState and dicOutlookResult.
                        if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeOutlookTraces)
                        {
                            List<string> lstGuids = new List<string>();
                            lstGuids.Add(sGuid);
                            this.OutlookTracesSelecttionState(lstGuids, bStatus);
                        }
                        else
                        {
                            //5 Out Look
                            if (bStatus != true)
                            {
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                    dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone].
                                    Cast<cTelephone>().Where(dicOutlookResult => dicOutlookResult.sGuid == sGuid).
                                    All(dicOutlookResult => { dicOutlookResult.bIsSelected = false; return true; });
                            }
                            else
                            {
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                   dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone].
                                   Cast<cTelephone>().Where(dicOutlookResult => dicOutlookResult.sGuid == sGuid).
                                   All(dicOutlookResult => { dicOutlookResult.bIsSelected = true; return true; });

                            }
                        }
                        break;

                }

                // Runs once the switch finishes; an exception in any branch skips both calls.
                SetToCheckBoxStatus();
                SetSelectedTraces();

            }
            catch (Exception ex)
            {
                // The string ID differs from the other handlers, so the log entry identifies the
                // phone handler.
                GlobalObjects.AppLogger.LogException(StringLoader.GetString("ID_7CB"), ex);
            }
        }
        #endregion

        #region Htmf_CheckAllPWD
        /// <summary>
        /// Called by the check-all toggle. Sets bIsSelected to bIsChecked on every saved
        /// password of the active source, with no GUID filter. In included file or Outlook mode, it
        /// also passes the collected GUIDs on to the matching state method.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202:DoNotDisposeObjectsMultipleTimes")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Htmf_CheckAllPWD(bool bIsChecked)
        {
            // The list is declared outside the try so the finally block can reach it. The
            // SuppressMessage attribute above only silences a code-analysis rule and has no
            // run-time effect.
            List<string> lstGuids = null;

            try
            {
                // The list is filled only in the included file or Outlook branches; in every other
                // case it stays empty and is not passed anywhere.
                lstGuids = new List<string>();

                // Unlike the click handlers, no page element is read. The new state arrives as
                // bIsChecked and applies to every password item of the chosen source.
                switch (oLeftMainScan)
                {
                    case cEnumsAll.eBaseScanType.InternetExplorer:

                        //1 IE
                        if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords) == true)
                        {
                            // The ContainsKey guard means a source with no Passwords entry is
                            // skipped, while the closing calls still run. The lambda captures
                            // bIsChecked and returns true so that All visits every item.
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Passwords].
                                Cast<cPassword>().
                                All(dicIHistPasswordResult => { dicIHistPasswordResult.bIsSelected = bIsChecked; return true; });
                        }

                        break;
                    case cEnumsAll.eBaseScanType.Firefox:

                        //2 Fireox
                        if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords) == true)
                        {
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicFirefoxResult[cEnumsAll.eBaseSubScanType.Passwords].
                                Cast<cPassword>().
                                All(dicIHistPasswordResult => { dicIHistPasswordResult.bIsSelected = bIsChecked; return true; });
                        }

                        break;
                    case cEnumsAll.eBaseScanType.GoogleChrome:

                        //3 Chrome
                        if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords) == true)
                        {
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Passwords].
                                Cast<cPassword>().
                                All(dicIHistPasswordResult => { dicIHistPasswordResult.bIsSelected = bIsChecked; return true; });
                        }

                        break;
                    case cEnumsAll.eBaseScanType.FileTraces:

                        //4 File Traces
                        if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeFileTraces)
                        {
                            // Included file mode reads the Passwords entry of dicFileFolderResult
                            // without a ContainsKey guard. It then marks every item and records
                            // each GUID in one pass.
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords].
                                Cast<cPassword>(). 
                                All(dicFileTracesResult => 
                                    { 
                                        dicFileTracesResult.bIsSelected = bIsChecked;
                                        // For three passwords, lstGuids ends up holding three
                                        // GUIDs in the order the collection yields them. An item
                                        // whose GUID repeats is appended again.
                                        lstGuids.Add(dicFileTracesResult.sGuid);
                                        return true; 
                                    });
                            // The collected list goes to FileTracesSelecttionState with bIsChecked
                            // and a third argument of true, which the single-click handlers never
                            // pass. Here the items are already marked before the call, whereas the
                            // click handlers leave all marking to that method.
                            this.FileTracesSelecttionState(lstGuids, bIsChecked, true);
                        }
                        else
                        {
                            // With the include flag off, only direct marking happens, guarded by
                            // ContainsKey, and no GUIDs are collected.
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords) == true)
                            {
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                    dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords].
                                    Cast<cPassword>().
                                    All(dicFileTracesResult => { dicFileTracesResult.bIsSelected = bIsChecked; return true; });
                            }
                        }

                        break;
                    case cEnumsAll.eBaseScanType.OutLookTraces:

                        //5 Out Look
                        if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeOutlookTraces)
                        {
                            // Included Outlook mode works like the file branch: each password in
                            // dicOutlookResult is marked and its GUID collected.
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords].
                                Cast<cPassword>().
                                All(dicOutLookPasswordResult =>
                                    {
                                        dicOutLookPasswordResult.bIsSelected = bIsChecked;
                                        lstGuids.Add(dicOutLookPasswordResult.sGuid);
                                        return true;
                                    });
                            
                            // Called only after All has walked the whole collection, so the list
                            // is complete when it is passed.
                            this.OutlookTracesSelecttionState(lstGuids, bIsChecked, true);
                        }
                        else
                        {
                            // With the include flag off, the Outlook passwords are marked directly
                            // if the Passwords key exists.
                            if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords) == true)
                            {
                                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.
                                    dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords].
                                    Cast<cPassword>().
                                    All(dicOutLookPasswordResult => { dicOutLookPasswordResult.bIsSelected = bIsChecked; return true; });
                            }
                        }

                        break;

                }

                // Same closing order as the click handlers, skipped if anything above threw.
                SetToCheckBoxStatus();
                SetSelectedTraces();
                
            }
            catch (Exception ex)
            {
                // Logged under the check-all string ID; the finally block still runs afterwards.
                GlobalObjects.AppLogger.LogException(StringLoader.GetString("ID_7CD"), ex);
            }
            finally
            {
                // Clears the local reference whether or not an exception was thrown. Any list
                // already passed to a state method is not otherwise touched here.
                lstGuids = null;
            }

        }
        #endregion
    }
}
